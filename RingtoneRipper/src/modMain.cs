/*
 * Starts the program. It first removes leftover .pdb, .scc and UpdateVersion.xml files from the
 * application folder. It then shows frmMain and runs the message loop on an ApplicationContext, so
 * the program ends when that form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using RRHelpers;
using CS_Ringtone_Ripper;

public class modMain
{
	public static System.Windows.Forms.ApplicationContext ac = default(System.Windows.Forms.ApplicationContext);

	[STAThread()]
	private static void Main()
	{
		CleanupFolder();
		frmMain launcher = new frmMain();
		launcher.Show();
		ac = new System.Windows.Forms.ApplicationContext(launcher);
		Application.Run(ac);
	}

	private static void CleanupFolder()
	{
		try {
			string appPath = null;
			appPath = Helpers.App_Path();
			System.IO.DirectoryInfo folder = new System.IO.DirectoryInfo(appPath);
			foreach (System.IO.FileInfo fl in folder.GetFiles()) {
				// try to delete .pdb files
				if (fl.Extension == ".pdb") {
					try {
						fl.Delete();
					} catch (Exception ex) {
						// DoNothing
					}
				}
				else if (fl.Extension == ".scc") {
					try {
						fl.Delete();
					} catch (Exception ex) {
						// DoNothing
					}
				}
				if (fl.Name == "UpdateVersion.xml") {
					try {
						fl.Delete();
					} catch (Exception ex) {
						// DoNothing
					}
				}
			}

		} catch (Exception ex) {
			//Ignore
		}
	}
}
