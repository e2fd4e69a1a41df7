/*
 * Exposes license-client settings on QlmLicense as properties and rebuilds the periodic validation
 * timer from them. Most properties simply read and write backing fields. The two timer properties
 * also raise a timer-settings notification whenever their value actually changes. ResetTimer
 * disposes any existing timer. When server validation is on and the frequency is not -1, it
 * creates a new one that calls QlmTimerEvent, converting minutes to milliseconds.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web;



namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		public bool PublishAnalytics
		{
			get
			{
				return publishAnalytics;
			}
			set
			{
				publishAnalytics = value;
			}
		}

		public bool DownloadLicenseFile
		{
			get
			{
				return downloadLicenseFile;
			}
			set
			{
				downloadLicenseFile = value;
			}
		}

		public bool DownloadProductProperties
		{
			get
			{
				return downloadProductProperties;
			}
			set
			{
				downloadProductProperties = value;
			}
		}

		public string RsaPublicKey
		{
			get
			{
				return rsaPublicKey;
			}
			set
			{
				rsaPublicKey = value;
			}
		}

		public string PreviousRsaPublicKeys
		{
			get
			{
				return previousRsaPublicKeys;
			}
			set
			{
				previousRsaPublicKeys = value;
			}
		}

		public string PreviousPublicKeys
		{
			get
			{
				return previousPublicKeys;
			}
			set
			{
				previousPublicKeys = value;
			}
		}

		public bool ValidateDllIntegrity
		{
			get
			{
				return validateIntegrity;
			}
			set
			{
				validateIntegrity = value;
			}
		}

		public string ApplicationVersion
		{
			get
			{
				// When no version has been set, the entry assembly's version is returned without
				// being stored, so it is looked up again on every read. Failures are logged and
				// fall through to return the unset field.
				if (StringChecker.IsNullOrEmpty(applicationVersion))
				{
					try
					{
						System.Reflection.Assembly assembly = EntryAssemblyProvider.GetEntryAssembly();
						if (AssemblyComparer.NotEquals(assembly, null))
						{
							AssemblyName assemblyName = AssemblyInfoProvider.GetName(assembly);
							if (assemblyName != null && VersionComparer.NotEquals(AssemblyIdentityBuilder.GetVersion(assemblyName), null))
							{
								return StringConverter.ConvertToString(AssemblyIdentityBuilder.GetVersion(assemblyName));
							}
						}
					}
					catch (System.Exception ex)
					{
						EventLogger.Log(1, 640, "GaldadorSetup", MessageFormatter.Concat("Error getting client application version: ", ExceptionMessageFormatter.Format(ex)));
					}
				}
				return applicationVersion;
			}
			set
			{
				applicationVersion = value;
			}
		}

		public int QlmTimerFrequency
		{
			get
			{
				return qlmTimerFrequency;
			}
			set
			{
				// On hosted servers without the short-frequency allowance, values below
				// minTimerFrequencyHostedServers are raised to it, and -1 is not exempted here.
				if (ServerUrlChecker.IsHosted(ProductNameReader.Read(this)) && !TimerPolicy.AllowsShortFrequency(this))
				{
					if (value < minTimerFrequencyHostedServers)
					{
						value = minTimerFrequencyHostedServers;
					}
				}
				else if (value < 60 && !TimerPolicy.AllowsShortFrequency(this) && value != -1)
				{
					// Elsewhere, any value under 60 except -1 is raised to 60; for example, 15
					// becomes 60.
					value = 60;
				}
				// The notification fires only on a real change, so assigning the current value
				// does nothing.
				if (value != qlmTimerFrequency)
				{
					qlmTimerFrequency = value;
					Notifier.NotifyTimerSettingsChanged(this);
				}
			}
		}

		public int QlmTimerDelayStart
		{
			get
			{
				return qlmTimerDelayStart;
			}
			set
			{
				if (value != qlmTimerDelayStart)
				{
					qlmTimerDelayStart = value;
					Notifier.NotifyTimerSettingsChanged(this);
				}
			}
		}

		private void ResetTimer()
		{
			if (qlmTimer != null)
			{
				try
				{
					// Disposal errors are swallowed so that a replacement timer can still be
					// created.
					TimerDisposer.DisposeTimer(qlmTimer);
				}
				catch
				{
				}
			}
			try
			{
				// Without validateOnServer, or with a frequency of -1, no timer exists after this
				// call, because the old one was already disposed.
				if (qlmTimerFrequency != -1 && validateOnServer)
				{
					// Minutes become milliseconds, so a frequency of 60 gives 3,600,000.
					int delayStart = qlmTimerDelayStart * 1000 * 60;
					int frequency = qlmTimerFrequency * 1000 * 60;
					EventLogger.Log(4, 600, "GaldadorSetup", LogMessageFormatter.Format(StringTable.Get(69457), delayStart, frequency, qlmTimerFrequency));
					qlmTimer = TimerFactory.Create(new TimerCallback(QlmTimerEvent), this, delayStart, frequency);
				}
			}
			catch (System.Exception ex)
			{
				EventLogger.Log(1, 605, "GaldadorSetup", LogMessageFormatter.Format(StringTable.Get(69384), qlmTimerDelayStart, qlmTimerFrequency, ExceptionMessageFormatter.Format(ex)));
			}
		}
	}

}
