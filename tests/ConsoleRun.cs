using System;
using System.IO;
using Xunit;

// The programs under test share the process's Console, so their tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Tests
{
	internal static class ConsoleRun
	{
		/// <summary>
		/// Runs a program's Main as a user does, with the given standard input, writing its output to the writer.
		/// </summary>
		public static void Run( Action main, string input, TextWriter output )
		{
			TextReader oldIn = Console.In;
			TextWriter oldOut = Console.Out;

			Console.SetIn( new StringReader( input ) );
			Console.SetOut( output );

			try
			{
				main();
			}
			finally
			{
				Console.SetIn( oldIn );
				Console.SetOut( oldOut );
			}
		}
	}
}
