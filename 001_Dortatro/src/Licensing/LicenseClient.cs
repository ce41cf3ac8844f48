/*
 * Wraps a native licensing library behind one instance that owns a native license object handle.
 * The constructor creates the handle, ValidateLicense (from a path) or LoadLicenseData (from byte
 * arrays) fills it, and the TryGet methods then read single fields through it. Both loaders record
 * whether optional input was given and set LicenseFailed when the native load fails. Most getters
 * return the native int status and copy a value out only when it is 0. The handle is released in
 * the finalizer.
 */
using System;

namespace Licensing
{
	internal class LicenseClient
	{
		/// <summary>
		/// Every entry point here uses cdecl; strings marked LPStr are passed as null-terminated
		/// ANSI copies, so characters outside the ANSI code page may be altered on the way in.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern System.IntPtr CreateLicenseObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p0);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern void DestroyLicenseObject(System.IntPtr p0);

		/// <summary>
		/// The bool return uses default P/Invoke marshaling, a 4-byte value where any nonzero
		/// result reads as true.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern bool ReadLicense(System.IntPtr p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p4);

		/// <summary>
		/// Each byte array is followed by the int giving its length; LoadLicenseData supplies those
		/// lengths, using 0 for a null array.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern bool LoadLicense(System.IntPtr p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p1, byte[] p2, int p3, byte[] p4, int p5, byte[] p6, int p7);

		/// <summary>
		/// Buffer getters write into the StringBuilder, whose capacity sets the size of the native
		/// buffer, and receive that size as the int argument; the int result is a status that the
		/// wrappers treat as success only when it is 0.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetProductName(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetMarket(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetBundle(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetLicenseTimeout(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		/// <summary>
		/// A ref bool is marshaled as a 4-byte value in both directions, so the caller's starting
		/// value is what the native side sees.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetEuroStatus(System.IntPtr p0, ref bool p1);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetDemoStatus(System.IntPtr p0, ref bool p1);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetLoanerStatus(System.IntPtr p0, ref bool p1);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetLicenseRenewalMode(System.IntPtr p0, ref bool p1);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetPreSaleCustomerMessageStatus(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetCustomer(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetFTADate(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		/// <summary>
		/// Unlike the other dev-mode getters, this one reports an int mode rather than a bool.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetVCSDevMode(System.IntPtr p0, ref int p1, System.Text.StringBuilder p2, int p3);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetM1DevMode(System.IntPtr p0, ref bool p1, System.Text.StringBuilder p2, int p3);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetLaptopDevMode(System.IntPtr p0, ref bool p1, System.Text.StringBuilder p2, int p3);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetPlatform(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetBundleRelease(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetBundleVersion(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetMinimumMediaSize(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetLanguage(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetOptionStatus(System.IntPtr p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p1, ref bool p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int IsCurrentBundleFree(System.IntPtr p0, ref bool p1);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetBundleSaleDate(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetBundleUpgradeFromVersion(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetDisplayNotPaidInFullMessageStatus(System.IntPtr p0, ref bool p1);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetDisplaySubsExpiredMessageStatus(System.IntPtr p0, ref bool p1);

		/// <summary>
		/// This and the next two entry points take no license handle.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern bool IsProductSupported([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p1);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetSupportedProducts([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p0, System.Text.StringBuilder p1, int p2);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetOptionsList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p1, System.Text.StringBuilder p2, int p3);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetSaveLicenseFileSize(System.IntPtr p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string p2, bool p3);

		[System.Runtime.InteropServices.DllImport("CLO4.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int GetSalesStatus(System.IntPtr p0, System.Text.StringBuilder p1, int p2);

		/// <summary>
		/// Reports whether the most recent ValidateLicense or LoadLicenseData call was given
		/// optional input; false before either has run.
		/// </summary>
		internal bool IsOptionalInputSet()
		{
			return this.optionalInputSet;
		}

		private void SetOptionalInputSet(bool value)
		{
			this.optionalInputSet = value;
		}

		public LicenseClient()
		{
			// The argument is a string the string decoder returns for an integer computed from two
			// constants; the returned handle is stored and passed to every later handle-taking
			// call.
			this.licenseHandle = CreateLicenseObject(StringTable.StringDecoder.G5wsoQCN9T(-1858883655 >> 3 ^ -232362799));
		}

		/// <summary>
		/// Runs when the garbage collector finalizes the client, so the native object lives until
		/// then; the zero check skips DestroyLicenseObject when creation gave back no handle.
		/// </summary>
		~LicenseClient()
		{
			if (this.licenseHandle != System.IntPtr.Zero)
			{
				DestroyLicenseObject(this.licenseHandle);
			}
		}

		/// <summary>
		/// Returns true when the native read fails, not when it succeeds, and sets LicenseFailed in
		/// that case. Optional input counts as set only if it has a non-whitespace character, so "
		/// " is treated like null by IsOptionalInputSet yet is still passed to ReadLicense as
		/// given.
		/// </summary>
		public bool ValidateLicense(string licensePath, string product, string optionalInput, string extraInput)
		{
			SetOptionalInputSet(!string.IsNullOrWhiteSpace(optionalInput));
			// The flag is recorded before the native call, so it reflects this call's input even
			// when the read fails.
			if (!ReadLicense(this.licenseHandle, licensePath, product, optionalInput, extraInput))
			{
				this.LicenseFailed = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same inverted result as ValidateLicense: true means LoadLicense failed. licenseData must
		/// not be null because its Length is read; optionalData and extraData may be null and are
		/// then passed with length 0. Only null is tested for the flag, so an empty optionalData
		/// array (length 0) still makes IsOptionalInputSet true.
		/// </summary>
		public bool LoadLicenseData(string product, byte[] licenseData, byte[] optionalData, byte[] extraData)
		{
			var w = 0;
			var x = 0;
			SetOptionalInputSet(optionalData != null);
			if (optionalData != null)
			{
				w = optionalData.Length;
			}
			if (extraData != null)
			{
				x = extraData.Length;
			}
			// For example, optionalData of 16 bytes and extraData null passes w = 16 and x = 0.
			if (!LoadLicense(this.licenseHandle, product, licenseData, licenseData.Length, optionalData, w, extraData, x))
			{
				this.LicenseFailed = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each single-string getter follows this shape: value starts as "", a 32-character buffer
		/// is passed with size 32, and text is copied out only on status 0, so a failed call leaves
		/// "" and returns the nonzero code unchanged. Keep the capacity and the size argument equal
		/// when changing either.
		/// </summary>
		public int TryGetProductName(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetProductName(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetMarket(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetMarket(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetBundle(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetBundle(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetSalesStatus(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetSalesStatus(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetLicenseTimeout(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetLicenseTimeout(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		/// <summary>
		/// The caller's bool goes in as is and comes back with whatever the native call wrote;
		/// unlike the string getters nothing resets it on failure, so it is meaningful only when
		/// the returned status is checked.
		/// </summary>
		public int TryGetDemoStatus(ref bool value)
		{
			return GetDemoStatus(this.licenseHandle, ref value);
		}

		public int TryGetLoanerStatus(ref bool value)
		{
			return GetLoanerStatus(this.licenseHandle, ref value);
		}

		public int TryGetLicenseRenewalMode(ref bool value)
		{
			return GetLicenseRenewalMode(this.licenseHandle, ref value);
		}

		public int TryGetPreSaleCustomerMessageStatus(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetPreSaleCustomerMessageStatus(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetCustomer(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetCustomer(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetFtaDate(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetFTADate(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		/// <summary>
		/// mode and info start at 0 and "" and take the native results from locals only on status
		/// 0, so a failed call never exposes partial output.
		/// </summary>
		public int TryGetVcsDevMode(out int mode, out string info)
		{
			var i = 0;
			var sb = new System.Text.StringBuilder(32);
			mode = 0;
			info = "";
			var r = GetVCSDevMode(this.licenseHandle, ref i, sb, 32);
			if (r == 0)
			{
				mode = i;
				info = sb.ToString();
			}
			return r;
		}

		/// <summary>
		/// Same shape as TryGetVcsDevMode with a bool flag; enabled stays false on any nonzero
		/// status.
		/// </summary>
		public int TryGetM1DevMode(out bool enabled, out string info)
		{
			var b = false;
			var sb = new System.Text.StringBuilder(32);
			enabled = false;
			info = "";
			var r = GetM1DevMode(this.licenseHandle, ref b, sb, 32);
			if (r == 0)
			{
				enabled = b;
				info = sb.ToString();
			}
			return r;
		}

		public int TryGetLaptopDevMode(out bool enabled, out string info)
		{
			var b = false;
			var sb = new System.Text.StringBuilder(32);
			enabled = false;
			info = "";
			var r = GetLaptopDevMode(this.licenseHandle, ref b, sb, 32);
			if (r == 0)
			{
				enabled = b;
				info = sb.ToString();
			}
			return r;
		}

		public int TryGetPlatform(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetPlatform(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetBundleRelease(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetBundleRelease(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetBundleVersion(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetBundleVersion(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetMinimumMediaSize(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetMinimumMediaSize(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		public int TryGetLanguage(out string value)
		{
			var sb = new System.Text.StringBuilder(32);
			value = "";
			var r = GetLanguage(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		/// <summary>
		/// enabled stays false unless the call returns 0, so a failed lookup looks like a disabled
		/// option unless the status is read.
		/// </summary>
		public int TryGetOptionStatus(string option, out bool enabled)
		{
			var b = false;
			enabled = false;
			var r = GetOptionStatus(this.licenseHandle, option, ref b);
			if (r == 0)
			{
				enabled = b;
			}
			return r;
		}

		public int TryGetNotPaidInFullMessageStatus(ref bool value)
		{
			return GetDisplayNotPaidInFullMessageStatus(this.licenseHandle, ref value);
		}

		public int TryGetSubsExpiredMessageStatus(ref bool value)
		{
			return GetDisplaySubsExpiredMessageStatus(this.licenseHandle, ref value);
		}

		/// <summary>
		/// Calls a native function that takes no handle, so the result does not depend on which
		/// license this instance has loaded.
		/// </summary>
		public bool CheckProductSupported(string product, string platform)
		{
			return IsProductSupported(product, platform);
		}

		/// <summary>
		/// Uses a 256-character buffer since the result can list several products; the handle is
		/// not passed, so no license needs to be loaded.
		/// </summary>
		public int TryGetSupportedProducts(string platform, out string products)
		{
			var sb = new System.Text.StringBuilder(256);
			products = "";
			var r = GetSupportedProducts(platform, sb, 256);
			if (r == 0)
			{
				products = sb.ToString();
			}
			return r;
		}

		public int TryGetCurrentBundleFree(ref bool value)
		{
			return IsCurrentBundleFree(this.licenseHandle, ref value);
		}

		/// <summary>
		/// The option list gets a 1024-character buffer with a matching size argument; like
		/// TryGetSupportedProducts it does not use the handle.
		/// </summary>
		public int TryGetOptionsList(string product, string version, out string options)
		{
			var sb = new System.Text.StringBuilder(1024);
			options = "";
			var r = GetOptionsList(product, version, sb, 1024);
			if (r == 0)
			{
				options = sb.ToString();
			}
			return r;
		}

		public int TryGetBundleSaleDate(out string value)
		{
			value = string.Empty;
			var sb = new System.Text.StringBuilder(32);
			var r = GetBundleSaleDate(this.licenseHandle, sb, 32);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		/// <summary>
		/// Uses a 50-character buffer instead of 32, with the size argument kept equal to the
		/// capacity.
		/// </summary>
		public int TryGetBundleUpgradeFromVersion(out string value)
		{
			value = string.Empty;
			var sb = new System.Text.StringBuilder(50);
			var r = GetBundleUpgradeFromVersion(this.licenseHandle, sb, 50);
			if (r == 0)
			{
				value = sb.ToString();
			}
			return r;
		}

		/// <summary>
		/// Overwritten by both loaders on every call, so it describes only the latest load attempt.
		/// </summary>
		private bool optionalInputSet;

		/// <summary>
		/// Set to true by either loader on failure; nothing in this class sets it back to false, so
		/// one failure stays recorded after a later successful load.
		/// </summary>
		public bool LicenseFailed;

		/// <summary>
		/// Native object handle returned by CreateLicenseObject, owned by this instance and
		/// destroyed only in the finalizer.
		/// </summary>
		private nint licenseHandle;
	}
}
