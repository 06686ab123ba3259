using System;

namespace VeltaRio.Common
{
	/// <summary>
	/// All SAP Server side classes should use the Apogee Exception to throw specific exceptions.
	/// </summary>
	public class ApogeeInitializationException : Exception
	{
		public ApogeeInitializationException()
		{
		}
		public ApogeeInitializationException(string Message) : base(Message)
		{
		}
		/// <summary>
		/// Keeps the underlying failure as InnerException so callers can inspect the original
		/// cause.
		/// </summary>
		public ApogeeInitializationException(string Message, Exception innerException) : base(Message, innerException)
		{
		}
	}
}
