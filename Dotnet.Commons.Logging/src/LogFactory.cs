using System;
using System.Reflection;

using Dotnet.Commons.Logging.Impl;

namespace Dotnet.Commons.Logging
{
	/// <summary>
	/// Finds logger factories by name and asks them for loggers.
	/// </summary>
	public sealed class LogFactory
	{
		private static ILogFactory defaultFactory = new SimpleLoggerFactory();

		private LogFactory() {}

		/// <summary>
		/// Make the factory class of this assembly that has the given full name.
		/// </summary>
		public static ILogFactory GetFactory(string typeName)
		{
			return (ILogFactory) Activator.CreateInstance(typeof(LogFactory).Assembly.GetType(typeName, true));
		}

		/// <summary>
		/// Make the factory class that has the given full name, loaded from the named assembly.
		/// </summary>
		public static ILogFactory GetFactory(string typeName, string assemblyName)
		{
			return (ILogFactory) Activator.CreateInstance(Assembly.Load(assemblyName).GetType(typeName, true));
		}

		/// <summary>
		/// Give the logger of a type from the default factory, a <see cref="SimpleLogger"/>.
		/// </summary>
		public static ILog GetLogger(Type type)
		{
			return GetLogger(type, defaultFactory);
		}

		/// <summary>
		/// Give the logger of a type from the given factory.
		/// </summary>
		public static ILog GetLogger(Type type, ILogFactory factory)
		{
			return factory.GetLogger(type);
		}
	}
}
