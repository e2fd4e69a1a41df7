using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    [Guid("E38572D1-A149-40F7-9353-5F676F6379C2")]
    [ComVisible(true)]
    [ProgId("Bratelor.QlmCloudFloatingLicenseHelper")]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class QlmCloudFloatingLicenseHelper : IQlmCloudFloatingLicenseHelper
    {
        private QlmLicense license;
        private string activationKey;
        private string computerID;
        private string computerKey;
        private EComputerType computerType;
        private double offlinePeriod = -1;

        private Timer qlmTimer = null;
        private int qlmTimerFrequency = 60;
        private int qlmTimerDelayStart = 2;

        private int minTimerFrequencyHostedServers = 180;

        private const string THIS_MODULE = "QlmCloudFloatingLicenseHelper";

        private bool inTimerCallback = false;

        private bool useActivationCount = true;

        /// <summary>
        /// One instance is reused for every firing, so its contents change on each event.
        /// </summary>
        private CloudFloatingLicenseEventArgs eventArgs = new CloudFloatingLicenseEventArgs();
		public LicenseCallback eventHandlerCallback = null;

		public void SetCloudFloatingLicenseCallback(IntPtr function_pointer)
		{
			// The native pointer must stay valid for as long as the timer can fire events.
			eventHandlerCallback = (LicenseCallback)Marshal.GetDelegateForFunctionPointer(function_pointer, typeof(LicenseCallback));
		}

        #region Properties
        /// <summary>
        /// This property is deprecated.  Use the GetActivationKey or SetActivationKey methods instead
        /// </summary>
        public string ActivationKey
        {
            get
            {
                return activationKey;
            }
            set
            {
                activationKey = value;
            }
        }

        public string GetActivationKey()
        {
            return activationKey;
        }

        public void SetActivationKey(string activationKey)
        {
            this.activationKey = activationKey;
        }

        /// <summary>
        /// This property is deprecated.  Use the GetComputerID or SetComputerID methods instead
        /// </summary>
        public string ComputerID
        {
            get
            {
                return computerID;
            }
            set
            {
                computerID = value;
            }
        }

        public string GetComputerID()
        {
            return computerID;
        }

        public void SetComputerID(string computerID)
        {
            this.computerID = computerID;
        }

        /// <summary>
        /// This property is deprecated.  Use the GetComputerKey or SetComputerKey methods instead
        /// </summary>
        public string ComputerKey
        {
            get
            {
                return computerKey;
            }
            set
            {
                computerKey = value;
            }
        }

        public string GetComputerKey()
        {
            return computerKey;
        }

        public void SetComputerKey(string computerKey)
        {
            this.computerKey = computerKey;
        }


        public double OfflinePeriod
        {
            set
            {
                offlinePeriod = value;
            }
        }

        private void ValidateTimerFrequency()
        {
            bool isHosted = QlmLicense.IsBratelorHostedServer(license.DefaultWebServiceUrl);
            if (isHosted)
            {
                // On hosted servers re-verification never runs more often than every 180 minutes.
                // A requested value of 60 is raised to 180, while -1 is left alone.
                if ((qlmTimerFrequency < minTimerFrequencyHostedServers) && (qlmTimerFrequency != -1))
                {
                    qlmTimerFrequency = minTimerFrequencyHostedServers;
                }
            }
        }

        public int QlmTimerFrequency
        {
            set
            {
                qlmTimerFrequency = value;
                ValidateTimerFrequency();
            }
        }


        public int QlmTimerDelayStart
        {
            set
            {
                // A delay of zero or less is raised to one minute.
                if (value <= 0)
                {
                    qlmTimerDelayStart = 1;
                }
                else
                {
                    qlmTimerDelayStart = value;
                }
            }
        }

        public bool UseActivationCount
        {
            get
            {
                return useActivationCount;
            }
            set
            {
                useActivationCount = value;
            }
        }

        #endregion

        public event LicenseEventHandler QlmCloudFloatingLicenseEvent;


        public event LicenseEventHandler OnCloudFloatingLicenseEvent
        {
            add
            {
                if (QlmCloudFloatingLicenseEvent == null)
                {
                    QlmCloudFloatingLicenseEvent += value;
                }
                else
                {
                    lock (QlmCloudFloatingLicenseEvent)
                    {
                        QlmCloudFloatingLicenseEvent += value;
                    }
                }
            }
            remove
            {
                if (QlmCloudFloatingLicenseEvent != null)
                {
                    lock (QlmCloudFloatingLicenseEvent)
                    {
                        QlmCloudFloatingLicenseEvent -= value;
                    }
                }
            }
        }



        #region Public methods

        /// <summary>
        /// Creates a QlmCloudFloatingLicenseHelper - used from VBA
        /// </summary>
        public QlmCloudFloatingLicenseHelper()
        {

        }

        /// <summary>
        /// Creates a QlmCloudFloatingLicenseHelper - the timer runs every 60 minutes starting after 2 minutes
        /// </summary>
        /// <param name="license">The QlmLicense object we are using</param>
        /// <param name="activationKey">The activation key for the license you want to verify.</param>
        /// <param name="computerID">The computer ID</param>
        /// <param name="computerKey">The computer key for the license you want to verify.</param>
        public QlmCloudFloatingLicenseHelper(QlmLicense license, string activationKey, string computerID, string computerKey)
        {
            Initalize(license, activationKey, computerID, computerKey);
        }

        /// <summary>
        /// Creates a QlmCloudFloatingLicenseHelper with the specified timer settings
        /// </summary>
        /// <param name="license">The QlmLicense object we are using</param>
        /// <param name="activationKey">The activation key for the license you want to verify.</param>
        /// <param name="computerID">The computer ID</param>
        /// <param name="computerKey">The computer key for the license you want to verify.</param>
        /// <param name="timerDelayStart">The delay in minutes before the timer kicks off.</param>
        /// <param name="timerFrequency">The timer frequency in minutes how often the timer is triggered. The default is 60.</param>
        public QlmCloudFloatingLicenseHelper(QlmLicense license, string activationKey, string computerID, string computerKey,
            int timerDelayStart, int timerFrequency)
        {
            // These values bypass the property setters. Frequency is still checked in StartTimer,
            // but the delay is not clamped.
            qlmTimerDelayStart = timerDelayStart;
            qlmTimerFrequency = timerFrequency;
            Initalize(license, activationKey, computerID, computerKey);
        }

        /// <summary>
        /// Called by our AX wrapper since we can't pass in a QlmLicense object instance used the other constructor. Do not use this method
        /// unless you're AX wrapper object.
        /// </summary>
        public void Initalize(IQlmLicense license, string activationKey, string computerID, string computerKey)
        {
            this.license = (QlmLicense)license;

            // When both keys are empty they are read from local storage instead. Otherwise the
            // given keys are used as they are.
            if (string.IsNullOrEmpty(activationKey) && string.IsNullOrEmpty(computerKey))
            {
                string actKey = string.Empty;
                string compKey = string.Empty;
                this.license.ReadKeys(ref actKey, ref compKey);
                this.activationKey = actKey;
                this.computerKey = compKey;
            }
            else
            {
                this.activationKey = activationKey;
                this.computerKey = computerKey;
            }
            this.computerID = computerID;

            QlmHardware hardware = new QlmHardware();

            // Determine the type of machine the user is running on
            if (hardware.RunningOnVM())
                computerType = EComputerType.Virtual;
            else
                computerType = EComputerType.Physical;

            // Every construction path starts verification, so StopTimer must be called before
            // unloading.
            StartTimer();
        }

        private void InitTimer()
        {
            if (qlmTimer == null)
            {
                StartTimer();
            }
        }

        #region Timer
        /// <summary>
        /// Starts the timer with the configured delay and frequency
        /// </summary>
        public void StartTimer()
        {
            // Repeated here because the frequency can also be set through the constructor, which
            // skips the property.
            ValidateTimerFrequency();

            // Minutes are converted to milliseconds for the timer. With the defaults, a 2-minute
            // delay becomes 120000 ms and a 60-minute frequency becomes 3600000 ms. A frequency of
            // -1 means no repeat. The values are int, so very large minute counts overflow.
            int period = qlmTimerFrequency == -1 ? Timeout.Infinite : qlmTimerFrequency * 60 * 1000;

            if (qlmTimer == null)
            {
                qlmTimer = new Timer(QlmTimerEvent, this, qlmTimerDelayStart * 60 * 1000, period);
            }
            else
            {
                if (qlmTimer != null)
                {
                    qlmTimer.Change(qlmTimerDelayStart * 60 * 1000, period);
                }
            }
        }

        /// <summary>
        /// Disables license re-verification. 
        /// You must disable re-verification prior to unloading your application.
        /// </summary>
        public void StopTimer()
        {
            if (qlmTimer != null)
            {
                // The timer is only paused. StartTimer reuses it with Change.
                qlmTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }
        #endregion

        #region Online/offline logic
        /// <summary>
        /// Enables the user to go offline for the specified time period.
        /// </summary>
        /// <param name="period">The period the user wants to go offline</param>
        /// <returns>True on success otherwise false</returns>
        public bool GoOffline(double period, out string errorMsg)
        {

            errorMsg = string.Empty;
            bool bRet = false;

            DateTime dateTime;
            string localErrorMsg;

            // Going offline needs a working connection, because the server must record the
            // checkout.
            if (!license.PingEx(string.Empty, out localErrorMsg, out dateTime))
            {
                QlmLicense.LogEvent(1, 705, THIS_MODULE,
                    string.Format("GoOffline - Failed to go offline because we're already offline. Error: {0}", localErrorMsg));
                return bRet;
            }

            // The expiry is period minutes from now in UTC. For example, a period of 480 at 09:00
            // UTC gives 17:00 UTC.
            DateTime offlineExpirationDate = DateTime.UtcNow.AddMinutes(period);
            if (license.CheckOutForOfflineUsage(string.Empty, ActivationKey, ComputerID, offlineExpirationDate, out errorMsg))
            {

                double offlinePeriodx;
                DateTime timeOfflineStartx;

                // If an offline window is already recorded, its original start time is kept. Going
                // offline again extends the period from that start instead of restarting the
                // clock.
                if (GetOfflineInformation(out offlinePeriodx, out timeOfflineStartx))
                {
                    OfflinePeriod = period;
                    StoreTimeOffline(period, timeOfflineStartx);
                }
                else
                {
                    OfflinePeriod = period;
                    // The start time is local time, and TimeOfflineExceeded also measures against
                    // local DateTime.Now. The expiry sent to the server, however, is in UTC.
                    StoreTimeOffline(period, DateTime.Now);
                }

                bRet = true;
            }
            else
            {
                QlmLicense.LogEvent(1, 690, THIS_MODULE,
                    string.Format("GoOffline - Error: {0}", errorMsg));
            }

            return bRet;
        }

        /// <summary>
        /// Detects if the user is online by sending a ping command.
        /// </summary>
        /// <param name="testConnection">Ignored; the connection is always tested using the DefaultWebService property.</param>
        /// <param name="errorMessage">Contains the error message on failure</param>
        /// <returns>Returns true on success otherwise false.</returns>
        public bool GoOnline(bool testConnection, out string errorMessage)
        {
            bool bRet = false;
            errorMessage = string.Empty;
            // The argument is overwritten, so the connection is always pinged whatever the caller
            // passes.
            testConnection = true;
            
            if (testConnection)
            {
                DateTime dateTime;
                bRet = license.PingEx(string.Empty, out errorMessage, out dateTime);

                if (bRet)
                {
                    // check if we are in offline mode.
                    double offlinePeriod;
                    DateTime timeOfflineStart;
                    if (GetOfflineInformation(out offlinePeriod, out timeOfflineStart))
                    {
                        //
                        // First, send a request back to the server that we are back online
                        // And the number of minutes that was elapsed while we were offline
                        //
                        license.CheckOutForOfflineUsage(string.Empty, ActivationKey, ComputerID, DateTime.MinValue, out errorMessage);
                    }

                    // Now reset everything back to online mode
                    // and delete the cookie
                    OfflinePeriod = -1;
                    // Deleting the cookie makes GetOfflineInformation return false, which is how
                    // the rest of the class knows it is online.
                    license.DeleteCookie("cl_to");
                }
            }

            return bRet;
        }

        #endregion

        #region Check In and Check Out Methods

        public virtual int GetNumRunningInstances()
        {
            return license.GetNumberOfRunningInstancesEx1(false);
        }

        public virtual ILicenseInfo CheckoutLicense(out string message)
        {
            message = string.Empty;
            ILicenseInfo licInfo = new LicenseInfo();
            licInfo.Status = ReturnStatus.Error;

            if (license == null)
            {
                message = Resources.LocalizedText16;
                return licInfo;
            }

            double offlinePeriod;
            DateTime timeOfflineStart;
            // An offline checkout that is still within its period is served from the stored keys
            // without contacting the server. Missing keys or an expired period fall through to
            // online activation.
            if (GetOfflineInformation(out offlinePeriod, out timeOfflineStart))
            {
                string activationKey = string.Empty;
                string computerKey = string.Empty;

                license.ReadKeys(ref activationKey, ref computerKey);
                if (!string.IsNullOrEmpty(activationKey) && !string.IsNullOrEmpty(computerKey))
                {
                    string timeOfflineExceededMessage;
                    LicenseErrorKind timeOfflineExceededErrorCode;
                    if (!TimeOfflineExceeded(out timeOfflineExceededMessage, out timeOfflineExceededErrorCode))
                    {
                        licInfo.ActivationKey = activationKey;
                        licInfo.ComputerKey = computerKey;
                        this.offlinePeriod = offlinePeriod;
                        licInfo.Status = ReturnStatus.Success;
                        return licInfo;
                    }
                }
            }

            string results;
            // This requests a seat from the server. The activation count is only affected when
            // useActivationCount is true.
            license.ActivateLicenseForUserEx3(string.Empty, ActivationKey, string.Empty, computerID, Environment.MachineName, license.Version, string.Empty, string.Empty, computerType, true, useActivationCount, out results);
            if (license.ParseResults(results, ref licInfo, ref message))
            {
                string localErrorMessage;
                // A successful checkout also ends any offline mode and deletes its cookie.
                GoOnline(false, out localErrorMessage);

                // The computer key returned by the server is stored locally before the keys are
                // saved and validated, so later calls use the new key.
                this.ComputerKey = licInfo.ComputerKey;
                //store the locally unique computerkey
                license.StoreKeys(ActivationKey, ComputerKey);

                licInfo.Status = ReturnStatus.Success;

                //Set the license halo with the right information
                license.ValidateLicenseEx(ComputerKey, computerID);
            }
            return licInfo;
        }

        public virtual bool CheckinLicense(out string message)
        {
            bool bRet;

            if (license == null)
            {
                message = Resources.LocalizedText16;
                return false;
            }

            message = string.Empty;
            bRet = false;

            try
            {
                //get the offline information
                double offlinePeriod = 0;
                DateTime timeOfflineStart = System.DateTime.Now;

                //if this is an offline license, but the offline time
                //hasn't been exceeded, we can return true and the user can continue to use offline until the time
                //is exceded
                if (GetOfflineInformation(out offlinePeriod, out timeOfflineStart))
                {
                    string errorMsg;
                    LicenseErrorKind errorCode;

                    // While the offline period is still running, the seat stays checked out and
                    // nothing is released.
                    if (!TimeOfflineExceeded(out errorMsg, out errorCode))
                    {
                        return true;
                    }
                    //Fall through if online or offline time exceeded
                }

                string results = string.Empty;

                license.ReleaseLicense(string.Empty, ActivationKey, ComputerID, ComputerKey, false, useActivationCount, out results);

                ILicenseInfo info = new LicenseInfo();
                bRet = license.ParseResults(results, ref info, ref message);

                //if we get unauthorized in return, we weren't authorized so we always return true
                if (!bRet && info.ServerErrorCode == EServerErrorCode.License_Release_NotActivated)
                {
                    bRet = true;
                }
                string err = string.Empty;
                //we should not delete the activation key, because there's usually just one
                //license file for all the users and that file contains the all the information.
                if (!license.DeleteKeysEx(false, true, false, true, out err))
                {
                    message = message + err;
                }
            }

            catch (Exception ex)
            {
                // Exceptions are not rethrown. The message is appended and the method returns
                // false unless a release already succeeded.
                message = message + ex.Message;
            }

            return bRet;
        }

        public virtual void DeactivateAllExpiredLicenses()
        {
            string errorMessage;
            string results;
            ILicenseInfo licInfo = license.GetLicenseInfo(string.Empty, ActivationKey, false, out errorMessage, out results);
            if (licInfo != null)
            {
                // With a single license the seat is released directly, using the computer ID the
                // server reports.
                if (licInfo.NumLicenses == 1)
                {
                    license.ReleaseLicense(string.Empty, ActivationKey, licInfo.ComputerID, string.Empty, false, false, out results);
                    return;
                }
                license.GetActivationLog(string.Empty, ActivationKey, ref errorMessage, out results);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    // The activation log arrives in errorMessage, as XML parsed into a DataSet.
                    DataSet ds = XmlHelpers.LoadDataSetFromString(errorMessage);
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            var rows = ds.Tables[0].Rows;
                            if (rows != null)
                            {
                                foreach (DataRow row in rows)
                                {
                                    string computerId = (string)row["ComputerID"];
                                    // Rows without an offline expiry are never released here. Only
                                    // offline checkouts whose expiry lies in the UTC past are
                                    // released.
                                    if (!row.IsNull("OfflineExpiryDate"))
                                    {
                                        var time = (DateTime)row["OfflineExpiryDate"];
                                        if (time < DateTime.UtcNow)
                                        {
                                            license.ReleaseLicense(string.Empty, ActivationKey, computerId, string.Empty, false, false, out results);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-empty log that can't be parsed raises an exception instead of
                        // being ignored.
                        throw new Exception(Resources.LocalizedText15);
                    }
                }
            }
        }

        /// <summary>
        /// Pass -1 to have the running instance count looked up here.
        /// </summary>
        public virtual void ProcessOrphanedInstances(int numRunningInstances)
        {
            if (useActivationCount)
            {
                string errorMessage;
                string results;
                if (numRunningInstances == -1)
                {
                    numRunningInstances = GetNumRunningInstances();
                }
                ILicenseInfo licInfo = license.GetLicenseInfo(string.Empty, ActivationKey, false, out errorMessage, out results);
                if (licInfo != null)
                {
                    int activationCount = -1;
                    if (licInfo.NumLicenses == 1)
                    {
                        activationCount = licInfo.ActivationCount;
                    }
                    else
                    {
                        ILicenseInfo licInfo2 = license.GetActivationLogLicenseInfo(string.Empty, ActivationKey, ComputerID, out errorMessage, out results);
                        if (licInfo2 != null)
                        {
                            activationCount = licInfo2.ActivationCount;
                        }
                    }
                    // A count of -1 means the server returned no activation count. In that case no
                    // seat is released or added.
                    if (activationCount != -1)
                    {
                        if (numRunningInstances != -1)
                        {
                            if (numRunningInstances < activationCount)
                            {
                                // Seats are released or activated until the server count matches
                                // the running copies. For example, an activation count of 5 with 3
                                // running copies releases 2, and 2 with 4 running activates 2.
                                for (int i = 0; i < activationCount - numRunningInstances; i++)
                                {
                                    license.ReleaseLicense(string.Empty, ActivationKey, ComputerID, ComputerKey, false, true, out results);
                                }
                            }
                            else
                            {
                                //we're running more instances than the activationCount. Need to activate more licenses
                                for (int i = 0; i < numRunningInstances - activationCount; i++)
                                {
                                    license.ActivateLicenseForUserEx3(string.Empty, ActivationKey, string.Empty, computerID, Environment.MachineName, license.Version, string.Empty, string.Empty, computerType, true, true, out results);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //we that we don't want to change the activation count no matter what.
                //we don't need to release or add any more licenses. We simply let the other running 
                //applican to eventually shutdown. If the shutown, then that'll release a license.
                //If they crash, then they'll never release their license. Trust that the administrator knew
                //what he/she was doing when disable the activation count (setting it to one)
            }
        }
        #endregion

        /// <summary>
        /// Fires the QlmCloudFloatingLicenseEvent
        /// </summary>
        /// <param name="args">The event arguments holding the error code and error message</param>
        private void FireEvents(IQlmCloudFloatingLicenseEventArgs args)
        {
            if (QlmCloudFloatingLicenseEvent != null)
            {
                // Handlers receive the arguments by ref.
                QlmCloudFloatingLicenseEvent(this, ref args);
            }

            if (eventHandlerCallback != null)
            {
                try //be extra careful here. This is the fire from the timer, If timer dies, it cannot resume
                {
                    QlmLicense.LogEvent(4, 735, THIS_MODULE,
                        string.Format("Cloud Floating License Firing eventHandlerCallback."));
                    eventHandlerCallback(ref args);
                    QlmLicense.LogEvent(4, 736, THIS_MODULE,
                        string.Format("Cloud Floating License Fired eventHandlerCallback."));
                }
                catch (Exception ex)
                {
                    QlmLicense.LogEvent(1, 740, THIS_MODULE,
                        string.Format("Cloud Floating License Error Firing eventHandlerCallback: {0}.", ex.Message));
                }
            }
            else
            {
                QlmLicense.LogEvent(4, 765, THIS_MODULE,
                    string.Format("Cloud Floating License eventHandlerCallback is not set."));
            }
        }

        /// <summary>
        /// This function verifies that the license information stored in this object is valid.
        /// </summary>
        public LicenseErrorKind VerifyLicense(out string errorMessage)
        {
            LicenseErrorKind ret = LicenseErrorKind.LicenseLost;
            errorMessage = string.Empty;

            try
            {
                double offlinePeriod;
                DateTime timeOfflineStart;
                if (GetOfflineInformation(out offlinePeriod, out timeOfflineStart))
                {
                    QlmLicense.LogEvent(4, 725, THIS_MODULE,
                    string.Format("Cloud Floating License - VerifyLicense - Detected as offline  - Period: {0} - Start Time: {1}", offlinePeriod, timeOfflineStart.ToString("g")));

                    if (TimeOfflineExceeded(out errorMessage, out ret))
                    {
                        QlmLicense.LogEvent(2, 730, THIS_MODULE,
                        string.Format("Cloud Floating License - VerifyLicense - Detected as offline time exceeded - Error Message: {0} - Error Code: {1}", errorMessage, ret.ToString("g")));

                        // Report right away if the clock was set back
                        if (ret == LicenseErrorKind.TimeBackwards)
                        {
                            return ret;
                        }

                        // Check if the license has been activated on the cloud routers
                        ret = CheckIfLicenseActivatedOnServer(true, out errorMessage);

                        // We're back online but still in offline mode, check out for offline usage
                        // so the cookie logic will kick in when we go online.
                        if (ret == LicenseErrorKind.Success)
                        {
                            string localErrorMessage;
                            // DateTime.MinValue as the expiry tells the server that this
                            // computer's offline checkout has ended.
                            license.CheckOutForOfflineUsage(string.Empty, ActivationKey, ComputerID, DateTime.MinValue, out localErrorMessage);
                        }

                        return ret;
                    }
                    // Inside the offline window the license is accepted without any network check.
                    return LicenseErrorKind.Success;
                }
                return CheckIfLicenseActivatedOnServer(false, out errorMessage);
            }

            catch (Exception ex)
            {
                QlmLicense.LogEvent(1, 750, THIS_MODULE,
                string.Format("Cloud Floating License Exception in VerifyLicense: {0}", ex.Message));
            }

            // Any exception during verification counts as a lost license.
            return LicenseErrorKind.LicenseLost;
        }

        /// <summary>
        /// The QlmTimer callback event.
        /// </summary>
        /// <param name="stateInfo">Pointer to a QlmCloudFloatingLicenseHelper object.</param>
        public void QlmTimerEvent(Object stateInfo)
        {
            bool localInTimerCallback = false;

            try
            {
                // The timer can start a new callback on another thread while the previous one is
                // still waiting on the server. Overlapping callbacks are skipped here instead of
                // verifying twice.
                if (inTimerCallback)
                {
                    QlmLicense.LogEvent(4, 760, THIS_MODULE,
                        string.Format("Cloud Floating License QlmTimerEvent triggered but another timer is still running."));
                    return;
                }

                inTimerCallback = true;
                localInTimerCallback = true;

                string errorMessage;

                LicenseErrorKind result = VerifyLicense(out errorMessage);

                QlmLicense.LogEvent(4, 745, THIS_MODULE,
                    string.Format("Cloud Floating License QlmTimerEvent triggered. Error Message: {0} Error Code: {1}", errorMessage, result.ToString()));

                // Only these four results raise an event. Plain LicenseLost, which VerifyLicense
                // returns after an exception, is logged but never reported to subscribers.
                if (result == LicenseErrorKind.LicenseLostAfterOnlineTest || result == LicenseErrorKind.TimeBackwards
                    || result == LicenseErrorKind.TimeOfflineExceeded || result == LicenseErrorKind.LicenseLostGoingOnline)
                {
                    QlmLicense.LogEvent(1, 715, THIS_MODULE,
                        string.Format("Cloud Floating License Error in QlmTimerEvent. Error Message: {0} Error Code: {1}", errorMessage, result.ToString()));
                    eventArgs.ErrorCode = result;
                    eventArgs.ErrorMessage = errorMessage;
                    FireEvents(eventArgs);
                }
            }

            catch (Exception ex)
            {
                QlmLicense.LogEvent(1, 710, THIS_MODULE,
                string.Format("Cloud Floating License Exception in QlmTimerEvent: {0}", ex.Message));
            }

            finally
            {
                // Only the call that set the flag clears it. A call that found another callback
                // running and returned early leaves the flag to that callback.
                if (localInTimerCallback)
                {
                    inTimerCallback = false;
                }
                QlmLicense.LogEvent(4, 755, THIS_MODULE,
                        string.Format("Cloud Floating License QlmTimerEvent finished executing"));
            }

        }

        private LicenseErrorKind CheckIfLicenseActivatedOnServer(bool goOnline, out string errorMessage)
        {
            LicenseErrorKind ret = LicenseErrorKind.LicenseLost;
            errorMessage = string.Empty;

            try
            {
                DateTime dateTime;
                string localErrorMessage;
                if (license.PingEx(string.Empty, out localErrorMessage, out dateTime))
                {
                    if (goOnline)
                    {
                        GoOnline(false, out localErrorMessage);
                    }

                    string msg = string.Empty;
                    // When this computer is no longer activated on the server, a fresh seat is
                    // checked out. The license counts as lost only if that checkout fails.
                    if (!license.IsLicenseKeyActivated(string.Empty, ActivationKey, ComputerID, out msg))
                    {
                        string checkoutResult;
                        ILicenseInfo localLick = CheckoutLicense(out checkoutResult);
                        if (localLick.Status != ReturnStatus.Success)
                        {
                            errorMessage = Resources.LocalizedText17;
                            ret = LicenseErrorKind.LicenseLostAfterOnlineTest;
                        }
                        else
                        {
                            ret = LicenseErrorKind.Success;
                        }
                    }
                    else
                    {
                        ret = LicenseErrorKind.Success;
                    }
                }
                else
                {
                    // The server could not be reached while online verification was needed.
                    errorMessage = Resources.LocalizedText13;
                    ret = LicenseErrorKind.LicenseLostGoingOnline;
                }
            }

            catch (Exception ex)
            {
                QlmLicense.LogEvent(1, 770, THIS_MODULE,
                string.Format("Cloud Floating License: CheckIfLicenseActivatedOnServer.  Exception: {0}", ex.Message));
            }

            return ret;
        }

        #endregion

        #region Private methods

        private void StoreTimeOffline(double timeOffline, DateTime startDate)
        {
            try
            {
                bool compress;
                bool encrypt;
                string errorMessage;
                // Slot 0 of the "cl_to" cookie holds the period in minutes and slot 1 holds the
                // start time. Both are read back by GetOfflineInformation.
                license.StoreCookie(timeOffline.ToString(), "cl_to", 0, out compress, out encrypt, out errorMessage);
                // The start time is written in a fixed format. GetOfflineInformation parses it
                // with ParseExact in the invariant culture, so the two format strings must stay
                // identical.
                license.StoreCookie(startDate.ToString("yyyy-MM-dd HH:mm:ss"), "cl_to", 1, out compress, out encrypt, out errorMessage);
            }

            catch (Exception)
            {
                //let our retry scheme kick in
            }
        }

        public bool GetOfflineInformation(out double period, out DateTime startTime)
        {
            bool bRet = false;
            period = -1;
            startTime = DateTime.MinValue;

            string localOfflinePeriod = string.Empty;
            if (license.ReadCookie("cl_to", 0, out localOfflinePeriod))
            {
                if (!string.IsNullOrEmpty(localOfflinePeriod))
                {
                    period = Convert.ToDouble(localOfflinePeriod);
                }

                string localStartTime;
                if (license.ReadCookie("cl_to", 1, out localStartTime))
                {
                    if (!string.IsNullOrEmpty(localStartTime))
                    {
                        startTime = DateTime.ParseExact(localStartTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Checks to see if the offline mode has been exceeded.
        /// </summary>
        /// <returns>Returns true if the off - line mode has been exceeded otherwise false.</returns>
        private bool TimeOfflineExceeded(out string errorMessage, out LicenseErrorKind errorCode)
        {
            bool bRet = false;
            errorCode = LicenseErrorKind.Success;
            errorMessage = string.Empty;

            double timeOffline = 0;
            DateTime timeOfflineStart = DateTime.Now;

            // With no offline record, this returns false and Success, meaning not exceeded.
            if (GetOfflineInformation(out timeOffline, out timeOfflineStart))
            {
                TimeSpan span = DateTime.Now - timeOfflineStart;
                double localTimeOffline = span.TotalMinutes;

                // A negative span means the local clock is earlier than the recorded start. That
                // is reported as TimeBackwards and counted as exceeded.
                if (span.Ticks < 0)
                {
                    //should not ever happen, but a user might still be able to hack
                    //this by setting the clock back
                    bRet = true;
                    errorCode = LicenseErrorKind.TimeBackwards;
                    errorMessage = string.Format(Resources.LocalizedText14, DateTime.Now.ToString("G"), timeOfflineStart.ToString("G"));
                }
                else if (localTimeOffline > timeOffline)
                {
                    errorCode = LicenseErrorKind.TimeOfflineExceeded;
                    errorMessage = String.Format(Resources.LocalizedText18,
                    System.DateTime.Now.ToString("G"),
                    timeOfflineStart.ToString("G"),
                    timeOffline,
                    localTimeOffline);
                    bRet = true;
                }
            }

            return bRet;
        }
        #endregion
    }
}
