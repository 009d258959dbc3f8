/*
 * Declares an MP3 interface that parses a file, re-encodes a time span at a given bit rate and
 * frequency, and saves.
 */
using System.Windows.Forms;
using ActiveXDotNet;


namespace MP3_Parser
{
	public interface MP3
	{
		void reencode(double starttime, double endtime, short BitRate, int freq, string sourcefile, string targetfile);
		void save(string targetfile);
		void ParseFile(string filename);
	}
}
