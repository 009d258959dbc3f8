// Stand-in for the CD drive component, which this machine lacks: the "disc" is the folder named by
// the environment variable RR_CD_DIR. Each .wav file in it (44.1 kHz, 16-bit stereo PCM), in name
// order, is an audio track; any other file is a data track. No folder, no drive.
using System;
using System.IO;

namespace Ripper
{
	public class DataReadEventArgs : EventArgs
	{
		private byte[] m_Data;

		public DataReadEventArgs(byte[] data)
		{
			m_Data = data;
		}

		public byte[] Data
		{
			get { return m_Data; }
		}
	}

	public class ReadProgressEventArgs : EventArgs
	{
		private uint m_Bytes2Read;
		private uint m_BytesRead;

		public ReadProgressEventArgs(uint bytes2Read, uint bytesRead)
		{
			m_Bytes2Read = bytes2Read;
			m_BytesRead = bytesRead;
		}

		public uint Bytes2Read
		{
			get { return m_Bytes2Read; }
		}

		public uint BytesRead
		{
			get { return m_BytesRead; }
		}
	}

	public delegate void CdDataReadEventHandler(object sender, DataReadEventArgs ea);
	public delegate void CdReadProgressEventHandler(object sender, ReadProgressEventArgs ea);

	public class CDDrive : IDisposable
	{
		const char DriveLetter = 'D';
		const int BytesPerSecond = 44100 * 2 * 2;
		const int BlockSize = BytesPerSecond / 4;

		private string[] m_Tracks = null;

		private static string Folder
		{
			get { return Environment.GetEnvironmentVariable("RR_CD_DIR"); }
		}

		private static bool FolderExists
		{
			get { return !String.IsNullOrEmpty(Folder) && Directory.Exists(Folder); }
		}

		public static char[] GetCDDriveLetters()
		{
			return FolderExists ? new char[] { DriveLetter } : new char[0];
		}

		public bool Open(char drive)
		{
			return Char.ToUpperInvariant(drive) == DriveLetter && FolderExists;
		}

		public bool IsCDReady()
		{
			return FolderExists;
		}

		public bool Refresh()
		{
			if (!FolderExists)
				return false;
			m_Tracks = Directory.GetFiles(Folder);
			Array.Sort(m_Tracks, StringComparer.Ordinal);
			return true;
		}

		public bool LockCD()
		{
			return true;
		}

		public bool UnLockCD()
		{
			return true;
		}

		public int GetNumTracks()
		{
			if (m_Tracks == null)
				Refresh();
			return (m_Tracks == null) ? 0 : m_Tracks.Length;
		}

		public bool IsAudioTrack(int track)
		{
			return String.Equals(Path.GetExtension(TrackFile(track)), ".wav", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Bytes of PCM in an audio track, of the file in a data track.</summary>
		public int TrackSize(int track)
		{
			if (!IsAudioTrack(track))
				return (int)new FileInfo(TrackFile(track)).Length;
			using (FileStream fs = File.OpenRead(TrackFile(track)))
			{
				return (int)FindData(fs);
			}
		}

		/// <summary>
		/// Delivers the PCM of [startSecond, startSecond + seconds] of a track in blocks and returns
		/// the bytes read; 0 for a data track or a span past the track's end.
		/// </summary>
		public int ReadTrack(int track, CdDataReadEventHandler dataRead, uint startSecond, uint seconds, CdReadProgressEventHandler progress)
		{
			if (track < 1 || track > GetNumTracks() || !IsAudioTrack(track))
				return 0;
			using (FileStream fs = File.OpenRead(TrackFile(track)))
			{
				long dataSize = FindData(fs);
				long start = Math.Min((long)startSecond * BytesPerSecond, dataSize);
				uint toRead = (uint)Math.Min((long)seconds * BytesPerSecond, dataSize - start);
				fs.Seek(start, SeekOrigin.Current);
				uint read = 0;
				byte[] block = new byte[BlockSize];
				while (read < toRead)
				{
					int n = fs.Read(block, 0, (int)Math.Min(BlockSize, toRead - read));
					if (n <= 0)
						break;
					byte[] data = new byte[n];
					Buffer.BlockCopy(block, 0, data, 0, n);
					read += (uint)n;
					dataRead(this, new DataReadEventArgs(data));
					if (progress != null)
						progress(this, new ReadProgressEventArgs(toRead, read));
				}
				return (int)read;
			}
		}

		public void Close()
		{
			m_Tracks = null;
		}

		public void Dispose()
		{
			Close();
		}

		private string TrackFile(int track)
		{
			if (track < 1 || track > GetNumTracks())
				throw new ArgumentOutOfRangeException("track");
			return m_Tracks[track - 1];
		}

		/// <summary>
		/// Leaves the stream at the start of the WAV file's data chunk and returns its size.
		/// </summary>
		private static long FindData(Stream fs)
		{
			BinaryReader br = new BinaryReader(fs);
			fs.Seek(12, SeekOrigin.Begin);
			while (fs.Position + 8 <= fs.Length)
			{
				string id = new string(br.ReadChars(4));
				uint size = br.ReadUInt32();
				if (id == "data")
					return Math.Min(size, fs.Length - fs.Position);
				fs.Seek(size + (size & 1), SeekOrigin.Current);
			}
			throw new InvalidDataException("No data chunk in the WAV file.");
		}
	}
}
