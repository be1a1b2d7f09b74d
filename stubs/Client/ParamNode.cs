// A stand-in for the game client: one entry of a macro's parameter menu.

namespace Client
{
	public class ParamNode
	{
		/// <summary>
		/// No parameter menu.
		/// </summary>
		public static readonly ParamNode[] Empty = new ParamNode[0];

		/// <summary>
		/// On and Off, passing "on" and "off".
		/// </summary>
		public static readonly ParamNode[] Toggle = new ParamNode[] { new ParamNode( "On", "on" ), new ParamNode( "Off", "off" ) };

		public string Name{ get{ return m_Name; } }
		public string Param{ get{ return m_Param; } }
		public ParamNode[] Nodes{ get{ return m_Nodes; } }

		private string m_Name;
		private string m_Param;
		private ParamNode[] m_Nodes;

		public ParamNode( string name, string param )
		{
			m_Name = name;
			m_Param = param;
			m_Nodes = Empty;
		}

		public ParamNode( string name, params ParamNode[] nodes )
		{
			m_Name = name;
			m_Nodes = nodes;
		}

		/// <summary>
		/// Each string is a child whose name is also its parameter.
		/// </summary>
		public ParamNode( string name, string[] list ) : this( name, FromList( list ) )
		{
		}

		internal static ParamNode[] FromList( string[] list )
		{
			ParamNode[] nodes = new ParamNode[list.Length];

			for ( int i = 0; i < list.Length; ++i )
				nodes[i] = new ParamNode( list[i], list[i] );

			return nodes;
		}
	}
}
