/*
 * Maps a toggle macro onto the client's Transparency flag. Run stores the IExposed and registers
 * under a path without an "@" display part.
 */
using System;
using Client;

namespace Macros
{
	public class TransparencyMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Transparency [on | off]";
			}
		}

		public override string Name
		{
			get
			{
				return "Transparency action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// A missing or empty parameter inverts the current Transparency value.
			if (Params == null || Params.Length <= 0)
			{
				m_Exposed.Transparency = !m_Exposed.Transparency;
			}
			else if ( Params.ToLower() == "on" )
			{
				m_Exposed.Transparency = true;
			}
			else if ( Params.ToLower() == "off" )
			{
				m_Exposed.Transparency = false;
			}

			// Other text leaves the flag unchanged but still reports success.
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Options|Transparency", ParamNode.Toggle );
		}
	}
}
