// A stand-in for the game client: what it exposes to its plug-ins.

namespace Client
{
	public interface IExposed
	{
		/// <summary>
		/// Registers the macro of the plug-in being run under its path, "Group|Name@Shown name".
		/// </summary>
		void RegisterAsMacro( string path );
		void RegisterAsMacro( string path, ParamNode[] nodes );
		void RegisterAsMacro( string path, string[] list );

		bool ContainerGrid{ get; set; }
		bool FPS{ get; set; }
		bool Grid{ get; set; }
		bool Ping{ get; set; }
		bool PumpFPS{ get; set; }
		bool Transparency{ get; set; }
		bool Warmode{ get; set; }

		void Ability( string ability );
		void AllNames();
		void DoAction( string action );
		void Open( string what );
		void Quit();
		void Say( string text );
		void SmartPotion();
		void UseSkill( string skill );
	}
}
