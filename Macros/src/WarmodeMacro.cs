/*
 * Ties a toggle macro to the client's Warmode flag. Run keeps the IExposed handle that
 * OnMacroAction reads and assigns.
 */
using System;
using Client;

namespace Macros
{
	public class WarmodeMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Warmode [on | off]";
			}
		}

		public override string Name
		{
			get
			{
				return "Warmode action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// With no parameter Warmode flips, so a bare macro switches between peace and war each
			// time.
			if (Params == null || Params.Length <= 0)
			{
				m_Exposed.Warmode = !m_Exposed.Warmode;
			}
			else if ( Params.ToLower() == "on" )
			{
				m_Exposed.Warmode = true;
			}
			else if ( Params.ToLower() == "off" )
			{
				m_Exposed.Warmode = false;
			}

			// Unrecognised words change nothing, but true is returned anyway.
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Actions|Warmode", ParamNode.Toggle );
		}
	}
}
