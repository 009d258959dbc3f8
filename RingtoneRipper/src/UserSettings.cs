/*
 * Reads and writes the account settings and the registration code through the VB settings store.
 * Each getter reads the current key first and only falls back to the old names when that key is
 * empty. After copying a value it deletes the old entry, so the next call takes the direct branch.
 * The registration code lives in the Registration class, whose setter writes into both the
 * Settings and Registration sections while its getter reads only the Registration section.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic;

/// <summary>
/// Account settings stored through VB SaveSetting/GetSetting under the "Ringtone Ripper" app name.
/// Getters fall back to the "GaldaVio" and then "Planet Ringtone" app names, copy any value found
/// into "Ringtone Ripper" and delete the old entries. The password is stored encrypted for the
/// current user.
/// </summary>
public class UserSettings
{
	/// <summary>
	/// The value is stored as bool.ToString text, "True" or "False", and read back with
	/// Convert.ToBoolean. Convert.ToBoolean ignores case but throws FormatException on any other
	/// text. The key string must stay exactly as written, or existing values are no longer found.
	/// </summary>
	public static bool SettingsDisplayed
	{
		set
		{
			Interaction.SaveSetting("Ringtone Ripper", "Settings", "SetingsDisplayed", value.ToString());
		}

		get
		{
			bool funReturn2 = false;
			string tempstr;
			if (Interaction.GetSetting("Ringtone Ripper", "Settings", "SetingsDisplayed", "") == "") {
				// try to get old setting - PlanetRingtone
				if (Interaction.GetSetting("GaldaVio", "Settings", "SetingsDisplayed", "") == "") {
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "SetingsDisplayed", "") == "") {
						// With no value under any name, "False" is saved under the current name,
						// so later calls skip the fallback.
						funReturn2 = false;
						Interaction.SaveSetting("Ringtone Ripper", "Settings", "SetingsDisplayed", System.Convert.ToString(false));
						return false;
					}
					else {
						funReturn2 = System.Convert.ToBoolean(Interaction.GetSetting("Planet Ringtone", "Settings", "SetingsDisplayed", ""));
						Interaction.SaveSetting("Ringtone Ripper", "Settings", "SetingsDisplayed", System.Convert.ToString(funReturn2));
						Interaction.DeleteSetting("Planet Ringtone", "Settings", "SetingsDisplayed");
						return funReturn2;
					}
				}
				else {
					// GaldaVio wins over Planet Ringtone, and both old entries are deleted once it
					// is copied.
					tempstr = Interaction.GetSetting("GaldaVio", "Settings", "SetingsDisplayed", "");
					funReturn2 = System.Convert.ToBoolean(tempstr);
					Interaction.SaveSetting("Ringtone Ripper", "Settings", "SetingsDisplayed", System.Convert.ToString(funReturn2));
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "SetingsDisplayed", "") != "") Interaction.DeleteSetting("Planet Ringtone", "Settings", "SetingsDisplayed");
					Interaction.DeleteSetting("GaldaVio", "Settings", "SetingsDisplayed");
					return System.Convert.ToBoolean(tempstr);
				}
			}
			else {
				return System.Convert.ToBoolean(Interaction.GetSetting("Ringtone Ripper", "Settings", "SetingsDisplayed", "false"));
			}
		}
	}

	public static string CellPhoneNumber
	{
		set
		{
			Interaction.SaveSetting("Ringtone Ripper", "Settings", "cellphonenumber", value);
		}

		get
		{
			string funReturn3 = "";
			string tempstr;
			if (Interaction.GetSetting("Ringtone Ripper", "Settings", "cellphonenumber", "") == "") {
				// try to get old setting - PlanetRingtone
				if (Interaction.GetSetting("GaldaVio", "Settings", "cellphonenumber", "") == "") {
					// Unlike the other getters, nothing is saved when no number is found, so every
					// call keeps checking the old names until a number is set.
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "cellphonenumber", "") == "") {
						funReturn3 = "";
						return "";
					}
					else {
						funReturn3 = Interaction.GetSetting("Planet Ringtone", "Settings", "cellphonenumber", "");
						Interaction.SaveSetting("Ringtone Ripper", "Settings", "cellphonenumber", funReturn3);
						Interaction.DeleteSetting("Planet Ringtone", "Settings", "cellphonenumber");
						return funReturn3;
					}
				}
				else {
					funReturn3 = Interaction.GetSetting("GaldaVio", "Settings", "cellphonenumber", "");
					Interaction.SaveSetting("Ringtone Ripper", "Settings", "cellphonenumber", funReturn3);
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "cellphonenumber", "") != "") Interaction.DeleteSetting("Planet Ringtone", "Settings", "cellphonenumber");
					Interaction.DeleteSetting("GaldaVio", "Settings", "cellphonenumber");
					return funReturn3;
				}
			}
			else {
				return Interaction.GetSetting("Ringtone Ripper", "Settings", "cellphonenumber", "");
			}
		}
	}

	public static string pwd
	{
		set
		{
			Interaction.SaveSetting("Ringtone Ripper", "Settings", "pwd", Protect(value));
		}

		get
		{
			string funReturn4 = "";

			// Values under the old names are plain text. They are encrypted when copied to the
			// current name, and the plain text is returned.
			if (Interaction.GetSetting("Ringtone Ripper", "Settings", "pwd", "") == "") {
				// try to get old setting - PlanetRingtone
				if (Interaction.GetSetting("GaldaVio", "Settings", "pwd", "") == "") {
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "pwd", "") == "") {
						funReturn4 = "";
						// The empty value saved here still reads as missing, so the fallback to
						// the old names runs again on the next call.
						Interaction.SaveSetting("Ringtone Ripper", "Settings", "pwd", "");
						return funReturn4;
					}
					else {
						funReturn4 = Interaction.GetSetting("Planet Ringtone", "Settings", "pwd", "");
						Interaction.SaveSetting("Ringtone Ripper", "Settings", "pwd", Protect(funReturn4));
						Interaction.DeleteSetting("Planet Ringtone", "Settings", "pwd");
						return funReturn4;
					}
				}
				else {
					funReturn4 = Interaction.GetSetting("GaldaVio", "Settings", "pwd", "");
					Interaction.SaveSetting("Ringtone Ripper", "Settings", "pwd", Protect(funReturn4));
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "pwd", "") != "") Interaction.DeleteSetting("Planet Ringtone", "Settings", "pwd");
					Interaction.DeleteSetting("GaldaVio", "Settings", "pwd");
					return funReturn4;
				}
			}
			else {
				// Only the value under the current name is stored encrypted, so only this branch
				// decrypts.
				return Unprotect(Interaction.GetSetting("Ringtone Ripper", "Settings", "pwd", ""));
			}
		}
	}

	public static int UploadProvider
	{
		set
		{
			Interaction.SaveSetting("Ringtone Ripper", "Settings", "UploadProvider", value.ToString());
		}

		get
		{
			int funReturn5 = 0;
			string tempstr;
			if (Interaction.GetSetting("Ringtone Ripper", "Settings", "UploadProvider", "") == "") {
				// try to get old setting - PlanetRingtone
				if (Interaction.GetSetting("GaldaVio", "Settings", "UploadProvider", "") == "") {
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "UploadProvider", "") == "") {
						// When no value exists anywhere, 3 is saved and returned, so 3 is the
						// default provider. Stored text is read with Convert.ToInt32, which throws
						// FormatException on non-numeric text.
						funReturn5 = 3;
						Interaction.SaveSetting("Ringtone Ripper", "Settings", "UploadProvider", System.Convert.ToString(funReturn5));
						return funReturn5;
					}
					else {
						funReturn5 = System.Convert.ToInt32(Interaction.GetSetting("Planet Ringtone", "Settings", "UploadProvider", ""));
						Interaction.SaveSetting("Ringtone Ripper", "Settings", "UploadProvider", System.Convert.ToString(funReturn5));
						Interaction.DeleteSetting("Planet Ringtone", "Settings", "UploadProvider");
						return funReturn5;
					}
				}
				else {
					tempstr = Interaction.GetSetting("GaldaVio", "Settings", "UploadProvider", "");
					// Assigning the property saves the copied value under the current name. The
					// read on the next line then takes the direct branch, because the current key
					// is no longer empty.
					UploadProvider = System.Convert.ToInt32(Interaction.GetSetting("GaldaVio", "Settings", "UploadProvider", ""));
					Interaction.SaveSetting("Ringtone Ripper", "Settings", "UploadProvider", System.Convert.ToString(UploadProvider));
					if (Interaction.GetSetting("Planet Ringtone", "Settings", "UploadProvider", "") != "") Interaction.DeleteSetting("Planet Ringtone", "Settings", "UploadProvider");
					Interaction.DeleteSetting("GaldaVio", "Settings", "UploadProvider");
					return System.Convert.ToInt32(tempstr);
				}
			}
			else {
				return System.Convert.ToInt32(Interaction.GetSetting("Ringtone Ripper", "Settings", "UploadProvider", System.Convert.ToString(3)));
			}
		}
	}

	/// <summary>
	/// The password is kept encrypted for the current user; an empty one stays empty.
	/// </summary>
	private static string Protect(string value)
	{
		if (value == "")
			return "";
		// Encrypts the UTF-8 bytes with DPAPI for the current Windows user, with no extra entropy,
		// and stores the result as Base64; only the same user can decrypt it.
		return System.Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
	}

	private static string Unprotect(string value)
	{
		try {
			// Reverses Protect: first a Base64 decode, then DPAPI decryption and UTF-8 decoding. A
			// failure in any step falls into the catch.
			return Encoding.UTF8.GetString(ProtectedData.Unprotect(System.Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
		}
		catch (Exception) {
			// A password saved in plain text by an earlier version.
			return value;
		}
	}
}
/// <summary>
/// Holds the registration code, which is migrated from the old app names in the same way as the
/// UserSettings properties.
/// </summary>
public class Registration
{
	public static string RegistrationCode
	{
		set
		{
			// The code is written to both sections, while this getter and RegistratoinManager read
			// only the Registration section.
			Interaction.SaveSetting("Ringtone Ripper", "Settings", "Registration Code", value);
			Interaction.SaveSetting("Ringtone Ripper", "Registration", "Registration Code", value);
		}

		get
		{
			if (Interaction.GetSetting("Ringtone Ripper", "Registration", "Registration Code", "") == "") {
				// try to get old setting - PlanetRingtone
				if (Interaction.GetSetting("GaldaVio", "Registration", "Registration Code", "") == "") {
					// With no code under any name, an empty code is saved, which still reads as
					// missing, so later calls repeat the fallback.
					if (Interaction.GetSetting("Planet Ringtone", "Registration", "Registration Code", "") == "") {
						string funReturn6 = "";
						Interaction.SaveSetting("Ringtone Ripper", "Registration", "Registration Code", funReturn6);
						return funReturn6;
					}
					else {
						// Assigning the property writes the old value into both sections under the
						// current name before the old entry is deleted.
						RegistrationCode = Interaction.GetSetting("Planet Ringtone", "Registration", "Registration Code", "");
						Interaction.SaveSetting("Ringtone Ripper", "Registration", "Registration Code", RegistrationCode);
						Interaction.DeleteSetting("Planet Ringtone", "Registration", "Registration Code");
						return "";
					}
				}
				else {
					RegistrationCode = Interaction.GetSetting("GaldaVio", "Registration", "Registration Code", "");
					Interaction.SaveSetting("Ringtone Ripper", "Registration", "Registration Code", RegistrationCode);
					Interaction.DeleteSetting("Planet Ringtone", "Registration", "Registration Code");
					Interaction.DeleteSetting("GaldaVio", "Registration", "Registration Code");
					return RegistrationCode;
				}
			}
			else {
				return Interaction.GetSetting("Ringtone Ripper", "Registration", "Registration Code", "");
			}
		}
	}
}
