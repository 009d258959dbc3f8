/*
 * Tracks the program's registration state in VB settings. It checks that state through a
 * web-service login that uses the cell phone number and password held by UserSettings. An upload
 * provider of 1 never reaches the service: ValidateRegistration then leaves the status as it is,
 * and the two checks return false. Errors from LoginUser are not caught here and reach the caller.
 */
using System;
using System.Windows.Forms;
using RRHelpers;

public class RegistratoinManager
{
	public enum RegistrationStatus
	{
		NotRegistered,
		ProductRegistrationSent,
		ProductRegistered,
		UserRegiestered
	}

	public RegistrationStatus CurrentRegistrationStatus
	{
		get
		{
			string status = null;
			status = Microsoft.VisualBasic.Interaction.GetSetting("Ringtone Ripper", "Settings", "RegistrationStatus", System.Convert.ToString(RegistrationStatus.NotRegistered));
			// Enum.Parse matches the stored text against member names, so text that names no
			// member throws ArgumentException. Reading this property may also write the status
			// back.
			RegistrationStatus rs = (RegistrationStatus)System.Enum.Parse(RegistrationStatus.NotRegistered.GetType(), status);
			//if registration was sent but not obtained, user must have changed IP, or registration code will not get validated
			// so reset registrationstatus
			if (rs == RegistrationStatus.ProductRegistered && Microsoft.VisualBasic.Interaction.GetSetting("Ringtone Ripper", "Registration", "Registration Code", "") == "") {
				this.CurrentRegistrationStatus = RegistrationStatus.ProductRegistrationSent;
				rs = RegistrationStatus.ProductRegistrationSent;
			}
			return rs;
		}
		set
		{
			Microsoft.VisualBasic.Interaction.SaveSetting("Ringtone Ripper", "Settings", "RegistrationStatus", value.ToString());
		}
	}

	public string RegistrationEmail
	{
		get
		{
			string strEmail = "";
			strEmail = Microsoft.VisualBasic.Interaction.GetSetting("Ringtone Ripper", "Registration", "Email", "");
			return strEmail;
		}
		set
		{
			Microsoft.VisualBasic.Interaction.SaveSetting("Ringtone Ripper", "Registration", "Email", value);
		}
	}


	public void ValidateRegistration()
	{
		string CellPhoneNumber = null;
		string sPassword = null;
		int iProvider = 0;
		CellPhoneNumber = UserSettings.CellPhoneNumber;
		sPassword = UserSettings.pwd;
		iProvider = UserSettings.UploadProvider;
		if (iProvider == 1) {
			return;
		} else {
			CS_Ringtone_Ripper.RipperSrvc.RipperRegistration rr_registration = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();

			int iLogin = rr_registration.LoginUser(CellPhoneNumber, sPassword);

			// A positive login result marks the user registered; any other result resets the
			// status to NotRegistered.
			if (iLogin > 0) {
				this.CurrentRegistrationStatus = RegistrationStatus.UserRegiestered;
			} else {
				this.CurrentRegistrationStatus = RegistrationStatus.NotRegistered;
			}
		}
	}

	public bool IsCurrentRegistrationValid()
	{
		string CellPhoneNumber = null;
		string sPassword = null;
		int iProvider = 0;
		CellPhoneNumber = UserSettings.CellPhoneNumber;
		sPassword = UserSettings.pwd;
		// Offline, the check only requires both values to be non-blank after trimming; the service
		// is called only when a connection is found.
		if (!Helpers.InternetConnected()) {
			if ((CellPhoneNumber.Trim() == "") | (sPassword.Trim() == "")) {
				return false;
			} else {
				return true;
			}
		}
		iProvider = UserSettings.UploadProvider;
		if (iProvider == 1) {

			return false;
		} else {
			CS_Ringtone_Ripper.RipperSrvc.RipperRegistration rr_registration = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();

			int iLogin = rr_registration.LoginUser(CellPhoneNumber, sPassword);

			// Unlike ValidateRegistration, a failed login here leaves the stored status untouched.
			if (iLogin > 0) {
				this.CurrentRegistrationStatus = RegistrationStatus.UserRegiestered;
				return true;
			} else {
				return false;
			}
		}
	}

	/// <summary>
	/// Tests the credentials passed in without reading or changing any stored setting; offline it
	/// returns false.
	/// </summary>
	public bool TestRegistration(string CellPhoneNumber, string sPassword, int Provider)
	{
		if (!Helpers.InternetConnected()) {
			return false;
		}
		if (Provider == 1) {
			return false;
		} else {
			CS_Ringtone_Ripper.RipperSrvc.RipperRegistration rr_registration = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();

			int iLogin = rr_registration.LoginUser(CellPhoneNumber, sPassword);

			if (iLogin > 0) {
				return true;
			} else {
				return false;
			}
		}
	}
}
