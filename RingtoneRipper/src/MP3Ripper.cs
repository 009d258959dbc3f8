/*
 * Rips part of one audio CD track straight to an MP3 file. SaveTrackToMP3 opens and locks the
 * drive and creates the encoder. The drive's ReadTrack then pushes PCM chunks into
 * WriteWaveDataToMp3, which feeds them to the encoder. The encoder sits in the static mp3_Writer
 * field because the static callback reaches it only there, so two rips must not overlap. Two
 * helpers build output paths, one next to the executable and one in a My Ringtones folder.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Yeti.MMedia.Mp3;
using Yeti.MMedia;
using Ripper;

internal class MP3Ripper
{
	private static Mp3Writer mp3_Writer;

	public static void SaveTrackToMP3(char SelectedDrive, int SelectedTrack, string Targetfile, double STartTime, double ToneLength)
	{
		Ripper.CDDrive cd = new Ripper.CDDrive();

		try {
			// open cd
			cd.Open(SelectedDrive);

			// If the drive is not ready or the track number exceeds the track count, the method
			// returns silently and no file is created.
			if (cd.IsCDReady()) {
				// refresh the cd object ... eject/insert fix
				cd.Refresh();

				cd.LockCD();

				int num_tracks = cd.GetNumTracks();
				if ((num_tracks >= SelectedTrack)) {
					// track number +1 because of readtrack (reads an extra track)
					SelectedTrack += 1;

					try {
						try {
							FileStream fsTarget = null;
							try {
								Yeti.MMedia.Mp3.Mp3WriterConfig config = new Yeti.MMedia.Mp3.Mp3WriterConfig();
								// Format describes the CD's PCM, 16-bit stereo; it is encoded at 64
								// kbps with the low-quality preset.
								config.Format.wBitsPerSample = 16;
								config.Format.nChannels = 2;
								config.Mp3Config.format.lhv1.nPreset = Yeti.Lame.LAME_QUALITY_PRESET.LQP_LOW_QUALITY;
								config.Mp3Config.format.lhv1.dwBitrate = 64;

								// The stream is assigned inside the call, so the catch can close
								// it if the Mp3Writer constructor fails after the file was
								// created.
								mp3_Writer = new Mp3Writer(fsTarget = new FileStream(Targetfile, FileMode.Create), config);
							} catch (Exception ex) {
								if (fsTarget != null)
									fsTarget.Close();
								MessageBox.Show("Errors occured while creating the target MP3 File.", "Ringtone Ripper");
								return;
							}

							// Convert.ToUInt32 rounds start and length to whole numbers and throws
							// OverflowException for values that round below zero.
							if (cd.ReadTrack(SelectedTrack, new CdDataReadEventHandler(WriteWaveDataToMp3), Convert.ToUInt32(STartTime), Convert.ToUInt32(ToneLength), new CdReadProgressEventHandler(CdReadProgress)) > 0) {
								mp3_Writer.Close();
							}

						} finally {
							if (mp3_Writer != null) {
								mp3_Writer.Close();
							}
							mp3_Writer = null;
						}
					} finally {
						cd.UnLockCD();
					}
				}

			}

		} finally {
			cd.Close();
			cd = null;
		}
	}

	private static void WriteWaveDataToMp3(object sender, DataReadEventArgs ea)
	{
		byte[] btTemp = new byte[mp3_Writer.OptimalBufferSize];
		int iBytesToWrite = 0;
		try {
			// Each chunk is split into encoder-sized pieces. With 10000 bytes and an
			// OptimalBufferSize of 4608, it writes 4608, 4608 and then 784 bytes.
			for (int a = 0; a <= ea.Data.Length; a += mp3_Writer.OptimalBufferSize) {
				if (ea.Data.Length < (a + mp3_Writer.OptimalBufferSize)) {
					iBytesToWrite = ea.Data.Length - a;
				} else {
					iBytesToWrite = mp3_Writer.OptimalBufferSize;
				}
				Array.Copy(ea.Data, a, btTemp, 0, iBytesToWrite);
				// DoEvents keeps the window responsive during the rip, so other UI events can run
				// while the writer is in use.
				Application.DoEvents();

				try {
					mp3_Writer.Write(btTemp, 0, iBytesToWrite);
				} catch (Exception ex) {
					MessageBox.Show(ex.ToString(), "Ringtone Ripper");
				}
				Application.DoEvents();
			}

		} catch (Exception ex) {
			MessageBox.Show(ex.ToString(), "Ringtone Ripper");
		}
	}

	private static void CdReadProgress(object sender, ReadProgressEventArgs ea)
	{
		// The percentage uses whole-number division before it becomes a double: 333 of 1000 bytes
		// gives 33300 / 1000 = 33.
		double dProgress = (Convert.ToInt32(ea.BytesRead) * Convert.ToInt64(100)) / Convert.ToInt32(ea.Bytes2Read);
		Application.DoEvents();
	}

	public static string GetTempFilePath(string FileName)
	{
		System.IO.FileInfo exeLocation = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
		if ((exeLocation.Directory).Exists) {
			return System.IO.Path.Combine(exeLocation.Directory.FullName, FileName);
		} else {
			return "";
		}
	}

	public static string GetRingtoneFilePath(string FileName)
	{
		string myRtsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
		// Trailing backslashes are trimmed so that appending the folder name never doubles the
		// separator. The folder is created when missing.
		myRtsPath = myRtsPath.TrimEnd(new char[] { '\\' });
		myRtsPath += "\\My Ringtones";
		if (!(System.IO.Directory.Exists(myRtsPath))) {
			System.IO.Directory.CreateDirectory(myRtsPath);
		}

		System.IO.DirectoryInfo f = new System.IO.DirectoryInfo(myRtsPath);
		if ((f.Exists)) {
			return System.IO.Path.Combine(f.FullName, FileName);
		} else {
			return "";
		}
	}
}
