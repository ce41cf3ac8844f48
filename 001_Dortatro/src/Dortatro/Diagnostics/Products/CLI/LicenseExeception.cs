/*
 * An exception that carries a LicenseError category and an integer inner code alongside the usual
 * message and inner exception. Constructors that leave the category out set it to UNDEFINED, and
 * the inner code is 0 unless a constructor takes one.
 */
using System;

namespace Dortatro.Diagnostics.Products.CLI
{
	public class LicenseExeception : Exception
	{
		public LicenseError LicenseError
		{
			get
			{
				return this.licenseError;
			}
			private set
			{
				this.licenseError = value;
			}
		}

		public int InnerErrorCode
		{
			get
			{
				return this.innerErrorCode;
			}
			private set
			{
				this.innerErrorCode = value;
			}
		}

		public LicenseExeception()
		{
			this.LicenseError = LicenseError.UNDEFINED;
		}

		public LicenseExeception(string message) : base(message)
		{
			InnerErrorCode = 0;
			this.LicenseError = LicenseError.UNDEFINED;
		}

		public LicenseExeception(string message, Exception inner) : base(message, inner)
		{
			InnerErrorCode = 0;
			this.LicenseError = LicenseError.UNDEFINED;
		}

		/// <summary>
		/// Chains through the (message, LicenseError) constructor, which itself calls the
		/// message-only one, so UNDEFINED is assigned twice before InnerErrorCode is set.
		/// </summary>
		public LicenseExeception(string error, int innerErrorCode) : this(error, LicenseError.UNDEFINED)
		{
			InnerErrorCode = innerErrorCode;
		}

		public LicenseExeception(string message, LicenseError code) : this(message)
		{
			this.LicenseError = code;
		}

		public LicenseExeception(string message, LicenseError error, int code) : this(message)
		{
			this.LicenseError = error;
			InnerErrorCode = code;
		}

		private LicenseError licenseError;

		private int innerErrorCode;
	}
}
