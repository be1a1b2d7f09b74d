// A stand-in for the game client: the base class of its plug-ins.

namespace Client
{
	public abstract class Plugin
	{
		public abstract string Name{ get; }
		public abstract string Description{ get; }

		/// <summary>
		/// Called when the macro that the plug-in registered runs; Params is the macro's text, or null.
		/// </summary>
		public abstract bool OnMacroAction( string Params );

		/// <summary>
		/// Called once after loading; the plug-in registers its macro here.
		/// </summary>
		public abstract void Run( IExposed e );
	}
}
