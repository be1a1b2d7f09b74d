/*
 * Registers a "Use" macro whose menu groups skill names into four categories. Each invocation goes
 * either to the client's SmartPotion call or to UseSkill. Run builds that menu before storing
 * m_Exposed and registering.
 */
using Client;

namespace Macros
{
	public class UseMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: Use <Skill Name | SmartPotion>";
			}
		}

		public override string Name
		{
			get
			{
				return "Use action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// The comparison is exact and case-sensitive: only "SmartPotion" takes the potion
			// path. Any other value, including null or "smartpotion", is passed unchanged to
			// UseSkill.
			if ( Params == "SmartPotion" )
				m_Exposed.SmartPotion();
			else
				m_Exposed.UseSkill( Params );

			return true;
		}

		public override void Run( IExposed e )
		{
			// Each group uses the ParamNode form that takes a label and an array of skill-name
			// strings. The menu built here has no SmartPotion entry.
			ParamNode[] args = new ParamNode[] 
				{   new ParamNode( @"Actions",
					new string[]{
									@"Animal Taming",
									@"Begging",
									@"Detecting Hidden",
									@"Hiding",
									@"Meditation",
									@"Poisoning", 
									@"Remove Trap",
									@"Spirit Speak",
									@"Stealing",
									@"Stealth",
									@"Tracking" }
				),

					new ParamNode( @"Lore & Knowledge",
					new string[]{
									@"Anatomy",
									@"Animal Lore",
									@"Arms Lore",
									@"Evaluating Intelligence",
									@"Forensic Evaluation",
									@"Taste Identification" ,
									@"Item Identification" }
				),

					new ParamNode( @"Crafting",
					new string[]{
									@"Inscription" ,
									@"Cartography"}
				),

					new ParamNode( @"Bardic",
					new string[]{
									@"Discordance" ,
									@"Peacemaking",
									@"Provocation"}
				)};

			m_Exposed = e;
			e.RegisterAsMacro( "Actions|Use@Use Skill", args );
		}
	}
}
