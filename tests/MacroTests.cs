/*
 * Loads Macros.dll into the console host through its Main, feeds it typed lines and checks the
 * printed output. The tests cover the macros registered with their menus, how each toggle reacts
 * to its text, and which client call each macro makes. Every run starts a new Host, so no flag or
 * registration carries over between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Client;
using Macros;
using Xunit;

namespace Tests
{
	public class MacroTests
	{
		/// <summary>
		/// Notes whether SayMacro.m_InHere is set while the host prints what Say was given.
		/// </summary>
		private class Output : StringWriter
		{
			public bool m_SaidInHere;

			public override void WriteLine( string value )
			{
				if ( value.StartsWith( "Say: " ) )
					m_SaidInHere = SayMacro.m_InHere;

				base.WriteLine( value );
			}
		}

		private static List<string> StartClient( string input, Output output )
		{
			string macros = Path.Combine( AppContext.BaseDirectory, "Macros.dll" );

			ConsoleRun.Run( () => Host.Main( new string[] { macros } ), input, output );
			// Splitting drops empty lines, so the list holds only printed text.
			return new List<string>( output.ToString().Split( new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries ) );
		}

		/// <summary>
		/// Loads the macros in the client and runs the lines; returns what the lines printed.
		/// </summary>
		private static List<string> RunMacros( Output output, params string[] lines )
		{
			// No macro is named Start, so the host answers it with an Unknown macro line that
			// marks where the loading output ends.
			List<string> printed = StartClient( "Start" + Environment.NewLine + string.Join( Environment.NewLine, lines ), output );
			int start = printed.IndexOf( "Unknown macro: Start" );

			Assert.True( start >= 0 );
			// With that mark at index 40 of 45 lines, GetRange(41, 4) returns the four lines that
			// the test's own input caused.
			return printed.GetRange( start + 1, printed.Count - start - 1 );
		}

		private static void AssertMenu( List<string> printed, string macro, params string[] menu )
		{
			int at = printed.IndexOf( "Macro " + macro );

			Assert.True( at >= 0, macro );
			// The host prints a macro's menu right after its Macro line, two spaces deep for top
			// entries and two more for each deeper level.
			Assert.Equal( menu, printed.GetRange( at + 1, menu.Length ) );
		}

		[Fact]
		public void LoadingRegistersEveryMacroWithItsMenu()
		{
			List<string> printed = StartClient( "", new Output() );

			Assert.Equal( 15, printed.FindAll( line => line.StartsWith( "Macro " ) ).Count );
			// 7 toggles of 2, Ability's 3, Open's 13 and Spellbook's 3, Use's 4 groups of 23 skills: no other entries.
			Assert.Equal( 60, printed.FindAll( line => line.StartsWith( "  " ) ).Count );

			// The macro's name is the part after the last '|' and before any '@', so Transparency
			// and Warmode, which have no '@', keep their whole last part.
			foreach ( string path in new string[] { "ContainerGrid: Options|ContainerGrid@Container Grid", "FPS: Options|FPS@Display FPS", "Grid: Options|Grid@Terrain Grid", "Ping: Options|Ping@Ping Display", "PumpFPS: Options|PumpFPS@Pump FPS", "Transparency: Options|Transparency", "Warmode: Actions|Warmode" } )
				AssertMenu( printed, path, "  On -> on", "  Off -> off" );

			AssertMenu( printed, "Ability: Other|Ability@Set Ability", "  Primary -> Primary", "  Secondary -> Secondary", "  None -> None" );
			// Spellbook has no parameter, so it prints without an arrow, and its children print
			// one level deeper.
			AssertMenu( printed, "Open: Interface|Open", "  Spellbook", "    Mage -> Spellbook", "    Paladin -> PaladinSpellbook", "    Necromancer -> NecroSpellbook", "  Combat Book -> Abilities" );
			AssertMenu( printed, "Use: Actions|Use@Use Skill", "  Actions", "    Animal Taming -> Animal Taming" );
			Assert.Contains( "  Lore & Knowledge", printed );
			Assert.Contains( "  Crafting", printed );
			Assert.Contains( "  Bardic", printed );

			foreach ( string path in new string[] { "AllNames: Interface|AllNames@All Names", "Bow: Other|Animations|Bow", "Salute: Other|Animations|Salute", "Quit: Interface|Quit", "Say: Interface|Say" } )
				Assert.Contains( "Macro " + path, printed );
		}

		[Fact]
		public void TogglesFlipSetAndClear()
		{
			foreach ( string toggle in new string[] { "ContainerGrid", "FPS", "Grid", "Ping", "PumpFPS", "Transparency", "Warmode" } )
			{
				string on = toggle + ": on";
				string off = toggle + ": off";

				// No text flips, "ON" sets, "off" clears, and other text leaves the flag off for the last flip.
				Assert.Equal( new string[] { on, off, on, off, on }, RunMacros( new Output(), toggle, toggle, toggle + " ON", toggle + " off", toggle + " maybe", toggle ) );
			}
		}

		[Fact]
		public void MacrosHandOnToTheClient()
		{
			Output output = new Output();
			// Text after a macro's name may be ignored, as with AllNames and Bow, and only the
			// exact word SmartPotion reaches the SmartPotion call. After Quit the host stops
			// reading, so the final Say line prints nothing.
			List<string> printed = RunMacros( output, "Ability", "Ability Primary", "AllNames all", "Bow now", "Salute", "Open Spellbook", "Say hello there", "Use Hiding", "Use SmartPotion", "Use smartpotion", "Quit", "Say too late" );

			Assert.Equal( new string[] { "Ability: (null)", "Ability: Primary", "AllNames", "DoAction: bow", "DoAction: salute", "Open: Spellbook", "Say: hello there", "UseSkill: Hiding", "SmartPotion", "UseSkill: smartpotion", "Quit" }, printed );
			// Say was printed while SayMacro.m_InHere was set, and the flag is clear again once
			// the run is over.
			Assert.True( output.m_SaidInHere );
			Assert.False( SayMacro.m_InHere );
		}
	}
}
