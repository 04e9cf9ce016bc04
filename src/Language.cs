/*
 * Stores caption and tooltip entries for each of the program's forms, plus two language strings,
 * and saves or loads the whole set as one XML file with XmlSerializer. Serialization writes the
 * current instance. Deserialization reads a file into a new instance and returns it, leaving the
 * object it was called on unchanged. getControlCaption then finds one control's entry in any of
 * the per-form lists.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

namespace BFToolBox {
/// <summary>
/// The lists are untyped ArrayLists, so XmlSerializer must be told their elements may be
/// CaptionItem; without this, writing a filled list throws, and the catch in Serialization would
/// hide that.
/// </summary>
[XmlInclude(typeof(CaptionItem))]
public class Language {
   // ******************************** Private Fields	***************************
	private ArrayList frmAddBuddyCaptionList = new ArrayList();
	private ArrayList frmAddBuddyOnlineSearchCaptionList = new ArrayList();
	private ArrayList frmAddServerCaptionList = new ArrayList();
	private ArrayList frmAddServerOnlineSearchCaptionList = new ArrayList();
	private ArrayList frmFilterCaptionList = new ArrayList();
	private ArrayList frmInfoCaptionList = new ArrayList();
	private ArrayList frmSearchServerCaptionList = new ArrayList();
	private ArrayList frmMainCaptionList = new ArrayList();
	private ArrayList frmModLauncherCaptionList = new ArrayList();
	private ArrayList frmCreateGamePicturesCaptionList = new ArrayList();
   private ArrayList frmMovieDisablerCaptionList = new ArrayList();
	private ArrayList frmPitcuresCaptionList = new ArrayList();
   private ArrayList frmProgramOptionsCaptionList = new ArrayList();
	private ArrayList frmRegisterCaptionList = new ArrayList();
   private ArrayList frmUpdateCaptionList = new ArrayList();
	
	/// <summary>
	/// Kept as the value when the loaded XML has no LanguageDev element.
	/// </summary>
	private string languageDev ="Deutsch";
	private string languageVersion ="";
   #region Constructors

   public Language() {
   }

   #endregion

   // ********************************	Functions	****************************

   #region Serialization/Deserialization
   /// <summary>
   /// Serializes this instance of <see cref="Language" />.
   /// </summary>
   public void Serialization(string XMLFile) {
      // Any failure, such as an unwritable path, is caught and ignored, so the caller gets no sign
      // of whether the file was written.
      try {
         XmlSerializer serializer =
            new XmlSerializer(typeof(Language));
         using (StreamWriter sw = new StreamWriter(XMLFile)) {
            serializer.Serialize(sw, this);
         }
      }
      catch (Exception) {
      }
   }

   /// <summary>
   /// Deserializes a <see cref="Language" />.
   /// </summary>
   /// <param name="XMLFile">The path of the XML file to read.</param>
   /// <returns>An instance of <see cref="Language" />.</returns>
   public Language Deserialization(string XMLFile) {
      // Created before the read so that a failure anywhere below still returns a default instance
      // with empty lists rather than null.
      Language tempLanguage = new Language();

      try {
         XmlSerializer serializer =
            new XmlSerializer(typeof(Language));

         using (StreamReader sr = new StreamReader(XMLFile)) {
            // tempLanguage is replaced only if the whole file is read and deserialized without an
            // exception.
            tempLanguage = (Language)serializer.Deserialize(sr);
         }
      }
      catch (Exception) {
      }

      return tempLanguage;
   }
   #endregion


   /// <summary>
   /// Returns the first entry whose ControlName matches exactly and case-sensitively, or null when
   /// none does, so callers must check for null. The foreach casts each element to CaptionItem, so
   /// a list holding any other type throws. Example: for a list with entries "btnOk" and
   /// "btnCancel" and controlName "btnCancel", the loop skips the first and returns the second.
   /// </summary>
   public CaptionItem getControlCaption(ArrayList frmArray, string controlName){
      foreach (CaptionItem obj in frmArray){
         if (obj.ControlName == controlName){
            return obj;
         }
      }
      return null;

   }

   #region Properties

   public ArrayList FrmMainCaptionList {
      get { return this.frmMainCaptionList; }
      set { this.frmMainCaptionList = value; }
   }
   public ArrayList FrmModLauncherCaptionList {
      get { return this.frmModLauncherCaptionList; }
      set { this.frmModLauncherCaptionList = value; }
   }
   public ArrayList FrmCreateGamePicturesCaptionList {
      get { return this.frmCreateGamePicturesCaptionList; }
      set { this.frmCreateGamePicturesCaptionList = value; }
   }
   public ArrayList FrmMovieDisablerCaptionList {
      get { return this.frmMovieDisablerCaptionList; }
      set { this.frmMovieDisablerCaptionList = value; }
   }
   public ArrayList FrmPitcuresCaptionList {
      get { return this.frmPitcuresCaptionList; }
      set { this.frmPitcuresCaptionList = value; }
   }
   public ArrayList FrmProgramOptionsCaptionList {
      get { return this.frmProgramOptionsCaptionList; }
      set { this.frmProgramOptionsCaptionList = value; }
   }
   public ArrayList FrmRegisterCaptionList {
      get { return this.frmRegisterCaptionList; }
      set { this.frmRegisterCaptionList = value; }
   }
   public ArrayList FrmUpdateCaptionList {
      get { return this.frmUpdateCaptionList; }
      set { this.frmUpdateCaptionList = value; }
   }
   public ArrayList FrmAddBuddyCaptionList {
      get { return this.frmAddBuddyCaptionList; }
      set { this.frmAddBuddyCaptionList = value; }
   }
   public ArrayList FrmAddBuddyOnlineSearchCaptionList {
      get { return this.frmAddBuddyOnlineSearchCaptionList; }
      set { this.frmAddBuddyOnlineSearchCaptionList = value; }
   }
   public ArrayList FrmAddServerCaptionList {
      get { return this.frmAddServerCaptionList; }
      set { this.frmAddServerCaptionList = value; }
   }
   public ArrayList FrmAddServerOnlineSearchCaptionList {
      get { return this.frmAddServerOnlineSearchCaptionList; }
      set { this.frmAddServerOnlineSearchCaptionList = value; }
   }
   public ArrayList FrmFilterCaptionList {
      get { return this.frmFilterCaptionList; }
      set { this.frmFilterCaptionList = value; }
   }
   public ArrayList FrmInfoCaptionList {
      get { return this.frmInfoCaptionList; }
      set { this.frmInfoCaptionList = value; }
   }
   public ArrayList FrmSearchServerCaptionList {
      get { return this.frmSearchServerCaptionList; }
      set { this.frmSearchServerCaptionList = value; }
   }
	public string LanguageDev{
		get { return this.languageDev; }
		set { this.languageDev = value; }
	}
   public string LanguageVersion {
      get { return this.languageVersion; }
      set { this.languageVersion = value; }
   }
   #endregion

}
}
