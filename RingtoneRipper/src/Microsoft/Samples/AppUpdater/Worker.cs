/*
 * Defines the update phases and the two change-detection modes; ServerManifestCheck is 2 because
 * numbering starts at 1.
 */
using System.Security.Cryptography;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

namespace Microsoft.Samples.AppUpdater
{
	public enum UpdatePhases
	{
		Complete,
		InProgress,
		Scavenging,
		Downloading,
		Validating,
		Merging,
		Finalizing,
	}

	public enum ChangeDetectionModes
	{
		DirectFileCheck = 1,
		ServerManifestCheck,
	}
}
