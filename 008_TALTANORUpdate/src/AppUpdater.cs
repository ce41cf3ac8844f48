/*
 * Asks a proxy service whether an application update is allowed and exists, downloads the update
 * list it points to, picks the best matching update, and launches that update's installer.
 * CheckForUpdates pings the service and, on success, starts an asynchronous string download
 * through WebCtrl. WebCtrl_dlStringComplete parses the download as configuration, filters it with
 * ValidUpdatePredicate and reports the last update after sorting. The download handlers and
 * ApplyUpdate share the base class's State and Update, setting NONE or ERROR and raising the
 * matching events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TALTANOR.Common;

using TALTANOR.Update.Interface;
using TALTANOR.DeviceManagement.Interface;

using TALTANOR.Update.Properties;

namespace TALTANOR.Update
{
	public class AppUpdater : Updater
	{
		private Process m_InstallerProc;
		private TALTANORProxyService m_proxySvc;
		private UpdateMechanismTypes m_UpdateMechanismType;
		
		public AppUpdater(string verUriString, UpdateMechanismTypes updateType) : base(verUriString)
		{
			// One Process instance is created here and reused; LaunchUpdateInstaller replaces its
			// StartInfo before each start.
			m_InstallerProc = new Process();

			m_UpdateMechanismType = updateType;
			// The client keeps the mechanism type given here, so the UpdateMechanismType setter
			// changes only the field and not this client.
			m_proxySvc = new TALTANORProxyService(Configuration.InternalConfigurationSettings.GetCurrentCommunicationEndpointUri(), updateType.ToString(), CommonResources.Market);
		}
		
		protected override event EventHandler<UpdateEventArgs.ApplyUpdateBeginEventArgs> m_updateApplyBegin;
		protected override event EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> m_updateApplyComplete;
		/// <summary>
		/// Subscriptions are forwarded to the protected override event fields that ApplyUpdate
		/// raises.
		/// </summary>
		public override event EventHandler<UpdateEventArgs.ApplyUpdateBeginEventArgs> UpdateApplyBegin
		{
			add	{ m_updateApplyBegin += value; }
			remove { m_updateApplyBegin -= value; }
		}
		public override event EventHandler<UpdateEventArgs.ApplyUpdateCompleteEventArgs> UpdateApplyComplete
		{
			add	{ m_updateApplyComplete += value; }
			remove	{ m_updateApplyComplete -= value; }
		}
		public override void ApplyUpdate(IUpdate update)
		{
			// State becomes APPLYING before the launch so that a launch failure reports APPLYING
			// as its prior state in the failure args.
			State = UpdateState.APPLYING;
			var e = new UpdateEventArgs.ApplyUpdateBeginEventArgs();
			e.CloseApp = true;
			LaunchUpdateInstaller(update.FullPath);
			// LaunchUpdateInstaller signals failure through State rather than by throwing, so on
			// failure only the failed event fires and the begin event, with CloseApp set, is
			// skipped.
			if (State == UpdateState.ERROR)
				return;
			if (m_updateApplyBegin != null)
				m_updateApplyBegin(this, e);
		}
		
		private void LaunchUpdateInstaller(string sInstallerPath)
        {
			Logger.WriteLine("AppUpdater: Enter LaunchUpdateInstaller.");
			// Auto-start is stopped before the path is checked, so it is stopped whether or not
			// the installer launches.
			CommonUtilities.stopTALTANORAutoStart();

			// Launch failures are logged, raise the failure event and set ERROR; the caller then
			// skips the begin event.
			try
			{
				// A whitespace-only path counts as missing.
				if (!String.IsNullOrWhiteSpace(sInstallerPath))  
				{
					Logger.WriteLine("Shell: Start New Installer Proc.");
					m_InstallerProc.StartInfo = new ProcessStartInfo(sInstallerPath);
					// The installer is started without waiting for it to exit, so this method
					// returns as soon as Start returns.
					m_InstallerProc.Start();
				}
				else
				{
					Logger.WriteLine("Shell: Error No Installer Path.");
					// The args are built before State changes, so they carry the state the failure
					// happened in.
					UpdateEventArgs.UpdateFailedEventArgs pArgs = new UpdateEventArgs.UpdateFailedEventArgs(new InvalidOperationException("No installer path."), State, "", PayloadType.Install);
					State = UpdateState.ERROR;
					if (m_updateFailed != null)
						m_updateFailed(this, pArgs);
				}
			}
			catch (Exception excep)
			{
				Logger.WriteLine("Shell: Proc Start Error:" + excep.Message);
				UpdateEventArgs.UpdateFailedEventArgs fArgs = new UpdateEventArgs.UpdateFailedEventArgs(excep, State, "", PayloadType.Install);
				State = UpdateState.ERROR;
				if (m_updateFailed != null)
					m_updateFailed(this, fArgs);
			}

			Logger.WriteLine("AppUpdater: Exit LaunchUpdateInstaller.");
			return;            
		}
		
		public override string Type
		{
			// This string is also passed to GetServiceUpdatesByType, so it selects which entries
			// of the downloaded configuration are considered.
			get { return "ShopStream Connect"; }
		}
		
		public override IDevice UpdateDevice
		{
			get { return null; }
		}
		
		public override bool RestartOnApply
		{
			get { return true; }
		}


		/// <summary>
		/// An update passes only if its pipe-separated country codes include the current market,
		/// its OsType equals OSInfo.Bits, and then either its Targets contain the entry assembly's
		/// version or, with no Targets, its Version is higher.
		/// </summary>
		public override Predicate<IUpdate> ValidUpdatePredicate
		{
			get
			{
				return (IUpdate update) =>
				{
                    Assembly assembly = Assembly.GetEntryAssembly();
                    AssemblyName hubAssemblyName = AssemblyName.GetAssemblyName(assembly.Location); //for file version
					System.Version assemblyShellVersion = assembly.GetName().Version;                                      //for application version

					string[] country_codes= update.CountryCode.Split('|');
					string locale = CommonResources.Market;
					bool IsValidUpdateDownload = false;
					for (int i = 0; i < country_codes.Length; i++)
					{
						// Each code is trimmed but the market is not, and the comparison is
						// case-sensitive; "US | CA" matches market "CA".
						if (locale==country_codes[i].Trim())
						{
							IsValidUpdateDownload = true;
							break;
						}
					}
					if (!IsValidUpdateDownload)
						return false;

					if (OSInfo.Bits != update.OsType)
					{
						return false;
                    }
                    
					// special check on new Update Service format, required to support beta release.
                    if (update.Targets != null)
                    {
						return (update.Targets.Contains(string.Format("{0}.{1}.{2}", assemblyShellVersion.Major, assemblyShellVersion.Minor, assemblyShellVersion.Build)));
                    }

					// otherwise, old process
                    return (update.Version > assemblyShellVersion);
				};
			}
		}

		protected override event EventHandler<UpdateEventArgs.GetUpdateCompleteEventArgs> m_updateGetComplete;
		protected override event EventHandler<UpdateEventArgs.CheckUpdatesCompleteEventArgs> m_updateCheckComplete;
		public TALTANOR.Update.Interface.UpdateMechanismTypes UpdateMechanismType { set { m_UpdateMechanismType = value; } }
		
		protected override event EventHandler<UpdateEventArgs.UpdateFailedEventArgs> m_updateFailed;

		/// <summary>
		/// Returns true only when the ping response is non-null with both AllowUpdate and
		/// UpdateExists true; a null response, a false flag or any exception gives false, with no
		/// event raised and no state change.
		/// </summary>
		public bool HasAppUpdate()
		{
			try
			{
				TALTANORProxyWebService.AppUpdateResponse asr = m_proxySvc.AppPing();
				if (asr != null)
				{
					if (asr.AllowUpdate==true)
					{
						if (asr.UpdateExists == true)
						{
							return true;
						}	
					}
				}
			}
			catch
			{ }

			return false;
		}

		public override void CheckForUpdates(bool ousChk, bool ousDRChk)
		{
			//
			// request app service ping, leverage status object to determine whether or not an update is available.
			//
			Logger.WriteLine("AppUpdater: Check For Updates - Enter");

			try
            {
				Logger.WriteLine("AppUpdater: Check For Updates - Build AppUpdateResponse");
                TALTANORProxyWebService.AppUpdateResponse asr = new TALTANORProxyWebService.AppUpdateResponse();
                try
                {
					Logger.WriteLine("AppUpdater: Check For Updates - AppPing");
					asr = m_proxySvc.AppPing();
                }
                catch (Exception exc)
                {
					Logger.WriteLine("AppUpdater: Check For Updates - AppPing Threw Exception [" + exc.ToString() + "]");
					// Listeners receive a generic server-error message; the caught exception
					// itself appears only in the log.
					UpdateEventArgs.UpdateFailedEventArgs args = new UpdateEventArgs.UpdateFailedEventArgs(new System.InvalidOperationException(Update_Resources.Text_WS_Server_Error), State, "", PayloadType.Install);
                    State = UpdateState.ERROR;
                    if (m_updateFailed != null)
                        m_updateFailed(this, args);
                    return;
                }
                if (asr == null)
                {
					Logger.WriteLine("AppUpdater: Check For Updates - AppPing returned Null");
					UpdateEventArgs.UpdateFailedEventArgs args = new UpdateEventArgs.UpdateFailedEventArgs(new System.InvalidOperationException(Update_Resources.Text_WS_Server_Error), State, "", PayloadType.Install);
                    State = UpdateState.ERROR;
					if (m_updateFailed != null)
						m_updateFailed(this, args);
					return;
                }
                // Only when both flags are true does the check go on asynchronously, with its
                // completion event raised later by WebCtrl_dlStringComplete.
                if ((asr.AllowUpdate == true) && (asr.UpdateExists == true))
                {
					Logger.WriteLine("AppUpdater: Check For Updates - AppPing Passed and Update Exists");
					String locale = CommonResources.Market;
					string intString = asr.Url;

					State = UpdateState.CHECKING;
					// Removing before adding keeps the handler attached once even if a check is
					// repeated before the previous download finishes.
					WebCtrl.dlStringComplete -= new WebCtrl.DownloadStringComplete(WebCtrl_dlStringComplete);
					WebCtrl.dlStringComplete += new WebCtrl.DownloadStringComplete(WebCtrl_dlStringComplete);
					WebCtrl.GetAsString(intString, true);
				}
				else
                {
					Logger.WriteLine("AppUpdater: Check For Updates - AppPing Passed and No Update Found or Not Allowed");
					// The complete event is raised before State is reset to NONE, so handlers
					// still see the previous state.
					UpdateEventArgs.CheckUpdatesCompleteEventArgs args = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(false, null);
					if (m_updateCheckComplete != null)
						m_updateCheckComplete(this, args);
                               State = UpdateState.NONE;
                    return;
                }
            }
            catch(Exception exc)
            {
				Logger.WriteLine("AppUpdater: Check For Updates - Threw Exception [" + exc.ToString() + "]");
				// Exceptions outside the inner ping handler, including those thrown by event
				// subscribers or GetAsString, are rethrown as this type, with the original kept
				// only in the log.
				throw new InternetNotAvailableException("Search software update has stopped with error.");
            }            
        }
		
		protected override void WebCtrl_dlStringComplete(object sender, WebCtrlDLStringCompleteEventArgs e, string result)
        {
            // The handler detaches itself first so later string downloads do not reach it.
            WebCtrl.dlStringComplete -= new WebCtrl.DownloadStringComplete(WebCtrl_dlStringComplete);
            // An empty result returns without raising any event, leaving State as CheckForUpdates
            // set it.
            if (string.IsNullOrEmpty(result)) return;
			
            TALTANOR.Update.Interface.UpdateEventArgs.CheckUpdatesCompleteEventArgs args;
            List<IUpdate> updateInfoList;
            try
            {
				// Only XmlException and InvalidOperationException are caught below; any other
				// parse error propagates to the caller of this handler.
				TALTANORConfiguration config = TALTANORConfiguration.LoadFromFile(new MemoryStream(Encoding.UTF8.GetBytes(result)));
				updateInfoList = config.GetServiceUpdatesByType(Type);
				_licenseProxyURL = config.LicenseURL;
			}
            catch (XmlException xmlException)
            {
				if (m_updateFailed != null)
					m_updateFailed(this, new UpdateEventArgs.UpdateFailedEventArgs(xmlException, State, "", PayloadType.Install));
                // Here the failed event is raised before State becomes ERROR, so its args and
                // handlers see the prior state.
                State = UpdateState.ERROR;
				Logger.WriteLine("failed to parse downloaded configuration file. " + xmlException.Message);
				return;
			}
        	catch (InvalidOperationException invalidOpException)
			{
           		if (m_updateFailed != null)
					m_updateFailed(this, new UpdateEventArgs.UpdateFailedEventArgs(invalidOpException, State, "", PayloadType.Install));
				Logger.WriteLine("failed to parse downloaded configuration file. " + invalidOpException.Message);
				State = UpdateState.ERROR;
				return;
        	}

		    updateInfoList = updateInfoList.FindAll(ValidUpdatePredicate);
            // After sorting, the last element is taken; with updates comparing A < B < C, C is
            // chosen and marked as an install payload.
            updateInfoList.Sort();

            if (updateInfoList.Count > 0)
            {
                this.Update = updateInfoList[updateInfoList.Count - 1];
				this.Update.PayloadType = PayloadType.Install;
            }
            else
            {
				this.Update = null;
            }
            // The flag is derived from whether an update was chosen, so an empty filtered list
            // reports false with a null update.
            args = new UpdateEventArgs.CheckUpdatesCompleteEventArgs(Update != null, Update);

            if (m_updateCheckComplete != null) m_updateCheckComplete(this, args);

			State = UpdateState.NONE;
		}

		protected override void WebCtrl_dlFileComplete(object sender, EventArgs e)
		{
            UpdateEventArgs.GetUpdateCompleteEventArgs args;
            if (Update.Validate())
            {
                // The complete event fires only while State is DOWNLOADING; a valid file arriving
                // in any other state just resets State to NONE.
                if (State == UpdateState.DOWNLOADING)
                {
                    if (m_updateGetComplete != null)
                    {
                        args = new UpdateEventArgs.GetUpdateCompleteEventArgs(Update);
                        m_updateGetComplete(this, args);
                    }
                }
                State = UpdateState.NONE;
            }
            else
            {
                // A file that fails validation is deleted before the failure is logged and
                // reported with a generic download-failed message.
                DeletePartialDownload(Update);
                Logger.WriteLine(Update.Description + " did not complete successfully.");

                UpdateEventArgs.UpdateFailedEventArgs uArgs = new UpdateEventArgs.UpdateFailedEventArgs(new Exception(Update_Resources.Text_Download_Failed), State, "", PayloadType.Install);
               	if (m_updateFailed != null)
					m_updateFailed(this, uArgs);
                State = UpdateState.ERROR;
            }
		}
	
		protected override void WebCtrl_dlFailed(object sender, EventArgs e, Exception error)
		{
			UpdateEventArgs.UpdateFailedEventArgs args = new UpdateEventArgs.UpdateFailedEventArgs(error, State, "", PayloadType.Install);
			Logger.WriteLine(error.Message);
            // State is set before the event, so handlers see ERROR while the args hold the state
            // the download failed in.
            State = UpdateState.ERROR;
			if (m_updateFailed != null)
				m_updateFailed(this, args);
		}

    }
}
