/*
 * Drives the string editor form directly: writes a Strings.mul file, opens Form1 on it, fills its
 * text boxes, selects list rows and clicks its buttons, then reads back the list and the file. A
 * timer answers message boxes so that clicks which open them can return. xUnit builds a new
 * instance per test, so each test starts with the file deleted and disposes the form it opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using StringEditor;
using Xunit;

namespace Tests
{
	public class StringEditorTests : IDisposable
	{
		private static readonly string m_Strings = Path.Combine( Application.StartupPath, "Strings.mul" );

		private Form1 m_Form;

		public StringEditorTests()
		{
			File.Delete( m_Strings );
		}

		public void Dispose()
		{
			if ( m_Form != null )
				m_Form.Dispose();
		}

		/// <summary>
		/// The file holds an int pair count, then each string as an int UTF-8 byte count followed
		/// by its bytes, with a name before its text.
		/// </summary>
		private static void WriteStrings( params string[] nameAndText )
		{
			using ( BinaryWriter bin = new BinaryWriter( File.Create( m_Strings ) ) )
			{
				bin.Write( nameAndText.Length / 2 );

				foreach ( string part in nameAndText )
				{
					byte[] bytes = Encoding.UTF8.GetBytes( part );

					bin.Write( bytes.Length );
					bin.Write( bytes );
				}
			}
		}

		private void Open()
		{
			// Only one form is open at a time, so Find always searches the latest one.
			if ( m_Form != null )
				m_Form.Dispose();

			m_Form = new Form1();
			m_Form.Show();
			// Lets the messages queued by Show be handled before the test reads any control.
			Application.DoEvents();
		}

		private T Find<T>( string name ) where T : Control
		{
			// Searches nested controls too and takes the first match; a name that matches nothing
			// throws.
			return (T)m_Form.Controls.Find( name, true )[0];
		}

		/// <summary>
		/// Runs the action while a timer answers the first modal box that it opens; returns that box's strings.
		/// </summary>
		private static List<string> Answer( DialogResult answer, Action action )
		{
			List<string> seen = new List<string>();

			// A Windows Forms timer ticks on the thread that pumps messages, so it fires inside
			// the modal box's message loop while action is still blocked.
			using ( Timer timer = new Timer() )
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach ( Form form in Application.OpenForms )
					{
						if ( form.Modal )
						{
							timer.Stop();

							// Mono's message box keeps its text in a field of its own.
							foreach ( FieldInfo field in form.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic ) )
								if ( field.FieldType == typeof( string ) )
									seen.Add( (string)field.GetValue( form ) );

							// Setting DialogResult on a modal form closes it, which lets action
							// return.
							form.DialogResult = answer;
							return;
						}
					}
				};
				timer.Start();
				action();
			}

			// If action opens no modal box, nothing is seen and the list is empty.
			return seen;
		}

		private string[] Rows()
		{
			List<string> rows = new List<string>();

			foreach ( ListViewItem item in Find<ListView>( "lvwList" ).Items )
				rows.Add( item.Text + "|" + item.SubItems[1].Text );

			return rows.ToArray();
		}

		private void TypeIn( string text, string name )
		{
			Find<TextBox>( "txtText" ).Text = text;
			Find<TextBox>( "txtName" ).Text = name;
		}

		private void Select( int index )
		{
			Find<ListView>( "lvwList" ).Items[index].Selected = true;
		}

		private void Press( string button )
		{
			Find<Button>( button ).PerformClick();
		}

		[Fact]
		public void LoadListsTextThenName()
		{
			WriteStrings( "greet", "Hello", "bye", "Farewell" );
			Open();

			// The file holds each name before its text, while the list shows the text before the
			// name.
			Assert.Equal( new string[] { "Hello|greet", "Farewell|bye" }, Rows() );
		}

		[Fact]
		public void LoadWithoutFileListsNothing()
		{
			Open();

			Assert.Empty( Rows() );
		}

		[Fact]
		public void SelectFillsBoxesAndEnablesEditAndRemove()
		{
			WriteStrings( "greet", "Hello", "bye", "Farewell" );
			Open();

			Select( 1 );
			Assert.Equal( "Farewell", Find<TextBox>( "txtText" ).Text );
			Assert.Equal( "bye", Find<TextBox>( "txtName" ).Text );
			Assert.True( Find<Button>( "cmdEdit" ).Enabled );
			Assert.True( Find<Button>( "cmdRemove" ).Enabled );

			Find<ListView>( "lvwList" ).SelectedItems.Clear();
			Assert.Equal( "", Find<TextBox>( "txtText" ).Text );
			Assert.Equal( "", Find<TextBox>( "txtName" ).Text );
			Assert.False( Find<Button>( "cmdEdit" ).Enabled );
			Assert.False( Find<Button>( "cmdRemove" ).Enabled );
		}

		[Fact]
		public void AddAppendsTrimmedEntry()
		{
			WriteStrings( "greet", "Hello" );
			Open();

			// Spaces on both sides of both fields are trimmed before the entry is appended.
			TypeIn( "  Good day ", " day  " );
			Press( "cmdAdd" );

			Assert.Equal( new string[] { "Hello|greet", "Good day|day" }, Rows() );
		}

		[Fact]
		public void AddAndEditRefuseEmptyFields()
		{
			WriteStrings( "greet", "Hello" );
			Open();

			// A field of only spaces counts as empty; each refusal is shown in a box answered OK
			// and leaves the list as it was.
			TypeIn( "   ", "name" );
			Assert.Contains( "Text must not be empty.", Answer( DialogResult.OK, () => Press( "cmdAdd" ) ) );
			TypeIn( "text", "" );
			Assert.Contains( "Name must not be empty.", Answer( DialogResult.OK, () => Press( "cmdAdd" ) ) );

			Select( 0 );
			TypeIn( "", "greet" );
			Assert.Contains( "Text must not be empty.", Answer( DialogResult.OK, () => Press( "cmdEdit" ) ) );
			TypeIn( "Hi", " " );
			Assert.Contains( "Name must not be empty.", Answer( DialogResult.OK, () => Press( "cmdEdit" ) ) );

			Assert.Equal( new string[] { "Hello|greet" }, Rows() );
		}

		[Fact]
		public void EditReplacesSelectedEntry()
		{
			WriteStrings( "greet", "Hello", "bye", "Farewell" );
			Open();

			Select( 1 );
			TypeIn( " Goodbye ", " leave " );
			// Edit replaces the selected row in place, also trimmed.
			Press( "cmdEdit" );

			Assert.Equal( new string[] { "Hello|greet", "Goodbye|leave" }, Rows() );
		}

		[Fact]
		public void RemoveDeletesSelectedEntry()
		{
			WriteStrings( "greet", "Hello", "bye", "Farewell", "thanks", "Thank you" );
			Open();

			Select( 1 );
			// Removing row 1 of three leaves the other two in their order.
			Press( "cmdRemove" );

			Assert.Equal( new string[] { "Hello|greet", "Thank you|thanks" }, Rows() );
		}

		[Fact]
		public void CloseAsksToSaveChanges()
		{
			WriteStrings( "greet", "Hello", "bye", "Farewell" );
			Open();
			Select( 0 );
			Press( "cmdRemove" );
			TypeIn( "Grüß dich", "hi" );
			Press( "cmdAdd" );

			// Answering Yes saves, so a new form loads the changed list, non-ASCII text included.
			Assert.Contains( "Save changes?", Answer( DialogResult.Yes, () => m_Form.Close() ) );
			Open();
			Assert.Equal( new string[] { "Farewell|bye", "Grüß dich|hi" }, Rows() );

			byte[] saved = File.ReadAllBytes( m_Strings );
			Select( 0 );
			Press( "cmdRemove" );
			// Answering No leaves the file byte for byte as it was saved.
			Answer( DialogResult.No, () => m_Form.Close() );
			Assert.Equal( saved, File.ReadAllBytes( m_Strings ) );
		}
	}
}
