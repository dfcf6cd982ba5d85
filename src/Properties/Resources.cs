using System.Drawing;
using System.IO;

namespace SyvaLia.Properties
{
	/// <summary>
	/// The plug-in's art, embedded beside this file. Both are blank placeholders.
	/// </summary>
	internal static class Resources
	{
		internal static Icon SwitchIconG2
		{
			get { return new Icon(Resource("SwitchIconG2.ico")); }
		}

		/// <summary>
		/// The image reads from its stream for as long as it lives, so the stream stays open.
		/// </summary>
		internal static Image Server
		{
			get { return Image.FromStream(Resource("Server.png")); }
		}

		private static Stream Resource(string fileName)
		{
			return typeof(Resources).Assembly.GetManifestResourceStream("SyvaLia.Properties." + fileName);
		}
	}
}
