/*
 * Stores one server table column's settings: internal name, caption, width, visibility and
 * position. ProgramOptions keeps a list of these, and XmlSerializer saves them through their
 * public properties.
 */
namespace BFToolBox
{
	/// <summary>
	/// Zusammenfassung für StandardColumn.
	/// </summary>
	public class ServerTableColumn
	{
		#region internal variables
			string name;
			string caption;
			int width;
			bool visible;
			int position;
		#endregion

		public ServerTableColumn()
		{}

		#region public properties
		public string Name
		{
			get{return name;}
			set{name = value;}
		}
		
		public string Caption
		{
			get{return caption;}
			set{caption = value;}
		}

		public bool Visible
		{
			get{return visible;}
			set{visible = value;}
		}
		
		public int Width
		{
			get{return width;}
			set{width = value;}
		}
		
		public int Position
		{
			get{return position;}
			set{position = value;}
		}
		#endregion

	}
}
