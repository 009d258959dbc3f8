using System;

namespace RRHelpers

{
	/// <summary>
	/// Each report calls the registration web service synchronously; a failed call throws out of
	/// these methods rather than returning false.
	/// </summary>
	public class MetricsReports
	{
		public MetricsReports()
		{
		}

		public bool ReportInstalations(string cellPhoneNumber)
		{
			// check reg. key
			String strInstalled = RRHelpers.StaticHelpers.ReadFromRegistry("Installation");
			// if it exists, skip the rest of the procedure
			if(strInstalled != null &&
				strInstalled != "" &&
				strInstalled != "0")
			{
				// Any value other than missing, empty or "0" means the install was already
				// reported, so it is sent once per user.
				return true;
			}

			// if the key does not exist, try to log the installation
			CS_Ringtone_Ripper.RipperSrvc.RipperRegistration logger = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();
			// If this call throws, the registry value is not written and the next run tries again.
			logger.LogStatistic(cellPhoneNumber, 1, 1);
			// set reg. key only if the logging passed
			RRHelpers.StaticHelpers.WriteToRegistry("Installation", "1");
			return true;
		}

		public bool ReportNewSongCreated(string cellPhoneNumber)
		{
			// try to log new song creation
			CS_Ringtone_Ripper.RipperSrvc.RipperRegistration logger = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();
			logger.LogStatistic(cellPhoneNumber, 2, 1);
			return true;
		}

		public bool ReportUpdateRequested(string cellPhoneNumber)
		{
			// try to log update request
			CS_Ringtone_Ripper.RipperSrvc.RipperRegistration logger = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();
			logger.LogStatistic(cellPhoneNumber, 3, 1);
			return true;
		}

	}
}
