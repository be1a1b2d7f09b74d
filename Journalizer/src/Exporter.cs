/*
 * Converts the binary journal Journal.mul beside the executable into Journal.html, where each
 * entry is a line of colored text whose hover title shows its timestamp. Any exception prints
 * "failed" and the exception, and the console waits for return in every case.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Journalizer
{
	public class Exporter
	{
		[STAThread]
		public static void Main( string[] args )
		{
			try
			{
				// Paths resolve beside the executable, not the current directory.
				string dir = Path.GetDirectoryName( Environment.GetCommandLineArgs()[0] );
				string input = Path.Combine( dir, "Journal.mul" );
				string output = Path.Combine( dir, "Journal.html" );

				if ( !File.Exists( input ) )
				{
					Console.WriteLine( "File 'Journal.mul' does not exist" );
					return;
				}

				using ( FileStream fs = new FileStream( input, FileMode.Open, FileAccess.Read, FileShare.Read ) )
				{
					BinaryReader bin = new BinaryReader( fs );

					using ( StreamWriter sw = new StreamWriter( output, false, Encoding.UTF8 ) )
					{
						Console.Write( "Exporting to 'Journal.html..." );

						sw.WriteLine( "<html>" );
						sw.WriteLine( "   <head>" );
						sw.WriteLine( "      <title>Journal</title>" );
						sw.WriteLine( "   </head>" );
						sw.WriteLine( "   <body bgcolor=\"black\">" );

						// The layout is a leading record count, then per record an int32, a
						// FILETIME int64, an int32 color, a byte length and that many UTF-8 bytes.
						int count = bin.ReadInt32();

						for ( int i = 0; i < count; i++ )
						{
							// This int32 is unused but must be read to stay aligned.
							bin.ReadInt32();

							DateTime time = DateTime.FromFileTime( bin.ReadInt64() );

							int color = bin.ReadInt32();
							int length = bin.ReadInt32();

							string text = Encoding.UTF8.GetString( bin.ReadBytes( length ) );

							sw.Write( "      <font color=\"#" );
							// The color becomes six hex digits, e.g. 16711680 gives FF0000.
							sw.Write( color.ToString( "X6" ) );
							sw.Write( "\"><a title=\"" );
							sw.Write( time.ToString( "F" ) );
							sw.Write( "\">" );
							// Encoding keeps entry text containing < or & from breaking the
							// markup.
							sw.Write( WebUtility.HtmlEncode( text ) );
							sw.WriteLine( "</a></font><br>" );
						}

						sw.WriteLine( "   </body>" );
						sw.WriteLine( "</html>" );
						sw.Flush();
						sw.Close();

						Console.WriteLine( "done" );
					}
				}
			}
			catch ( Exception e )
			{
				Console.WriteLine( "failed" );
				Console.WriteLine( e );
			}
			finally
			{
				// This also runs after the missing-file return.
				Console.WriteLine( "Press return to exit" );
				Console.ReadLine();
			}
		}
	}
}
