// Stand-in for the Yeti LAME encoder wrapper, which this machine lacks: Mp3Writer encodes PCM to
// MP3 through Debian's libmp3lame (package libmp3lame0). Only the members the program calls.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Yeti.MMedia
{
	/// <summary>
	/// The PCM fed to the writer: 16-bit little-endian interleaved stereo at nSamplesPerSec.
	/// </summary>
	public class WaveFormat
	{
		public int nSamplesPerSec = 44100;
		public short nChannels = 2;
		public short wBitsPerSample = 16;
	}
}

namespace Yeti.Lame
{
	/// <summary>
	/// Yeti's enum has more presets than these three, such as LQP_NOPRESET and LQP_VOICE_QUALITY.
	/// </summary>
	public enum LAME_QUALITY_PRESET
	{
		LQP_NORMAL_QUALITY = 0,
		LQP_LOW_QUALITY = 1,
		LQP_HIGH_QUALITY = 2
	}

	public class LameSettings
	{
		public LAME_QUALITY_PRESET nPreset = LAME_QUALITY_PRESET.LQP_NORMAL_QUALITY;
		/// <summary>Bit rate in kbit/s.</summary>
		public uint dwBitrate = 128;
	}

	public class LameFormat
	{
		public LameSettings lhv1 = new LameSettings();
	}

	public class LameConfig
	{
		public LameFormat format = new LameFormat();
	}

	internal static class LameNative
	{
		const string Lib = "libmp3lame.so.0";
		[DllImport(Lib)] public static extern IntPtr lame_init();
		[DllImport(Lib)] public static extern int lame_set_in_samplerate(IntPtr gfp, int rate);
		[DllImport(Lib)] public static extern int lame_set_out_samplerate(IntPtr gfp, int rate);
		[DllImport(Lib)] public static extern int lame_set_num_channels(IntPtr gfp, int channels);
		[DllImport(Lib)] public static extern int lame_set_mode(IntPtr gfp, int mode);
		[DllImport(Lib)] public static extern int lame_set_brate(IntPtr gfp, int brate);
		[DllImport(Lib)] public static extern int lame_set_quality(IntPtr gfp, int quality);
		[DllImport(Lib)] public static extern int lame_set_bWriteVbrTag(IntPtr gfp, int write);
		[DllImport(Lib)] public static extern int lame_init_params(IntPtr gfp);
		[DllImport(Lib)] public static extern int lame_encode_buffer_interleaved(IntPtr gfp, short[] pcm, int samplesPerChannel, byte[] mp3buf, int mp3bufSize);
		[DllImport(Lib)] public static extern int lame_encode_flush(IntPtr gfp, byte[] mp3buf, int mp3bufSize);
		[DllImport(Lib)] public static extern int lame_close(IntPtr gfp);
	}
}

namespace Yeti.MMedia.Mp3
{
	public class Mp3WriterConfig
	{
		public WaveFormat Format = new WaveFormat();
		public Yeti.Lame.LameConfig Mp3Config = new Yeti.Lame.LameConfig();
		/// <summary>Sample rate of the MP3; 0 keeps the input's.</summary>
		public int OutputSampleRate = 0;
	}

	/// <summary>
	/// Encodes 16-bit stereo PCM written to it into MP3 on the stream; Close flushes the encoder
	/// and closes the stream, and may be called again.
	/// </summary>
	public class Mp3Writer
	{
		const int MPEG_JOINT_STEREO = 1;
		const int SamplesPerFrame = 1152;

		private Stream m_Stream;
		private IntPtr m_Lame;
		private byte[] m_Pending = new byte[0];
		private byte[] m_Mp3Buffer = new byte[(int)(1.25 * SamplesPerFrame * 4) + 7200];

		public Mp3Writer(Stream output, Mp3WriterConfig config)
		{
			// This stub refuses mono input, unlike Yeti's LAME wrapper, which accepts mono 16-bit
			// PCM and encodes it in mono mode.
			if (config.Format.wBitsPerSample != 16 || config.Format.nChannels != 2)
				throw new ArgumentException("Only 16-bit stereo PCM can be encoded.");
			m_Stream = output;
			m_Lame = Yeti.Lame.LameNative.lame_init();
			if (m_Lame == IntPtr.Zero)
				throw new InvalidOperationException("LAME could not be initialised.");
			Yeti.Lame.LameNative.lame_set_in_samplerate(m_Lame, config.Format.nSamplesPerSec);
			if (config.OutputSampleRate > 0)
				Yeti.Lame.LameNative.lame_set_out_samplerate(m_Lame, config.OutputSampleRate);
			Yeti.Lame.LameNative.lame_set_num_channels(m_Lame, 2);
			Yeti.Lame.LameNative.lame_set_mode(m_Lame, MPEG_JOINT_STEREO);
			Yeti.Lame.LameSettings lhv1 = config.Mp3Config.format.lhv1;
			Yeti.Lame.LameNative.lame_set_brate(m_Lame, (int)lhv1.dwBitrate);
			Yeti.Lame.LameNative.lame_set_quality(m_Lame, lhv1.nPreset == Yeti.Lame.LAME_QUALITY_PRESET.LQP_LOW_QUALITY ? 7 : (lhv1.nPreset == Yeti.Lame.LAME_QUALITY_PRESET.LQP_HIGH_QUALITY ? 2 : 5));
			Yeti.Lame.LameNative.lame_set_bWriteVbrTag(m_Lame, 0);
			if (Yeti.Lame.LameNative.lame_init_params(m_Lame) < 0)
			{
				Yeti.Lame.LameNative.lame_close(m_Lame);
				m_Lame = IntPtr.Zero;
				throw new ArgumentException("LAME refused the MP3 settings.");
			}
		}

		/// <summary>Bytes of one MP3 frame's worth of stereo PCM.</summary>
		public int OptimalBufferSize
		{
			get { return SamplesPerFrame * 4; }
		}

		public void Write(byte[] buffer, int index, int count)
		{
			if (m_Lame == IntPtr.Zero)
				throw new ObjectDisposedException("Mp3Writer");
			// Whole stereo samples are encoded; a split sample waits for the next call.
			byte[] data = new byte[m_Pending.Length + count];
			Buffer.BlockCopy(m_Pending, 0, data, 0, m_Pending.Length);
			Buffer.BlockCopy(buffer, index, data, m_Pending.Length, count);
			int whole = data.Length / 4 * 4;
			m_Pending = new byte[data.Length - whole];
			Buffer.BlockCopy(data, whole, m_Pending, 0, m_Pending.Length);
			if (whole == 0)
				return;
			short[] pcm = new short[whole / 2];
			Buffer.BlockCopy(data, 0, pcm, 0, whole);
			int samples = whole / 4;
			int size = (int)(1.25 * samples) + 7200;
			if (m_Mp3Buffer.Length < size)
				m_Mp3Buffer = new byte[size];
			int n = Yeti.Lame.LameNative.lame_encode_buffer_interleaved(m_Lame, pcm, samples, m_Mp3Buffer, m_Mp3Buffer.Length);
			if (n < 0)
				throw new IOException("LAME failed to encode (" + n + ").");
			m_Stream.Write(m_Mp3Buffer, 0, n);
		}

		public void Close()
		{
			if (m_Lame == IntPtr.Zero)
				return;
			int n = Yeti.Lame.LameNative.lame_encode_flush(m_Lame, m_Mp3Buffer, m_Mp3Buffer.Length);
			if (n > 0)
				m_Stream.Write(m_Mp3Buffer, 0, n);
			Yeti.Lame.LameNative.lame_close(m_Lame);
			m_Lame = IntPtr.Zero;
			m_Stream.Close();
		}
	}
}
