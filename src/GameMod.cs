/*
 * Holds one mod's descriptive fields and its map list, and builds that list by scanning the mod
 * folder's Levels subdirectory. It creates one ModMap per subfolder and has each one load its own
 * file list. The strings start empty rather than null, and pictures are marked for import by
 * default.
 */
using System.Collections;
using System.IO;

namespace BFToolBox
{
	public class GameMod
	{
		#region Declarations
		private string modName="";
		private string modRealName="";
		private string modVersion="";
		private string modDescription="";
		private string modURL="";
		private string modLogo="";
		private string modPath="";
		private bool importPictures = true;
		/// <summary>
		/// Holds ModMap entries; refreshMapList clears and refills this same instance, so a
		/// reference taken earlier through ModMaps sees the new contents unless the setter has
		/// swapped the list out.
		/// </summary>
		private ArrayList modMaps = new ArrayList();
		#endregion 

		#region Init
		public GameMod()
		{
		}
		#endregion

		#region Properties
		public string ModName
		{
			get{return this.modName;}
			set{this.modName = value;}
		}

		public string ModRealName
		{
			get{return this.modRealName;}
			set{this.modRealName = value;}
		}

		public string ModVersion
		{
			get{return this.modVersion;}
			set{this.modVersion = value;}
		}

		public string ModDescription
		{
			get{return this.modDescription;}
			set{this.modDescription = value;}
		}

		public string ModURL
		{
			get{return this.modURL;}
			set{this.modURL = value;}
		}

		public string ModLogo
		{
			get{return this.modLogo;}
			set{this.modLogo = value;}
		}

		public string ModPath
		{
			get{return this.modPath;}
			set{this.modPath = value;}
		}

		public bool ImportPictures
		{
			get{return this.importPictures;}
			set{this.importPictures = value;}
		}

		public ArrayList ModMaps
		{
			get{return this.modMaps;}
			set{this.modMaps = value;}
		}
		#endregion

		#region Methodes

		/// <summary>
		/// Clearing first means a missing Levels folder leaves the list empty. ModPath must be set
		/// beforehand, since the folder path is built by appending a backslash and "Levels" to it.
		/// </summary>
		public void refreshMapList()
		{
			//Map-Liste leeren
			modMaps.Clear();

			//Nachschauen, ob es ein "Levels"-Verzeichnis gibt
			if(System.IO.Directory.Exists(modPath + "\\Levels"))
			{

				//Alle Verzeichnisse mit Maps laden
				System.IO.DirectoryInfo[] modMapList = new System.IO.DirectoryInfo(modPath + "\\Levels").GetDirectories();

				ModMap tmpMap; 
				foreach(System.IO.DirectoryInfo mapFolderInfos in modMapList)
				{
					// Each map gets its name and full path before refreshFileList runs, because
					// that method reads MapPath to find the map's Info folder.
					tmpMap = new ModMap();

					//Mapname raussuchen
					tmpMap.MapName = mapFolderInfos.Name;
                    
					//Pfad von Map setzen
					tmpMap.MapPath = mapFolderInfos.FullName;

					//Map-File-Liste von Map laden
					tmpMap.refreshFileList();
					
					modMaps.Add(tmpMap);
				}

			}
		}

		#endregion
	}
}
