using System;
using System.Collections;

namespace BFToolBox {
/// <summary>
/// This class holds information, whether a component on the current form should be activated
/// for searching or for a filter.
/// Each form has its own arraylist of <see cref="BFToolBox.FilterItem" />s
/// </summary>
[System.Xml.Serialization.XmlInclude(typeof(FilterItem))]
[System.Xml.Serialization.XmlInclude(typeof(FilterItemValue))]
public class FilterItem {
   // ******************************** Private Fields	***************************
   
   private  bool active;
   private string filterName = "";
   private string serverVariable = "";
   /// <summary>
   /// This is a free-form string that defaults to "string". The code here gives no meaning to other
   /// values.
   /// </summary>
   private string valueType = "string";
   /// <summary>
   /// This list holds FilterItemValue objects. The XmlInclude attribute on the class lets them be
   /// serialized from the untyped ArrayList.
   /// </summary>
   private ArrayList valueList = new System.Collections.ArrayList();
   
   
   #region Constructors

   public FilterItem() {
   }
   #endregion

   #region Properties

   public string FilterName {
      get { return this.filterName; }
      set { this.filterName = value; }
   }
   public string ServerVariable {
      get { return this.serverVariable; }
      set { this.serverVariable = value; }
   }
   /// <summary>
   /// This defaults to false, so a newly created or loaded filter without this element starts
   /// inactive.
   /// </summary>
   public bool Active {
      get { return this.active; }
      set { this.active = value; }
	}
	public string ValueType {
		get { return this.valueType; }
		set { this.valueType = value; }
	}
   public ArrayList ValueList {
      get { return this.valueList; }
      set { this.valueList = value; }
   }
   #endregion

}
/// <summary>
/// This class holds a single value of a <see cref="BFToolBox.FilterItem" />
/// and whether it is active.
/// </summary>
public class FilterItemValue {
   // ******************************** Private Fields	***************************
   
   private bool active;
   private string itemValue="";
   
   #region Constructors

   /// <summary>
   /// This public parameterless constructor is needed so XmlSerializer can rebuild values in
   /// ValueList.
   /// </summary>
   public FilterItemValue() {
   }

   #endregion

	#region Properties
   public string ItemValue {
      get { return this.itemValue; }
      set { this.itemValue = value; }
   }
   public bool Active {
      get { return this.active; }
      set { this.active = value; }
   }
   #endregion
}
}
