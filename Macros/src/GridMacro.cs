/*
 * Controls the client's terrain Grid flag through a toggle macro. Run keeps the IExposed handle
 * that every later OnMacroAction call depends on.
 */
using System;
using Client;

namespace Macros
{
	public class GridMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Grid [on | off]";
			}
		}

		public override string Name
		{
			get
			{
				return "Grid action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// Null or empty Params toggles the flag.
			if (Params == null || Params.Length <= 0)
			{
				// Reading and writing back the same property gives a flip.
				m_Exposed.Grid = !m_Exposed.Grid;
			}
			else if ( Params.ToLower() == "on" )
			{
				m_Exposed.Grid = true;
			}
			else if ( Params.ToLower() == "off" )
			{
				m_Exposed.Grid = false;
			}

			// Other words, such as "yes", match no branch and leave Grid as it was.
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Options|Grid@Terrain Grid", ParamNode.Toggle );
		}
	}
}
