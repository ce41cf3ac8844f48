/*
 * Drives the check, download, license activation and install cycle for one connected device
 * against an upgrade server. CheckForUpdates runs CheckEligibility on a delegate thread.
 * CheckEligibilityCompleteCB then turns the UpgradeInfoEx answer into a failed or check-complete
 * event, and may first fetch a service release list that WebCtrl_dlStringComplete filters with
 * IsValidUpdate. ApplyUpdate hands an image payload to OusInfo or runs ApplyContentsUpdate in the
 * background, which activates a license, copies a legacy or integrated package onto the device
 * drive and reports progress from 0 to 100. m_upgradeEx, State, Update and UpdateEx are shared
 * across these threads, and each step reads what the one before stored, so a check must precede
 * apply or activation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SOD.Common;
using TALTANOR.Common;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Update.Interface;
using TALTANOR.Update.TALTANORProxyWebService;
using TALTANOR.Update.Properties;
namespace TALTANOR.Update
{
	/// <summary>
	/// Extends Updater, which supplies State, Update, UpdateEx, FireApplyStatusChanged and the
	/// event members overridden here.
	/// </summary>
	public class DeviceUpdater : Updater
	{
		/// <summary>
		/// Device being updated. Its drive letter is the root for every file written, and its DID,
		/// version and license drive validation and server calls.
		/// </summary>
		protected IDevice m_device;

		/// <summary>
		/// Set by the constructor and by the UpdateMechanismType setter. upgradeMgr is built once
		/// from the constructor value, so a later set does not change it.
		/// </summary>
		private UpdateMechanismTypes enumUpdateMechanismType;

		/// <summary>
		/// Passed to GetDeviceStatus as its manual-request flag.
		/// </summary>
		private bool blnIsManualRequest;

		/// <summary>
		/// Last percentage sent through FireApplyStatusChanged. Every progress handler compares
		/// against it, so a repeated value raises no status and no DoEvents call.
		/// </summary>
		private int ProgressAmount;

		/// <summary>
		/// Server client used for the ping, device status, license activation and status reporting.
		/// It is created once per updater.
		/// </summary>
		private UpgradeManager upgradeMgr;

		/// <summary>
		/// Latest server answer, shared by the eligibility check, the service list callback,
		/// activation and install. Most paths replace it outright rather than edit it.
		/// </summary>
		private UpgradeInfoEx m_upgradeEx;

		/// <summary>
		/// Per-apply extraction folder for legacy packages. Once ApplyContentsUpdate sets it, it
		/// always ends in a directory separator.
		/// </summary>
		private string mWorkFolder = string.Empty;

		/// <summary>
		/// Prefix and suffix placed around the percentage in progress text. Both are read once, at
		/// construction.
		/// </summary>
		private readonly string mText_UpdatingDevice_Part1 = TALTANOR.Update.Properties.Update_Resources.Text_UpdatingDevice_Part1;

		private readonly string mText_UpdatingDevice_Part2 = TALTANOR.Update.Properties.Update_Resources.Text_UpdatingDevice_Part2;

		public bool IsManualRequest
		{
			get
			{
				return blnIsManualRequest;
			}
			set
			{
				blnIsManualRequest = value;
			}
		}

		public UpdateMechanismTypes UpdateMechanismType
		{
			set
			{
				enumUpdateMechanismType = value;
			}
		}

		/// <summary>
		/// Public add and remove forward to the protected backing events, which the methods below
		/// raise.
		/// </summary>
		public override event EventHandler<UpdateEventArgs.ApplyUpdateBeginEventArgs> UpdateApplyBegin
		{
			add
			{
				m_updateApplyBegin += value;
			}
			remove
			{
				m_updateApplyBegin -= value;
			}
		}

		public override event EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> UpdateApplyComplete
		{
			add
			{
				m_updateApplyComplete += value;
			}
			remove
			{
				m_updateApplyComplete -= value;
			}
		}

		/// <summary>
		/// Backing events. Several are raised from delegate completion threads rather than the
		/// caller's thread.
		/// </summary>
		protected override event EventHandler<UpdateEventArgs.CheckUpdatesCompleteEventArgs> m_updateCheckComplete;

		protected override event EventHandler<UpdateEventArgs.GetUpdateCompleteEventArgs> m_updateGetComplete;

		protected override event EventHandler<UpdateEventArgs.ApplyUpdateBeginEventArgs> m_updateApplyBegin;

		protected override event EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> m_updateApplyComplete;

		protected override event EventHandler<UpdateEventArgs.UpdateFailedEventArgs> m_updateFailed;

		/// <summary>
		/// The UpgradeManager receives the build platform, the mechanism type's enum name and the
		/// market. The base receives the version URI.
		/// </summary>
		public DeviceUpdater(IDevice device, string verUriString, UpdateMechanismTypes updatetype)
			: base(verUriString)
		{
			m_device = device;
			enumUpdateMechanismType = updatetype;
			this.upgradeMgr = new UpgradeManager(BuildInfo.GetAppBuildPlatform(), updatetype.ToString(), TALTANOR.Common.CommonResources.Market);
		}

		/// <summary>
		/// Image payloads run OusInfo.DoOUS synchronously on the caller's thread. Every other
		/// payload first shows a blocking power warning, records the update and returns at once,
		/// while ApplyContentsUpdate runs on a delegate thread.
		/// </summary>
		public override void ApplyUpdate(IUpdate update)
		{
			TALTANOR.Common.Logger.WriteLine("DeviceUpdater: ApplyUpdate - Enter");
			if (update.PayloadType == PayloadType.Image)
			{
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: ApplyUpdate - Payload - OUSSub - Enter");
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: ApplyUpdate - Payload - OUSSub - DriveLetter " + m_device.DriveLetter);
				OusInfo.DoOUS(m_device.DriveLetter, update.Uri.ToString(), update.Size.ToString(), update.CountryCode, update.BundleToken);
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: ApplyUpdate - Payload - OUSSub - Exit");
			}
			else
			{
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: ApplyUpdate - Give Power Warning");
				MessageBox.Show(TALTANOR.Update.Properties.Update_Resources.Text_App_WillBeProgrammed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: ApplyUpdate - ApplyContentsUpdateDelegate");
				// Update and State must be set before BeginInvoke, because the background method
				// reads Update.FullPath and the completion event derives success from State.
				Update = update;
				State = UpdateState.CheckingOrDownloading;
				// Passing this as the argument makes e and this the same instance inside
				// ApplyContentsUpdate.
				new ApplyContentsUpdateDelegate(ApplyContentsUpdate).BeginInvoke(this, ApplyContentsUpdateAsyncCB, null);
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: ApplyUpdate - Exit");
			}
		}

		/// <summary>
		/// Runs on the delegate's completion thread, and EndInvoke rethrows here any exception from
		/// ApplyContentsUpdate, such as the NotSupportedException. A false result, meaning no
		/// upgrade kind was required or InitDeviceInfo threw, is shown through DisplayError with
		/// the serial-number error text.
		/// </summary>
		private void ApplyContentsUpdateAsyncCB(IAsyncResult e)
		{
			bool flag = ((ApplyContentsUpdateDelegate)((AsyncResult)e).AsyncDelegate).EndInvoke(e);
			if (!flag)
			{
				DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_ReadingSerialNumberError);
			}
		}

		/// <summary>
		/// Locks the app through ApplyUpdateBegin, installs an integrated or legacy package, and
		/// raises ApplyUpdateComplete with success derived from State. It then resets State and
		/// reloads device info. It returns true only when a full or service upgrade was required
		/// and InitDeviceInfo succeeded. Failures inside the install steps go through DisplayError
		/// and set State to Failed; they do not return false.
		/// </summary>
		private bool ApplyContentsUpdate(DeviceUpdater e)
		{
			if (TALTANOR.Common.DeviceSettings.IsMicroscanDevice(e.Type))
			{
				throw new NotSupportedException("Microscan is no longer supported.");
			}
			// Copying the event into a local before the null check means a concurrent unsubscribe
			// cannot null it between the test and the call.
			EventHandler<UpdateEventArgs.ApplyUpdateBeginEventArgs> updateApplyBegin = e.m_updateApplyBegin;
			if (updateApplyBegin != null)
			{
				updateApplyBegin(e, new UpdateEventArgs.ApplyUpdateBeginEventArgs
				{
					LockApp = true
				});
			}
			// Nothing is installed unless the server asked for a full or service upgrade;
			// otherwise the method falls through to return false.
			if (e.UpdateEx.RequireFullUpgrade || e.UpdateEx.RequireServiceUpgrade)
			{
				if (LicenseFiles.IsIntegratedBuildPackage(e.Update.FullPath))
				{
					TALTANOR.Common.Logger.WriteLine("Processing integrated build package.");
					// Integrated packages unpack under LocalApplicationData\TALTANOR_Temp. The
					// pre-install step deletes this folder in its finally, so ExtractPackageToTemp
					// creates it again before extracting.
					string tempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TALTANOR_Temp");
					FileSystemHelper.DirectoryCreate(tempFolder, true);
					FileSystemHelper.SetFileAttributes(tempFolder, FileAttributes.Normal);
					ProcessIntegrateBuildPreInstall(e.Update.FullPath, tempFolder, m_device.DriveLetter);
					ProcessIntegratedBuildPackage(e.Update.FullPath, tempFolder, m_device.DriveLetter);
				}
				else
				{
					TALTANOR.Common.Logger.WriteLine("Processing legacy build package.");
					if (e.UpdateEx.RequireFullUpgrade || e.UpdateEx.RequireServiceUpgrade)
					{
						if (TALTANOR.Update.Properties.Update_Resources.Text_ExtractingFiles == null)
						{
							TALTANOR.Common.Logger.WriteLine("Text_ExtractionFiles is not translated");
						}
						FireApplyStatusChanged(TALTANOR.Update.Properties.Update_Resources.Text_ExtractingFiles, "Text_ExtractingFiles");
						// The folder name joins hours, minutes and milliseconds without
						// separators. For example, 14:05 with 37 ms gives tmp14537.
						string text = "tmp" + DateTime.Now.TimeOfDay.Hours + DateTime.Now.TimeOfDay.Minutes + DateTime.Now.TimeOfDay.Milliseconds;
						string workFolder = Updater.GetWorkFolder();
						// Clears earlier extraction folders one level deep. Files are made
						// writable and deleted, then each emptied subfolder is removed. Any
						// exception, such as a subfolder that still holds folders, stops the
						// cleanup and is ignored.
						try
						{
							DirectoryInfo directoryInfo = new DirectoryInfo(workFolder);
							DirectoryInfo[] directories = directoryInfo.GetDirectories();
							foreach (DirectoryInfo directoryInfo2 in directories)
							{
								FileInfo[] files = directoryInfo2.GetFiles();
								foreach (FileInfo fileInfo in files)
								{
									File.SetAttributes(fileInfo.FullName, FileAttributes.Normal);
									File.Delete(fileInfo.FullName);
								}
								Directory.Delete(directoryInfo2.FullName);
							}
						}
						catch (Exception ex)
						{
							ex.Message.ToString();
						}
						string text2 = Path.Combine(workFolder, text);
						text2 = Path.GetFullPath(text2);
						// The trailing separator lets later code resolve names such as
						// ..\packageTemp relative to this folder. Because e is this, the next line
						// creates the same folder.
						e.mWorkFolder = text2 + Path.DirectorySeparatorChar;
						Directory.CreateDirectory(mWorkFolder);
						// Unzips the download into the work folder. UpdateContentsOntoDevice then
						// activates the license and copies the inner package onto the device.
						ExtractDownloadPackage(e.Update.FullPath);
						UpdateContentsOntoDevice();
					}
				}
				EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> updateApplyComplete = m_updateApplyComplete;
				if (updateApplyComplete != null)
				{
					UpdateEventArgs.ApplyUpdateCompleteEventArgs applyUpdateCompleteEventArgs = new UpdateEventArgs.ApplyUpdateCompleteEventArgs();
					// Success is read from State, so a failure already recorded by DisplayError or
					// by a missing license during install is reported as unsuccessful.
					applyUpdateCompleteEventArgs.Successful = !(State == UpdateState.Failed);
					applyUpdateCompleteEventArgs.Message = m_upgradeEx.ServerMessage;
					applyUpdateCompleteEventArgs.UpdateEx = m_upgradeEx;
					// For a service upgrade, a fresh service release list is requested.
					// WebCtrl_dlStringComplete unsubscribes itself when the list arrives and
					// refreshes m_upgradeEx.
					if (m_upgradeEx.RequireServiceUpgrade)
					{
						WebCtrl.dlStringComplete += WebCtrl_dlStringComplete;
						WebCtrl.GetAsString(m_upgradeEx.SRUrl, false);
					}
					updateApplyComplete(this, applyUpdateCompleteEventArgs);
				}
				// State returns to Ready even after a failed install, so the updater can be used
				// again.
				State = UpdateState.Ready;
				try
				{
					// Reloads device information from the updated drive. An exception here makes
					// the method return false.
					m_device.InitDeviceInfo();
					return true;
				}
				catch
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Asks the server to check activation for the current UpdateEx, using the device serial
		/// and the license files read from the device drive.
		/// </summary>
		private UpgradeInfoEx CheckLicenseActivation(DeviceUpdater e)
		{
			UpgradeInfoEx upgradeInfoEx = (UpgradeInfoEx)e.UpdateEx;
			LicenseFiles licFiles = new LicenseFiles(m_device.DriveLetter);
			return upgradeMgr.CheckLicenseActivation(upgradeInfoEx, m_device.DeviceSerial, licFiles);
		}

		/// <summary>
		/// Reports the finished action (UPGRADE or SR) to the server. When the update's DID passes
		/// IsDID, the extracted DID and its platform are sent; otherwise the raw DID is sent with
		/// an empty platform.
		/// </summary>
		private void UpdateStatusforUpgrade(DeviceUpdater e, IUpdate update, string actionType)
		{
			UpgradeInfoEx upgradeInfoEx = (UpgradeInfoEx)e.UpdateEx;
			string did = update.DID;
			string platform = string.Empty;
			if (Dortatro.Diagnostics.Products.CLI.LicenseHelpers.IsDID(update.DID))
			{
				did = Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetExtractedDID(update.DID);
				platform = Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetPlatform(update.DID);
			}
			upgradeMgr.UpdateStatus(m_device.DeviceSerial, platform, upgradeInfoEx.DidStartWith, did, actionType);
		}

		public override void Cancel()
		{
			base.Cancel();
		}

		/// <summary>
		/// The device name serves as the updater type, both for the server ping and for picking
		/// service releases out of the configuration.
		/// </summary>
		public override string Type
		{
			get
			{
				return m_device.Name;
			}
		}

		public override IDevice UpdateDevice
		{
			get
			{
				return m_device;
			}
		}

		/// <summary>
		/// Each read returns a new predicate bound to this device. It is used to filter the service
		/// release list.
		/// </summary>
		public override Predicate<IUpdate> ValidUpdatePredicate
		{
			get
			{
				return new Predicate<IUpdate>(IsValidUpdate);
			}
		}

		/// <summary>
		/// An update qualifies only for the device's market. If it carries a target list, DID
		/// membership alone decides. Otherwise platforms must match case-insensitively, major and
		/// minor must be equal, and the update must be strictly newer: device 5.2.1 accepts 5.2.3
		/// but rejects 5.2.1 and 5.3.0.
		/// </summary>
		private bool IsValidUpdate(IUpdate update)
		{
			string market = Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetMarket(m_device.DID);
			if (update.CountryCode != market)
			{
				return false;
			}
			if (update.Targets != null)
			{
				return update.Targets.Contains(m_device.DID);
			}
			string devicePlatform = Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetPlatform(m_device.DID).ToLower();
			string updatePlatform = Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetPlatform(update.DID).ToLower();
			if (devicePlatform != updatePlatform)
			{
				return false;
			}
			if (m_device.Version.Major != update.Version.Major || m_device.Version.Minor != update.Version.Minor)
			{
				return false;
			}
			return update.Version > m_device.Version;
		}

		/// <summary>
		/// Tries a plain extraction, then retries once with a password. If both attempts fail, the
		/// error is shown, State becomes Failed and the downloaded package is deleted. No exception
		/// escapes, so the caller still continues to UpdateContentsOntoDevice.
		/// </summary>
		private void ExtractDownloadPackage(string packagePath)
		{
			try
			{
				ZipLibrary.ExtractArchive(packagePath, mWorkFolder, null, null, default(OverwriteMethod), false);
			}
			catch (Exception firstError)
			{
				try
				{
					TALTANOR.Common.Logger.WriteLine(string.Format("ExtractDownloadPackage() package \"{0}\" threw exception on first attempt: {1}", packagePath, firstError.Message));
					ZipLibrary.ExtractArchive(packagePath, mWorkFolder, "ARCHIVE_PASSWORD_PLACEHOLDER", null, default(OverwriteMethod), false);
					TALTANOR.Common.Logger.WriteLine("ExtractDownloadPackage() second attempt was a success!");
				}
				catch (Exception secondError)
				{
					TALTANOR.Common.Logger.WriteLine(string.Format("ExtractDownloadPackage() package \"{0}\" threw exception on second attempt: {1}", packagePath, secondError.Message));
					DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_FileCopyError);
					FileSystemHelper.RemoveFile(packagePath);
				}
			}
		}

		/// <summary>
		/// Installs an extracted legacy package. It activates the license from the package and runs
		/// any pre-install script. It unzips package.zip into packageTemp, copies that onto the
		/// drive root, saves the license and reports the action, then applies post-install steps.
		/// An exception shows the copy error and skips the final status and the work folder
		/// removal.
		/// </summary>
		private void UpdateContentsOntoDevice()
		{
			LicenseFiles deviceLicense = new LicenseFiles(m_device.DriveLetter);
			LicenseFiles newLicense = GetActivatedLicense(deviceLicense);
			// Without an activated license nothing is copied. State is Failed, and UpdateEx
			// receives the server answer so listeners can read its message.
			if (newLicense?.License == null)
			{
				State = UpdateState.Failed;
				if (m_upgradeEx != null)
				{
					UpdateEx = m_upgradeEx;
				}
				return;
			}
			// Refers to a packageTemp folder beside the timestamped folder;
			// workFolder\tmp14537\..\packageTemp resolves to workFolder\packageTemp.
			string packageTempFolder = Path.Combine(mWorkFolder, "..\\packageTemp");
			try
			{
				PackageScripts scripts = new PackageScripts(mWorkFolder);
				if (scripts.HasScript(PackageScripts.ScriptStage.PreInstall))
				{
					scripts.RunScript(PackageScripts.ScriptStage.PreInstall, m_device.DriveLetter);
				}
				// These handlers are attached through the helper type names, not this instance.
				// The finally removes them so repeated installs do not stack handlers. Unzipping
				// maps to 0 to 33 percent and copying to 34 to 100.
				ZipLibrary.ArchiveProgressChanged += OnArchiveProgressChanged;
				FileSystemHelper.CopyProgressChanged += OnCopyProgressChanged;
				string packageFile = Path.Combine(mWorkFolder, "package.zip");
				string deviceRoot = m_device.DriveLetter + "\\";
				FileSystemHelper.DirectoryCreate(packageTempFolder, true);
				ZipLibrary.ExtractArchive(packageFile, packageTempFolder, null, null, default(OverwriteMethod), false);
				FileSystemHelper.DirectoryCopy(packageTempFolder, deviceRoot, true, default(OverwriteMethod), true);
				// The license and the server status are written only while State is not Failed. A
				// device whose install failed therefore gets no new license and no UPGRADE or SR
				// report.
				if (State != UpdateState.Failed)
				{
					SaveLicense(newLicense);
					if (UpdateEx.RequireFullUpgrade)
					{
						// A full upgrade reports FullUpdate as UPGRADE. The only other case
						// reaching here, a service upgrade, reports ServiceUpdate as SR.
						UpdateStatusforUpgrade(this, UpdateEx.FullUpdate, "UPGRADE");
					}
					else
					{
						UpdateStatusforUpgrade(this, UpdateEx.ServiceUpdate, "SR");
					}
					// Publishes the activated server answer through UpdateEx.
					UpdateEx = m_upgradeEx;
				}
				// When both LICENSE_INI and PRODUCT_CFG exist on the drive, only LICENSE_INI is
				// removed.
				if (File.Exists(Path.Combine(deviceRoot, LicenseFiles.LicenseFileNames.LICENSE_INI)) && File.Exists(Path.Combine(deviceRoot, LicenseFiles.LicenseFileNames.PRODUCT_CFG)))
				{
					FileSystemHelper.RemoveFile(Path.Combine(deviceRoot, LicenseFiles.LicenseFileNames.LICENSE_INI));
				}
				// A post-install script shipped in the package replaces the built-in folder
				// hiding. Both PackageScripts objects read the same work folder.
				PackageScripts postInstallScripts = new PackageScripts(mWorkFolder);
				if (postInstallScripts.HasScript(PackageScripts.ScriptStage.PostInstall))
				{
					scripts.RunScript(PackageScripts.ScriptStage.PostInstall, m_device.DriveLetter);
				}
				else
				{
					string driveRoot = m_device.DriveLetter + "\\";
					// Without a script, devices matched by IsSMXDevice get their Scanner folder
					// hidden. The device name matched case-insensitively below gets four top-level
					// folders hidden. Folders that do not exist are skipped.
					if (TALTANOR.Common.DeviceSettings.IsSMXDevice(m_device.Name))
					{
						string scannerFolder = Path.Combine(driveRoot, "Scanner");
						if (Directory.Exists(scannerFolder))
						{
							File.SetAttributes(scannerFolder, FileAttributes.Hidden);
						}
					}
					else if (m_device.Name.Equals("SOLUSPRO", StringComparison.InvariantCultureIgnoreCase))
					{
						string[] hiddenFolders = new string[] { "Programs", "Scanner", "Tiburon", "System" };
						foreach (string hiddenFolder in hiddenFolders)
						{
							string folderPath = Path.Combine(driveRoot, hiddenFolder);
							if (Directory.Exists(folderPath))
							{
								File.SetAttributes(folderPath, FileAttributes.Hidden);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TALTANOR.Common.Logger.WriteLine("Unable to update contents onto device. " + ex.Message);
				// Showing the error also sets State to Failed and raises ApplyUpdateComplete with
				// Successful false.
				DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_FileCopyError);
				return;
			}
			finally
			{
				// Runs on every exit, including the early return above, so handlers are detached
				// and packageTemp is removed after errors too.
				FileSystemHelper.CopyProgressChanged -= OnCopyProgressChanged;
				ZipLibrary.ArchiveProgressChanged -= OnArchiveProgressChanged;
				FileSystemHelper.RemoveDirectory(packageTempFolder);
			}
			if (TALTANOR.Update.Properties.Update_Resources.Text_UpdateDone == null)
			{
				TALTANOR.Common.Logger.WriteLine("Text_UpdateDone is not translated");
			}
			FireApplyStatusChanged(TALTANOR.Update.Properties.Update_Resources.Text_UpdateDone, "Text_UpdateDone");
			// The work folder is removed only after a completed copy. Error paths leave it for the
			// cleanup at the start of the next legacy apply.
			FileSystemHelper.RemoveDirectory(mWorkFolder);
		}

		/// <summary>
		/// Activates a license from the device's current license plus the one shipped in the work
		/// folder. An absent or empty device license shows the new-license error, sets State to
		/// Failed and returns null. Otherwise the server answer replaces m_upgradeEx, and its
		/// license bytes and file name are wrapped for saving.
		/// </summary>
		private LicenseFiles GetActivatedLicense(LicenseFiles deviceLicense)
		{
			LicenseFiles packageLicense = new LicenseFiles(mWorkFolder);
			if (deviceLicense?.License == null || deviceLicense.License.Length == 0)
			{
				DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_GetNewLicenseError);
				return null;
			}
			if (TALTANOR.Update.Properties.Update_Resources.Text_Process_License_Activation == null)
			{
				TALTANOR.Common.Logger.WriteLine("Text_Process_License_Activation is not translated");
			}
			m_upgradeEx = upgradeMgr.ActivateLicense(m_device.DeviceSerial, deviceLicense, packageLicense, m_upgradeEx);
			return new LicenseFiles(m_upgradeEx.License, m_upgradeEx.LicenseFileName);
		}

		/// <summary>
		/// Writes the license bytes to the device root under the server's file name, deleting any
		/// existing file first. It then marks the file read-only and hidden and creates the update
		/// markers. It returns false for a null license, a blank name or a failed write. Once the
		/// bytes are written, it returns true even if a later step throws.
		/// </summary>
		private bool SaveLicense(LicenseFiles license)
		{
			bool saved = false;
			if (license?.License != null && !string.IsNullOrWhiteSpace(license.LicenseFileName))
			{
				try
				{
					string licensePath = Path.Combine(m_device.DriveLetter, license.LicenseFileName);
					FileSystemHelper.RemoveFile(licensePath);
					File.WriteAllBytes(licensePath, license.License);
					saved = true;
					File.SetAttributes(licensePath, FileAttributes.ReadOnly | FileAttributes.Hidden);
					CreateUpdateMarkers();
				}
				catch
				{
					TALTANOR.Common.Logger.WriteLine("Unable to write license to device.");
				}
			}
			return saved;
		}

		/// <summary>
		/// Shared failure path. It shows a modal error box, posts the failed status text and sets
		/// State to Failed. It then raises ApplyUpdateComplete with Successful false and no message
		/// or UpdateEx. It is called from delegate threads as well as callbacks.
		/// </summary>
		private void DisplayError(string message)
		{
			MessageBox.Show(null, message, TALTANOR.Update.Properties.Update_Resources.Text_UpdateError_MsgBox, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			FireApplyStatusChanged(TALTANOR.Update.Properties.Update_Resources.Text_UpdateFailed, "Text_UpdateFailed");
			State = UpdateState.Failed;
			EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> updateApplyComplete = m_updateApplyComplete;
			if (updateApplyComplete != null)
			{
				UpdateEventArgs.ApplyUpdateCompleteEventArgs applyUpdateCompleteEventArgs = new UpdateEventArgs.ApplyUpdateCompleteEventArgs();
				applyUpdateCompleteEventArgs.Successful = false;
				updateApplyComplete(this, applyUpdateCompleteEventArgs);
			}
		}

		/// <summary>
		/// Same activation as the overload above, but reads the package license from the given
		/// folder. The integrated path passes its temp folder.
		/// </summary>
		private LicenseFiles GetActivatedLicense(LicenseFiles deviceLicense, string packageFolder)
		{
			LicenseFiles packageLicense = new LicenseFiles(packageFolder);
			if (deviceLicense?.License == null || deviceLicense.License.Length == 0)
			{
				DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_GetNewLicenseError);
				return null;
			}
			m_upgradeEx = upgradeMgr.ActivateLicense(m_device.DeviceSerial, deviceLicense, packageLicense, m_upgradeEx);
			return new LicenseFiles(m_upgradeEx.License, m_upgradeEx.LicenseFileName);
		}

		/// <summary>
		/// Same steps and return rules as SaveLicense; the integrated package path uses this one.
		/// </summary>
		private bool WriteLicense(LicenseFiles license)
		{
			bool written = false;
			if (license?.License != null && !string.IsNullOrWhiteSpace(license.LicenseFileName))
			{
				try
				{
					string licensePath = Path.Combine(m_device.DriveLetter, license.LicenseFileName);
					FileSystemHelper.RemoveFile(licensePath);
					File.WriteAllBytes(licensePath, license.License);
					written = true;
					File.SetAttributes(licensePath, FileAttributes.ReadOnly | FileAttributes.Hidden);
					CreateUpdateMarkers();
				}
				catch
				{
					TALTANOR.Common.Logger.WriteLine("Unable to write license to device.");
				}
			}
			return written;
		}

		/// <summary>
		/// Creates UpdateLI entries at the drive root and under its Scanner\Software folder; drive
		/// E: gives E:\Scanner\Software.
		/// </summary>
		private void CreateUpdateMarkers()
		{
			UpdateLI.Create(UpdateDevice.DriveLetter, false);
			UpdateLI.Create(string.Format("{0}\\Scanner\\Software", UpdateDevice.DriveLetter), false);
		}

		/// <summary>
		/// Prepares the drive for an integrated package, reporting 1, 2, 4 and 5 percent. A nonzero
		/// PreInstallCleanup result triggers a manual cleanup of listed files and folders, and
		/// relocates two settings files from userdata into appdata as read-only hidden files.
		/// Exceptions are shown through DisplayError, and the temp folder is removed either way.
		/// </summary>
		private void ProcessIntegrateBuildPreInstall(string packagePath, string tempFolder, string driveLetter)
		{
			try
			{
				ReportProgress(1);
				FileSystemHelper.DirectoryCreate(tempFolder, true);
				ReportProgress(2);
				int result = BundleExtractor.ExtractorInterface.PreInstallCleanup(packagePath, tempFolder, driveLetter);
				// Waits two seconds after the extractor returns before the drive is touched again.
				Thread.Sleep(2000);
				if (result != 0)
				{
					TALTANOR.Common.Logger.WriteLine("ExtractorInterface return error code during PreInstall: " + result.ToString());
					FileSystemHelper.RemoveFile(Path.Combine(driveLetter, "readme.txt"));
					FileSystemHelper.RemoveFile(Path.Combine(driveLetter, "product.tem"));
					FileSystemHelper.RemoveDirectory(Path.Combine(driveLetter, "next"));
					FileSystemHelper.RemoveDirectory(Path.Combine(driveLetter, "stitch"));
					string appDataFolder = Path.Combine(driveLetter, "appdata");
					string userDataFolder = Path.Combine(driveLetter, "userdata");
					// appdata must exist before its journal.* files are enumerated and deleted and
					// before the two files are moved into it.
					FileSystemHelper.DirectoryCreate(appDataFolder, false);
					foreach (FileInfo journalFile in new DirectoryInfo(appDataFolder).EnumerateFiles("journal.*"))
					{
						journalFile.Delete();
					}
					FileSystemHelper.MoveFile(Path.Combine(userDataFolder, "networks.bin"), Path.Combine(appDataFolder, "networks.bin"));
					FileSystemHelper.SetFileAttributes(Path.Combine(appDataFolder, "networks.bin"), FileAttributes.ReadOnly | FileAttributes.Hidden);
					FileSystemHelper.MoveFile(Path.Combine(userDataFolder, "userpref.ini"), Path.Combine(appDataFolder, "userpref.ini"));
					FileSystemHelper.SetFileAttributes(Path.Combine(appDataFolder, "userpref.ini"), FileAttributes.ReadOnly | FileAttributes.Hidden);
					FileSystemHelper.SetDirectoryAttributes(appDataFolder, FileAttributes.ReadOnly | FileAttributes.Hidden);
					TALTANOR.Common.Logger.WriteLine("PreInstall files and directories cleaned up successfully.");
				}
				ReportProgress(4);
			}
			catch (Exception ex)
			{
				TALTANOR.Common.Logger.WriteLine("ExtractPackagePreInstall threw exception: " + ex.Message);
				DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_UpdateError);
			}
			finally
			{
				FileSystemHelper.RemoveDirectory(tempFolder);
			}
			ReportProgress(5);
		}

		/// <summary>
		/// Extracts the integrated package to the temp folder and activates the license from it. It
		/// copies everything onto the drive, with copy progress mapped to 34 to 100, then writes
		/// the license and reports the action as the legacy path does. Extraction errors thrown by
		/// ExtractPackageToTemp are shown as a copy error, and the temp folder is removed on every
		/// exit.
		/// </summary>
		private void ProcessIntegratedBuildPackage(string packagePath, string tempFolder, string driveLetter)
		{
			try
			{
				ExtractPackageToTemp(packagePath, tempFolder);
				LicenseFiles deviceLicense = new LicenseFiles(driveLetter);
				LicenseFiles newLicense = GetActivatedLicense(deviceLicense, tempFolder);
				// As in the legacy path, a missing license ends the install before any file is
				// copied.
				if (newLicense?.License == null)
				{
					State = UpdateState.Failed;
					if (m_upgradeEx != null)
					{
						UpdateEx = m_upgradeEx;
					}
					return;
				}
				FileSystemHelper.CopyProgressChanged += OnCopyProgressChanged;
				FileSystemHelper.DirectoryCopy(tempFolder, driveLetter, true, default(OverwriteMethod), true);
				if (State != UpdateState.Failed)
				{
					WriteLicense(newLicense);
					if (UpdateEx.RequireFullUpgrade)
					{
						UpdateStatusforUpgrade(this, UpdateEx.FullUpdate, "UPGRADE");
					}
					else
					{
						UpdateStatusforUpgrade(this, UpdateEx.ServiceUpdate, "SR");
					}
					UpdateEx = m_upgradeEx;
				}
				if (File.Exists(Path.Combine(driveLetter, LicenseFiles.LicenseFileNames.LICENSE_INI)) && File.Exists(Path.Combine(driveLetter, LicenseFiles.LicenseFileNames.PRODUCT_CFG)))
				{
					FileSystemHelper.RemoveFile(Path.Combine(driveLetter, LicenseFiles.LicenseFileNames.LICENSE_INI));
				}
				// Forces 100 percent even if the copy handler's last value was lower.
				ReportProgress(100);
			}
			catch (Exception ex)
			{
				TALTANOR.Common.Logger.WriteLine("Unable to update contents onto device. " + ex.Message);
				DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_FileCopyError);
				return;
			}
			finally
			{
				FileSystemHelper.CopyProgressChanged -= OnCopyProgressChanged;
				FileSystemHelper.RemoveDirectory(tempFolder);
			}
			FireApplyStatusChanged(TALTANOR.Update.Properties.Update_Resources.Text_UpdateDone, "Text_UpdateDone");
		}

		/// <summary>
		/// OnExtractorProgress maps extraction progress into 5 to 33 percent. After a zero result,
		/// any top-level folder whose name starts with 3- triggers another try, up to five retries.
		/// A nonzero extractor result throws.
		/// </summary>
		public void ExtractPackageToTemp(string sourceZipFilePath, string tempFolder)
		{
			int attempt = 0;
			FileSystemHelper.DirectoryCreate(tempFolder, true);
			FileSystemHelper.SetDirectoryAttributes(tempFolder, FileAttributes.Normal);
			int result = BundleExtractor.ExtractorInterface.ExtractPackagesFromZipWithProgress(sourceZipFilePath, tempFolder, OnExtractorProgress);
			Thread.Sleep(2000);
			DirectoryInfo[] directories = new DirectoryInfo(tempFolder).GetDirectories();
			// If the first run and all five retries still leave a 3- folder, attempt reaches 6,
			// result is set to 1, and the loop exits into the exception below.
			while (result == 0 && directories.Any(directory => directory.Name.StartsWith("3-")))
			{
				attempt++;
				if (attempt <= 5)
				{
					TALTANOR.Common.Logger.WriteLine(string.Format("TALTANOR.Update: Attempt #{0} failed when extracting the zip package {1}. Trying again...", attempt, sourceZipFilePath));
					FileSystemHelper.DirectoryCreate(tempFolder, true);
					FileSystemHelper.SetDirectoryAttributes(tempFolder, FileAttributes.Normal);
					result = BundleExtractor.ExtractorInterface.ExtractPackagesFromZipWithProgress(sourceZipFilePath, tempFolder, OnExtractorProgress);
					Thread.Sleep(2000);
					directories = new DirectoryInfo(tempFolder).GetDirectories();
				}
				else
				{
					result = 1;
				}
			}
			if (result != 0)
			{
				throw new Exception("ExtractorInterface return error code during ExtractPackagesFromZip: " + result.ToString());
			}
		}

		/// <summary>
		/// Maps zip progress into 0 to 33 percent: 60 gives 20, and 100 gives 33. DoEvents pumps
		/// pending window messages on the calling thread.
		/// </summary>
		private void OnArchiveProgressChanged(object sender, ZipLibrary.ArchiveProgressEventArgs e)
		{
			int progress = e.ProgressPercentage / 3;
			if (progress > 33)
			{
				progress = 33;
			}
			if (progress != ProgressAmount)
			{
				string status = TALTANOR.Update.Properties.Update_Resources.Text_UpdatingDevice_Part1 + progress.ToString() + TALTANOR.Update.Properties.Update_Resources.Text_UpdatingDevice_Part2;
				FireApplyStatusChanged(status, "Text_UpdatingDevice");
				ProgressAmount = progress;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Maps copy progress into 34 to 100: 0 gives 34, 50 gives 67, and 100 gives 100. Copying
		/// therefore always reads above any unzip value.
		/// </summary>
		private void OnCopyProgressChanged(object sender, FileSystemHelper.CopyProgressEventArgs e)
		{
			int progress = e.ProgressPercentage * 2 / 3 + 34;
			if (progress > 100)
			{
				progress = 100;
			}
			if (progress != ProgressAmount)
			{
				string status = TALTANOR.Update.Properties.Update_Resources.Text_UpdatingDevice_Part1 + progress.ToString() + TALTANOR.Update.Properties.Update_Resources.Text_UpdatingDevice_Part2;
				FireApplyStatusChanged(status, "Text_UpdatingDevice");
				ProgressAmount = progress;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Maps extractor progress into 5 to 33 with integer division: 0 gives 5, 50 gives 19, and
		/// 100 gives 33.
		/// </summary>
		private void OnExtractorProgress(int percent)
		{
			int progress = percent * 28 / 100 + 5;
			if (progress > 33)
			{
				progress = 33;
			}
			ReportProgress(progress);
		}

		/// <summary>
		/// Builds the status text, but sends it and updates ProgressAmount only when the percentage
		/// changed.
		/// </summary>
		private void ReportProgress(int percent)
		{
			string status = mText_UpdatingDevice_Part1 + percent.ToString() + mText_UpdatingDevice_Part2;
			if (percent != ProgressAmount)
			{
				FireApplyStatusChanged(status, "Text_UpdatingDevice");
				ProgressAmount = percent;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Long serial string for the device, or null when the helper throws. CheckForUpdates
		/// passes it to CheckEligibility.
		/// </summary>
		private string SerialNumber
		{
			get
			{
				try
				{
					return Dortatro.Diagnostics.Products.CLI.LicenseHelpers.GetLongSerialString(m_device.DeviceSerial);
				}
				catch
				{
				}
				return null;
			}
		}

		/// <summary>
		/// Returns immediately. CheckEligibility runs on a delegate thread, and
		/// CheckEligibilityCompleteCB raises the outcome.
		/// </summary>
		public override void CheckForUpdates(bool ousChk, bool ousDRChk)
		{
			TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check For Updates - Enter");
			State = UpdateState.CheckingForUpdate;
			TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check For Updates - Call Check Device Upgrade Eligibility");
			new CheckDeviceUpgradeEligibilityDelegate(CheckEligibility).BeginInvoke(SerialNumber, ousChk, ousDRChk, CheckEligibilityCompleteCB, null);
		}

		/// <summary>
		/// Builds the UpgradeInfoEx that drives the rest of the cycle. A ping decides whether
		/// updates are allowed. If allowed, the device's license files go to GetDeviceStatus,
		/// free-space, nag and subscription data are added, and a license the server requires is
		/// saved at once. Every failure comes back as Error on the returned object instead of an
		/// exception.
		/// </summary>
		private UpgradeInfoEx CheckEligibility(string serial, bool ousChk, bool ousDRChk)
		{
			TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Enter");
			// Reset for each check, so no Error or flag from an earlier check carries into this
			// one.
			m_upgradeEx = new UpgradeInfoEx();
			TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Build Device Check Response");
			DeviceCheckResponse deviceCheckResponse = new DeviceCheckResponse();
			try
			{
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Device Ping");
				deviceCheckResponse = upgradeMgr.GetPingResult(m_device.License.Market, Type);
			}
			catch (Exception ex)
			{
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Device Ping threw exception [" + ex.ToString() + "]");
				// An exception during the ping counts as not allowed, so the check ends in the
				// not-allowed branch below.
				deviceCheckResponse.AllowUpdate = false;
			}
			if (deviceCheckResponse == null)
			{
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - ERROR: Null response from device ping.");
				m_upgradeEx.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_WS_Server_Error);
				return m_upgradeEx;
			}
			if (deviceCheckResponse.AllowUpdate)
			{
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - passed Ping() and allow to continue...");
				m_upgradeEx = new UpgradeInfoEx();
				m_upgradeEx.DidStartWith = m_device.License.Build_DID;
				try
				{
					TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - Get License Files");
					LicenseFiles licFiles = new LicenseFiles(m_device.DriveLetter);
					if (licFiles == null || licFiles.License == null)
					{
						TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - ERROR: No License Files");
						m_upgradeEx.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_NoLicenseFileError);
						return m_upgradeEx;
					}
					TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - Get Device Status");
					m_upgradeEx = upgradeMgr.GetDeviceStatus(m_device.DeviceSerial, licFiles, m_device.License.Build_DID, IsManualRequest);
					if (m_upgradeEx == null)
					{
						TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - ERROR: Web service Error");
						m_upgradeEx = new UpgradeInfoEx();
						m_upgradeEx.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_WS_Server_Error);
					}
					else
					{
						if (m_upgradeEx != null)
						{
							m_upgradeEx.DeviceHasEnoughFreeSpace = m_device.HasEnoughFreeSpace;
							if (!m_upgradeEx.DeviceHasEnoughFreeSpace)
							{
								// Threshold converted to gigabytes with one decimal; 2500 MB gives
								// 2.5.
								m_upgradeEx.DeviceFreeSpaceThresholdGB = (m_device.FreeSpaceThresholdMB / 1000f).ToString("0.0");
							}
							m_upgradeEx.IsNag = new bool?(m_device.License.SaleStatus == Dortatro.Diagnostics.Products.CLI.SaleStatus.Nag_Subscription);
						}
						TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - Get Subscription status");
						m_device.SubscriptionStatus = m_upgradeEx.SubscriptionStatus;
						// A license sent by the server is written to the device before any upgrade
						// decision. If the write fails, the check ends with the no-license error.
						if (m_upgradeEx.RequireLicenseUpdate)
						{
							TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - Require License Update");
							if (!SaveLicense(new LicenseFiles(m_upgradeEx.License, m_upgradeEx.LicenseFileName)))
							{
								TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - License Update Failed to Save");
								m_upgradeEx.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_NoLicenseFileError);
								return m_upgradeEx;
							}
						}
						if (m_upgradeEx.RequireFullUpgrade)
						{
							TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - Require Full Upgrade");
							return m_upgradeEx;
						}
						if (m_upgradeEx.RequireServiceUpgrade)
						{
							TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Check Device Status - Require Service Upgrade");
							// Removing before adding leaves exactly one subscription when checks
							// repeat. The list itself is requested later, by the completion
							// callback, activation or apply.
							WebCtrl.dlStringComplete -= WebCtrl_dlStringComplete;
							WebCtrl.dlStringComplete += WebCtrl_dlStringComplete;
							return m_upgradeEx;
						}
					}
				}
				catch (Exception ex2)
				{
					TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Threw Exception [" + ex2.ToString() + "]");
					m_upgradeEx.Error = ex2;
				}
			}
			else
			{
				// Not allowed and no server message: an existing license yields the server error,
				// a missing one the no-license error. With a message, it becomes both
				// ServerMessage and the Error text.
				if (string.IsNullOrEmpty(deviceCheckResponse.Message))
				{
					if (m_device.License != null)
					{
						TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Update Not Allowed - Server Error");
						m_upgradeEx.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_WS_Server_Error);
					}
					else
					{
						TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Update Not Allowed - No License Found");
						m_upgradeEx.ServerMessage = string.Empty;
						m_upgradeEx.Error = new InvalidOperationException(TALTANOR.Update.Properties.Update_Resources.Text_NoLicenseFileError);
					}
				}
				else
				{
					TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Update Not Allowed - Response = " + deviceCheckResponse.Message);
					m_upgradeEx.ServerMessage = deviceCheckResponse.Message;
					m_upgradeEx.Error = new InvalidOperationException(deviceCheckResponse.Message);
				}
				return m_upgradeEx;
			}
			TALTANOR.Common.Logger.WriteLine("DeviceUpdater: Check Device Upgrade Eligibility - Exit");
			return m_upgradeEx;
		}

		/// <summary>
		/// Chooses the outcome in priority order. An error or a display-only answer raises
		/// UpdateFailed. Otherwise the first matching case among OUS, registration, full upgrade,
		/// service upgrade, license update and stop builds the check-complete args, and most also
		/// set Update or State. The finally raises UpdateCheckComplete in every non-error case,
		/// with false when no branch built args or one threw.
		/// </summary>
		private void CheckEligibilityCompleteCB(IAsyncResult e)
		{
			UpgradeInfoEx upgradeInfoEx = ((CheckDeviceUpgradeEligibilityDelegate)((AsyncResult)e).AsyncDelegate).EndInvoke(e);
			if (upgradeInfoEx.Error != null || upgradeInfoEx.OnlyDisplayUserMessage)
			{
				// The args capture State before it becomes Failed. The payload type tells
				// subscribers whether the image path or the contents path failed.
				UpdateEventArgs.UpdateFailedEventArgs e2 = new UpdateEventArgs.UpdateFailedEventArgs(upgradeInfoEx.Error, State, upgradeInfoEx.ServerMessage, upgradeInfoEx.OUSUpgradeError ? PayloadType.Image : PayloadType.Contents);
				State = UpdateState.Failed;
				EventHandler<UpdateEventArgs.UpdateFailedEventArgs> updateFailed = m_updateFailed;
				if (updateFailed != null)
				{
					updateFailed(this, e2);
				}
				return;
			}
			UpdateEx = upgradeInfoEx;
			UpdateEventArgs.CheckUpdatesCompleteEventArgs checkUpdatesCompleteEventArgs = null;
			try
			{
				if (upgradeInfoEx.OUSUpgrade)
				{
					checkUpdatesCompleteEventArgs = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(true, upgradeInfoEx);
					Update = upgradeInfoEx.FullUpdate;
					State = UpdateState.Ready;
				}
				else if (upgradeInfoEx.RequireRegistration)
				{
					checkUpdatesCompleteEventArgs = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(false, upgradeInfoEx);
					State = UpdateState.Ready;
				}
				else if (upgradeInfoEx.RequireFullUpgrade)
				{
					checkUpdatesCompleteEventArgs = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(true, upgradeInfoEx);
					Update = upgradeInfoEx.FullUpdate;
					State = UpdateState.Ready;
				}
				else if (upgradeInfoEx.RequireServiceUpgrade)
				{
					// On a background thread the service upgrade is reported as false at once.
					// Otherwise the release list is fetched and the finally reports false now.
					// WebCtrl_dlStringComplete raises another check-complete when the download
					// reports UpdateCheckComplete.
					if (Thread.CurrentThread.IsBackground)
					{
						checkUpdatesCompleteEventArgs = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(false, upgradeInfoEx);
					}
					else
					{
						WebCtrl.GetAsString(upgradeInfoEx.SRUrl, true);
					}
				}
				else if (upgradeInfoEx.RequireLicenseUpdate)
				{
					checkUpdatesCompleteEventArgs = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(true, upgradeInfoEx);
					State = UpdateState.Ready;
				}
				else if (upgradeInfoEx.Stop)
				{
					checkUpdatesCompleteEventArgs = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(false, upgradeInfoEx);
					State = UpdateState.Ready;
				}
			}
			catch (Exception ex)
			{
				TALTANOR.Common.Logger.WriteLine("DeviceUpdater: OnCheckDeviceUpgradeEligibilityComplete - Threw Exception [" + ex.ToString() + "]");
			}
			finally
			{
				if (m_updateCheckComplete != null)
				{
					if (checkUpdatesCompleteEventArgs == null)
					{
						checkUpdatesCompleteEventArgs = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(false, upgradeInfoEx);
					}
					m_updateCheckComplete(this, checkUpdatesCompleteEventArgs);
				}
			}
		}

		/// <summary>
		/// Handles a downloaded service release configuration: it parses the text as UTF-8, narrows
		/// the device name to a configuration type, keeps releases that pass IsValidUpdate, and
		/// stores the last one after sorting, or null, as the service Update. m_upgradeEx is
		/// updated to match. Any exception becomes its Error and raises UpdateFailed.
		/// </summary>
		protected override void WebCtrl_dlStringComplete(object sender, WebCtrlDLStringCompleteEventArgs e, string result)
		{
			// Unsubscribing first makes the handler run once per request, even though
			// subscriptions are added again on each check and apply.
			WebCtrl.dlStringComplete -= WebCtrl_dlStringComplete;
			try
			{
				using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(result)))
				{
					TALTANORConfiguration taltaNorConfiguration = TALTANORConfiguration.LoadFromFile(stream);
					string type = Type;
					// Strips an angle-bracketed part, and anything from (TM) onward, from the
					// device name before the configuration lookup.
					if (type.Contains("<") && type.Contains(">"))
					{
						type = type.Remove(type.IndexOf('<'), type.IndexOf('>') + 2);
					}
					if (type.Contains("(TM)"))
					{
						type = type.Remove(type.IndexOf("(TM)", 4));
					}
					List<IUpdate> serviceUpdatesByType = taltaNorConfiguration.GetServiceUpdatesByType(type);
					// The configuration's license URL and activation method are kept in inherited
					// fields.
					_licenseProxyURL = taltaNorConfiguration.LicenseURL;
					_activationMethod = taltaNorConfiguration.ActivationMethod;
					serviceUpdatesByType = serviceUpdatesByType.FindAll(ValidUpdatePredicate);
					serviceUpdatesByType.Sort();
					// Sort uses the IUpdate comparison, and the last element is taken as the
					// chosen release.
					if (serviceUpdatesByType.Count > 0)
					{
						Update = serviceUpdatesByType[serviceUpdatesByType.Count - 1];
						Update.PayloadType = PayloadType.Service;
					}
					else
					{
						Update = null;
					}
				}
				// An empty filtered list clears RequireServiceUpgrade and Continue, so later steps
				// see no pending service upgrade.
				m_upgradeEx.RequireServiceUpgrade = Update != null;
				m_upgradeEx.Continue = m_upgradeEx.RequireServiceUpgrade;
				m_upgradeEx.ServiceUpdate = Update;
				m_upgradeEx.DeviceHasEnoughFreeSpace = m_device.HasEnoughFreeSpace;
				m_upgradeEx.IsNag = null;
				if (!m_device.HasEnoughFreeSpace)
				{
					m_upgradeEx.DeviceFreeSpaceThresholdGB = (m_device.FreeSpaceThresholdMB / 1000f).ToString("0.0");
				}
			}
			catch (Exception error)
			{
				m_upgradeEx.Error = error;
			}
			if (m_upgradeEx.Error != null)
			{
				UpdateEventArgs.UpdateFailedEventArgs e4 = new UpdateEventArgs.UpdateFailedEventArgs(m_upgradeEx.Error, State, "", PayloadType.Service);
				State = UpdateState.Failed;
				EventHandler<UpdateEventArgs.UpdateFailedEventArgs> m_updateFailed = this.m_updateFailed;
				if (m_updateFailed != null)
				{
					m_updateFailed(this, e4);
				}
			}
			else
			{
				// Only a download flagged UpdateCheckComplete raises UpdateCheckComplete and
				// publishes UpdateEx. State becomes Ready either way.
				if (e.UpdateCheckComplete)
				{
					UpdateEventArgs.CheckUpdatesCompleteEventArgs e5 = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(m_upgradeEx.RequireServiceUpgrade, m_upgradeEx);
					UpdateEx = m_upgradeEx;
					EventHandler<UpdateEventArgs.CheckUpdatesCompleteEventArgs> m_updateCheckComplete = this.m_updateCheckComplete;
					if (m_updateCheckComplete != null)
					{
						m_updateCheckComplete(this, e5);
					}
				}
				State = UpdateState.Ready;
			}
		}

		/// <summary>
		/// Returns immediately. ActivateContents runs on a delegate thread with this as its
		/// argument.
		/// </summary>
		public override void ActivateDevice()
		{
			State = UpdateState.CheckingOrDownloading;
			new ActivateDeviceDelegate(ActivateContents).BeginInvoke(this, ActivateDeviceCB, null);
		}

		/// <summary>
		/// A false result from ActivateContents is shown through DisplayError with the activation
		/// error text.
		/// </summary>
		private void ActivateDeviceCB(IAsyncResult e)
		{
			bool succeeded = ((ActivateDeviceDelegate)((AsyncResult)e).AsyncDelegate).EndInvoke(e);
			if (!succeeded)
			{
				DisplayError(TALTANOR.Update.Properties.Update_Resources.Text_Activation_Error);
			}
		}

		/// <summary>
		/// Acts only when the last answer required registration. It asks the server to check
		/// activation, adds free-space data, sets IsNag and saves any returned license. It then
		/// picks the full or service update, fetching the service list when none was supplied. A
		/// null answer or one carrying Error becomes a web exception with State Failed.
		/// </summary>
		private bool ActivateContents(DeviceUpdater e)
		{
			string message = "";
			if (e.m_upgradeEx.RequireRegistration)
			{
				m_upgradeEx = CheckLicenseActivation(e);
				m_upgradeEx.DeviceHasEnoughFreeSpace = m_device.HasEnoughFreeSpace;
				if (!m_upgradeEx.DeviceHasEnoughFreeSpace)
				{
					m_upgradeEx.DeviceFreeSpaceThresholdGB = (m_device.FreeSpaceThresholdMB / 1000f).ToString("0.0");
				}
				m_upgradeEx.IsNag = true;
				if (m_upgradeEx != null && m_upgradeEx.Error == null)
				{
					message = m_upgradeEx.ServerMessage;
					if (m_upgradeEx.RequireLicenseUpdate)
					{
						SaveLicense(new LicenseFiles(m_upgradeEx.License, m_upgradeEx.LicenseFileName));
					}
					if (m_upgradeEx.RequireFullUpgrade)
					{
						Update = m_upgradeEx.FullUpdate;
					}
					else if (m_upgradeEx.RequireServiceUpgrade)
					{
						Update = m_upgradeEx.ServiceUpdate;
						if (Update == null)
						{
							WebCtrl.dlStringComplete += WebCtrl_dlStringComplete;
							WebCtrl.GetAsString(m_upgradeEx.SRUrl, false);
						}
					}
				}
				else
				{
					State = UpdateState.Failed;
					if (m_upgradeEx == null)
					{
						m_upgradeEx = new UpgradeInfoEx();
					}
					m_upgradeEx.Error = new WebException(TALTANOR.Update.Properties.Update_Resources.Text_WS_Server_Error);
					message = m_upgradeEx.ServerMessage;
				}
				UpdateEx = m_upgradeEx;
			}
			// ApplyUpdateComplete or UpdateFailed is chosen by State. When registration was not
			// required, State is unchanged and decides on its own.
			if (State != UpdateState.Failed)
			{
				EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> updateApplyComplete = m_updateApplyComplete;
				if (updateApplyComplete != null)
				{
					UpdateEventArgs.ApplyUpdateCompleteEventArgs applyUpdateCompleteEventArgs = new UpdateEventArgs.ApplyUpdateCompleteEventArgs();
					applyUpdateCompleteEventArgs.Successful = true;
					applyUpdateCompleteEventArgs.Message = message;
					applyUpdateCompleteEventArgs.UpdateEx = UpdateEx;
					updateApplyComplete(this, applyUpdateCompleteEventArgs);
				}
			}
			else
			{
				EventHandler<UpdateEventArgs.UpdateFailedEventArgs> updateFailed = m_updateFailed;
				if (updateFailed != null)
				{
					// The args are built from e, which is this, so they carry the Failed state and
					// the web exception set above.
					UpdateEventArgs.UpdateFailedEventArgs e2 = new UpdateEventArgs.UpdateFailedEventArgs(e.m_upgradeEx.Error, e.State, m_upgradeEx.ServerMessage);
					updateFailed(this, e2);
				}
			}
			// State returns to Ready after success or failure, and the method always returns true.
			e.State = UpdateState.Ready;
			return true;
		}

		public override event EventHandler<UpdateEventArgs.GetUpdateCompleteEventArgs> UpdateGetComplete
		{
			add
			{
				m_updateGetComplete += value;
			}
			remove
			{
				m_updateGetComplete -= value;
			}
		}

		/// <summary>
		/// Called when a download finishes. A valid update raises UpdateGetComplete only while
		/// State is GettingUpdate, then sets State to Ready. An invalid one deletes the partial
		/// file and raises UpdateFailed carrying the state from before it becomes Failed.
		/// </summary>
		protected override void WebCtrl_dlFileComplete(object sender, EventArgs e)
		{
			EventHandler<UpdateEventArgs.GetUpdateCompleteEventArgs> updateGetComplete;
			if (Update.Validate())
			{
				if (State == UpdateState.GettingUpdate && m_updateGetComplete != null)
				{
					UpdateEventArgs.GetUpdateCompleteEventArgs e2 = new UpdateEventArgs.GetUpdateCompleteEventArgs(Update);
					updateGetComplete = m_updateGetComplete;
					if (updateGetComplete != null)
					{
						updateGetComplete(this, e2);
					}
				}
				State = UpdateState.Ready;
			}
			else
			{
				DeletePartialDownload(Update);
				UpdateEventArgs.UpdateFailedEventArgs e3 = new UpdateEventArgs.UpdateFailedEventArgs(new Exception("Download of the update did not complete successfully!"), State, "", PayloadType.Service);
				EventHandler<UpdateEventArgs.UpdateFailedEventArgs> updateFailed = m_updateFailed;
				if (updateFailed != null)
				{
					updateFailed(this, e3);
				}
				State = UpdateState.Failed;
			}
		}

		public override event EventHandler<UpdateEventArgs.UpdateFailedEventArgs> UpdateFailed
		{
			add
			{
				m_updateFailed += value;
			}
			remove
			{
				m_updateFailed -= value;
			}
		}

		/// <summary>
		/// The failure args capture the state at the moment of the error; State is set to Failed
		/// before subscribers are notified.
		/// </summary>
		protected override void WebCtrl_dlFailed(object sender, EventArgs e, Exception error)
		{
			UpdateEventArgs.UpdateFailedEventArgs e2 = new UpdateEventArgs.UpdateFailedEventArgs(error, State, "", PayloadType.Service);
			State = UpdateState.Failed;
			EventHandler<UpdateEventArgs.UpdateFailedEventArgs> m_updateFailed = this.m_updateFailed;
			if (m_updateFailed != null)
			{
				m_updateFailed(this, e2);
			}
		}

		/// <summary>
		/// Delegate types used only with BeginInvoke and EndInvoke. The callbacks cast
		/// AsyncResult.AsyncDelegate back to them to fetch the result.
		/// </summary>
		private delegate bool ApplyContentsUpdateDelegate(DeviceUpdater devUpdater);

		private delegate UpgradeInfoEx CheckDeviceUpgradeEligibilityDelegate(string serial, bool ousChk, bool ousDRChk);

		private delegate bool ActivateDeviceDelegate(DeviceUpdater updater);
	}
}
