/*
 * Registers a parameterless interface macro that calls the client's Quit through the IExposed
 * saved in Run.
 */
using Client;

namespace Macros
{
	public class QuitMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Quit";
			}
		}

		public override string Name
		{
			get
			{
				return "Quit action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// Params is ignored, so any text passed with the macro has no effect.
			m_Exposed.Quit();
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Interface|Quit", ParamNode.Empty );
		}
	}
}
