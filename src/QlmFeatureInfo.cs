/*
 * Holds one COM-visible feature record (sequence, length, title, enabled flag), plus static
 * helpers that build and update lists of such records from delimited strings. ParseRecords turns
 * text such as "1:4:Export;2:8" into records that all start enabled. ApplyMatches then disables
 * every record and re-enables those whose Sequence equals an entry's first number and whose Length
 * flag-matches its second, using FilterByFlag and FlagsMatch for the selection. The list passed in
 * is changed in place, so callers see the new Enabled values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Web;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Windows.Forms;

[ComVisible(true)]
[ProgId("Bratelor.QlmFeatureInfo"), Guid("393B13DF-F013-42B7-8DBC-DCB705908A59")]
[ToolboxItem(false)]
class QlmFeatureInfo
{
    private int _sequence;
    private int _length;
    private string _title;
    private bool _enabled;
    public QlmFeatureInfo()
    {
    }


    /// <summary>
    /// Copies all four values from source through its properties, so source must not be null.
    /// </summary>
    public QlmFeatureInfo(QlmFeatureInfo source)
    {
        _length = source.Length;
        _title = source.Title;
        _sequence = source.Sequence;
        _enabled = source.Enabled;
    }


    public override string ToString()
    {
        return _title;
    }
    #region QlmFeatureInfo
    /// <summary>
    /// Splits on ',' or ';' into entries, then splits each entry on ':', dropping empty pieces. An
    /// entry with fewer than two parts throws IndexOutOfRangeException, and a non-numeric part
    /// throws FormatException. For example, "3:12:Reports" gives Sequence 3, Length 12, Title
    /// "Reports".
    /// </summary>
    public static List<QlmFeatureInfo> ParseRecords(string featureInfoString)
    {
        char[] separators1 = { ':' };
        char[] separators = { ',', ';' };

        string[] items = featureInfoString.Split(separators, StringSplitOptions.RemoveEmptyEntries);

        List<QlmFeatureInfo> list = new List<QlmFeatureInfo>();
        for (int i = 0; i < items.Length; i++)
        {
            string fi = items[i];
            string[] properties = fi.Split(separators1, StringSplitOptions.RemoveEmptyEntries);

            var qfi = new QlmFeatureInfo();
            {

                qfi.Sequence = Convert.ToInt32(properties[0]);
                qfi.Length = Convert.ToInt32(properties[1]);
                if (properties.Length > 2)
                    qfi.Title = properties[2];

                // Every parsed record starts enabled, and ApplyMatches later resets this.
                qfi.Enabled = true;
            }

            list.Add(qfi);
        }
        return list;
    }

    public static void ApplyMatches(List<QlmFeatureInfo> fil, string name)
    {
        // Disabling first means a null or empty name leaves the whole list disabled, and only
        // records matched by an entry end up enabled.
        DisableAll(fil);
        if (String.IsNullOrEmpty(name))
        {
            return;
        }
        char[] featureSeparators = { ',', ';' };
        char[] lineSeparators = { ':', '|' };

        foreach (string featureEntry in name.Split(featureSeparators, StringSplitOptions.RemoveEmptyEntries))
        {
            string featureLine = featureEntry.Trim();
            if (String.IsNullOrEmpty(featureLine))
            {
                continue;
            }
            // Unlike ParseRecords, '|' is also accepted here, so "2|4" equals "2:4", and any third
            // part is ignored.
            string[] featureInfo = featureLine.Split(lineSeparators, StringSplitOptions.RemoveEmptyEntries);
            int sequence = Convert.ToInt32(featureInfo[0]);
            int flag = Convert.ToInt32(featureInfo[1]);
            List<QlmFeatureInfo> matches = FilterByFlag(fil, sequence, flag);
            if (matches != null)
            {
                foreach (QlmFeatureInfo f in matches)
                {
                    f.Enabled = true;
                }
            }
        }
    }

    public static List<QlmFeatureInfo> FilterByFlag(List<QlmFeatureInfo> fil, int sequence, int flag)
    {
        List<QlmFeatureInfo> result = new List<QlmFeatureInfo>();
        foreach (QlmFeatureInfo f in fil)
        {
            if (f.Sequence == sequence && FlagsMatch(f.Length, flag))
            {
                result.Add(f);
            }
        }
        return result;
    }

    public static void DisableAll(List<QlmFeatureInfo> fil)
    {
        foreach (QlmFeatureInfo f in fil)
        {
            f.Enabled = false;
        }
    }

    /// <summary>
    /// Zero matches only zero. Otherwise the result is true when either value's bits are a subset
    /// of the other's. For value 12 and flag 4, 12&amp;4 is 4, which equals flag, so true. For
    /// value 4 and flag 12, 4&amp;12 is 4, which equals value, so true. For value 4 and flag 8, the
    /// result is 0, so false.
    /// </summary>
    private static bool FlagsMatch(int value, int flag)
    {
        if (value == 0 || flag == 0)
        {
            return value == flag;
        }
        return (value & flag) == flag || (value & flag) == value;
    }


    #endregion
    /// <summary>
    /// ApplyMatches compares Sequence exactly.
    /// </summary>
    public int Sequence
    {
        get { return _sequence; }
        set { _sequence = value; }
    }
    /// <summary>
    /// FlagsMatch treats Length as a bit mask, not as a size.
    /// </summary>
    public int Length
    {
        get { return _length; }
        set { _length = value; }
    }
    public string Title
    {
        get { return _title; }
        set { _title = value; }
    }
    public bool Enabled
    {
        get { return _enabled; }
        set { _enabled = value; }
    }
}
