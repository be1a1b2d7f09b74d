/*
 * Drives the client's FPS display flag from a toggle macro. Run keeps the IExposed that
 * OnMacroAction later reads and writes.
 */
using System;
using Client;

namespace Macros
{
	public class FPSMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: FPS [on | off]";
			}
		}

		public override string Name
		{
			get
			{
				return "FPS action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// With no parameter the flag is inverted, for example true becomes false.
			if (Params == null || Params.Length <= 0)
			{
				m_Exposed.FPS = !m_Exposed.FPS;
			}
			else if ( Params.ToLower() == "on" )
			{
				m_Exposed.FPS = true;
			}
			else if ( Params.ToLower() == "off" )
			{
				m_Exposed.FPS = false;
			}

			// Unrecognised words fall through all branches, so nothing changes and true is still
			// returned.
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Options|FPS@Display FPS", ParamNode.Toggle );
		}
	}
}
