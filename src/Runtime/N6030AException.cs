using System;

namespace Agilent.Api.N6030A.Runtime
{
    /// <summary>
    /// N6030AException is thrown when an error from the driver occurs.
    /// </summary>
	public class N6030AException : System.ApplicationException
	{
		/// <summary>
		/// Set only by a constructor and exposed read-only through ErrorCode, so callers can branch
		/// on the driver status instead of the message text.
		/// </summary>
		private N6030AError _Status;

		/// <summary>
		/// Create a new instance of the N6030AException.
		/// @since 1.0.0.0
		/// </summary>
		/// <param name="status">N6030AError that was returned from the driver.</param>
		public N6030AException(N6030AError status) : base()
		{
			_Status = status;
		}

		/// <summary>
		/// Create a new instance of the N6030AException using a supplied error message.
		/// @since 1.0.0.0
		/// </summary>
		/// <param name="status">N6030AError that was returned from the driver.</param>
		/// <param name="message">The exception message.</param>
		public N6030AException(N6030AError status, string message) : 
			base(message)
		{
			_Status = status;
		}

		/// <summary>
		/// The N6030AError that was returned from the driver.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AError ErrorCode
		{
			get
			{
				return _Status;
			}
		}
	}
}
