using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using CS_Ringtone_Ripper;
using RipperServer;
using Xunit;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// Help > Check For Updates against the update manifest the server offers.
	/// </summary>
	public class UpdateTests
	{
		[Fact]
		public void TheShippedManifestIsTheLatestVersion()
		{
			AppHost.FreshUser(true);
			using (Dialogs dialogs = new Dialogs(null))
			{
				frmMain main = AppHost.OpenMain();
				Ui.Field<MenuItem>(main, "mnuCheckForUpdates").PerformClick();
				Assert.Equal(new[] { "You currently have the latest version available." }, dialogs.Messages.ToArray());
				main.Dispose();
			}
		}

		[Fact]
		public void ANewerVersionIsDownloadedWhenTheUserAgrees()
		{
			AppHost.FreshUser(true);
			string www = AppHost.Folder("www");
			string folder = Path.Combine(www, "www.updates.example", "AppUpdater");
			Directory.CreateDirectory(Path.Combine(folder, "9.0.0.0"));
			File.WriteAllText(Path.Combine(folder, "UpdateVersion.xml"),
				"<UpdateVersion><Version>9.0.0.0</Version><File>http://www.updates.example/AppUpdater/9.0.0.0/UpdateNotes.txt</File></UpdateVersion>");
			File.WriteAllText(Path.Combine(folder, "9.0.0.0", "UpdateNotes.txt"), "new version");
			string downloaded = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateNotes.txt");
			File.Delete(downloaded);

			RipperService updates = new RipperService(www, Path.Combine(www, "data"));
			int port = AppHost.FreePort();
			updates.Start(port);
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			bool agree = false;
			try
			{
				using (Dialogs dialogs = new Dialogs(delegate(Form f)
				{
					frmMessageBox box = f as frmMessageBox;
					if (box == null || box.MessageBoxButtonsX != MessageBoxButtons.YesNo)
						return false;
					f.DialogResult = agree ? DialogResult.Yes : DialogResult.No;
					return true;
				}))
				{
					frmMain main = AppHost.OpenMain();
					WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
					Ui.Field<MenuItem>(main, "mnuCheckForUpdates").PerformClick();
					Assert.False(File.Exists(downloaded));
					agree = true;
					Ui.Field<MenuItem>(main, "mnuCheckForUpdates").PerformClick();
					Assert.Equal("new version", File.ReadAllText(downloaded));
					Assert.Contains(dialogs.Opened, delegate(Form f) { return f is UpdateNotification; });
					Assert.Equal(2, dialogs.Messages.FindAll(delegate(string m) { return m.StartsWith("Updates to this Ringtone Ripper are available."); }).Count);
					main.Dispose();
				}
				Assert.Single(updates.Statistics);
				Assert.Equal(",3,1", updates.Statistics[0]);
			}
			finally
			{
				WebRequest.DefaultWebProxy = proxy;
				updates.Stop();
				File.Delete(downloaded);
			}
		}
	}
}
