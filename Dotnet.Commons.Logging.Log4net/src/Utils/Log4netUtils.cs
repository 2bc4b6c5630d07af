using System;
using System.IO;

using log4net;
using log4net.Config;

namespace Dotnet.Commons.Logging.Utils
{
	/// <summary>
	/// Utilities for the configuration of log4net.
	/// </summary>
	public sealed class Log4netUtils
	{
		private Log4netUtils() {}

		/// <summary>
		/// Replace log4net's configuration by that of a file; loggers made before take its levels.
		/// </summary>
		public static void ChangeConfigFile(string path)
		{
			LogManager.ResetConfiguration();
			XmlConfigurator.Configure(new FileInfo(path));
		}
	}
}
