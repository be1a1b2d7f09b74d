/*
 * Applies a toggle macro to the client's PumpFPS flag. Run saves the IExposed handle that
 * OnMacroAction uses to read and assign the flag.
 */
using System;
using Client;

namespace Macros
{
	public class PumpFPSMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: PumpFPS [on | off]";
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
			// Null or empty Params flips PumpFPS from its current value.
			if (Params == null || Params.Length <= 0)
			{
				m_Exposed.PumpFPS = !m_Exposed.PumpFPS;
			}
			else if ( Params.ToLower() == "on" )
			{
				m_Exposed.PumpFPS = true;
			}
			else if ( Params.ToLower() == "off" )
			{
				m_Exposed.PumpFPS = false;
			}

			// Any other word leaves PumpFPS untouched while still returning true.
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Options|PumpFPS@Pump FPS", ParamNode.Toggle );
		}
	}
}
