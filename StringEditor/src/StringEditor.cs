/*
 * A Windows Forms editor for a list of name and text pairs, kept in the binary file Strings.mul
 * next to the executable. The constructor loads the file into m_Entries and into the list view
 * side by side, so entry i always matches row i. The add, edit and remove handlers change both
 * lists together and set m_Changed. When the form closes, the user is asked whether to save, and
 * saving rewrites the whole file from m_Entries.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace StringEditor
{
	/// <summary>
	/// A plain holder for one pair; the parameterless constructor gives empty strings rather than
	/// null.
	/// </summary>
	public class Entry
	{
		public string Name{ get{ return m_Name; } set { m_Name = value; } }
		public string Text{ get{ return m_Text; } set { m_Text = value; } }

		private string m_Name = null;
		private string m_Text = null;

		public Entry() : this( "", "" ){}
		public Entry(string Name, string Text) { m_Name = Name; m_Text = Text; }
	}

	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColumnHeader chText;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.GroupBox gbEdit;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdAdd;

		/// <summary>
		/// Reads an Int32 count, then for each entry an Int32 byte length and that many UTF-8 bytes
		/// of name, then the same for text. Rows are added as { text, name } to match the column
		/// order chText, chName.
		/// </summary>
		private void LoadStrings()
		{
			string path = Path.Combine( Application.StartupPath, "Strings.mul" );

			lvwList.Items.Clear();

			if ( File.Exists( path ) )
			{
				BinaryReader bin = new BinaryReader( File.OpenRead( path ) );
				int count = bin.ReadInt32();

				// When the file is missing, m_Entries is still set to an empty list, so the
				// handlers never meet a null list.
				m_Entries = new ArrayList( count );

				for (int i = 0; i < count; ++i)
				{
					int length;
					byte[] text;
					byte[] name;

					length = bin.ReadInt32();
					name = bin.ReadBytes( length );

					length = bin.ReadInt32();
					text = bin.ReadBytes( length );

					string sText = System.Text.Encoding.UTF8.GetString( text );
					string sName = System.Text.Encoding.UTF8.GetString( name );

					m_Entries.Add( new Entry( sName, sText ) );

					lvwList.Items.Add( new ListViewItem( new string[]{ sText, sName } ) );
				}

				bin.Close();
			}
			else
			{
				m_Entries = new ArrayList();
			}
		}

		/// <summary>
		/// FileMode.Create replaces any existing file, and the layout written is the one
		/// LoadStrings reads, in m_Entries order.
		/// </summary>
		private void SaveStrings()
		{
			string path = Path.Combine( Application.StartupPath, "Strings.mul" );

			BinaryWriter bin = new BinaryWriter( File.Open( path, FileMode.Create, FileAccess.Write ) );

			int count = m_Entries.Count;

			bin.Write( count );

			for (int i = 0; i < count; ++i)
			{
				Entry entry = (Entry)m_Entries[i];

				byte[] name = System.Text.Encoding.UTF8.GetBytes( entry.Name );

				// The prefix is the UTF-8 byte count, not the character count; "é" is one
				// character but writes a length of 2.
				bin.Write( name.Length );
				bin.Write( name );

				byte[] text = System.Text.Encoding.UTF8.GetBytes( entry.Text );

				bin.Write( text.Length );
				bin.Write( text );
			}

			bin.Flush();
			bin.Close();
		}

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// An off-screen button that takes focus away from the edit buttons.
		/// </summary>
		private Button cmdUnfocus = null;
		private ArrayList m_Entries = null;
		/// <summary>
		/// Set by add, edit and remove, and read only when the form closes.
		/// </summary>
		private bool m_Changed = false;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.ListView lvwList;

		public Form1()
		{
			InitializeComponent();

			lvwList.Left = 1;
			lvwList.Width = this.ClientSize.Width-1;
			lvwList.Height = this.ClientSize.Height - lvwList.Top;
			lvwList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			// Equal minimum and maximum widths fix the width; the height may range from 200 to
			// 800.
			this.MinimumSize = new Size( this.Width, 200 );
			this.MaximumSize = new Size( this.Width, 800 );

			// Centres the group box in the band above the list. With designer sizes, left is
			// (346-328)/2 = 9, and top is (655-567-72)/2 = 8, where 567 = 655-88.
			gbEdit.Left = (this.ClientSize.Width - gbEdit.Width)/2;
			gbEdit.Top = (this.ClientSize.Height - lvwList.Height - gbEdit.Height)/2;

			cmdUnfocus = new Button();
			// Placing it by its own negative size puts it outside the client area, yet it can
			// still take focus.
			cmdUnfocus.Left = -cmdUnfocus.Width;
			cmdUnfocus.Top = -cmdUnfocus.Height;
			
			this.Controls.Add( cmdUnfocus );

			// Whenever one of the three buttons gains focus, focus moves to the hidden button, so
			// none of them keeps it.
			cmdEdit.GotFocus += new EventHandler( Button_Unfocus );
			cmdAdd.GotFocus += new EventHandler( Button_Unfocus );
			cmdRemove.GotFocus += new EventHandler( Button_Unfocus );

			LoadStrings();
		}

		private void Button_Unfocus( object Sender, EventArgs e )
		{
			cmdUnfocus.Focus();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void lvwList_SizeChanged(object sender, System.EventArgs e)
		{
			// Lets the text column take whatever width the fixed name column leaves.
			chText.Width = lvwList.ClientSize.Width - chName.Width;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwList = new System.Windows.Forms.ListView();
			this.chText = new System.Windows.Forms.ColumnHeader();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.gbEdit = new System.Windows.Forms.GroupBox();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.gbEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvwList
			// 
			this.lvwList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.chText,
																					   this.chName});
			this.lvwList.FullRowSelect = true;
			this.lvwList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwList.HideSelection = false;
			this.lvwList.Location = new System.Drawing.Point(1, 88);
			this.lvwList.MultiSelect = false;
			this.lvwList.Name = "lvwList";
			this.lvwList.Size = new System.Drawing.Size(345, 568);
			this.lvwList.TabIndex = 0;
			this.lvwList.View = System.Windows.Forms.View.Details;
			this.lvwList.SizeChanged += new System.EventHandler(this.lvwList_SizeChanged);
			this.lvwList.SelectedIndexChanged += new System.EventHandler(this.lvwList_SelectedIndexChanged);
			// 
			// chText
			// 
			this.chText.Text = "Text";
			this.chText.Width = 181;
			// 
			// chName
			// 
			this.chName.Text = "Name";
			this.chName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chName.Width = 160;
			// 
			// gbEdit
			// 
			this.gbEdit.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cmdRemove,
																				 this.cmdAdd,
																				 this.cmdEdit,
																				 this.txtName,
																				 this.lblName,
																				 this.lblText,
																				 this.txtText});
			this.gbEdit.Location = new System.Drawing.Point(8, 8);
			this.gbEdit.Name = "gbEdit";
			this.gbEdit.Size = new System.Drawing.Size(328, 72);
			this.gbEdit.TabIndex = 0;
			this.gbEdit.TabStop = false;
			// 
			// cmdRemove
			// 
			this.cmdRemove.Enabled = false;
			this.cmdRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdRemove.Location = new System.Drawing.Point(184, 40);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(64, 20);
			this.cmdRemove.TabIndex = 6;
			this.cmdRemove.Text = "&Remove";
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdAdd.Location = new System.Drawing.Point(256, 16);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(64, 20);
			this.cmdAdd.TabIndex = 4;
			this.cmdAdd.Text = "&Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Enabled = false;
			this.cmdEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdEdit.Location = new System.Drawing.Point(256, 40);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(64, 20);
			this.cmdEdit.TabIndex = 5;
			this.cmdEdit.Text = "&Edit";
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// txtName
			// 
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(48, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(128, 20);
			this.txtName.TabIndex = 3;
			this.txtName.Text = "";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 40);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 20);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "&Name:";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(8, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(40, 20);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "&Text:";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtText
			// 
			this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtText.Location = new System.Drawing.Point(48, 16);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(200, 20);
			this.txtText.TabIndex = 1;
			this.txtText.Text = "";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(346, 655);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lvwList,
																		  this.gbEdit});
			this.DockPadding.Left = 1;
			this.DockPadding.Top = 1;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.Text = "String Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.gbEdit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run( new Form1() );
		}

		/// <summary>
		/// Text is checked before name, and both are trimmed. Duplicate names are accepted, and the
		/// new pair goes to the end of both lists.
		/// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			string text = this.txtText.Text.Trim();
			string name = this.txtName.Text.Trim();

			if ( text == "" )
			{
				MessageBox.Show( "Text must not be empty.", "String Editor" );
				txtText.Focus();
			}
			else if ( name == "" )
			{
				MessageBox.Show( "Name must not be empty.", "String Editor" );
				txtName.Focus();
			}
			else
			{
				m_Entries.Add( new Entry( name, text ) );

				lvwList.Items.Add( new ListViewItem( new string[]{ text, name } ) );

				txtText.Text = "";
				txtName.Text = "";
				txtText.Focus();

				m_Changed = true;
			}
		}

		/// <summary>
		/// Answering No discards the changes; closing is never cancelled.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( m_Changed )
			{
				if ( MessageBox.Show( "Save changes?", "String Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
					SaveStrings();
			}
		}

		/// <summary>
		/// Fills the boxes from the selected row, or clears them and disables Edit and Remove when
		/// nothing is selected.
		/// </summary>
		private void lvwList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( lvwList.SelectedIndices.Count == 0 || lvwList.SelectedIndices[0] < 0 || lvwList.SelectedIndices[0] >= lvwList.Items.Count )
			{
				cmdEdit.Enabled = false;
				cmdRemove.Enabled = false;
				txtText.Text = "";
				txtName.Text = "";
			}
			else
			{
				cmdEdit.Enabled = true;
				cmdRemove.Enabled = true;

				txtText.Text = lvwList.SelectedItems[0].Text;
				txtName.Text = lvwList.SelectedItems[0].SubItems[1].Text;
			}
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			if ( lvwList.SelectedIndices.Count == 0 || lvwList.SelectedIndices[0] < 0 || lvwList.SelectedIndices[0] >= lvwList.Items.Count )
			{
				cmdEdit.Enabled = false;
				cmdRemove.Enabled = false;
			}
			else
			{
				cmdEdit.Enabled = true;
				cmdRemove.Enabled = true;

				// The entry must be removed before the row, because removing the row clears the
				// selection that supplies the index.
				m_Entries.RemoveAt( lvwList.SelectedIndices[0] );
				lvwList.Items.RemoveAt( lvwList.SelectedIndices[0] );

				txtText.Text = "";
				txtName.Text = "";
				txtText.Focus();

				m_Changed = true;
			}
		}

		/// <summary>
		/// Uses the same validation as Add, then replaces the entry at the selected index and
		/// writes the trimmed values back to the row and the boxes.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			if ( lvwList.SelectedIndices.Count == 0 || lvwList.SelectedIndices[0] < 0 || lvwList.SelectedIndices[0] >= lvwList.Items.Count )
			{
				cmdEdit.Enabled = false;
				cmdRemove.Enabled = false;
			}
			else
			{
				cmdEdit.Enabled = true;
				cmdRemove.Enabled = true;

				string text = this.txtText.Text.Trim();
				string name = this.txtName.Text.Trim();

				if ( text == "" )
				{
					MessageBox.Show( "Text must not be empty.", "String Editor" );
					txtText.Focus();
				}
				else if ( name == "" )
				{
					MessageBox.Show( "Name must not be empty.", "String Editor" );
					txtName.Focus();
				}
				else
				{
					m_Entries[lvwList.SelectedIndices[0]] = new Entry( name, text );

					lvwList.SelectedItems[0].Text = text;
					lvwList.SelectedItems[0].SubItems[1].Text = name;

					txtText.Text = text;
					txtName.Text = name;
					txtText.Focus();

					m_Changed = true;
				}
			}
		}
	}
}
