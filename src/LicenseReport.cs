/*
 * Builds a license summary from rows fetched through a QlmLicense. LoadLicenseData queries the
 * data as XML, parses it into licenseData, and counts each row as valid, invalid or skipped. Each
 * dated row goes to GroupRow, which collects consecutive rows sharing a numeric code (or, when the
 * code is missing, a string key) and hands each finished group to ProcessGroup. ProcessGroup uses
 * FindRow twice to pick one row of a given type and one of any other type, then files the group's
 * rows into activeRows, expiredRows or renewedRows and updates the shared counters. All tallies
 * live in instance fields, so LoadLicenseData resets them before a run, and callers read the
 * results through the properties afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using QlmLicenseLib;

class LicenseReport
{

    /// <summary>
    /// Summary text built up by LoadLicenseData. ResetCounters does not clear it, so each load
    /// appends to whatever text an earlier load left.
    /// </summary>
    private string report;
    public string Report
    {
        get
        {
            return report;
        }
        set { report = value; }
    }

    private int validCount = 0;
    public int ValidCount
    {
        get
        {
            return validCount;
        }
        set { validCount = value; }
    }

    private int invalidCount = 0;
    public int InvalidCount
    {
        get
        {
            return invalidCount;
        }
        set { invalidCount = value; }
    }

    private int addedCount = 0;
    public int AddedCount
    {
        get
        {
            return addedCount;
        }
        set { addedCount = value; }
    }

    private int updatedCount = 0;
    public int UpdatedCount
    {
        get
        {
            return updatedCount;
        }
        set { updatedCount = value; }
    }

    private int totalCount = 0;
    public int TotalCount
    {
        get
        {
            return totalCount;
        }
        set { totalCount = value; }
    }

    private int skippedCount = 0;
    public int SkippedCount
    {
        get
        {
            return skippedCount;
        }
        set { skippedCount = value; }
    }

    /// <summary>
    /// Returns -1 when totalCount is 0 and 0 when validCount is 0; otherwise returns valid over
    /// total, e.g. 3 and 4 give 0.75. validCount is tallied per row but totalCount only from active
    /// groups, so nothing caps the result at 1.
    /// </summary>
    public double Ratio
    {
        get
        {
            // Stays -1 if either reader throws, because the empty catch falls through to the
            // return.
            double totalkeys = -1;
            try
            {
                if (ReportTotalCountReader.GetTotalCount(this) == 0)
                {
                    return -1;
                }
                if (ReportValidCountReader.GetValidCount(this) == 0)
                {
                    return 0;
                }
                totalkeys = ReportValidCountReader.GetValidCount(this) / (double)ReportTotalCountReader.GetTotalCount(this);
            }
            catch
            {
            }
            return totalkeys;
        }
    }

    private int percentComplete = 0;
    public int PercentComplete
    {
        get
        {
            return percentComplete;
        }
        set { percentComplete = value; }
    }

    private int minDaysLeft = 0;
    public int MinDaysLeft
    {
        get
        {
            return minDaysLeft;
        }
        set { minDaysLeft = value; }
    }

    private int maxDaysLeft = 0;
    public int MaxDaysLeft
    {
        get
        {
            return maxDaysLeft;
        }
        set { maxDaysLeft = value; }
    }

    private int expiredCount = 0;
    public int ExpiredCount
    {
        get
        {
            return expiredCount;
        }
        set { expiredCount = value; }
    }

    private int renewedCount = 0;
    public int RenewedCount
    {
        get
        {
            return renewedCount;
        }
        set { renewedCount = value; }
    }

    /// <summary>
    /// Starts with no columns and is replaced by a clone of the fetched table before any rows are
    /// imported into it. ExpiredRows and RenewedRows below follow the same pattern.
    /// </summary>
    private DataTable activeRows = new DataTable();
    public DataTable ActiveRows
    {
        get
        {
            return activeRows;
        }
        set { activeRows = value; }
    }

    private DataTable expiredRows = new DataTable();
    public DataTable ExpiredRows
    {
        get
        {
            return expiredRows;
        }
        set { expiredRows = value; }
    }

    private DataTable renewedRows = new DataTable();
    public DataTable RenewedRows
    {
        get
        {
            return renewedRows;
        }
        set { renewedRows = value; }
    }

    /// <summary>
    /// Dataset parsed from the last fetch, which LoadLicenseData also returns. It is null when
    /// parsing produced nothing.
    /// </summary>
    public DataSet licenseData = null;

    #region  Methods
    /// <summary>
    /// Returns DateTime.MinValue when the cast or column lookup throws, e.g. for a DBNull value or
    /// a missing column. LoadLicenseData and ProcessGroup treat that value as "no date".
    /// </summary>
    private DateTime GetDateValue(DataRow row, string column)
    {
        DateTime dateRet = DateTime.MinValue;
        try
        {
            dateRet = (DateTime)row[column];
        }
        catch
        {
        }
        return dateRet;
    }
    /// <summary>
    /// Clears only the numeric tallies. The report text and the three row tables are left as they
    /// are; the tables are replaced only when a later load finds rows.
    /// </summary>
    private void ResetCounters()
    {
        this.validCount = 0;
        this.invalidCount = 0;
        this.addedCount = 0;
        this.updatedCount = 0;
        this.renewedCount = 0;
        this.totalCount = 0;
        this.expiredCount = 0;
        this.skippedCount = 0;
        this.percentComplete = 0;
        this.minDaysLeft = 0;
        this.maxDaysLeft = 0;
    }

    /// <summary>
    /// Classifies one group by the two rows FindRow picks. Both found: the sign of the gap between
    /// their dates decides renewed versus active. Only the first found: the group counts as added
    /// and goes to expiredRows. Only the second found: the group counts as updated and goes to
    /// renewedRows. Neither found, as with an empty group: nothing changes.
    /// </summary>
    private void ProcessGroup(List<DataRow> groupRows,
                    ref List<LicenseInfo4> licenseInfos,
                    ref int totalDays)
    {
        string error;
        int firstCount;
        int secondCount;
        DataRow firstRow, secondRow;
        DateTime firstDate, secondDate;
        TimeSpan span;
        QlmCustomerInfo customerInfo;
        LicenseInfo4 licenseInfo;
        int daysLeft;

        // Each FindRow call that reports an error adds one to skippedCount and logs the message.
        // The row it returned is still used.
        firstRow = this.FindRow(groupRows, true, out firstCount, out error);
        if (!StringChecker.IsNullOrEmpty(error))
        {
            this.skippedCount++;
            ExceptionLogger.WriteLine(error);
        }
        secondRow = this.FindRow(groupRows, false, out secondCount, out error);
        if (!StringChecker.IsNullOrEmpty(error))
        {
            this.skippedCount++;
            ExceptionLogger.WriteLine(error);
        }
        // The dates here come from a different column than the one FindRow tests. A missing value
        // reads as MinValue, which still takes part in the subtraction.
        if (firstRow != null && secondRow != null)
        {
            firstDate = this.GetDateValue(firstRow,
                                StringTable.ouz(30507));
            secondDate = this.GetDateValue(secondRow,
                                StringTable.ouz(30507));
            span = DayCounter.Subtract(secondDate, firstDate);
            // A negative span means the second row's date is earlier than the first's. The group
            // is then counted as expired and updated and stored with the renewed rows.
            if (TimeSpanTotalDaysReader.GetTotalDays(ref span) < 0d)
            {
                this.expiredCount += firstCount;
                this.updatedCount += secondCount;
                this.CopyRowsToTable(this.renewedRows,
                                groupRows);
            }
            else
            {
                // A span of zero or more makes the group active. Only this branch builds a
                // LicenseInfo4 from the second row's customer data and both dates, so later report
                // lines cover active groups only.
                this.totalCount += firstCount;
                this.renewedCount += secondCount;
                this.CopyRowsToTable(this.activeRows,
                                groupRows);
                customerInfo = CustomerInfoRowFactory.Create(secondRow);
                licenseInfo = ReportLicenseInfoFactory.Create(customerInfo,
                                firstDate,
                                secondDate);
                licenseInfos.Add(licenseInfo);
                daysLeft = ReportLicenseDurationReader.GetDurationDays(licenseInfo);
                // A duration of -1 is left out of the min, max and totalDays. Because the checks
                // are else-if and minDaysLeft starts at 0, a value lowers the minimum only when it
                // is not above the current maximum and is at or below the current minimum. For
                // example, 30 then 10 leaves max at 30 and min at 0.
                if (daysLeft != -1)
                {
                    if (daysLeft > this.maxDaysLeft)
                    {
                        this.maxDaysLeft = daysLeft;
                    }
                    else if (daysLeft <= this.minDaysLeft)
                    {
                        this.minDaysLeft = daysLeft;
                    }
                    totalDays += daysLeft;
                }
            }
        }
        else if (firstRow != null && secondRow == null)
        {
            // Only the typed row was found, so the group is counted by its typed rows.
            this.addedCount += firstCount;
            this.CopyRowsToTable(this.expiredRows,
                            groupRows);
        }
        else if (firstRow == null && secondRow != null)
        {
            // Only rows of other types were found, so the group is counted by those rows.
            this.updatedCount += secondCount;
            this.CopyRowsToTable(this.renewedRows,
                            groupRows);
        }
    }
    /// <summary>
    /// Adds the same DataRow references to the list, so the rows keep belonging to their source
    /// table.
    /// </summary>
    private void CopyRowsToList(BindingList<DataRow> target,
                        List<DataRow> groupRows)
    {
        foreach (DataRow row in groupRows)
        {
            target.Add(row);
        }
    }
    /// <summary>
    /// ImportRow copies each row's values into the target. The target needs the source's columns,
    /// which the clones made in LoadLicenseData provide.
    /// </summary>
    private void CopyRowsToTable(DataTable target,
                        List<DataRow> groupRows)
    {
        foreach (DataRow row in groupRows)
        {
            target.ImportRow(row);
        }
    }

    /// <summary>
    /// Decides whether the row ends the current group before it joins the next one. A code of 0 or
    /// more selects code mode; a negative code, which GetIntValue returns for a missing value,
    /// selects key mode. previousCode and previousKey are each updated only in their own mode.
    /// </summary>
    private void GroupRow(DataRow row,
                        int code,
                        string key,
                        bool isLast,
                        ref int previousCode,
                        ref string previousKey,
                        ref List<DataRow> groupRows,
                        ref List<LicenseInfo4> licenseInfos,
                        ref int totalDays)
    {

        if (code >= 0)
        {
            // The first row in code mode differs from the initial -1, so it flushes an empty
            // group. ProcessGroup ignores that group because neither FindRow call finds a row.
            if (isLast || code != previousCode)
            {
                this.ProcessGroup(groupRows,
                        ref licenseInfos,
                        ref totalDays);
                groupRows.Clear();
            }
            // The row starts or extends the group that is still open. On the final call the row is
            // null, so a null entry is left behind after the last group was processed.
            groupRows.Add(row);
            previousCode = code;
        }
        else
        {
            bool startGroup;

            // In key mode a new group starts only when the key compares by ValueComparer.AreNotEqual
            // against a non-empty previous key.
            if (isLast == false)
            {
                // The initial empty previousKey keeps the first keyed row from flushing an empty
                // group.
                startGroup = ValueComparer.AreNotEqual(key, previousKey) && !StringChecker.IsNullOrEmpty(previousKey);
            }
            else
            {
                // The final call always flushes whatever has been collected.
                startGroup = true;
            }

            if (startGroup)
            {
                this.ProcessGroup(groupRows,
                        ref licenseInfos,
                        ref totalDays);
                groupRows.Clear();
            }
            groupRows.Add(row);
            previousKey = key;
        }
    }

    /// <summary>
    /// Runs a full pass: reset, query, parse, classify rows, group them, then append the summary
    /// lines to report. Returns the parsed dataset even when it holds no rows; the tallies and
    /// tables change only when the first table has rows.
    /// </summary>
    public DataSet LoadLicenseData(QlmLicense license, string filter)
    {
        DataTable table;
        DataRowCollection rows;
        List<LicenseInfo4> licenseInfos = new List<LicenseInfo4>();
        this.ResetCounters();
        string dataXml = string.Empty;
        string message = string.Empty;
        // The query is the base text, then a connector and the filter only when a filter is given,
        // then a closing suffix.
        string query = StringTable.ouz(30156);
        if (StringChecker.IsNullOrEmpty(filter) == false)
        {
            query = StringAppender.Append(query,
                            StringTable.ouz(30083));
            query = StringAppender.Append(query,
                            filter);
        }
        query = StringAppender.Append(query,
                        StringTable.ouz(29722));
        ReportDataSetFetcher.GetDataSetEx2(license,
                string.Empty,
                StringTable.ouz(3688),
                query,
                -1,
                string.Empty,
                string.Empty,
                ref dataXml,
                ref message);
        this.licenseData = DataSetParser.Parse(dataXml);
        if (this.licenseData != null)
        {
            // Only a first table with at least one row is processed. Other tables in the dataset
            // are ignored.
            if (this.licenseData.Tables.Count > 0 && this.licenseData.Tables[0].Rows.Count > 0)
            {
                table = this.licenseData.Tables[0];
                this.activeRows = DataTableCloner.Clone(table);
                this.expiredRows = DataTableCloner.Clone(table);
                this.renewedRows = DataTableCloner.Clone(table);
                rows = this.licenseData.Tables[0].Rows;
                this.report = StringAppender.Append(this.report,
                                    MessageFormatter.Format(StringTable.ouz(3588), licenseData.Tables[0].Rows.Count));
                if (rows != null)
                {
                    List<DataRow> groupRows = new List<DataRow>();
                    string previousKey = string.Empty;
                    int previousCode = -1;
                    int totalDays = 0;
                    int code = -1;
                    string key = "";
                    foreach (DataRow row in rows)
                    {
                        code = this.GetIntValue(row,
                                        StringTable.ouz(3639));
                        key = this.GetStringValue(row,
                                        StringTable.ouz(3780));
                        string status = this.GetStringValue(row,
                                            StringTable.ouz(3804));
                        DateTime rowDate = this.GetDateValue(row,
                                            StringTable.ouz(3839));
                        // A row without a readable date counts as skipped and never joins a group.
                        // Only dated rows feed validCount and invalidCount.
                        if (DateChecker.AreEqual(rowDate, DateTime.MinValue))
                        {
                            this.skippedCount++;
                        }
                        else
                        {
                            if (EmptyStringChecker.AreEqual(status,
                                                StringTable.ouz(3740)))
                            {
                                this.validCount++;
                            }
                            else
                            {
                                this.invalidCount++;
                            }
                            this.GroupRow(row,
                                        code,
                                        key,
                                        false,
                                        ref previousCode,
                                        ref previousKey,
                                        ref groupRows,
                                        ref licenseInfos,
                                        ref totalDays);
                        }

                    }
                    // The closing call flushes the open group. It passes the code and key of the
                    // last row read, even if that row was skipped, and that choice picks which
                    // mode handles the flush.
                    this.GroupRow(null,
                                code,
                                key,
                                true,
                                ref previousCode,
                                ref previousKey,
                                ref groupRows,
                                ref licenseInfos,
                                ref totalDays);
                    if (this.totalCount > 0)
                    {
                        // The average days per counted entry, e.g. totalDays 90 over totalCount 4
                        // gives 22.5, which ReportAverageRounder turns into the whole number
                        // stored. With no active entries the value is 0.
                        double average = totalDays / (double)this.totalCount;
                        this.percentComplete = (int)ReportAverageRounder.Round(average);
                    }
                    else
                    {
                        this.percentComplete = 0;
                    }
                    this.report = StringAppender.Append(this.report,
                                        ErrorMessageFormatter.Format(StringTable.ouz(1640),
                                                validCount,
                                                invalidCount));
                    this.report = StringAppender.Append(this.report,
                                        LogMessageFormatter.Format(StringTable.ouz(304),
                                                totalCount,
                                                addedCount,
                                                updatedCount));
                    this.report = StringAppender.Append(this.report,
                                        MessageFormatter.Format(StringTable.ouz(274),
                                                skippedCount));
                    // One line per active group, showing the customer's full name, both short
                    // dates, and the total days between the valid-from and valid-until dates.
                    foreach (LicenseInfo4 licenseInfo in licenseInfos)
                    {
                        TimeSpan remaining = DayCounter.Subtract(ReportLicenseValidUntilReader.GetValidUntil(licenseInfo),
                                                ReportLicenseValidFromReader.GetValidFrom(licenseInfo));
                        DateTime startDate = ReportLicenseValidFromReader.GetValidFrom(licenseInfo);
                        DateTime endDate = ReportLicenseValidUntilReader.GetValidUntil(licenseInfo);
                        this.report = StringAppender.Append(this.report,
                                            FormatHelper.Format(StringTable.ouz(108),
                                                    new object[]
                                                    {
                                                        CustomerFullNameReader.GetFullName(ReportLicenseCustomerReader.GetCustomerInfo(licenseInfo)),
                                                        ShortDateFormatter.ToShortDateString(ref startDate),
                                                        ShortDateFormatter.ToShortDateString(ref endDate),
                                                        TimeSpanTotalDaysReader.GetTotalDays(ref remaining)
                                                    }));
                    }
                }
            }
        }
        return this.licenseData;
    }
    /// <summary>
    /// Returns an empty string for null, missing or unconvertible values, so callers never receive
    /// null.
    /// </summary>
    private string GetStringValue(DataRow row,
                        string column)
    {
        string value = string.Empty;
        try
        {
            if (row.IsNull(column) == false)
            {
                value = StringConverter.GetStringValue(row[column]);
            }
        }
        catch
        {
        }
        return value;
    }
    /// <summary>
    /// Returns -1 for a null, missing or non-int value. In GroupRow that -1 switches grouping from
    /// codes to keys.
    /// </summary>
    private int GetIntValue(DataRow row,
                        string column)
    {
        int value = -1;
        try
        {
            if (row.IsNull(column) == false)
            {
                value = (int)row[column];
            }
        }
        catch
        {
        }
        return value;
    }
    /// <summary>
    /// When matchType is true, it looks at rows whose type equals a given value; when false, at
    /// rows whose type differs. matchCount counts every such row, and the row returned is the last
    /// one the date filter accepts against compareDate, which stays DateTime.MinValue. error keeps
    /// only the last exception message.
    /// </summary>
    private DataRow FindRow(List<DataRow> groupRows,
                            bool matchType,
                            out int matchCount,
                            out string error)
    {
        DataRow foundRow = null;
        DateTime compareDate = DateTime.MinValue;
        string rowType;
        DateTime rowDate;

        error = string.Empty;
        matchCount = 0;
        foreach (DataRow row in groupRows)
        {
            rowType = StringConverter.GetStringValue(row[StringTable.ouz(7097)]);
            if (matchType)
            {
                if (EmptyStringChecker.AreEqual(rowType,
                        StringTable.ouz(6760)))
                {
                    try
                    {
                        matchCount = matchCount + 1;
                        rowDate = this.GetDateValue(row,
                                    StringTable.ouz(6716));
                        // Rows rejected by the filter still count in matchCount, so a group can
                        // have a count but no returned row.
                        if (ReportRowDateFilter.IsOnOrAfter(compareDate,
                                        rowDate))
                        {
                            foundRow = row;
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionMessageFormatter.GetMessage(ex);
                    }
                }
            }
            else
            {
                if (ValueComparer.AreNotEqual(rowType,
                        StringTable.ouz(6760)))
                {
                    try
                    {
                        matchCount = matchCount + 1;
                        rowDate = this.GetDateValue(row,
                                    StringTable.ouz(6716));
                        if (ReportRowDateFilter.IsOnOrAfter(compareDate,
                                        rowDate))
                        {
                            foundRow = row;
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionMessageFormatter.GetMessage(ex);
                    }
                }
            }
        }
        return foundRow;
    }
    #endregion
}
