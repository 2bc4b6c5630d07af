using System;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// Gives <see cref="SimpleLogger"/>s; the default factory of <see cref="LogFactory"/>.
	/// </summary>
	public class SimpleLoggerFactory : ILogFactory
	{
		public ILog GetLogger(Type type)
		{
			return new SimpleLogger(type.FullName);
		}
	}
}
