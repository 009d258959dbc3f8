using System.IO;
using MP3_Parser;
using Xunit;

namespace RingtoneRipper.Tests
{
	public class Mp3FileTests
	{
		[Fact]
		public void AnEndPastTheFileStopsAtItsEnd()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			string source = Path.Combine(dir, "source.mp3");
			string target = Path.Combine(dir, "tone.mp3");
			Audio.Mp3(source, 3);
			new Mp3File().reencode(1, 30, 64, 48000, source, target);
			int rate;
			double seconds = Audio.Seconds(target, out rate);
			Assert.Equal(48000, rate);
			// Two seconds are left after the start, give or take an encoder frame or two.
			Assert.InRange(seconds, 1.9, 2.1);
			Directory.Delete(dir, true);
		}
	}
}
