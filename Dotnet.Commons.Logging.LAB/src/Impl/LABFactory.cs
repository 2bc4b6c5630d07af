using System;

namespace Dotnet.Commons.Logging.Impl
{
	/// <summary>
	/// Gives <see cref="LABLogger"/>s.
	/// </summary>
	public class LABFactory : ILogFactory
	{
		public ILog GetLogger(Type type)
		{
			return new LABLogger();
		}
	}
}
