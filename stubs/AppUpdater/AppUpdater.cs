// Stand-in for the AppUpdater component, which this machine lacks. The manifest at UpdateUrl is
// plain XML: <UpdateVersion><Version>1.2.3.4</Version><File>url</File>...</UpdateVersion>.
// CheckForUpdates saves it in the app folder as UpdateVersion.xml and tells whether its version is
// newer than the program's; DownloadUpdate fetches the listed files into the app folder.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;

namespace Microsoft.Samples.AppUpdater
{
	public class UpdateCompleteEventArgs : EventArgs
	{
	}

	public class AppUpdater : Component, ISupportInitialize
	{
		public delegate void UpdateDetectedEventHandler(object sender, EventArgs e);
		public delegate void UpdateCompleteEventHandler(object sender, UpdateCompleteEventArgs e);

		public event UpdateDetectedEventHandler OnUpdateDetected;
		public event UpdateCompleteEventHandler OnUpdateComplete;

		private bool m_AutoFileLoad;
		private ChangeDetectionModes m_ChangeDetectionMode = ChangeDetectionModes.ServerManifestCheck;
		private string m_UpdateUrl = "";

		public AppUpdater(IContainer container)
		{
			container.Add(this);
		}

		public bool AutoFileLoad
		{
			get { return m_AutoFileLoad; }
			set { m_AutoFileLoad = value; }
		}

		public ChangeDetectionModes ChangeDetectionMode
		{
			get { return m_ChangeDetectionMode; }
			set { m_ChangeDetectionMode = value; }
		}

		public string UpdateUrl
		{
			get { return m_UpdateUrl; }
			set { m_UpdateUrl = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private static string ManifestPath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateVersion.xml"); }
		}

		public bool CheckForUpdates()
		{
			using (WebClient client = new WebClient())
			{
				client.DownloadFile(m_UpdateUrl, ManifestPath);
			}
			XmlDocument manifest = new XmlDocument();
			manifest.Load(ManifestPath);
			Version offered = new Version(manifest.SelectSingleNode("/UpdateVersion/Version").InnerText.Trim());
			return offered > Assembly.GetExecutingAssembly().GetName().Version;
		}

		public void DownloadUpdate()
		{
			XmlDocument manifest = new XmlDocument();
			manifest.Load(ManifestPath);
			using (WebClient client = new WebClient())
			{
				foreach (XmlNode file in manifest.SelectNodes("/UpdateVersion/File"))
				{
					Uri url = new Uri(new Uri(m_UpdateUrl), file.InnerText.Trim());
					client.DownloadFile(url, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(url.LocalPath)));
				}
			}
			if (OnUpdateComplete != null)
				OnUpdateComplete(this, new UpdateCompleteEventArgs());
		}

		/// <summary>
		/// Starts the running program again and ends this one's message loop.
		/// </summary>
		public void RestartApp()
		{
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(System.Windows.Forms.Application.ExecutablePath) { UseShellExecute = false });
			System.Windows.Forms.Application.Exit();
		}
	}
}
