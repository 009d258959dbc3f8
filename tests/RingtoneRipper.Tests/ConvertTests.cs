/*
 * Drives the main window's Select, Convert to Tone and slider the way a user would, reaching
 * private controls through Ui.Field. Each test starts from AppHost.FreshUser. The modal windows
 * the code opens are answered by the delegate given to Dialogs, and the texts of message boxes are
 * read back from dialogs.Messages. The results are checked on disk: the decoded length and rate of
 * the ringtone, and the change in a statistics count.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CS_Ringtone_Ripper;
using IxsaLin;
using Xunit;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// Select, Convert to Tone and the slider, from the main window.
	/// </summary>
	public class ConvertTests
	{
		/// <summary>
		/// Converted ringtones are expected in the My Ringtones folder under My Documents.
		/// </summary>
		static string RingtonePath(string name)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "My Ringtones", name);
		}

		/// <summary>Answers the file dialog as a user picking the file would.</summary>
		static bool PickFile(frmMain main, Form dialog, string path)
		{
			// Message boxes are left to Dialogs so their text lands in Messages; only the file
			// dialog is answered here.
			if (dialog is frmMessageBox)
				return false;
			OpenFileDialog ofd = Ui.Field<OpenFileDialog>(main, "ofdSelectMP3");
			Ui.Field<ComboBox>(ofd, "fileNameComboBox").Text = path;
			Ui.Field<Button>(ofd, "openSaveButton").PerformClick();
			return true;
		}

		[Fact]
		public void ConvertsTheChosenSpanOfAnMp3()
		{
			AppHost.FreshUser(true);
			string dir = AppHost.Folder("mp3");
			string source = Path.Combine(dir, "A Long Song Title.mp3");
			Audio.Mp3(source, 6);
			string target = RingtonePath("A Long Song.mp3");
			// The target is deleted first, so a file from an earlier run cannot satisfy the length
			// checks.
			if (File.Exists(target))
				File.Delete(target);
			// The count is read before the conversion, so the test can expect exactly one more
			// afterwards.
			int created = AppHost.CountStatistics("2");
			// The delegate is created before the window exists; it reads main when a dialog opens,
			// by which time OpenMain has set it.
			frmMain main = null;
			using (Dialogs dialogs = new Dialogs(delegate(Form f) { return PickFile(main, f, source); }))
			{
				main = AppHost.OpenMain();
				Ui.Field<PictureRadioButton>(main, "rbMP3X").Checked = true;
				Ui.Field<PictureButton>(main, "btnSelectMP3X").PerformClick();
				Assert.Equal(source, Ui.Field<TextBox>(main, "txtFileName").Text);
				UpDownPicButtonControl start = Ui.Field<UpDownPicButtonControl>(main, "dtpStartTimeX");
				UpDownPicButtonControl duration = Ui.Field<UpDownPicButtonControl>(main, "ddDurationX");
				TransparentTrackBar slider = Ui.Field<TransparentTrackBar>(main, "transparentTrackBarX");
				// A six-second source limits both the start box and the slider to 6.
				Assert.Equal(6f, start.MaxValue);
				Assert.Equal(6, slider.Maximum);
				Assert.True(main.TrackSelected);

				// The slider moves the start box, and the boxes move the slider.
				Ui.Paint(slider).Dispose();
				// Painting first gives the slider its layout; a click five pixels from its right
				// edge lands on the maximum, and the start box follows.
				Ui.Click(slider, slider.Width - 5, 5);
				Assert.Equal(6, slider.Value);
				Assert.Equal(6f, start.CurrentValue);
				start.CurrentValue = 2;
				duration.CurrentValue = 3;
				// A start of 2 and a duration of 3 become the slider's Value and KnobValue.
				Assert.Equal(2, slider.Value);
				Assert.Equal(3, slider.KnobValue);

				Ui.Field<PictureButton>(main, "btnConvertX").PerformClick();
				Assert.Contains("Your ringtone has been created.", dialogs.Messages);
				Assert.True(main.RingtoneCreated);
				Assert.True(Ui.Field<PictureButton>(main, "btnPreviewX").Enabled);
				Assert.True(Ui.Field<PictureButton>(main, "btnUploadX").Enabled);
				main.Dispose();
			}
			int rate;
			// The source is 44100 Hz, but the tone comes out at 48000 Hz, so conversion resamples;
			// the 0.1 s tolerance allows for encoder frame rounding.
			Assert.InRange(Audio.Seconds(target, out rate), 2.9, 3.1);
			Assert.Equal(48000, rate);
			// 64 kbit/s for three seconds.
			Assert.InRange(new FileInfo(target).Length, 22000, 26000);
			Assert.Equal(created + 1, AppHost.CountStatistics("2"));
		}

		[Fact]
		public void ASourceThatVanishedIsReported()
		{
			AppHost.FreshUser(true);
			string dir = AppHost.Folder("gone");
			string source = Path.Combine(dir, "gone.mp3");
			Audio.Mp3(source, 2);
			frmMain main = null;
			using (Dialogs dialogs = new Dialogs(delegate(Form f) { return PickFile(main, f, source); }))
			{
				main = AppHost.OpenMain();
				Ui.Field<MenuItem>(main, "mnuSelectMP3").PerformClick();
				Assert.True(main.TrackSelected);
				// Deleting the file after selection but before conversion exercises the check made
				// at convert time.
				File.Delete(source);
				Ui.Field<PictureButton>(main, "btnConvertX").PerformClick();
				Assert.Contains("The selected MP3 file could not be found.", dialogs.Messages);
				Assert.False(main.RingtoneCreated);
				main.Dispose();
			}
		}

		[Fact]
		public void AnUnreadableMp3FallsBackToTheLongestStart()
		{
			AppHost.FreshUser(true);
			string source = Path.Combine(AppHost.Folder("bad"), "bad.mp3");
			// Text that no MP3 reader can decode makes the window fall back to the longest start
			// the mm:ss box holds, 3599 s or 59:59.
			File.WriteAllText(source, "not an mp3");
			frmMain main = null;
			using (new Dialogs(delegate(Form f) { return PickFile(main, f, source); }))
			{
				main = AppHost.OpenMain();
				Ui.Field<MenuItem>(main, "mnuSelectMP3").PerformClick();
				Assert.Equal(3599f, Ui.Field<UpDownPicButtonControl>(main, "dtpStartTimeX").MaxValue);
				Assert.Equal(3599, Ui.Field<TransparentTrackBar>(main, "transparentTrackBarX").Maximum);
				main.Dispose();
			}
		}

		[Fact]
		public void TheCdTrackListShowsTheFoldersTracks()
		{
			AppHost.FreshUser(true);
			string cd = AppHost.Folder("cd");
			Audio.Wav(Path.Combine(cd, "01.wav"), 2);
			File.WriteAllText(Path.Combine(cd, "02.dat"), "data");
			string[] rows = null;
			bool okWithoutCd = true;
			frmMain main = null;
			// The first opening records each row's three columns; the second opening, against a
			// missing folder, records whether OK could be used with no tracks.
			using (new Dialogs(delegate(Form f)
			{
				ListView list = Ui.Field<ListView>(f, "lvwAvailableTracks");
				if (rows == null)
				{
					rows = new string[list.Items.Count];
					for (int i = 0; i < rows.Length; i++)
						rows[i] = list.Items[i].SubItems[0].Text + " " + list.Items[i].SubItems[1].Text + " " + list.Items[i].SubItems[2].Text;
				}
				else
				{
					okWithoutCd = list.Items.Count > 0 || Ui.Field<PictureButton>(f, "btnOKX").Enabled;
				}
				f.DialogResult = DialogResult.Cancel;
				return true;
			}))
			{
				// RR_CD_DIR points the CD-track list at a folder of files, so no real CD is
				// needed.
				Environment.SetEnvironmentVariable("RR_CD_DIR", cd);
				main = AppHost.OpenMain();
				Ui.Field<MenuItem>(main, "mnuSelectCdTrack").PerformClick();
				// The two-second WAV is listed as audio of length 2, and the non-WAV file as data
				// of length 0.
				Assert.Equal(new[] { "1 2 audio", "2 0 data" }, rows);
				Environment.SetEnvironmentVariable("RR_CD_DIR", Path.Combine(cd, "missing"));
				Ui.Field<MenuItem>(main, "mnuSelectCdTrack").PerformClick();
				// False means the list was empty and OK disabled, and cancelling leaves the
				// placeholder text.
				Assert.False(okWithoutCd);
				Assert.Equal("CD Track <None Selected>", Ui.Field<TextBox>(main, "txtFileName").Text);
				main.Dispose();
			}
		}

		[Fact]
		public void ConvertsASpanOfACdTrack()
		{
			AppHost.FreshUser(true);
			string cd = AppHost.Folder("cd");
			Audio.Wav(Path.Combine(cd, "01.wav"), 1);
			Audio.Wav(Path.Combine(cd, "02.wav"), 5);
			string target = RingtonePath("track02.mp3");
			if (File.Exists(target))
				File.Delete(target);
			Environment.SetEnvironmentVariable("RR_CD_DIR", cd);
			frmMain main = null;
			bool chosen = false;
			using (Dialogs dialogs = new Dialogs(delegate(Form f)
			{
				// With no MP3 source chosen after FreshUser, btnSelectMP3X opens the CD-track
				// window.
				if (!(f is frmSelectCDTrack))
					return false;
				// Once chosen, a second look at the list is cancelled.
				if (chosen)
				{
					f.DialogResult = DialogResult.Cancel;
					return true;
				}
				chosen = true;
				// OK with no track says so; then the second track is chosen.
				Ui.Call(f, "btnOK_Click", null, EventArgs.Empty);
				Ui.Field<ListView>(f, "lvwAvailableTracks").Items[1].Selected = true;
				Ui.Call(f, "btnOK_Click", null, EventArgs.Empty);
				return true;
			}))
			{
				main = AppHost.OpenMain();
				Ui.Field<PictureButton>(main, "btnSelectMP3X").PerformClick();
				Assert.Contains("Please select a CD Track to continue.", dialogs.Messages);
				Assert.Equal("CD Track:2", Ui.Field<TextBox>(main, "txtFileName").Text);
				Assert.Equal(5, Ui.Field<TransparentTrackBar>(main, "transparentTrackBarX").Maximum);
				Ui.Field<UpDownPicButtonControl>(main, "dtpStartTimeX").CurrentValue = 1;
				Ui.Field<UpDownPicButtonControl>(main, "ddDurationX").CurrentValue = 3;
				// The second Select is cancelled, and the earlier choice of track 2 must survive
				// it.
				Ui.Field<PictureButton>(main, "btnSelectMP3X").PerformClick();
				Assert.Equal("CD Track:2", Ui.Field<TextBox>(main, "txtFileName").Text);
				Ui.Field<PictureButton>(main, "btnConvertX").PerformClick();
				Assert.Contains("Your ringtone has been created.", dialogs.Messages);
				main.Dispose();
			}
			// The variable is cleared so later tests do not read this test's folder.
			Environment.SetEnvironmentVariable("RR_CD_DIR", null);
			int rate;
			Assert.InRange(Audio.Seconds(target, out rate), 2.9, 3.1);
		}
	}
}
