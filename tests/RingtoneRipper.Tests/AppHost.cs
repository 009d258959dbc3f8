using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CS_Ringtone_Ripper;
using RipperServer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// Runs the program's windows in the test process with the RipperServer stand-in on a loopback
	/// port, reached through the proxy setting as the program reaches it through http_proxy.
	/// </summary>
	static class AppHost
	{
		static RipperService s_Server;
		static string s_Work;

		public static RipperService Server
		{
			get
			{
				if (s_Server == null)
				{
					int port = FreePort();
					s_Work = Path.Combine(Path.GetTempPath(), "rr-tests-" + port);
					s_Server = new RipperService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www"), Path.Combine(s_Work, "data"));
					s_Server.Start(port);
					WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
					// In a test domain, Mono's web services switch the configuration to a web one
					// that has no appSettings; the tests keep the application's, as a program has.
					System.Reflection.FieldInfo system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
					object appConfig = system.GetValue(null);
					new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration().Dispose();
					system.SetValue(null, appConfig);
				}
				return s_Server;
			}
		}

		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>A new empty folder for a test's files.</summary>
		public static string Folder(string name)
		{
			RipperService server = Server;
			string dir = Path.Combine(s_Work, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Forgets what earlier runs stored: skin, installation report and user settings.
		/// </summary>
		public static void FreshUser(bool settingsShown)
		{
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\RingtoneRipper", false);
			UserSettings.CellPhoneNumber = "";
			UserSettings.pwd = "";
			UserSettings.SettingsDisplayed = settingsShown;
		}

		/// <summary>Opens the main window as modMain does and lets it load.</summary>
		public static frmMain OpenMain()
		{
			RipperService server = Server;
			frmMain main = new frmMain();
			main.Show();
			Pump(500);
			return main;
		}

		public static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static int CountStatistics(string type)
		{
			lock (Server)
			{
				return Server.Statistics.FindAll(delegate(string s) { return s.Split(',')[1] == type; }).Count;
			}
		}
	}

	/// <summary>
	/// Answers the modal windows the program opens: each new one is handed to the handler, which
	/// closes it; the message boxes' texts are kept.
	/// </summary>
	class Dialogs : IDisposable
	{
		readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
		readonly List<Form> m_Seen = new List<Form>();
		readonly Func<Form, bool> m_Handler;
		public readonly List<string> Messages = new List<string>();
		public readonly List<Form> Opened = new List<Form>();

		/// <summary>
		/// handler answers the window and returns true, or returns false to leave it to the
		/// default: a message box is answered with its first button.
		/// </summary>
		public Dialogs(Func<Form, bool> handler)
		{
			m_Handler = handler;
			m_Timer.Interval = 100;
			m_Timer.Tick += OnTick;
			m_Timer.Start();
		}

		void OnTick(object sender, EventArgs e)
		{
			foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
			{
				if (!form.Visible || !form.Modal || m_Seen.Contains(form))
					continue;
				m_Seen.Add(form);
				Opened.Add(form);
				// Answered after the tick, so that a window the answer opens is seen by the next tick.
				Form target = form;
				form.BeginInvoke((MethodInvoker)delegate { Answer(target); });
			}
		}

		void Answer(Form form)
		{
			frmMessageBox box = form as frmMessageBox;
			if (box != null)
				Messages.Add(box.MessageX);
			if (m_Handler != null && m_Handler(form))
				return;
			if (box != null)
				form.DialogResult = (box.MessageBoxButtonsX == MessageBoxButtons.YesNo) ? DialogResult.Yes : DialogResult.OK;
			else
			{
				// Any other window, such as a plain MessageBox, is noted and closed.
				Messages.Add(form.Text + ": " + Describe(form));
				form.Close();
			}
		}

		static string Describe(Control control)
		{
			string text = control.Text;
			foreach (Control child in control.Controls)
				text += " " + Describe(child);
			return text;
		}

		public void Dispose()
		{
			m_Timer.Stop();
			m_Timer.Dispose();
		}
	}

	static class FormCollectionExtensions
	{
		public static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form f in forms)
				yield return f;
		}
	}
}
