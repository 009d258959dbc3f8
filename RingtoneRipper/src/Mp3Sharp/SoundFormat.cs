/*
 * Names the two PCM output formats: 16-bit mono is 0 and stereo is 1.
 */
namespace Mp3Sharp
{
	public enum SoundFormat
	{
		Pcm16BitMono = 0,
		Pcm16BitStereo = 1
	}
}
