namespace BFToolBox {
 
/// <summary>
/// This class holds the caption and the tooltip of a control on a form.
/// Each form has its own arraylist of <see cref="BFToolBox.CaptionItem" />s
/// </summary>
public class CaptionItem {
   // ******************************** Private Fields	***************************
   private string controlName ="";
   /// <summary>
   /// Caption and tooltip start empty instead of null, so an item loaded without these elements can
   /// still be assigned to a control directly.
   /// </summary>
   private string controlCaption = "";
   private string controlToolTip = "";
	
   #region Constructors

   /// <summary>
   /// XmlSerializer requires this public parameterless constructor to recreate items on load.
   /// </summary>
   public CaptionItem() {
   }
   #endregion

	#region Properties
   public string ControlName{
      get { return this.controlName; }
      set { this.controlName = value; }
   }
   public string ControlCaption {
      get { return this.controlCaption; }
      set { this.controlCaption = value; }
   }
   public string ControlToolTip {
      get { return this.controlToolTip; }
      set { this.controlToolTip = value; }
   }

   #endregion
}
}
