/*
 * An exception type whose constructors pass an optional message and cause straight to Exception.
 */
using System;
namespace Veltario.Common
{
	public class ApogeeInitializationException : Exception
	{
		public ApogeeInitializationException()
		{
		}

		public ApogeeInitializationException(string Message) : base(Message)
		{
		}

		/// <summary>
		/// The causing exception is kept as InnerException.
		/// </summary>
		public ApogeeInitializationException(string Message, Exception innerException) : base(Message, innerException)
		{
		}
	}
} // namespace Veltario.Common
