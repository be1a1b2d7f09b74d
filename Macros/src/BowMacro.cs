/*
 * Registers a parameterless animation macro that asks the client to perform the "bow" action
 * through the IExposed handle stored in Run.
 */
using Client;

namespace Macros
{
	public class BowMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Bow";
			}
		}

		public override string Name
		{
			get
			{
				return "Bow action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// Any Params text is ignored.
			m_Exposed.DoAction( "bow" );
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Other|Animations|Bow", ParamNode.Empty );
		}
	}
}
