/*
 * Builds the sound files the tests use. Tone makes a 440 Hz sine as 16-bit stereo PCM, Wav wraps
 * it in a 44-byte RIFF header, and Mp3 encodes it at 128 kbit/s. Seconds decodes an MP3 with
 * NLayer to measure what a conversion produced.
 */
using System;
using System.IO;
using Yeti.MMedia.Mp3;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// Makes the sound files the tests convert: a 440 Hz tone as CD-format PCM, WAV or MP3.
	/// </summary>
	static class Audio
	{
		public static byte[] Tone(double seconds, int rate)
		{
			// Each frame takes four bytes, and both channels get the same little-endian sample, so
			// two seconds at 44100 Hz give 88200 frames and 352800 bytes.
			int frames = (int)(seconds * rate);
			byte[] pcm = new byte[frames * 4];
			for (int i = 0; i < frames; i++)
			{
				// An amplitude of 8000 stays well inside the 16-bit range, so the cast to short
				// never wraps.
				short s = (short)(8000 * Math.Sin(2 * Math.PI * 440 * i / rate));
				pcm[4 * i] = pcm[4 * i + 2] = (byte)s;
				pcm[4 * i + 1] = pcm[4 * i + 3] = (byte)(s >> 8);
			}
			return pcm;
		}

		public static void Wav(string path, double seconds)
		{
			byte[] pcm = Tone(seconds, 44100);
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				// The RIFF size counts everything after its own field: the 36 header bytes that
				// follow, plus the data.
				w.Write("RIFF".ToCharArray()); w.Write(36 + pcm.Length); w.Write("WAVE".ToCharArray());
				w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)2);
				// The byte rate is the sample rate times four bytes per frame, and the block align
				// is four, matching the layout Tone writes.
				w.Write(44100); w.Write(44100 * 4); w.Write((short)4); w.Write((short)16);
				w.Write("data".ToCharArray()); w.Write(pcm.Length); w.Write(pcm);
			}
		}

		public static void Mp3(string path, double seconds)
		{
			Mp3WriterConfig config = new Mp3WriterConfig();
			config.Mp3Config.format.lhv1.dwBitrate = 128;
			Mp3Writer writer = new Mp3Writer(File.Create(path), config);
			byte[] pcm = Tone(seconds, 44100);
			writer.Write(pcm, 0, pcm.Length);
			writer.Close();
		}

		/// <summary>Decoded length in seconds, and the sample rate, of an MP3.</summary>
		public static double Seconds(string path, out int rate)
		{
			using (NLayer.MpegFile mp3 = new NLayer.MpegFile(path))
			{
				rate = mp3.SampleRate;
				float[] buffer = new float[4608];
				long samples = 0;
				int n;
				while ((n = mp3.ReadSamples(buffer, 0, buffer.Length)) > 0)
					samples += n;
				// ReadSamples counts interleaved values across all channels, so dividing by the
				// channel count and the rate gives seconds.
				return (double)samples / mp3.Channels / rate;
			}
		}
	}
}
