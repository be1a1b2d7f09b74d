/*
 * Binds a toggle macro to the client's Ping display flag. Run stores the IExposed handle, which
 * must be set before OnMacroAction runs.
 */
using System;
using Client;

namespace Macros
{
	public class PingMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Ping [on | off]";
			}
		}

		public override string Name
		{
			get
			{
				return "Ping action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// An empty or missing parameter inverts Ping.
			if (Params == null || Params.Length <= 0)
			{
				m_Exposed.Ping = !m_Exposed.Ping;
			}
			else if ( Params.ToLower() == "on" )
			{
				m_Exposed.Ping = true;
			}
			else if ( Params.ToLower() == "off" )
			{
				m_Exposed.Ping = false;
			}

			// Unmatched text changes nothing, yet the action still reports success.
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Options|Ping@Ping Display", ParamNode.Toggle );
		}
	}
}
