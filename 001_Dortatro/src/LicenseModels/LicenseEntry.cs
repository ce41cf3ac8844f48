using System;
using Dortatro.Diagnostics.Products.CLI;
using IniFiles;
using LicenseValidation;
using StringDecoder = StringTable.StringDecoder;

namespace LicenseModels
{
	/// <summary>
	/// A licensed product section of the INI licence. It carries the product's display name, its
	/// licence key (the DID it is filed under) and version, and its activation code, which is
	/// checked by the licence's validator in the same way as the activation section does.
	/// </summary>
	internal class LicenseEntry : IniDocument, ICommonLicense
	{
		private string displayName;
		private string licenseKey;
		private Version version = new Version(0, 0, 0, 0);

		internal LicenseEntry(string sectionName, bool readOnly) : base(sectionName, readOnly)
		{
		}

		protected LicenseEntry(LicenseEntry source) : base(source)
		{
			this.displayName = source.displayName;
			this.licenseKey = source.licenseKey;
			this.version = source.version;
		}

		internal override IniDocument Clone()
		{
			return new LicenseEntry(this);
		}

		internal string GetDisplayName()
		{
			return this.displayName;
		}

		internal void SetDisplayName(string value)
		{
			this.displayName = value;
		}

		internal string GetLicenseKey()
		{
			return this.licenseKey;
		}

		internal void SetLicenseKey(string value)
		{
			this.licenseKey = value;
		}

		internal void SetVersion(Version value)
		{
			this.version = value;
		}

		// The entry that holds the activation code; the same (hidden) key as the activation section.
		private static string CodeKey
		{
			get { return StringDecoder.Decode(1382); }
		}

		private string Code
		{
			get { return ContainsKey(CodeKey) ? this[CodeKey] : null; }
		}

		#region ICommonLicense

		public bool IsActivated
		{
			get
			{
				return !string.IsNullOrEmpty(Code) && GetLicenseManager().GetEncryptedBuffer().VerifyCode(CodeKey, Code, DateTime.Now);
			}
		}

		public DateTime ExpirationDate
		{
			get { return GetLicenseManager().GetEncryptedBuffer().ExtractDate(CodeKey, Code); }
		}

		public Version Version
		{
			get { return this.version; }
		}

		public ActivationTypes CodeStatus
		{
			get
			{
				try
				{
					if (IsActivated && ExpirationDate == LicenseValidator.ReferenceDate)
						return ActivationTypes.Evergreen;
					if (GetLicenseManager().GetEncryptedBuffer().VerifyCode(CodeKey, Code, LicenseValidator.EpochDate))
						return ActivationTypes.SetForTrial;
				}
				catch
				{
					// Fall through to NotExist
				}
				return ActivationTypes.NotExist;
			}
		}

		public FeatureType FeatureType
		{
			get { return FeatureType.ProductInfo; }
		}

		public bool Activate(bool enable, DateTime expirationDate)
		{
			if (IsReadOnly())
				return false;
			if (!enable)
			{
				this[CodeKey] = "";
				return true;
			}
			string code = GetLicenseManager().GetEncryptedBuffer().GenerateLicenseCode(CodeKey, expirationDate);
			this[CodeKey] = code ?? "";
			return code != null;
		}

		public bool Activate(bool enable, int numberofDays)
		{
			return Activate(enable, DateTime.Now.AddDays(numberofDays));
		}

		public bool Activate(bool enable)
		{
			return Activate(enable, LicenseValidator.ReferenceDate);
		}

		public bool Activate(ActivationTypes activationType, DateTime? expirationDate = null)
		{
			switch (activationType)
			{
				case ActivationTypes.Evergreen:
					return Activate(true);
				case ActivationTypes.NotExist:
					return Activate(false);
				case ActivationTypes.SetForTrial:
					return Activate(true, expirationDate.Value);
				default:
					return false;
			}
		}

		#endregion
	}
}
