/*
 * Runs Send To Phone and Settings against the registration server that AppHost provides.
 * MainWithRingtone puts the window in its post-conversion state without converting anything.
 * Register walks the Terms window through the number page and the PIN page. WaitFor pumps messages
 * until a server reply shows in the window. The server's PurchasesAccepted flag decides whether
 * registration ends in a membership or a refusal. UserSettings and the registry carry the number
 * and password between windows and tests.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CS_Ringtone_Ripper;
using IxsaLin;
using Microsoft.VisualBasic;
using Xunit;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// Send To Phone and Settings against the registration service.
	/// </summary>
	public class SendToPhoneTests
	{
		/// <summary>The main window with a ringtone made, as after Convert to Tone.</summary>
		static frmMain MainWithRingtone(out string ringtone)
		{
			// The space in "My Tone.mp3" is kept here; the uploaded copy is later found as
			// MyTone.mp3.
			ringtone = Path.Combine(AppHost.Folder("tone"), "My Tone.mp3");
			Audio.Mp3(ringtone, 1);
			frmMain main = AppHost.OpenMain();
			// Setting the private name and RingtoneCreated enables Upload as if Convert to Tone
			// had run.
			typeof(frmMain).GetField("_RingToneName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, ringtone);
			main.RingtoneCreated = true;
			return main;
		}

		static void WaitFor(Func<bool> condition)
		{
			// The loop gives up after 20 seconds, so a reply that never comes fails the following
			// assertion instead of hanging.
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition() && DateTime.Now < end)
				AppHost.Pump(50);
		}

		static string Number()
		{
			// The result is "555" plus seven digits, ten in all, and it is random so each run
			// registers an unused number.
			return "555" + new Random().Next(1000000, 10000000);
		}

		/// <summary>
		/// Enters the number and the PIN the server sent on the registration window; returns its
		/// message after the purchase.
		/// </summary>
		static string Register(Terms terms, string number)
		{
			Label numberMessage = Ui.Field<Label>(terms, "label_exists");
			// "555" and "12" give only five digits, which the window must reject before anything
			// is sent.
			Ui.Field<TextBox>(terms, "txtAreaCode").Text = "555";
			Ui.Field<TextBox>(terms, "txtRegion").Text = "12";
			Ui.Call(terms, "cmdSubmit_Click", null, EventArgs.Empty);
			Assert.Equal("Please enter all 10 digits.", numberMessage.Text);

			// With a ten-digit number such as 5551234567, the region gets 123 and the number gets
			// 4567.
			Ui.Field<TextBox>(terms, "txtRegion").Text = number.Substring(3, 3);
			Ui.Field<TextBox>(terms, "txtNumber").Text = number.Substring(6);
			Ui.Call(terms, "cmdSubmit_Click", null, EventArgs.Empty);
			Panel pinPage = Ui.Field<Panel>(terms, "panel3");
			WaitFor(delegate { return pinPage.Visible; });
			Assert.True(pinPage.Visible, numberMessage.Text);

			Label pinMessage = Ui.Field<Label>(terms, "lblMessage");
			TextBox pin = Ui.Field<TextBox>(terms, "txttextpincode");
			// Whichever of 0000 and 1111 differs from the PIN the server sent is entered, so the
			// attempt is always wrong.
			pin.Text = terms.TextPinCode == "0000" ? "1111" : "0000";
			Ui.Call(terms, "button1_Click_1", null, EventArgs.Empty);
			Assert.StartsWith("Incorrect pin code", pinMessage.Text);

			pin.Text = terms.TextPinCode;
			Ui.Call(terms, "button1_Click_1", null, EventArgs.Empty);
			// The wait ends either when the refusal text appears or when the PIN page is left
			// after a successful purchase.
			WaitFor(delegate { return pinMessage.Text.StartsWith("There has been") || !pinPage.Visible; });
			return pinMessage.Text;
		}

		[Fact]
		public void AMemberRegistersAndTheRingtoneIsUploaded()
		{
			AppHost.FreshUser(true);
			string number = Number();
			string ringtone;
			frmMain main = null;
			string password = null;
			// The finally block clears the flag, so the refusal case in other tests is unaffected.
			AppHost.Server.PurchasesAccepted = true;
			try
			{
				using (Dialogs dialogs = new Dialogs(delegate(Form f)
				{
					Terms terms = f as Terms;
					if (terms == null)
						return false;
					Assert.True(Ui.Field<Panel>(terms, "panel2").Visible);
					Register(terms, number);
					Assert.True(Ui.Field<Panel>(terms, "panel4").Visible);
					password = UserSettings.pwd;
					Assert.Contains(password, Ui.Field<TextBox>(terms, "textBoxlabel1t").Text);
					Ui.Call(terms, "buttonOKX_Click", null, EventArgs.Empty);
					return true;
				}))
				{
					main = MainWithRingtone(out ringtone);
					Ui.Field<PictureButton>(main, "btnUploadX").PerformClick();
					Assert.Contains("CHECK YOUR PHONE NOW!\r\nYour ringtone has been sent to your Phone.", dialogs.Messages);
					Assert.False(main.RingtoneCreated);
					// A successful upload clears RingtoneCreated and returns the file box to the
					// CD placeholder.
					Assert.Equal("CD Track <None Selected>", Ui.Field<TextBox>(main, "txtFileName").Text);
				}
			}
			finally
			{
				AppHost.Server.PurchasesAccepted = false;
			}
			Assert.Equal(number, UserSettings.CellPhoneNumber);
			// The server keeps an identical copy under the number's folder, so a byte comparison
			// proves the upload.
			Assert.Equal(File.ReadAllBytes(ringtone), File.ReadAllBytes(Path.Combine(AppHost.Server.DataFolder, number, "MyTone.mp3")));

			// Settings show the member's number and password, and OK takes them.
			using (Dialogs dialogs = new Dialogs(delegate(Form f)
			{
				if (!(f is Ringtone_Ripper.frmOptions))
					return false;
				Assert.Equal(number, Ui.Field<TextBox>(f, "txtCellPhoneNumber").Text);
				Assert.Equal(password, Ui.Field<TextBox>(f, "txtPassword").Text);
				Ui.Call(f, "btnOK_Click", null, EventArgs.Empty);
				return true;
			}))
			{
				Ui.Field<MenuItem>(main, "mnuSettings").PerformClick();
				Assert.Equal(DialogResult.OK, dialogs.Opened[0].DialogResult);
				Assert.Empty(dialogs.Messages);
			}
			main.Dispose();
			// The password is not kept in plain text.
			Assert.Equal(password, UserSettings.pwd);
			// UserSettings returns the plain password, but the stored registry value differs from
			// it.
			Assert.NotEqual(password, Interaction.GetSetting("Ringtone Ripper", "Settings", "pwd", ""));

			// An upload the service fails on is reported, not announced as sent.
			string uploaded = Path.Combine(AppHost.Server.DataFolder, number, "MyTone.mp3");
			File.Delete(uploaded);
			// A directory in place of the uploaded file makes the server's next write fail.
			Directory.CreateDirectory(uploaded);
			// Returning true for Terms without touching it keeps a registration window from
			// blocking the test.
			using (Dialogs dialogs = new Dialogs(delegate(Form f) { return f is Terms; }))
			{
				main = MainWithRingtone(out ringtone);
				Ui.Field<PictureButton>(main, "btnUploadX").PerformClick();
				Assert.Equal(new[] { "An unknown error has occured while attempting to upload your ringtone." }, dialogs.Messages.ToArray());
				// A failed upload keeps RingtoneCreated, so the tone can be sent again.
				Assert.True(main.RingtoneCreated);
				main.Dispose();
			}
		}

		[Fact]
		public void SettingsSavedUnderTheOlderNamesAreTakenOver()
		{
			// Under the middle name alone, then under the oldest alone.
			foreach (string old in new[] { "GaldaVio", "Planet Ringtone" })
			{
				// All three keys are cleared each pass, so only the one older name holds settings.
				foreach (string app in new[] { "Ringtone Ripper", "GaldaVio", "Planet Ringtone" })
					Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\VB and VBA Program Settings\" + app, false);
				Interaction.SaveSetting(old, "Settings", "cellphonenumber", "5551234567");
				Interaction.SaveSetting(old, "Settings", "pwd", "secret");
				Interaction.SaveSetting(old, "Settings", "UploadProvider", "2");
				Interaction.SaveSetting(old, "Settings", "SetingsDisplayed", "True");
				Assert.Equal("5551234567", UserSettings.CellPhoneNumber);
				Assert.Equal("secret", UserSettings.pwd);
				Assert.Equal(2, UserSettings.UploadProvider);
				Assert.True(UserSettings.SettingsDisplayed);
				// Reading the settings moves them: the old password is removed, and the new copy
				// is not kept in plain text.
				Assert.Equal("", Interaction.GetSetting(old, "Settings", "pwd", ""));
				Assert.NotEqual("secret", Interaction.GetSetting("Ringtone Ripper", "Settings", "pwd", ""));
				Assert.Equal("secret", UserSettings.pwd);
			}
			// FreshUser afterwards clears the settings copied here.
			AppHost.FreshUser(true);
		}

		[Fact]
		public void TheSendingAnimationStopsWithItsWindow()
		{
			ProgressAnimation animation = new ProgressAnimation();
			animation.StartAnimation();
			animation.Dispose();
			Assert.False(animation.AnimationRunning);
		}

		[Fact]
		public void UnpaidRegistrationEndsAtTheRefusalAndSavesNothing()
		{
			AppHost.FreshUser(true);
			string ringtone;
			string message = null;
			using (new Dialogs(delegate(Form f)
			{
				Terms terms = f as Terms;
				if (terms == null)
					return false;
				message = Register(terms, Number());
				terms.Close();
				return true;
			}))
			{
				frmMain main = MainWithRingtone(out ringtone);
				Ui.Field<PictureButton>(main, "btnUploadX").PerformClick();
				Assert.True(main.RingtoneCreated);
				main.Dispose();
			}
			// Purchases are not accepted here, so the PIN step ends with the refusal, and neither
			// number nor password is saved.
			Assert.Equal("There has been an error, please close program", message);
			Assert.Equal("", UserSettings.CellPhoneNumber);
			Assert.Equal("", UserSettings.pwd);
		}

		[Fact]
		public void AnUnknownLoginIsReported()
		{
			AppHost.FreshUser(true);
			// A random number with a guessed password is unknown to the server.
			UserSettings.CellPhoneNumber = Number();
			UserSettings.pwd = "guess";
			string ringtone;
			using (Dialogs dialogs = new Dialogs(null))
			{
				frmMain main = MainWithRingtone(out ringtone);
				Ui.Field<PictureButton>(main, "btnUploadX").PerformClick();
				Assert.Single(dialogs.Messages);
				Assert.StartsWith("The Mobile Number and Password in your settings does not match our records.", dialogs.Messages[0]);
				main.Dispose();
			}
		}

		[Fact]
		public void SettingsAreValidatedAndCheckedWithTheService()
		{
			AppHost.FreshUser(true);
			string[] errors = new string[2];
			using (Dialogs dialogs = new Dialogs(delegate(Form f)
			{
				if (!(f is Ringtone_Ripper.frmOptions))
					return false;
				TextBox number = Ui.Field<TextBox>(f, "txtCellPhoneNumber");
				TextBox password = Ui.Field<TextBox>(f, "txtPassword");
				ErrorProvider provider = Ui.Field<ErrorProvider>(f, "ErrorProvider1");
				// Leaving a field checks it.
				number.Text = "55512";
				f.ActiveControl = number;
				f.ActiveControl = password;
				errors[0] = provider.GetError(number);
				number.Text = "5551234567";
				password.Text = " ";
				f.ActiveControl = password;
				f.ActiveControl = number;
				errors[1] = provider.GetError(password);
				// A well-formed number and password pass local checks, so OK asks the service,
				// which refuses them.
				password.Text = "guess";
				Ui.Call(f, "btnOK_Click", null, EventArgs.Empty);
				// Cancel after the refusal is the result the test expects, and the number is never
				// saved.
				Ui.Call(f, "btnCancel_Click", null, EventArgs.Empty);
				return true;
			}))
			{
				frmMain main = AppHost.OpenMain();
				Ui.Field<MenuItem>(main, "mnuSettings").PerformClick();
				// Pumping lets the window finish closing before its result is read.
				AppHost.Pump(300);
				Assert.Equal(DialogResult.Cancel, dialogs.Opened[0].DialogResult);
				Assert.Equal(new[] { "The Mobile number/password you have entered are not valid.\r\nPlease try again." }, dialogs.Messages.ToArray());
				main.Dispose();
			}
			Assert.Equal("The cell phone number you have entered is to short.", errors[0]);
			Assert.Equal("Please enter a valid password.", errors[1]);
			Assert.Equal("", UserSettings.CellPhoneNumber);
		}
	}
}
