/*
 * Registers a parameterless animation macro that asks the client to perform the "salute" action,
 * using the IExposed handle stored by Run.
 */
using Client;

namespace Macros
{
	public class SaluteMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Salute";
			}
		}

		public override string Name
		{
			get
			{
				return "Salute action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// Params is not read.
			m_Exposed.DoAction( "salute" );
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Other|Animations|Salute", ParamNode.Empty );
		}
	}
}
