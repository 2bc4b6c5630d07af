using System;

using log4net;
using log4net.Config;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// Gives loggers over log4net. Making the factory configures log4net from the log4net section
	/// of the program's configuration file.
	/// </summary>
	public class Log4NetFactory : ILogFactory
	{
		public Log4NetFactory()
		{
			XmlConfigurator.Configure();
		}

		public ILog GetLogger(Type type)
		{
			return new Log4NetLogger(LogManager.GetLogger(type).Logger);
		}
	}
}
