/*
 * Makes a new SystemTraceLogger on each call, named by the type's full name.
 */
using System;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// Gives <see cref="SystemTraceLogger"/>s.
	/// </summary>
	public class SystemTraceLoggerFactory : ILogFactory
	{
		public ILog GetLogger(Type type)
		{
			return new SystemTraceLogger(type.FullName);
		}
	}
}
