/*
 * Exposes a macro that passes its parameter text to the client's Ability call. Run stores the
 * IExposed handle and registers the macro with three choice values: Primary, Secondary and None.
 */
using Client;

namespace Macros
{
	public class AbilityMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Ability [primary | secondary | none]";
			}
		}

		public override string Name
		{
			get
			{
				return "Ability action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// Params is forwarded as received, with no case change or check here.
			m_Exposed.Ability( Params );
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Other|Ability@Set Ability", new string[] { "Primary", "Secondary", "None" } );
		}
	}
}
