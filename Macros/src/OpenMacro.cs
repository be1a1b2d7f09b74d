/*
 * Registers an "Open" macro whose menu pairs display labels with keyword strings. OnMacroAction
 * hands whatever keyword arrives straight to the client's Open call. Run builds the menu tree
 * first, then stores m_Exposed and registers the macro.
 */
using Client;

namespace Macros
{
	public class OpenMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Open <Spellbook | Journal | Paperdoll | Backpack | Status>";
			}
		}

		public override string Name
		{
			get
			{
				return "Open action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// No mapping or checking happens here, so the incoming text must already be the
			// keyword Open expects.
			m_Exposed.Open( Params );
			return true;
		}

		public override void Run( IExposed e )
		{
			// Each entry pairs a label with a second string, and the two differ for several
			// entries, for example "Configuration" with "Options". Spellbook instead nests three
			// child nodes for the Mage, Paladin and Necromancer books.
			ParamNode[] args = new ParamNode[]
				{
					new ParamNode( "Spellbook", new ParamNode( "Mage", "Spellbook" ), new ParamNode( "Paladin", "PaladinSpellbook" ), new ParamNode( "Necromancer", "NecroSpellbook" ) ),
					new ParamNode( "Combat Book", "Abilities" ),
					new ParamNode( "Backpack", "Backpack" ),
					new ParamNode( "Help", "Help" ),
					new ParamNode( "Journal", "Journal" ),
					new ParamNode( "Network Stats", "NetStats" ),
					new ParamNode( "Configuration", "Options" ),
					new ParamNode( "Paperdoll", "Paperdoll" ),
					new ParamNode( "Overview", "Radar" ),
					new ParamNode( "Skills", "Skills" ),
					new ParamNode( "Status", "Status" ),
					new ParamNode( "Macro Editor", "Macros" ),
					new ParamNode( "Info Browser", "InfoBrowser" )
				};
			m_Exposed = e;
			e.RegisterAsMacro( "Interface|Open", args );
		}
	}
}
