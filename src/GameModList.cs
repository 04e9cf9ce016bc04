/*
 * Discovers the mods installed under a game folder and fills each one with details from its
 * mod.desc XML file, translating values through localization files when they are placeholder keys.
 * refreshModList drives the work: for each subfolder of mods it picks a language folder, reads the
 * description, sets the name and path, then loads the maps. Only mods with at least one map are
 * kept. GamePath must be set before refreshing, and lookup and import flags match on ModRealName,
 * the display title, not on the folder name.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace BFToolBox
{
	public class GameModList
	{
		#region Declarations
		private string gamePath = "";
		private ArrayList modList = new ArrayList();
		private string mainModName = "";
		#endregion

		#region Init
		public GameModList()
		{
		}
		#endregion

		#region Property

		public string GamePath
		{
			get{return this.gamePath;}
			set{this.gamePath = value;}
		}

		public string MainModName
		{
			get{return this.mainModName;}
			set{this.mainModName = value;}
		}

		public ArrayList ModList
		{
			get{return this.modList;}
			set{this.modList = value;}
		}

		#endregion

		#region Methodes
		/// <summary>
		/// Every mod whose title equals ModName is updated, so duplicate titles all change; no
		/// match leaves everything untouched.
		/// </summary>
		public void setMod2Import(string ModName, bool importPicsFromThis)
		{
			foreach(GameMod GameMod in modList)
			{
				if(GameMod.ModRealName == ModName)
				{
					GameMod.ImportPictures = importPicsFromThis;
				}
			}
		}

		/// <summary>
		/// LanguageDev is a display name such as "Deutsch". The list is cleared first, so a missing
		/// mods folder yields an empty list.
		/// </summary>
		public void refreshModList(string LanguageDev)
		{
			//Mod-Liste leeren
			modList.Clear();

			//Nachschauen, ob es ein "mods"-Verzeichnis gibt
			if(System.IO.Directory.Exists(gamePath + "\\mods"))
			{

				//Alle Verzeichnisse mit Mods laden
				System.IO.DirectoryInfo[] modFolderList = new System.IO.DirectoryInfo(gamePath + "\\mods").GetDirectories();

				GameMod tmpMod;
				string LanguagePath;
				foreach(System.IO.DirectoryInfo modFolderInfos in modFolderList)
				{
					// A fresh GameMod is needed per folder because each entry added to modList
					// keeps its own instance.
					tmpMod = new GameMod();

					//Die Pfad ur aktuellen Sprache laden
					LanguagePath = getLangFilePath(LanguageDev, modFolderInfos.FullName);

					//Informatione aus Info Datei holen
					getModInformations(tmpMod, modFolderInfos.FullName + "\\mod.desc", LanguagePath);

					//Den Namen des Mods raussuchen
					tmpMod.ModName = modFolderInfos.Name;
                    
					//Pfad vom Mod setzen
					tmpMod.ModPath = modFolderInfos.FullName;

					//Map-Liste vom Mod laden
					tmpMod.refreshMapList();

					// Mods whose Levels folder yields no maps are dropped, for example a mod
					// folder holding only Localization.
					if(tmpMod.ModMaps.Count > 0)
						modList.Add(tmpMod);
				}

			}
		}

		/// <summary>
		/// Maps the three non-English names to a Localization subfolder. "English" and any unknown
		/// name get the english folder, and if the chosen folder is missing, for example when
		/// Localization\french is absent, the english path is returned even if it does not exist
		/// either.
		/// </summary>
		private string getLangFilePath(string LanguageDev, string modPath)
		{
			string LanguagePath = "";
			switch(LanguageDev)
			{
				case "English":
					break;

				case "Deutsch":
					LanguagePath = modPath + "\\Localization\\german";
					break;

				case "Français":
					LanguagePath = modPath + "\\Localization\\french";
					break;

				case "Nederlands":
					LanguagePath = modPath + "\\Localization\\dutch";
					break;

				default:
					break;
			}

			if(LanguagePath == "")
			{
				LanguagePath = modPath + "\\Localization\\english";
			}

			if(System.IO.Directory.Exists(LanguagePath))
			{
				return LanguagePath;
			}
			else
			{
				return modPath + "\\Localization\\english";
			}

		}

		private void getModInformations(GameMod Mod, string ModInfoFile, string LanguagePath)
		{
			
			// A missing mod.desc leaves the title, description, version, URL and logo empty.
			if(System.IO.File.Exists(ModInfoFile))
			{
				string name = getElementValue(ModInfoFile, "title");
				string searchString = "";
				// Only values containing TITLE or MODDESC are treated as keys to look up. If the
				// lookup finds nothing, the raw value is kept.
				if(name.IndexOf("TITLE") != -1 || name.IndexOf("MODDESC") != -1)
				{
					searchString = searchInLangFiles(LanguagePath, name);
				}
				if(searchString != "")
				{
					Mod.ModRealName = searchString;
				}
				else
				{
					Mod.ModRealName = name;
				}


				string desc = getElementValue(ModInfoFile, "desc");
				searchString = "";
				if(desc.IndexOf("TITLE") != -1 || desc.IndexOf("MODDESC") != -1)
				{
					searchString = searchInLangFiles(LanguagePath, desc);
				}
				if(searchString != "")
				{
					Mod.ModDescription = searchString;
				}
				else
				{
					Mod.ModDescription = desc;
				}

				Mod.ModVersion = getElementValue(ModInfoFile, "version");
				Mod.ModURL = getElementValue(ModInfoFile, "url");
				Mod.ModLogo = getElementValue(ModInfoFile, "logo");
			}
		}

		/// <summary>
		/// Scans every file in the language folder line by line and returns the first line that
		/// contains searchFor, with the key removed, the result trimmed and a control character
		/// stripped. For example, a line "MOD_TITLE   My Mod" searched for "MOD_TITLE" gives "My
		/// Mod". The result is empty if the folder is missing or nothing matches.
		/// </summary>
		private string searchInLangFiles(string LanguagePath, string searchFor)
		{
			string retString = "";
			if(System.IO.Directory.Exists(LanguagePath))
			{
				//Get all files in Language Folder
				System.IO.FileInfo[] langFileList = new System.IO.DirectoryInfo(LanguagePath).GetFiles();

				string tmpName;
				string[] fileLines;
				foreach(System.IO.FileInfo LangFileInfos in langFileList)
				{
					//Read File
					fileLines = System.IO.File.ReadAllLines(LangFileInfos.FullName);

					foreach(string line in fileLines)
					{
						if(line.IndexOf(searchFor) != -1)
						{
							tmpName = line.Replace(searchFor, "").Trim();     
							tmpName = tmpName.Replace("\u001B", "");
							return tmpName;
						}
					}
				}
			}
			return retString;
		}

		/// <summary>
		/// Opens the file afresh on each call and reads the first element with that name;
		/// XmlResolver null stops external resources being resolved. If no such element exists, the
		/// reader ends up at end of file and the content read throws, which, like any parse error,
		/// yields an empty string.
		/// </summary>
		private string getElementValue(string ModInfoFile, string ElementName)
		{
			XmlTextReader reader = new XmlTextReader(ModInfoFile);
			reader.XmlResolver = null;
			try
			{
				reader.ReadToFollowing(ElementName);
				return reader.ReadElementContentAsString().Trim();      
			}
			catch(Exception)
			{
				return "";
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Returns the first mod whose display title matches, or null when none does.
		/// </summary>
		public GameMod getModByName(string ModName)
		{
			foreach(GameMod dataMod in this.ModList)
			{
				if(dataMod.ModRealName == ModName)
				{
					return dataMod;
				}
			}

			return null;
		}
		#endregion
	}
}
