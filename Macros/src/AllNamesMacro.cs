/*
 * Registers a parameterless macro that calls the client's AllNames. Run must come first, since it
 * is the only place m_Exposed is assigned.
 */
using Client;

namespace Macros
{
	public class AllNamesMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: AllNames";
			}
		}

		public override string Name
		{
			get
			{
				return "AllNames action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// Params is ignored, so every invocation makes the same call and reports success.
			m_Exposed.AllNames();
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Interface|AllNames@All Names", ParamNode.Empty );
		}
	}
}
