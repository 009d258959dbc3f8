// Stand-in for the Media.MP3Player component, which this machine lacks: it reads an MP3's length
// with NLayer. Only the members the program calls.
using System;

namespace Media
{
	public class MP3Player
	{
		private NLayer.MpegFile m_File;

		public void Open(string fileName)
		{
			Close();
			m_File = new NLayer.MpegFile(fileName);
		}

		/// <summary>Length of the open file in milliseconds.</summary>
		public long AudioLength
		{
			get { return (m_File == null) ? 0 : (long)m_File.Duration.TotalMilliseconds; }
		}

		public void Close()
		{
			if (m_File != null)
			{
				m_File.Dispose();
				m_File = null;
			}
		}
	}
}
