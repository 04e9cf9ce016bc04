using System.Xml.Serialization;

namespace BFToolBox
{
	public delegate void Invoke(string scheduleName);

	/// <summary>
	/// Zusammenfassung für BFToolBoxFavorite.
	/// </summary>
	public class BFToolBoxFavorite: GameServer
	{
		public BFToolBoxFavorite()
		{}
		
	}
}
