using System;

namespace Dotnet.Commons.Logging
{
	/// <summary>
	/// A factory of the loggers of one kind; <see cref="LogFactory.GetFactory(string)"/> makes it
	/// from its type name.
	/// </summary>
	public interface ILogFactory
	{
		/// <summary>
		/// Give the logger of a type.
		/// </summary>
		ILog GetLogger(Type type);
	}
}
