/*
 * Builds a journal file, runs the exporter's Main on it through ConsoleRun, and checks both the
 * HTML page it writes and what it prints. Both tests use the same Journal.mul beside the test
 * binaries, which works because tests run one at a time.
 */
using System;
using System.IO;
using System.Text;
using Journalizer;
using Xunit;

namespace Tests
{
	public class JournalizerTests
	{
		private static readonly string m_Journal = Path.Combine( AppContext.BaseDirectory, "Journal.mul" );

		private static string Export()
		{
			StringWriter output = new StringWriter();

			// The single newline stands for the return key that answers the prompt the output ends
			// with.
			ConsoleRun.Run( () => Exporter.Main( new string[0] ), Environment.NewLine, output );
			return output.ToString();
		}

		private static void WriteEntry( BinaryWriter bin, DateTime time, int color, string text )
		{
			byte[] bytes = Encoding.UTF8.GetBytes( text );

			// Each entry is an int, the time as a Windows file time (long), the color as an int,
			// then the text's UTF-8 byte count and its bytes.
			bin.Write( 42 );
			bin.Write( time.ToFileTime() );
			bin.Write( color );
			bin.Write( bytes.Length );
			bin.Write( bytes );
		}

		[Fact]
		public void ExportWritesOneLinePerEntry()
		{
			DateTime first = new DateTime( 2024, 5, 1, 13, 45, 30, DateTimeKind.Local );
			DateTime second = new DateTime( 2023, 12, 24, 8, 5, 0, DateTimeKind.Local );

			using ( BinaryWriter bin = new BinaryWriter( File.Create( m_Journal ) ) )
			{
				// The leading int is the number of entries that follow.
				bin.Write( 2 );
				WriteEntry( bin, first, 0x00FF80, "<b>Tom & \"Jerry\"</b>" );
				WriteEntry( bin, second, 0xC0A0FF, "Grüße" );
			}

			string printed = Export();
			string[] page = File.ReadAllLines( Path.Combine( AppContext.BaseDirectory, "Journal.html" ) );

			Assert.Contains( "done", printed );
			Assert.EndsWith( "Press return to exit" + Environment.NewLine, printed );
			// Markup characters come out escaped, non-ASCII letters become numeric references, and
			// the color is printed as six hex digits.
			Assert.Contains( "      <font color=\"#00FF80\"><a title=\"" + first.ToString( "F" ) + "\">&lt;b&gt;Tom &amp; &quot;Jerry&quot;&lt;/b&gt;</a></font><br>", page );
			Assert.Contains( "      <font color=\"#C0A0FF\"><a title=\"" + second.ToString( "F" ) + "\">Gr&#252;&#223;e</a></font><br>", page );
		}

		[Fact]
		public void ExportWithoutJournalSaysSo()
		{
			File.Delete( m_Journal );

			Assert.Equal( "File 'Journal.mul' does not exist" + Environment.NewLine + "Press return to exit" + Environment.NewLine, Export() );
		}
	}
}
