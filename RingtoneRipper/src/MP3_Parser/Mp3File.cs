using System;
using System.IO;
using Yeti.MMedia.Mp3;

namespace MP3_Parser
{
	/// <summary>
	/// An MP3 held as decoded 16-bit stereo PCM: ParseFile decodes a file, save encodes what is
	/// held, reencode keeps a span of a file and writes it at a bit rate and sample rate.
	/// </summary>
	public class Mp3File : MP3
	{
		private short[] m_Pcm = new short[0];
		private int m_SampleRate = 44100;
		private short m_BitRate = 128;
		private int m_Freq = 0;

		public void ParseFile(string filename)
		{
			using (NLayer.MpegFile mpeg = new NLayer.MpegFile(filename))
			{
				m_SampleRate = mpeg.SampleRate;
				int nChannels = mpeg.Channels;
				float[] buffer = new float[4608];
				System.Collections.Generic.List<short> pcm = new System.Collections.Generic.List<short>();
				int nRead;
				while ((nRead = mpeg.ReadSamples(buffer, 0, buffer.Length)) > 0)
				{
					for (int i = 0; i < nRead; i++)
					{
						short sample = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, buffer[i] * 32767f));
						pcm.Add(sample);
						// A mono file is held as stereo with the same sample on both sides.
						if (nChannels == 1)
						{
							pcm.Add(sample);
						}
					}
				}
				m_Pcm = pcm.ToArray();
			}
		}

		public void save(string targetfile)
		{
			Mp3WriterConfig config = new Mp3WriterConfig();
			config.Format.nSamplesPerSec = m_SampleRate;
			config.Mp3Config.format.lhv1.dwBitrate = (uint)m_BitRate;
			config.OutputSampleRate = m_Freq;
			Mp3Writer writer = new Mp3Writer(new FileStream(targetfile, FileMode.Create), config);
			try
			{
				byte[] data = new byte[m_Pcm.Length * 2];
				Buffer.BlockCopy(m_Pcm, 0, data, 0, data.Length);
				writer.Write(data, 0, data.Length);
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// An end past the file's end stops at the end.
		/// </summary>
		public void reencode(double starttime, double endtime, short BitRate, int freq, string sourcefile, string targetfile)
		{
			ParseFile(sourcefile);
			long nFrames = m_Pcm.Length / 2;
			long nStart = Math.Min(nFrames, Math.Max(0, (long)(starttime * m_SampleRate)));
			long nEnd = Math.Min(nFrames, Math.Max(nStart, (long)(endtime * m_SampleRate)));
			short[] span = new short[(nEnd - nStart) * 2];
			Array.Copy(m_Pcm, nStart * 2, span, 0, span.Length);
			m_Pcm = span;
			m_BitRate = BitRate;
			m_Freq = freq;
			save(targetfile);
		}
	}
}
