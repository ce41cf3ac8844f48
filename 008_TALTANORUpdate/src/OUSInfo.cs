namespace TALTANOR.Update
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;

	using Interface;

	/// <summary>
	/// This class is more or less a data structure to hold
	/// OUS infomation. This object is serialized from the OUS URL
	/// in the form of an xml document.
	/// </summary>
	[Serializable, XmlType()]
	public class OusInfo
	{
		#region Private Members

		//the name of the OUS executable ran seperately from the monitor
		private static string Helper = "OnlineUpdateService";

		//the modes passed to the OUS executable
		private static string[] Modes = new string[] { "PROD", "SANDBOX", "RD" };

		#endregion

		#region Public Members

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string BundleName
		{
			get { return _bundleName; }
			set { _bundleName = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string BundleSize
		{
			get { return _bundleSize; }
			set { _bundleSize = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string DealerID
		{
			get { return _dealerID; }
			set { _dealerID = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string BundleURL
		{
			get { return _bundleURL; }
			set { _bundleURL = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public bool HasNewBundle
		{
			get { return _hasNewBundle; }
			set { _hasNewBundle = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string ServerMessage
		{
			get { return _serverMessage; }
			set { _serverMessage = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string SerialNo
		{
			get { return _serialNo; }
			set { _serialNo = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string PlatformName
		{
			get { return _platformName; }
			set { _platformName = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string Status
		{
			get { return _status; }
			set { _status = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string BundlePrompt
		{
			get { return _bundlePrompt; }
			set { _bundlePrompt = value; }
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string BundleDID
		{
			get { return _bundleDID; }
			set { _bundleDID = value; }
		}

		#endregion

		#region Private Members

		private string _bundleName;
		private string _bundleSize;
		private string _dealerID;
		private string _bundleURL;
		private string _fileName;
		private bool _hasNewBundle;
		private string _serverMessage;
		private string _serialNo;
		private string _platformName;
		private string _status;
		private string _bundlePrompt;
		private string _bundleDID;
		#endregion

		#region Public Methods

		/// <summary>
		/// This static method creates an OUS info class given a path.
		/// </summary>
		/// <param name="fullName">
		/// the path to the xml document to be de-serialized into an Ous Information object
		/// </param>
		public static OusInfo LoadOusInfo(string fullName)
		{
			Stream str = null;
			try
			{
				// open the indicated file
				str = new FileStream(fullName, FileMode.Open);

				// Construct an Xml Serializer.
				XmlSerializer serializer = new XmlSerializer(typeof(OusInfo));

				// Deserialize the xml file into a new object.
				Console.WriteLine("deserilization");
				XmlReaderSettings settings = new XmlReaderSettings();
				// DTDs are ignored and no resolver is set, so the reply cannot pull in external
				// entities or declarations.
				settings.DtdProcessing = DtdProcessing.Ignore;
				settings.XmlResolver = null;
				OusInfo info = (OusInfo)serializer.Deserialize(XmlReader.Create(str, settings));

				// close the stream.
				str.Close();

				// return the ous information object.
				return info;
			}
			catch (Exception ex)
			{
				TALTANOR.Common.Logger.WriteLine("Exception while reading ous information.");
				TALTANOR.Common.Logger.WriteLine(ex.ToString());
			}
			finally
			{
				if (str != null)
					str.Close();
				// The reply file is deleted after every attempt, whether or not it parsed, so it
				// can be read only once.
				if (File.Exists(fullName))
					File.Delete(fullName);
			}

			// Null means the file could not be opened or parsed; the cause is only logged.
			return null;
		}

		internal void SaveOusInfo(string fullName)
		{
			FileStream fs = null;
			// serialize the OUS object out.
			try
			{
				// FileMode.Create truncates an existing file; failures are swallowed, so a caller
				// cannot tell whether anything was written.
				fs = new FileStream(fullName, FileMode.Create);
				XmlSerializer serializer = new XmlSerializer(typeof(OusInfo));
				serializer.Serialize(fs, this);
			}
			catch
			{
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
		}

		/// <summary>
		/// Returns true if Status contains an error.
		/// </summary>
		public bool ReturnedError
		{
			get
			{
				try
				{
					// A null Status throws inside the try and yields false.
					return Status.ToUpper().Contains("ERROR");
				}
				catch { }

				return false;
			}
		}

		/// <summary>
		/// Returns true if the Serverstatus is one which should be displayed
		/// to the user.
		/// </summary>
		public bool DisplayOUSMessage
		{
			get
			{
				try
				{
					// A null Status yields false, the same as a status without DISPLAY.
					return Status.ToUpper().Contains("DISPLAY");

				}
				catch { }
				return false;
			}
		}

		private UpgradeInfoEx CreateUpgradeInfo(string driveLetter)
		{
			UpgradeInfoEx info = new UpgradeInfoEx();

			info.OUSUpgrade = true;
			info.DeviceDrive = driveLetter;
			info.FullUpdate = new Update();
			info.FullUpdate.DID = BundleDID;
			info.FullUpdate.Filename = BundleName;
			info.FullUpdate.Description = BundlePrompt;
			info.FullUpdate.CountryCode = Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetMarket(BundleDID);
			// BundleSize must be a decimal integer string; a non-numeric value throws
			// FormatException to the caller, and null gives 0.
			info.FullUpdate.Size = Convert.ToInt64(BundleSize);
			info.FullUpdate.Type = Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetPlatform(BundleDID);
			info.FullUpdate.PayloadType = PayloadType.BundleOnly;
			info.SubscriptionStatus = Status;
			return info;
		}

		private static UpgradeInfoEx CreateErrorUpgradeInfo(Exception e)
		{
			return new UpgradeInfoEx()
			{
				OUSUpgrade = false,
				OUSUpgradeError = true,
				Error = e,
				SubscriptionStatus = string.Empty
			};
		}

		private static UpgradeInfoEx CreateMessageUpgradeInfo(Exception e)
		{
			return new UpgradeInfoEx()
			{
				OUSUpgrade = false,
				OUSUpgradeError = true,
				OnlyDisplayUserMessage = true,
				ServerMessage = e.Message,
				SubscriptionStatus = string.Empty
			};
		}

		private UpgradeInfoEx CreateNoUpgradeInfo()
		{
			UpgradeInfoEx ex = new UpgradeInfoEx();
			ex.OUSUpgrade = false;
			ex.OUSUpgradeError = false;
			// Unlike the status properties, this throws NullReferenceException when Status is
			// null.
			if (Status.ToUpper().Contains("UNKNOWN"))
			{
				ex.SubscriptionStatus = string.Empty;
			}
			else
			{
				ex.SubscriptionStatus = Status;
			}
			return ex;
		}

		/// <summary>
		/// This static procedure starts the separate OUS process with the drive,
		/// mode, url, size, market and bundle token.
		/// </summary>
		public static void DoOUS(string driveLetter, string url, string size, string market, byte[] bundleToken)
		{
			TALTANOR.Common.Logger.WriteLine("OUSInfo: Do Update - Begin");

			// PROD is the default; SANDBOX and RD are chosen only when the active configuration
			// path matches the corresponding configuration location exactly.
			string mode = Modes[0];

			if (TALTANOR.Common.CommonResources.Application_Configuration == TALTANOR.Common.CommonResources.SandboxConfigFileLocation)
			{
				mode = Modes[1];
			}
			else if (TALTANOR.Common.CommonResources.Application_Configuration == TALTANOR.Common.CommonResources.RDConfigurationFileLocation)
			{
				mode = Modes[2];
			}

			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TALTANOR." + Helper);
			TALTANOR.Common.Logger.WriteLine("OUSInfo: Do Update - Mode=" + mode + "   Path=" + path);
			try
			{
				Process proc = new Process();
				ProcessStartInfo info = new ProcessStartInfo();
				info.FileName = Path.Combine(path, Helper + ".exe");
				// The token goes as dash-separated hex pairs, such as bytes {0x1A, 0x2B} giving
				// "1A-2B", so it contains no spaces and needs no quotes. A null token throws
				// ArgumentNullException.
				string hexbytes = BitConverter.ToString(bundleToken);
				// Arguments are positional: drive character, mode, url, size, market, token. A
				// null or empty url, size or market is not quoted, leaves a gap, and shifts the
				// later arguments.
				info.Arguments = string.Format("{0} {1} {2} {3} {4} {5}", driveLetter[0], mode, QuoteArgument(url), QuoteArgument(size), QuoteArgument(market), hexbytes);

				TALTANOR.Common.Logger.WriteLine("OUSInfo: Do Update - Start Process");
				proc.StartInfo = info;
				// The helper is started and not awaited; this method returns as soon as the
				// process starts.
				proc.Start();
			}
			catch (Exception ex)
			{
				TALTANOR.Common.Logger.WriteLine("OUSInfo: Do Update - Error Starting Process >" + ex.Message);
				// Rethrowing with 'throw ex' resets the stack trace to this line.
				throw ex;
			}

			TALTANOR.Common.Logger.WriteLine("OUSInfo: Do Update - Exit");
		}

		#endregion

		/// <summary>
		/// Wraps a value in quotes so it is passed as a single argument.
		/// </summary>
		private static string QuoteArgument(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;

			// Embedded quotes are removed instead of escaped, so 'a"b' is passed as "ab".
			return "\"" + value.Replace("\"", string.Empty) + "\"";
		}
	}
}
