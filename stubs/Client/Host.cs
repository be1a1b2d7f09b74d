// A stand-in for the game client: a plain host that loads the plug-ins named on its command line, files
// the macros they register and runs them from lines typed on standard input, "<name> [text]". No game,
// no network, no drawing: each toggle is a bool, printed when set, and every other call prints its name
// and argument.

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Client
{
	public class Host : IExposed
	{
		private Dictionary<string, Plugin> m_Macros = new Dictionary<string, Plugin>();
		private Plugin m_Running;
		private bool m_Quit;

		private bool m_ContainerGrid;
		private bool m_FPS;
		private bool m_Grid;
		private bool m_Ping;
		private bool m_PumpFPS;
		private bool m_Transparency;
		private bool m_Warmode;

		public static void Main( string[] args )
		{
			Host host = new Host();

			foreach ( string path in args )
				host.Load( path );

			host.RunMacros( Console.In );
		}

		/// <summary>
		/// Creates every public non-abstract Plugin of the assembly and runs it, so that it registers its macro.
		/// </summary>
		private void Load( string path )
		{
			foreach ( Type type in Assembly.LoadFrom( path ).GetExportedTypes() )
			{
				if ( type.IsAbstract || !typeof( Plugin ).IsAssignableFrom( type ) )
					continue;

				Plugin plugin = (Plugin)Activator.CreateInstance( type );

				Console.WriteLine( "Loaded {0}: {1}", plugin.Name, plugin.Description );

				m_Running = plugin;
				plugin.Run( this );
			}

			m_Running = null;
		}

		/// <summary>
		/// Runs a macro a line, with the text after its name or null, until Quit or the end of input.
		/// </summary>
		private void RunMacros( TextReader input )
		{
			string line;

			while ( !m_Quit && ( line = input.ReadLine() ) != null )
			{
				int space = line.IndexOf( ' ' );
				string name = space < 0 ? line : line.Substring( 0, space );
				string text = space < 0 || space == line.Length - 1 ? null : line.Substring( space + 1 );
				Plugin plugin;

				if ( m_Macros.TryGetValue( name, out plugin ) )
					plugin.OnMacroAction( text );
				else
					Console.WriteLine( "Unknown macro: {0}", name );
			}
		}

		public void RegisterAsMacro( string path )
		{
			RegisterAsMacro( path, ParamNode.Empty );
		}

		public void RegisterAsMacro( string path, string[] list )
		{
			RegisterAsMacro( path, ParamNode.FromList( list ) );
		}

		/// <summary>
		/// Files the running plug-in's macro under the last part of the path before any '@':
		/// "Options|FPS@Display FPS" is FPS.
		/// </summary>
		public void RegisterAsMacro( string path, ParamNode[] nodes )
		{
			string name = path.Split( '@' )[0];

			name = name.Substring( name.LastIndexOf( '|' ) + 1 );
			m_Macros[name] = m_Running;

			Console.WriteLine( "Macro {0}: {1}", name, path );
			PrintMenu( nodes, "  " );
		}

		private static void PrintMenu( ParamNode[] nodes, string indent )
		{
			foreach ( ParamNode node in nodes )
			{
				if ( node.Param == null )
					Console.WriteLine( indent + node.Name );
				else
					Console.WriteLine( "{0}{1} -> {2}", indent, node.Name, node.Param );

				PrintMenu( node.Nodes, indent + "  " );
			}
		}

		private static bool Set( string name, bool value )
		{
			Console.WriteLine( "{0}: {1}", name, value ? "on" : "off" );
			return value;
		}

		private static void Call( string name, string arg )
		{
			Console.WriteLine( "{0}: {1}", name, arg ?? "(null)" );
		}

		public bool ContainerGrid{ get{ return m_ContainerGrid; } set{ m_ContainerGrid = Set( "ContainerGrid", value ); } }
		public bool FPS{ get{ return m_FPS; } set{ m_FPS = Set( "FPS", value ); } }
		public bool Grid{ get{ return m_Grid; } set{ m_Grid = Set( "Grid", value ); } }
		public bool Ping{ get{ return m_Ping; } set{ m_Ping = Set( "Ping", value ); } }
		public bool PumpFPS{ get{ return m_PumpFPS; } set{ m_PumpFPS = Set( "PumpFPS", value ); } }
		public bool Transparency{ get{ return m_Transparency; } set{ m_Transparency = Set( "Transparency", value ); } }
		public bool Warmode{ get{ return m_Warmode; } set{ m_Warmode = Set( "Warmode", value ); } }

		public void Ability( string ability )
		{
			Call( "Ability", ability );
		}

		public void AllNames()
		{
			Console.WriteLine( "AllNames" );
		}

		public void DoAction( string action )
		{
			Call( "DoAction", action );
		}

		public void Open( string what )
		{
			Call( "Open", what );
		}

		public void Quit()
		{
			Console.WriteLine( "Quit" );
			m_Quit = true;
		}

		public void Say( string text )
		{
			Call( "Say", text );
		}

		public void SmartPotion()
		{
			Console.WriteLine( "SmartPotion" );
		}

		public void UseSkill( string skill )
		{
			Call( "UseSkill", skill );
		}
	}
}
