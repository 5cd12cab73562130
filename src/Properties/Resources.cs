// The two sounds, laser.wav and SMACK.wav, are silent placeholders for missing art.
using System.IO;

namespace FOURINAROW.Properties
{
	internal static class Resources
	{
		internal static Stream laser
		{
			get { return typeof(Resources).Assembly.GetManifestResourceStream("FOURINAROW.Resources.laser.wav"); }
		}
		internal static Stream SMACK
		{
			get { return typeof(Resources).Assembly.GetManifestResourceStream("FOURINAROW.Resources.SMACK.wav"); }
		}
	}
}
