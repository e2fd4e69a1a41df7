/*
 * Carries descriptive data for one product behind the IQlmProductInfo interface, registered for
 * COM under a fixed ProgId and Guid. The data covers name, numeric ID, major and minor version,
 * release date, features, latest-version details and free-form product data. Every property is a
 * plain get/set over its own private field with no checks, so callers may store null strings or
 * negative numbers.
 */
using QlmLicenseLib;
using System;
using System.Runtime.InteropServices;

[ProgId("Bratelor.QlmProductInfo")]
[Guid("afae6599-cc35-41b1-8b92-32b2ed222f10")]
[ComVisible(true)]
[System.ComponentModel.ToolboxItem(false)]
class ProductInfo : IQlmProductInfo
{
    private string mProductName;
    private int mProductID;
    private int mMajorVersion;
    private int mMinnorVersion;
    private DateTime mReleaseDate;
    private string mFeatures;
    private string mLatestVersion;
    private string mLatestVersionUrl;
    private string mLatestVersionNotes;
    private string mProductData;

    /// <summary>
    /// The public parameterless constructor lets COM clients create the object; strings stay null,
    /// numbers 0 and ReleaseDate DateTime.MinValue until set.
    /// </summary>
    public ProductInfo()
    {
    }

    /// <summary>
    /// Sets only name, ID and the two version numbers; release date, features and latest-version
    /// fields keep their defaults.
    /// </summary>
    public ProductInfo(string ProductName, int ProductID, int MajorVersion, int MinnorVersion)
    {
        this.mProductName = ProductName;
        this.mProductID = ProductID;
        this.mMajorVersion = MajorVersion;
        this.mMinnorVersion = MinnorVersion;
    }

    public string ProductName
    {
        get { return mProductName; }
        set {mProductName = value;}
    }

    public Int32 ProductID
    {
        get { return mProductID; }
        set { mProductID = value; }
    }

    public Int32 MajorVersion
    {
        get { return mMajorVersion; }
        set { mMajorVersion = value; }
    }

    public Int32 MinorVersion
    {
        get { return mMinnorVersion; }
        set { mMinnorVersion = value; }
    }

    public DateTime ReleaseDate
    {
        get { return mReleaseDate; }
        set { mReleaseDate = value; }
    }

    public string Features
    {
        get { return mFeatures; }
        set { mFeatures = value; }
    }

    public string LatestVersion
    {
        get { return mLatestVersion; }
        set { mLatestVersion = value; }
    }

    public string LatestVersionUrl
    {
        get { return mLatestVersionUrl; }
        set { mLatestVersionUrl = value; }
    }

    public string LatestVersionNotes
    {
        get { return mLatestVersionNotes; }
        set { mLatestVersionNotes = value; }
    }

    public string ProductData
    {
        get { return mProductData; }
        set { mProductData = value; }
    }


}
