/*
 * Registers a "Say" macro that forwards its text to the client's Say call. No parameter nodes are
 * passed at registration.
 */
using Client;

namespace Macros
{
	public class SayMacro : Plugin
	{
		/// <summary>
		/// Public static flag that is true only while the Say call below runs, so any code reached
		/// during that call can read it.
		/// </summary>
		public static bool m_InHere;

		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Say <text>";
			}
		}

		public override string Name
		{
			get
			{
				return "Say action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			m_InHere = true;
			m_Exposed.Say( Params );
			m_InHere = false;

			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Interface|Say" );
		}
	}
}
