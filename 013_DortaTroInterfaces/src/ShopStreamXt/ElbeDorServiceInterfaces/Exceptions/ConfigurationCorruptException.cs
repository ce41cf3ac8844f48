/*
 * Exception for a configuration file whose XML could not be read. It keeps the file name and the
 * XmlException, and it overrides the display and log parameter arrays to supply them. The base
 * message is formatted with the invariant culture.
 */
using System.Globalization;
using System.Xml;
using Dortatro.Localization.Framework;

namespace ShopStreamXt.ElbeDorServiceInterfaces.Exceptions
{
	public class ConfigurationCorruptException : BaseException
	{
		private readonly string fileName;
		public string FileName
		{
			get { return fileName; }
		}

		protected override object[] DisplayMessageParams
		{
			get { return new object[] { FileName }; }
		}

		protected override object[] LogMessageParams
		{
			// Dereferences InnerException, so the constructor's XmlException must be non-null for
			// log parameters to be built.
			get { return new object[] { FileName, InnerException.Message }; }
		}

		public ConfigurationCorruptException(string theFile, XmlException innerEx)
			: base(string.Format(CultureInfo.InvariantCulture, "Configuration file {0} is corrupt.", theFile), innerEx)
		{
			fileName = theFile;
		}
	}
}
