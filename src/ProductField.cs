/*
 * Holds one named string field with a value and a description, exposed to COM under a fixed ProgId
 * and Guid. Instances are built from three strings or copied from another instance, and print as
 * their name alone.
 */
using System;
using System.Runtime.InteropServices;

[ProgId("Bratelor.QlmField")]
[Guid("f40096b9-4732-40e1-996f-7da6f89b23b7")]
[ComVisible(true)]
[System.ComponentModel.ToolboxItem(false)]
class ProductField
{
    private string mFieldName;
    private string mFieldValue;
    private string mFieldDescription;


    public string Name
    {
      get { return mFieldName; }
      set{mFieldName = value;}
    }

    public string Value
    {
      get { return mFieldValue; }
      set { mFieldValue = value; }
    }

    public string Description
    {
      get { return mFieldDescription; }
      set { mFieldDescription = value; }
    }

    public ProductField(string FieldName, string FieldValue, string FieldDescription)
    {
        this.mFieldName = FieldName;
        this.mFieldValue = FieldValue;
        this.mFieldDescription = FieldDescription;
    }

    /// <summary>
    /// Copies all three strings from the given instance; a null argument throws before anything is
    /// set.
    /// </summary>
    public ProductField(ProductField field)
    {
        this.mFieldName = field.Name;
        this.mFieldValue = field.Value;
        this.mFieldDescription = field.Description;
    }

    /// <summary>
    /// Returns the name only, so a null name yields null.
    /// </summary>
    public override string ToString()
    {
        string ret;

        ret =  this.mFieldName;


        return ret;

    }

}
