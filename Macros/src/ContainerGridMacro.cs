/*
 * Maps a toggle macro onto the client's ContainerGrid flag. Run stores the IExposed and registers
 * with ParamNode.Toggle, and OnMacroAction then reads or sets that flag.
 */
using System;
using Client;

namespace Macros
{
	public class ContainerGridMacro : Plugin
	{
		private IExposed m_Exposed;

		public override string Description
		{
			get
			{
				return "Syntax: ContainerGrid [on | off]";
			}
		}

		public override string Name
		{
			get
			{
				return "ContainerGrid action";
			}
		}

		public override bool OnMacroAction( string Params )
		{
			// A null or empty Params flips the current value, so repeated bare calls alternate
			// between on and off.
			if (Params == null || Params.Length <= 0)
			{
				m_Exposed.ContainerGrid = !m_Exposed.ContainerGrid;
			}
			else if ( Params.ToLower() == "on" )
			{
				m_Exposed.ContainerGrid = true;
			}
			else if ( Params.ToLower() == "off" )
			{
				m_Exposed.ContainerGrid = false;
			}

			// Text other than "on" or "off", compared case-insensitively, leaves the flag
			// unchanged but still reports success.
			return true;
		}

		public override void Run( IExposed e )
		{
			m_Exposed = e;
			e.RegisterAsMacro( "Options|ContainerGrid@Container Grid", ParamNode.Toggle );
		}
	}
}
