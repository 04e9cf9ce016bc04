/*
 * Represents one map folder of a mod and collects the full paths of its menu map files found in
 * the map's Info subfolder. MapPath must be set before refreshFileList is called.
 */
using System;
using System.Collections;
using System.IO;

namespace BFToolBox
{
	public class ModMap
	{
		#region Declarations
		private string mapName="";
		private string mapPath="";
		private ArrayList mapFiles = new ArrayList();
		#endregion

		#region Init
		public ModMap()
		{
		}
		#endregion

		#region Properties
		public string MapName
		{
			get{return this.mapName;}
			set{this.mapName = value;}
		}

		public string MapPath
		{
			get{return this.mapPath;}
			set{this.mapPath = value;}
		}

		public ArrayList MapFiles
		{
			get{return this.mapFiles;}
			set{this.mapFiles = value;}
		}
		#endregion

		#region Methodes

		/// <summary>
		/// Keeps only files whose names contain "menuMap" and not "_sp_", both matched
		/// case-sensitively; for example, menuMap.png is kept and menuMap_sp_16.png is skipped. A
		/// missing Info folder leaves the list empty.
		/// </summary>
		public void refreshFileList()
		{
			//Datei-Liste leeren
			mapFiles.Clear();

			//Nachschauen, ob es ein "Info"-Verzeichnis gibt
			if(System.IO.Directory.Exists(this.mapPath + "\\Info"))
			{

				//Alle Dateien mit Info in MapPath-Verzeichnis laden
				System.IO.FileInfo[] localFileList = new System.IO.DirectoryInfo(this.mapPath + "\\Info").GetFiles();

				foreach(System.IO.FileInfo localFile in localFileList)
				{
					if(localFile.Name.IndexOf("_sp_") == -1)
					{
						if(localFile.Name.IndexOf("menuMap") != -1)
						{
							mapFiles.Add(localFile.FullName);
						}
					}
				}
			}
		}
		#endregion
	}
}
