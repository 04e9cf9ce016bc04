using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using BFToolBox;

namespace BFToolBox
{		
	/// <summary>
	/// enthält alle zu speichernden Programmeinstellungen
	/// </summary>
	[XmlInclude(typeof(GameServerProperty))]
	[XmlInclude(typeof(Game))]
	[XmlInclude(typeof(BFToolBoxFavorite))] 
	[XmlInclude(typeof(ServerTableColumn))]
	[XmlInclude(typeof(FilterItem))]
	[XmlInclude(typeof(Player))] 
	[XmlInclude(typeof(GamePlayerProfile))]
	public class ProgramOptions
	{		
		
		#region internal variables
		private bool hideNAServers;
		private bool closeAppToTray;
		private bool minimizeAppToTray;
		
		private ArrayList gameList = new ArrayList();		
		private ArrayList serverTableColumns = new ArrayList();		
		private bool downloadServerPic = true;
		private string languageFile ="";
		/// <summary>
		/// The default sort key used when no setting has been saved.
		/// </summary>
		private string serverListOrder = "Name";
		#endregion

		public ProgramOptions()
		{			
		}

		/// <summary>
		/// Serializiert die Programmoptionen in eine XML Datei
		/// </summary>
		/// <param name="XMLFile">Die zu schreibende XML Datei</param>
		public void Serialization(string XMLFile)
		{			
			try
			{				
				XmlSerializer SerializerObj = new XmlSerializer(typeof(ProgramOptions));
				// Create a new file stream to write the serialized object to a file; it is closed
				// also when Serialize throws.
				using (TextWriter WriteFileStream = new StreamWriter(XMLFile,false))
				{
					SerializerObj.Serialize(WriteFileStream, this);
				}
			}
			catch(Exception)
			{}
		}				
		
		/// <summary>
		/// Desrializiert die Programmoptionsklasse aus einer Xml-Datei.
		/// </summary>
		/// <param name="XMLFile">Die zu lesende XML Datei</param>
		public ProgramOptions Deserialization(string XMLFile)
		{
			ProgramOptions tempOptions = new ProgramOptions();
			try
			{
				// Deserialize the retrieved object from the file
				XmlSerializer DeserializerObj = new XmlSerializer(typeof(ProgramOptions));
				// Create a file stream to read the serialized object
				// from the file; it is closed also when the XML is malformed
				using (TextReader ReadFileStream = new StreamReader(XMLFile))
				{
					// Deserialize and cast the object				
					tempOptions = (ProgramOptions)(DeserializerObj.Deserialize(ReadFileStream));
				}
			}
			catch(Exception)
			{}
			return tempOptions;
		}		
		
		#region public properties		
		public ArrayList GameList
		{
			get{	return gameList;}						
			set{ gameList = value;}			
		}
		
		public ArrayList ServerTableColumns
		{
			get{	return serverTableColumns;}						
			set{ serverTableColumns = value;}			
		}
		
		public bool DownloadServerPic
		{
			get{	return downloadServerPic;}						
			set{ downloadServerPic = value;}			
		}
		
		public bool HideNAServers
		{
			get{	return hideNAServers;}						
			set{ hideNAServers = value;}			
		}
		
		public string ServerListOrder
		{
			get{	return serverListOrder;}						
			set{ serverListOrder = value;}			
		}
		
		public string LanguageFile
		{
			get{	return languageFile;}						
			set{ languageFile = value;}			
		}
		
		public bool CloseAppToTray
		{
			get{	return closeAppToTray;}						
			set{ closeAppToTray = value;}			
		}
		
		public bool MinimizeAppToTray
		{
			get{	return minimizeAppToTray;}						
			set{ minimizeAppToTray = value;}			
		}
		#endregion

	}
}
