/*
 * Declares the MP3Parser interface, which exposes one read-write string property, UserText.
 */
using MP3Parser;
using ActiveXDotNet;


namespace MP3Parser
{
	public interface MP3Parser
	{
		string UserText { get; set; }
	}
}
