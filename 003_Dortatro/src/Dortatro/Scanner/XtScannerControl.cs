namespace DortaTro.Scanner
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using Renrizo.ShopStream.ReferenceWebInterfaces;
    using Properties;
    using Bridge;
    using DataDisplay;
    using BradaVio.ScannerApp.DataDisplay;
    using DortaTro.Interfaces.ScannerDisplay.DataDisplay;
    using Bridge.DTCs;
    using Bridge.Codes;
    using Bridge.LegacyDisplay;
    using Bridge.Menus;
    using Bridge.Messages;
    using BradaVio.Interfaces.ActionSelectionSMK;
    using BradaVio.Interfaces.Module;
    using BradaVio.Interfaces.Scanner;
    using BradaVio.Interfaces.Troubleshooter;
    using ShopStreamXt.ServiceInterfaces;
    using ShopStreamXt.ServiceInterfaces.VDoc;
    using ShopStreamXt.XtUtilities;
    using DortaTro.Scanner.UI.Navigation;
    using DortaTro.Scanner.UI.PidsDisplay;
    using UI;
    using UI.PrintingAndImageSaving;
    using Bridge.VinSummary;
    using XtFramework;

    /// <summary>
    /// Defines XtScannerControl class - does all the GUI work
    /// </summary>
    public class XtScannerControl : UserControl, IXtModule, IXtMenuProvider, INavigationLinkHandler, IXtSwitchingRestrictor, IScannerIntegrator
    {
        /// <summary>
        /// Gets the static instance of the XtScannerControl as it is a singleton object
        /// </summary>
        /// <returns>The instance of XtScannerControl that has been loaded</returns>
        internal static XtScannerControl GetInstance(IXtServiceBroker broker)
        {
            // The constructor also stores itself in thisInstance, so creating any instance
            // replaces the singleton. Initialize runs only on the first creation through this
            // method.
            if (thisInstance == null)
            {
                thisInstance = new XtScannerControl();
                thisInstance.Initialize(broker);
            }

            return thisInstance;
        }

        #region IXtSwitchingRestrictor Members

        /// <summary>
        /// The XtScannerControl prevents any interruption in the filter operation,
        /// whilst communicating with scanner hardware.
        /// </summary>
        public bool CanClose
        {
            // Reading this property has side effects. It shows the unable-to-close message when
            // closing is blocked, and it closes the direct OBD VDoc when closing is allowed. It
            // should be read only when a close is really being requested.
            get
            {
                ShowUnableToCloseMessage();

                // If we've been asked to close then revert back to the Xact view
                if (canClose && isDirectOdbMode)
                {
                    CloseDirectObdVDoc();
                }

                return canClose;
            }

            private set
            {
                if (canClose != value)
                {
                    canClose = value;
                    OnPropertyChanged("CanClose");
                }
            }
        }

        internal bool EnableNewVehicleSelection
        {
            // This is write-only and passes straight through to the workspace button.
            set { m_workspaceControl.SelectNewVehicleButtonEnabled = value; }
        }

        /// <summary>
        /// The XtScannerControl has complete information about which vehicle is being tested
        /// </summary>
        public bool ModuleVehicleSelectionComplete
        {
            get
            {
                return moduleVehicleSelectionComplete;
            }

            set
            {
                if (moduleVehicleSelectionComplete != value)
                {
                    moduleVehicleSelectionComplete = value;
                    OnPropertyChanged("ModuleVehicleSelectionComplete");
                }
            }
        }

        #endregion

        #region External Events

        /// <summary>
        /// Definition of event raised when a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region public events: LinkClick

        /// <summary>
        /// Represents the method that will handle the <see cref="LinkClick"/> event raised
        /// when a hyperlink is clicked.
        /// </summary>
        /// <remarks>
        /// This LinkClick event has been defined so that if a sinking client (e.g. the VDS client)
        /// needs to communicate with the scanner then it  can.
        /// This is intended for the case where the VDS client wants to communicate with the scanner in response
        /// to user hyperlink clicks that are recorded in the scanner.
        /// Not sure that this is actually used in the current wisescan arrangement, but is a  hook because
        /// wisescan allows the launch of the scanner and wants to pass information from wisescan to the scanner
        /// </remarks>
        public event EventHandler<LinkClickedEventArgs> LinkClick
        {
            // The handlers are stored on the code list view's PCodeLinkClicked event, so
            // subscribing works any time after construction.
            add { m_workspaceControl.CodeListView.PCodeLinkClicked += value; }
            remove { m_workspaceControl.CodeListView.PCodeLinkClicked -= value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XtScannerControl"/> class.
        /// </summary>
        public XtScannerControl()
        {
            // Currently necessary to set this outside an STA/UI thread,
            // since the app_morph is slow.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentUICulture;

            InitializeComponent();

            InitialiseUserManualMenuItems();

            UIBase.MessageBoxProvider = new ScannerMessageBoxProvider();
            // UIBase.MessageBoxProvider is static, so every construction replaces the shared
            // provider.
            thisInstance = this;
        }

        /// <summary>
        /// Initialises the specified service broker.
        /// </summary>
        /// <param name="broker">The service broker.</param>
        internal void Initialize(IXtServiceBroker broker)
        {
            this.broker = broker;
            moduleTitle = Resources.ScannerString;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XtScannerControl"/> class.
        /// </summary>
        /// <param name="broker">The service broker.</param>
        /// <param name="config">The configuration.</param>
        public XtScannerControl(IXtServiceBroker broker, XmlElement config)
            : this()
        {
            // This constructor does not call Initialize, so the title comes only from the Title
            // attribute, if there is one.
            ProcessConfigElement(config);
            this.broker = broker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XtScannerControl"/> class. 
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="title">The title.</param>
        public XtScannerControl(string name, string title)
            : this()
        {
            moduleName = name;
            moduleTitle = title;
        }

        #endregion

        #region public methods: IXtModule, IXtModuleHost, IXtServiceConsumer

        /// <summary>
        /// Occurs when the module is activated by the host.
        /// </summary>
        public void Activate()
        {
            // All UI wiring happens only when restartOnActivate is set. It starts true and is set
            // again by a VDoc change, so a plain re-activation leaves the current session alone.
            // InitializeModule must have run first, because scanner, scannerSettings and
            // pidsController are created there.
            if (restartOnActivate)
            {
                restartOnActivate = false;

                // populate the m_workspaceControl with the troubler shooter control if one is found
                troubleshooterControl = CreateTroubleshooterControl();

                if (troubleshooterControl != null)
                {
                    troubleshooterControl.Dock = DockStyle.Fill;

                    m_workspaceControl.AddControl(troubleshooterControl);
                }

                SetUpDataViewModeMenuItem();

                Dock = DockStyle.Fill;

                MinimumSize = new Size(800, 400);                

                popupMenuForm = new PopupMenuForm(m_sideBySideMenuView);

                m_sideBySideMenuView.Initialise(
                    databaseSelectionMenuAdaptor,
                    scanner.VINSummaryAdaptor,
                broker);

                popupMenuForm.Initialise(databaseSelectionMenuAdaptor);

                currentMenuView = m_sideBySideMenuView;

                // The synchronizer is chosen at activation time: the parent if the control is
                // already hosted, otherwise the control itself.
                if (Parent != null)
                {
                    scanner.Synchronizer = Parent;
                }
                else
                {
                    scanner.Synchronizer = this;
                }

                // The order matters. The menu view is shown, then firmware is restored if needed,
                // then checked, and only then does Run start vehicle selection against the tool.
                SwitchToView(currentMenuView);

                CheckFirmwareStatus();

                DownloadFirmware(false);

                Run();
            }
        }

        /// <summary>
        /// Check if the formware should be standard or back leavel till we push new scanner ssm firmware
        /// and OS image to the server
        /// </summary>
        private void CheckFirmwareStatus()
        {
            var ssmDownloader = new FirmwareDownloadForm(scanner, this);
            // When the tool reports that the firmware has not been downloaded, the user is told
            // first and the restore is forced before the normal firmware check runs.
            if (ssmDownloader.GetSSMFirmwareStatus() == SsmFirmwareDownloadFlags.FirmwareNotDowloaded) // Image and SSM Firmware not downloaded to PTT 3.0
            {
                ssmDownloader.ShowFirmwareRestoreMessage();
                ssmDownloader.ForceFirmwareRestore();
            }
        }

        /// <summary>
        /// Gets the control for this module.
        /// </summary>
        /// <value></value>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Gets the title for this module.
        /// </summary>
        /// <value></value>
        public string Title
        {
            get { return moduleTitle; }
        }

        /// <summary>
        /// Occurs to initialize various objects, including objects that require
        /// themselves to be initialized with other objects already initialized.
        /// Must return true if successfully initialized, false to indicate the
        /// module should be invalidated.
        /// </summary>
        public void InitializeModule()
        {
            SetFontProvider();
            SetVDocProvider();
            cvdSelectionHandlerXt = (IVehicleSelectionHandler)broker.GetService(typeof(IVehicleSelectionHandler));

            breadcrumbRecorder = new XtBreadcrumbRecorder(moduleName, vdocAccessor);

            // The order in this method matters. The font and VDoc services are resolved first
            // because the breadcrumb recorder takes vdocAccessor. The scanner is created next,
            // then its settings, then authorisation, which writes scannerSettings.OperatingMode
            // and reads moduleName.
            scanner = new ScannerBridgeAdaptor(new DBSelectionMenuAdaptorFactory(cvdSelectionHandlerXt));

            scannerSettings = new ScannerSettings();
            scanner.ScannerSettings = scannerSettings;
            SetAuthorization();

            // Create the object that watches unhandled events in the Scanner and writes them to the breadcrumb
            breadcrumbListener = new BreadcrumbListener(scanner, breadcrumbRecorder);

            // MenuAdaptor must be a DBSelectionMenuAdaptor here, because the next line
            // dereferences the result of the as-cast.
            databaseSelectionMenuAdaptor = scanner.MenuAdaptor as DBSelectionMenuAdaptor;
            databaseSelectionMenuAdaptor.Restart += OnRestartScannerRequest;
            LinkClick += XtScannerControl_LinkClick;

            suspensionFilter = new SystemSuspensionFilter(this);
            suspensionFilter.SuspendCancelled += SuspensionFilter_SuspendCancelled;
            suspensionFilter.Resuming += SuspensionFilter_Resuming;

            scanner.ScannerHardwareDisconnected += OnRestartScannerRequest;
            scanner.InitialiseTroubleshooterUI += OnInitialiseTroubleshooterUI;

            scanner.EnteringStateMachine += OnEnteringStateMachine;
            scanner.LeavingStateMachine += OnLeavingStateMachine;

            // pidsController is created inside ConnectViewsToAdaptors, and RegisterEventHandlers
            // subscribes to its events, so the two calls must stay in this order.
            ConnectViewsToAdaptors();

            RegisterEventHandlers();

            // The issue here is that at this point we don't know whether an
            // OBD Direct vdoc has been created or not, so attached the menu
            // adapter to the vehicle selection provider. This is because it
            // can only be in one of three states:
            // a) vdoc open but no ids have been selected
            // b) vdoc open and single ids have been selected
            // c) direct obd mode with no vdoc opened
            SetCVDMode(VehicleSelectionHandlerMode.TechWipMode);

            // Until the host is resolved, MenuStrip returns null.
            SetModuleHost();
        }

        /// <summary>
        /// Sets the module host.
        /// </summary>
        private void SetModuleHost()
        {
            host = broker.GetService(typeof(IXtModuleHost)) as IXtModuleHost;
        }

        /// <summary>
        /// Gets the menu strip.
        /// </summary>
        /// <value>
        /// The menu strip.
        /// </value>
        public MenuStrip MenuStrip
        {
            get
            {
                // The menu strip is offered only while the host reports this control as the active
                // module.
                if (host == null || host.ActiveModule.Control != this)
                {
                    return null;
                }

                return m_scannerMenuStrip;
            }
        }

        /// <summary>
        /// Determines whether this instance [can allow activation] the specified source module.
        /// </summary>
        /// <param name="sourceModule">The source module.</param>
        /// <param name="targetModule">The target module.</param>
        /// <returns>
        /// <c>true</c> if this instance [can allow activation] the specified source module; otherwise, <c>false</c>.
        /// </returns>
        public bool CanAllowActivation(IXtModule sourceModule, IXtModule targetModule)
        {
            // Modules are compared by control type, so this branch covers a switch to the scanner.
            // The next branch covers a switch away from it, and any other pair is always allowed.
            if (targetModule.Control.GetType() == GetType())
            {
                // The module is requesting to be switched to, ensure that a VDoc + VDOC WIP Request exists
                if (isDirectOdbMode)
                {
                    // Ok now we've been forced into direct odb mode
                    // let's create a new vehicle request in Techview, so we don't
                    // force the user to do it themselves
                    this.CreateDirectObdVDoc();
                    return true;
                }

                // Outside direct OBD mode, activation needs a current VDoc. vdocAccessor must have
                // been resolved by InitializeModule, or this dereference fails.
                if (vdocAccessor.Current == null)
                {
                    // Hmm looks like the user doesn't have an open VDoc or VDOC wip, prevent the 
                    // switching if so
                    UIBase.MessageBoxProvider.ShowMessageBox(Resources.YouMustSelectAVehicleIDPriorToUsingTheDiagnosticTools, Resources.ScannerString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                return true;
            }

            if (sourceModule.Control.GetType() == GetType())
            {
                if (isDirectOdbMode)
                {
                    // Lets switch away from the scanner
                    // allow this, OR 
                    if (executingStateMachineCount > 0) // Waiting for data to be collected
                    {
                        UIBase.MessageBoxProvider.ShowMessageBox(Resources.YouCannotExitOBDDirectModeWhileScannerIsCommunicating, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // In direct OBD mode the only allowed target is the module whose control is
                    // named TECHWIPMAINSOLO, compared in upper case. The direct OBD VDoc is closed
                    // before the switch is allowed.
                    if (targetModule.Control.Name.ToUpper() == "TECHWIPMAINSOLO")
                    {
                        CloseDirectObdVDoc();
                        return true;
                    }

                    // Yes we are in direct odb mode, so lets not allow switching to anything else
                    UIBase.MessageBoxProvider.ShowMessageBox(Resources.YouMustSelectVehicleIDToExitOBDDirectMode, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                return true;
            }

            // Any thing else is fine
            return true;
        }

        #endregion

        private void CloseDirectObdVDoc()
        {
            // Outside direct OBD mode this does nothing, so Deactivate and CanClose can call it
            // unconditionally.
            if (isDirectOdbMode)
            {
                // The VDoc is marked deleted before Save so that the deletion is the state that
                // gets saved, and only then is it closed. This needs a current VDoc while in
                // direct OBD mode.
                vdocAccessor.Current.Techview.IsDeleted = true;
                vdocController.Save();
                vdocController.Close();

                // Then we revert back to 'normal' techview mode
                isDirectOdbMode = false;

                if (m_sideBySideMenuView != null)
                {
                    m_sideBySideMenuView.IsDirectObdMode = false;
                }
            }
        }

        #region File Menu - event handlers

        /// <summary>
        /// Calls the PrintingAndImageSaving.SaveImageProvider to save an image that can then be passed to the client that should handle it
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void ScreenshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveImageProvider.SaveControl(this);
        }

        /// <summary>
        /// Saves the buffer of PIDs data using the File Save dialog
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void CollectedDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveBuffer();
        }

        /// <summary>
        /// Loads the buffer of PIDs data using the File Open dialog
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void LoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadBuffer();
        }

        #endregion

        #region Print Menu - event handlers

        /// <summary>
        /// Calls the PrintingAndImageSaving.PrintProvider to print a the full module screen content to a printer 
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void ScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintProvider.PrintControl(this);
        }

        /// <summary>
        /// Calls the PrintingAndImageSaving.PrintProvider to print the TS Troubleshooter article if it exists
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void TroubleshooterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintProvider.PrintTroubleshooterArticle(troubleshooter);
        }
        #endregion

        #region Tools menu - event handlers

        /// <summary>
        /// Toggles the BEN display control within the view which displays the
        /// decoded vehicle information in the VIN menu screens.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event's args</param>
        private void DisplayBENWithVehicleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark on the menu item follows through the DisplayBenChanged handler.
            m_vehicleDetailsControl.DisplayBen = !m_vehicleDetailsControl.DisplayBen;
        }
        #endregion

        #region Help Menu - event handlers

        /// <summary>
        /// Produces an about modal dialog containing the detailed version information for the module
        /// and then activates the dialog as a modal dialog to interrupt the normal functioning of the scanner and calls
        /// the Dispose method for the dialog when released (does not handle GeneralSecurityExceptions)
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void AboutScannerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ScannerInfo(scanner.EcStreamFirmwareManager).ShowDialog(this);
        }
        #endregion

        #region Edit menu - event handlers

        /// <summary>
        /// Calls the PidsDataDisplayController to ensure that alarms can be 
        /// displayed and the UI switched to enable this
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void AlarmsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pidsController.EditAlarms();
        }
        #endregion

        #region View menu - event handlers

        /// <summary>
        /// Calls the PidsDataDisplayController to ensure that shared graph properties can be edited
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void GraphPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pidsController.ShowSharedGraphPropertiesDialog();
        }

        /// <summary>
        /// Sets the data display mode to <see cref="DataViewMode.GraphsOnly"/>
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void GraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pidsController.DataDisplaySystem.DataViewMode = DataViewMode.GraphsOnly;
        }

        /// <summary>
        /// Sets the data display mode to <see cref="DataViewMode.GraphsAndList"/>
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void GraphAndListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pidsController.DataDisplaySystem.DataViewMode = DataViewMode.GraphsAndList;
        }

        /// <summary>
        /// Sets the data display mode to <see cref="DataViewMode.TextOnly"/>
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void ListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pidsController.DataDisplaySystem.DataViewMode = DataViewMode.TextOnly;
        }

        /// <summary>
        /// Calls the PidsDataDisplayController to ensure that units can be edited
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void UnitsSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pidsController.EditUnits();
        }

        #endregion

        #region Tools menu - event handlers

        /// <summary>
        /// Attempts to re-load the firmware and if it fails offers the user the option of repeating the attempt (does not handle GeneralSecurityExceptions)
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void DownloadFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DownloadFirmware(true);
        }
        #endregion

        #region Help Menu - event handlers

        /// <summary>
        /// Launches the module help file, reporting an error if it cannot load the file
        /// </summary>
        /// <param name="sender">The element that calls this method when an event occurs</param>
        /// <param name="e">The parameters passed to this method</param>
        private void ScannerHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!PdfFileDisplayHelper.ShowDocumentFile(Settings.Default.HelpFile))
            {
                PdfFileDisplayHelper.ShowDocumentNotFoundError();
            }
        }
        #endregion
        /// <summary>
        /// Locates the export user manual pdf help files for each of the non-home brand vehicles
        /// for which a valid install is located the corresponding menu items are enabled, otherwise
        /// corresponding menu items are not available.
        /// </summary>
        private void InitialiseUserManualMenuItems()
        {
            var menuItemLoader = new UserManualMenuItemsLoader();
            if (menuItemLoader.Load())
            {
                m_userManualsToolStripMenuItem.DropDownItems.AddRange(menuItemLoader.MenuItems);
            }
            else
            {
                m_userManualsToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Creates the direct obd vdoc.
        /// </summary>
        internal void CreateDirectObdVDoc()
        {
            // The request is passed by reference, so Change may replace it. isDirectOdbMode is set
            // by the caller, not here.
            var request = vdocController.CreateVDocWIPRequest(-1, new Guid(), 0, "OBDII/EOBD", string.Empty, string.Empty, string.Empty, string.Empty);

            vdocController.Change(ref request);
            if (m_sideBySideMenuView != null)
            {
                m_sideBySideMenuView.IsDirectObdMode = true;
            }
        }

        /// <summary>
        /// Processes the config element.
        /// </summary>
        /// <param name="config">The config.</param>
        internal void ProcessConfigElement(XmlElement config)
        {
            // A null config, or a missing Name or Title attribute, leaves the current value
            // unchanged.
            if (config != null)
            {
                XmlNode nameNode = config.Attributes.GetNamedItem("Name");
                if (nameNode != null)
                {
                    moduleName = nameNode.Value;
                }

                XmlNode titleNode = config.Attributes.GetNamedItem("Title");
                if (titleNode != null)
                {
                    moduleTitle = titleNode.Value;
                }
            }
        }

        /// <summary>
        /// Interrogate firmware download status and downloads firmware occordingly
        /// </summary>
        /// <param name="forceDownload">True to attempt firmware downloading, false to only check status</param>
        internal void DownloadFirmware(bool forceDownload)
        {
            var firmwareDownloader = new FirmwareDownloadForm(scanner, this);
            // False only checks the status and downloads as needed; the Tools menu passes true to
            // force a download.
            firmwareDownloader.DownloadFirmware(forceDownload);
        }

        /// <summary>
        /// Buffers the data used by the PID adaptor and allows the user to save it to file using a file save dialog
        /// </summary>
        private void SaveBuffer()
        {
            string parentDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Settings.Default.ScannerDataFolder);
            // The data subfolder is created on first use so that the dialog can start in it.
            if (!Directory.Exists(parentDirectory))
            {
                Directory.CreateDirectory(parentDirectory);
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Resources.FilterFilterString;
            saveFileDialog.Title = Resources.SavePidData;
            saveFileDialog.FileName = "pids";
            saveFileDialog.InitialDirectory = parentDirectory;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.DefaultExt = "pids";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                scanner.PidsData.SaveBuffer(saveFileDialog.FileName);
                // The snapshot is flagged as saved only after the user confirms. Cancelling leaves
                // the flag as it was.
                pidsController.CurrentSnapshotSaved = true;
            }
        }

        /// <summary>
        /// Loads a pids buffer from file using a file open dialog
        /// </summary>
        private void LoadBuffer()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Resources.FilterFilterString;
            openFileDialog.Title = Resources.OpenPidData;
            // The dialog opens in the Personal folder itself, not in the ScannerDataFolder
            // subfolder that SaveBuffer uses.
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    scanner.PidsData.LoadBuffer(openFileDialog.FileName);
                    // The file is shown at its last sample, also where a trigger in it paused the display during the load.
                    pidsController.DataDisplaySystem.CurrentSampleNumber = scanner.PidsData.SampleCount - 1;

                    // With more than one sample, the display interval spans the whole recording.
                    // For example, 250 samples give an interval of 249. With 0 or 1 samples the
                    // previous interval is kept.
                    if (scanner.PidsData.SampleCount > 1)
                    {
                        pidsController.DataDisplaySystem.DataDisplayInterval = scanner.PidsData.SampleCount - 1;
                    }
                }
                catch (InvalidDataException)
                {
                    UIBase.MessageBoxProvider.ShowMessageBox(Resources.ScannerWasUnableToOpenThisFile, Resources.ErrorUpperCase, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Checks the data view mode setting in the client settings class and updates the pids controller
        /// </summary>
        private void SetUpDataViewModeMenuItem()
        {
            // The explicit call brings the menu check marks and the stored setting in line,
            // whether or not the setter raises a change.
            DataViewMode setting = Settings.Default.PidViewMode;
            pidsController.DataDisplaySystem.DataViewMode = setting;
            OnDataViewModeChanged();
        }

        #region Event handlers

        /// <summary>
        /// Handles the Resize event of the Parent control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Parent_Resize(object sender, EventArgs e)
        {
            Size = Parent.Size;
        }

        /// <summary>
        /// Handles the FontChanged event of the parentFontProvider control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ShopStreamXt.ServiceInterfaces.FontChangedEventArgs"/> instance containing the event data.</param>
        private void ParentFontProvider_FontChanged(object sender, FontChangedEventArgs e)
        {
            // The warning is shown unless suppressed, but the new font is applied either way.
            if (!suppressTextResizeWarning)
            {
                UIBase.MessageBoxProvider.ShowMessageBox(Resources.SomeChangesMayNotTakeEffectUntilYouRestartTheApplication, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            SetupFonts();
        }
        #endregion

        /// <summary>
        /// Sets the fonts in the various parts of this UI package according to the font provided by the parent
        /// application
        /// </summary>
        private void SetupFonts()
        {
            // UIBase.XtFontProvider is shared by all UI parts, so it is updated before the
            // controls take the new font.
            UIBase.XtFontProvider = parentFontProvider;

            // Now update all the controls that require a font change
            m_sideBySideMenuView.Font = parentFontProvider.Font;
            m_workspaceControl.MenuTreeView.Font = parentFontProvider.Font;
            m_workspaceControl.ProgressView.Font = parentFontProvider.Font;
            m_workspaceControl.MessageView.Font = parentFontProvider.Font;
            m_workspaceControl.CodeListView.Font = parentFontProvider.Font;
            m_workspaceControl.DTCStatusDetailsView.Font = parentFontProvider.Font;
            m_workspaceControl.DTCStatusSelectionView.Font = parentFontProvider.Font;
            m_workspaceControl.WorkspaceMenuView.Font = parentFontProvider.Font;
            m_workspaceControl.PidWorkspace.Font = parentFontProvider.Font;
            m_vehicleDetailsControl.Font = parentFontProvider.Font;
            m_workspaceControl.Font = parentFontProvider.Font;

            // There is no troubleshooter control in Restricted mode or when no library was found.
            if (troubleshooterControl != null)
            {
                troubleshooterControl.Font = parentFontProvider.Font;
            }

            Font = parentFontProvider.Font;
            // Passing true also invalidates all child controls.
            Invalidate(true);
        }

        /// <summary>
        /// Switches to view.
        /// </summary>
        /// <param name="controlToShow">The control to show.</param>
        private void SwitchToView(Control controlToShow)
        {
            // Check if it's currently visible
            if (previousControl == null)
            {
                previousControl = controlToShow;
            }

            // Once the troubleshooter has been shown, progress notifications do not replace it.
            if (previousControl == troubleshooterControl &&
                controlToShow == m_workspaceControl.ProgressView)
            {
                // Always use the troubleshooter view while the TS is visible
                return;
            }

            // SSINT-1338.  When the TS is running let the ts menu and the workspace menu buttons be shown.
            if (troubleshooterControl != null)
            {
                // The workspace menu button is hidden only while the troubleshooter itself is the
                // target.
                m_workspaceControl.IsMenuButtonVisible = !(controlToShow == troubleshooterControl);
            }

            // First check to see if we are switching
            // a workspace control
            if (m_workspaceControl.ContainsControl(controlToShow))
            {
                m_workspaceControl.SwitchToView(controlToShow);

                // Now back to where we came
                previousControl = controlToShow;
                // Then show the workspace instead
                controlToShow = m_workspaceControl;
            }

            // If the target is already visible, nothing else is hidden. For a workspace child this
            // return happens after the inner switch has been made.
            if (controlToShow.Visible)
            {
                // Don't switch it's already visible
                return;
            }

            // Every direct child other than the target is hidden, the vehicle details bar
            // included. The last visible child is recorded as previousControl.
            foreach (Control control in Controls)
            {
                if (control.Visible)
                {
                    previousControl = control;
                }

                control.Visible = (control == controlToShow);
            }

            // The details bar is shown again because the loop above hid it.
            m_vehicleDetailsControl.Visible = true;
        }

        /// <summary>
        /// Switchs to tree view.
        /// </summary>
        private void SwitchToTreeView()
        {
            currentMenuView = m_workspaceControl.MenuTreeView;

            m_vehicleDetailsControl.SetMode(VehicleDetailsMode.TreeView);

            // Always show this button in the tree view
            m_workspaceControl.SelectNewVehicleButtonEnabled = true;

            popupMenuForm.Active = false;
            m_workspaceControl.WorkspaceMenuView.Active = true;

            // A new tree controller is made for each switch. The tree is cleared before it is
            // initialised with the controller.
            treeViewController = new TreeViewController();
            treeViewController.Initialise(databaseSelectionMenuAdaptor);

            m_workspaceControl.MenuTreeView.ClearTree();
            m_workspaceControl.MenuTreeView.Initialise(treeViewController);

            SetCVDMode(VehicleSelectionHandlerMode.NoControl);

            // Setting this raises PropertyChanged, whose handler applies NoControl as well.
            ModuleVehicleSelectionComplete = true;

            // Finished auto selecting
            ClearAutoNavFilter();
        }

        /// <summary>
        /// Sets the font provider.
        /// </summary>
        private void SetFontProvider()
        {
            // Without the font service the control keeps its own fonts and never receives
            // FontChanged.
            parentFontProvider = broker.GetService(typeof(ISSXtFontProvider)) as ISSXtFontProvider;
            if (parentFontProvider != null)
            {
                parentFontProvider.FontChanged += ParentFontProvider_FontChanged;
                UIBase.XtFontProvider = parentFontProvider;
            }
        }

        /// <summary>
        /// Sets the VDoc provider.
        /// </summary>
        private void SetVDocProvider()
        {
            vdocAccessor = broker.GetService(typeof(IVDocAccessor)) as IVDocAccessor;
            vdocController = broker.GetService(typeof(IVDocController)) as IVDocController;

            if (vdocAccessor != null)
            {
                // Opening a VDoc is handled the same way as changing one.
                vdocAccessor.VDocChanged += VdocAccessor_VDocChanged;
                vdocAccessor.VDocOpened += VdocAccessor_VDocChanged;
            }
        }

        /// <summary>
        /// Handles the VDocChanged event of the vdocAccessor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ShopStreamXt.ServiceInterfaces.VDoc.VDocEventArgs"/> instance containing the event data.</param>
        private void VdocAccessor_VDocChanged(object sender, VDocEventArgs e)
        {
            // Only the first change after an activation does any work, so a burst of VDocChanged
            // and VDocOpened events stops everything once. The guard also matters before the first
            // Activate: restartOnActivate starts true, so nothing here runs while popupMenuForm is
            // still null.
            if (!restartOnActivate)
            {
                // Every vdoc change requires a restart of the module.
                restartOnActivate = true;

                // Allow the next Activation to setup the Scanner with the new data
                popupMenuForm.Stop();
                // popupMenuForm is dropped here and rebuilt by the next Activate. Run must not be
                // reached in between, because it sets popupMenuForm.Active.
                popupMenuForm = null;
                Stop();
                SetCVDMode(VehicleSelectionHandlerMode.TechWipMode);
                ClearAutoNavFilter();
                m_sideBySideMenuView.Stop();
            }
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // If we are in direct OBD mode then
            // close the current VDoc and go back to techview
            CloseDirectObdVDoc();
        }

        /// <summary>
        /// Sets the authorization which determine if this module is PCMiller or not.
        /// If not, it will run as a OBDII only in restricted mode.
        /// </summary>
        private void SetAuthorization()
        {
            // Initialise to unrestricted mode
            scannerSettings.OperatingMode = ScannerOperatingMode.Unrestricted;

            // Try getting the license for this module
            IXtAuthorization authorization = (IXtAuthorization)broker.GetService(typeof(IXtAuthorization));
            if (authorization != null)
            {
                // A fresh random challenge is sent with each check. The module counts as
                // authorised only when the signature returned by the service equals the response
                // built locally from the same challenge.
                var authenticationChallenge = AuthenticationCryptoHelper.RandomString();
                var authenticationToken = authorization.IsFeatureAuthorized(moduleName, GetAssemblyVersion(), authenticationChallenge);

                // A null signature or a mismatch both fall to Restricted mode. Restricted mode
                // means no troubleshooter is loaded, and Run passes the mode on to the database
                // selection adaptor.
                if ((authenticationToken.AuthenticationSignature != null)
                    && (authenticationToken.AuthenticationSignature == AuthenticationCryptoHelper.BuildAuthenticationResponse(authenticationChallenge)))
                {
                    // Module is fully authorized
                    scannerSettings.OperatingMode = ScannerOperatingMode.Unrestricted;
                }
                else
                {
                    // Module is not authorized, set it not authorized mode
                    scannerSettings.OperatingMode = ScannerOperatingMode.Restricted;
                    ShowInvalidLicenseWarning();
                }
            }
            else
            {
                // no authorisation service available: set it not authorized mode
                scannerSettings.OperatingMode = ScannerOperatingMode.Restricted;
                ShowInvalidLicenseWarning();
            }
        }

        /// <summary>
        /// Gets the version of the application to be sent to the license system.
        /// </summary>
        /// <returns>The version of this application</returns>
        private Version GetAssemblyVersion()
        {
            // This is the version of the assembly holding this control, not the version of the
            // host executable.
            Assembly thisProgram = Assembly.GetExecutingAssembly();
            return thisProgram.GetName().Version;
        }

        /// <summary>
        /// Displays a warning to the user that they don't have valid authorisation to use the
        /// complete scanner and that it will be run in Restricted mode instead.
        /// </summary>
        private void ShowInvalidLicenseWarning()
        {
            UIBase.MessageBoxProvider.ShowMessageBox(
                Resources.YouDoNotHaveAValidLicenseSoScannerIsNowRunningInItsRestrictedMode +
                Environment.NewLine +
                Resources.YouWillOnlyHaveAccessToEOBDFunctionality,
                Resources.ScannerAuthentication,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Informs the user that it is not safe to close XTAct application while the scanner is communicating
        /// with the vehicle.
        /// </summary>
        public void ShowUnableToCloseMessage()
        {
            if (!canClose)
            {
                UIBase.MessageBoxProvider.ShowMessageBox(Resources.ScannerIsCurrentlyCommunicatingWithHardware + Environment.NewLine + Resources.PleaseCompleteTheCurrentTaskBeforeContinuing, Resources.ScannerString, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the LinkClick event of the XtScannerControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkClickedEventArgs"/> instance containing the event data.</param>
        private void XtScannerControl_LinkClick(object sender, LinkClickedEventArgs e)
        {
            FollowLink(e.LinkText);
        }

        /// <summary>
        /// Creates the troubleshooter control.
        /// </summary>
        /// <returns>A troubleshooter, if one was found that could be loaded if not null</returns>
        private Control CreateTroubleshooterControl()
        {
            // The troubleshooter library is looked for only in Unrestricted mode. The specific
            // file paths are passed before the wildcard patterns.
            if (scannerSettings.OperatingMode == ScannerOperatingMode.Unrestricted)
            {
                var tsLoader = new TroubleshooterLoader();
                troubleshooter = tsLoader.FindAndLoadTroubleshooterLibrary(new[] { @".\TSCT\Troubleshooter.Presentation.dll", @"..\TSCT\Troubleshooter.Presentation.dll", @"..\TSCT\*.dll", @".\TSCT\*.dll", @".\*.dll" });

                if (troubleshooter != null)
                {
                    return troubleshooter.TroubleshooterControl;
                }
            }

            // A null result means no troubleshooter, and every later troubleshooter step checks
            // for this.
            return null;
        }

        /// <summary>
        /// Called when the troubleshooter should initialise its UI
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UserInteractorEventArgs"/> instance containing the event data.</param>
        private void OnInitialiseTroubleshooterUI(object sender, UserInteractorEventArgs e)
        {
            var tsBridge = scanner.GetTroubleshooterBridge();

            // The bridge events below are wired even when no troubleshooter was loaded.
            // ChangeTroubleshooterVisibility copes with a null control.
            if (troubleshooter != null)
            {
                troubleshooter.Initialise(tsBridge);

                var bridge = tsBridge as UserInteractor;
                if (bridge != null && troubleshooter.TroubleshooterControl != null)
                {
                    // The bridge raises its calls through the troubleshooter control when the
                    // bridge is a UserInteractor.
                    bridge.Synchronizer = troubleshooter.TroubleshooterControl;
                }
            }

            tsBridge.PidRefreshInterval = 1000;
            tsBridge.FunctionalTestEnd += ShowTroubleshooter;
            tsBridge.TroubleshooterStart += ShowTroubleshooter;
            tsBridge.TroubleshooterStop += HideTroubleshooter;

            tsBridge.PidValueUpdate += OnTsPidValueUpdate;
            tsBridge.FatalError += TroubleshooterFatalError;
        }

        /// <summary>
        /// Changes the visbility of the troubleshooter control if present
        /// </summary>
        /// <param name="showTroubleShooter">Flag to indicate if the troubleshooter control should be
        /// removed if true or hidden if false</param>
        private void ChangeTroubleshooterVisibility(bool showTroubleShooter)
        {
            // True switches to the troubleshooter and false switches back to the current menu
            // view. The print item follows the flag even when no troubleshooter control exists.
            if (troubleshooterControl != null)
            {
                if (showTroubleShooter)
                {
                    SwitchToView(troubleshooterControl);
                }
                else
                {
                    SwitchToView(currentMenuView);
                }
            }

            m_troubleshooterToolStripMenuItem.Enabled = showTroubleShooter;
        }

        /// <summary>
        /// Shows the troubleshooter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ShowTroubleshooter(object sender, EventArgs e)
        {
            ChangeTroubleshooterVisibility(true);
        }

        /// <summary>
        /// Hides the troubleshooter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HideTroubleshooter(object sender, EventArgs e)
        {
            ChangeTroubleshooterVisibility(false);
        }

        /// <summary>
        /// Called just before the troubleshooter sends us updated datastream PIDs
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PidValueUpdateEventArgs"/> instance containing the event data.</param>
        private void OnTsPidValueUpdate(object sender, PidValueUpdateEventArgs e)
        {
            // Every PID update from the troubleshooter brings its view back to the front.
            ChangeTroubleshooterVisibility(true);
        }

        /// <summary>
        /// Displays a message box containing a fatal error message from the troubleshooter
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MessageEventArgs"/> instance containing the event data.</param>
        private void TroubleshooterFatalError(object sender, MessageEventArgs e)
        {
            UIBase.MessageBoxProvider.ShowMessageBox(e.Message, Resources.AnErrorHasOccurredAndTroubleshooterMustShutdown, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Follows the link.
        /// </summary>
        /// <param name="linkText">The link text.</param>
        public bool FollowLink(string linkText)
        {
            // The reference service is looked up on every call. When it is missing, the user is
            // told and the method returns false.
            var referenceIntegrator = broker.GetService(typeof(IReferenceWebIntegrator)) as IReferenceWebIntegrator;

            if (referenceIntegrator != null)
            {
                referenceIntegrator.LaunchReferenceSearch(linkText);
                return true;
            }

            UIBase.MessageBoxProvider.ShowMessageBox(
                Resources.TheSearchCouldNotBePerformed +
                Environment.NewLine +
                Resources.PleaseEnsureTheRepairComponentIsInstalled,
                Resources.SearchFailed,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            return false;
        }

        /// <summary>
        /// Requests that the scanner is switched to OBD Direct in use mode.
        /// </summary>
        public void LaunchScannerDirectObdMode()
        {
            // Ensure that the ODB Direct mode is
            // active before launching the app
            isDirectOdbMode = true;

            // The flag is set before ActivateModule because CanAllowActivation reads it to create
            // the direct OBD VDoc. It is cleared again if the host refuses. With no host, no
            // activation is attempted.
            if (host != null)
            {
                if (!host.ActivateModule(this))
                {
                    isDirectOdbMode = false;
                    UIBase.MessageBoxProvider.ShowMessageBox(Resources.ScannerIsUnableToBecomeActive, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_scannerHardwareTrayIcon = new System.Windows.Forms.NotifyIcon(components);
            m_scannerMenuStrip = new System.Windows.Forms.MenuStrip();
            m_fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_screenshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_collectedDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            m_toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            m_screenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_troubleshooterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_alarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_graphandListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_graphPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_unitsSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_downloadFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_displayBENWithVehicleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_scannerHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_userManualsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_scannerUserManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_usDomesticVehicleCommunicationSoftwareManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_asianImportVehicleCommunicationSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_globalObdVehicleCommunicationSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bMWVehicleCommunicationSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mercedesVehicleCommunicationSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.volkswagenAudiCommunicationSofToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshooterQuickReferenceGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticSafetyGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.volkswagenAudiReadinessCodeChartsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_aboutScannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            m_workspaceControl = new WorkspaceControl();
            m_sideBySideMenuView = new SideBySideMenuView();
            m_vehicleDetailsControl = new VehicleDetailsControl();
            m_scannerMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // m_scannerHardwareTrayIcon
            // 
            m_scannerHardwareTrayIcon.Text = Properties.Resources.ScanToolScannerCommunication;
            m_scannerHardwareTrayIcon.Visible = true;
            // 
            // m_scannerMenuStrip
            // 
            m_scannerMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_fileToolStripMenuItem,
            m_editToolStripMenuItem,
            m_viewToolStripMenuItem,
            m_toolsToolStripMenuItem,
            m_helpToolStripMenuItem});
            m_scannerMenuStrip.Location = new System.Drawing.Point(0, 0);
            m_scannerMenuStrip.Name = "m_scannerMenuStrip";
            m_scannerMenuStrip.Size = new System.Drawing.Size(902, 24);
            m_scannerMenuStrip.TabIndex = 14;
            m_scannerMenuStrip.Text = "menuStrip1";
            // 
            // m_fileToolStripMenuItem
            // 
            m_fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_saveToolStripMenuItem,
            m_loadToolStripMenuItem,
            toolStripMenuItem1,
            m_toolStripMenuItem3});
            m_fileToolStripMenuItem.Name = "m_fileToolStripMenuItem";
            m_fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            m_fileToolStripMenuItem.Text = "&" + Properties.Resources.FileMenuItem;
            // 
            // m_saveToolStripMenuItem
            // 
            m_saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_screenshotToolStripMenuItem,
            m_collectedDataToolStripMenuItem});
            m_saveToolStripMenuItem.Name = "m_saveToolStripMenuItem";
            m_saveToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            m_saveToolStripMenuItem.Text = Properties.Resources.SaveMenuItem;
            // 
            // m_loadToolStripMenuItem
            // 
            m_loadToolStripMenuItem.Name = "m_loadToolStripMenuItem";
            m_loadToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            m_loadToolStripMenuItem.Text = Properties.Resources.OpenPidData;
            m_loadToolStripMenuItem.Click += new System.EventHandler(LoadToolStripMenuItem_Click);
            // 
            // m_screenshotToolStripMenuItem
            // 
            m_screenshotToolStripMenuItem.Name = "m_screenshotToolStripMenuItem";
            m_screenshotToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            m_screenshotToolStripMenuItem.Text = Properties.Resources.ScreenShot;
            m_screenshotToolStripMenuItem.Click += new System.EventHandler(ScreenshotToolStripMenuItem_Click);
            // 
            // m_collectedDataToolStripMenuItem
            // 
            m_collectedDataToolStripMenuItem.Enabled = false;
            m_collectedDataToolStripMenuItem.Name = "m_collectedDataToolStripMenuItem";
            m_collectedDataToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            m_collectedDataToolStripMenuItem.Text = Properties.Resources.CollectedDataMenuItem;
            m_collectedDataToolStripMenuItem.Click += new System.EventHandler(CollectedDataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(106, 6);
            // 
            // m_toolStripMenuItem3
            // 
            m_toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_screenToolStripMenuItem,
            m_troubleshooterToolStripMenuItem});
            m_toolStripMenuItem3.Name = "m_toolStripMenuItem3";
            m_toolStripMenuItem3.Size = new System.Drawing.Size(109, 22);
            m_toolStripMenuItem3.Text = Properties.Resources.PrintMenuItem;
            // 
            // m_screenToolStripMenuItem
            // 
            m_screenToolStripMenuItem.Name = "m_screenToolStripMenuItem";
            m_screenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            m_screenToolStripMenuItem.Text = Properties.Resources.ScreenMenuItem;
            m_screenToolStripMenuItem.Click += new System.EventHandler(ScreenToolStripMenuItem_Click);
            // 
            // m_troubleshooterToolStripMenuItem
            // 
            m_troubleshooterToolStripMenuItem.Enabled = false;
            m_troubleshooterToolStripMenuItem.Name = "m_troubleshooterToolStripMenuItem";
            m_troubleshooterToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            m_troubleshooterToolStripMenuItem.Text = Properties.Resources.TroubleshooterMenuItem;
            m_troubleshooterToolStripMenuItem.Click += new System.EventHandler(TroubleshooterToolStripMenuItem_Click);
            // 
            // m_editToolStripMenuItem
            // 
            m_editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_alarmsToolStripMenuItem});
            m_editToolStripMenuItem.Enabled = false;
            m_editToolStripMenuItem.Name = "m_editToolStripMenuItem";
            m_editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            m_editToolStripMenuItem.Text = Properties.Resources.EditMenuItem;
            // 
            // m_alarmsToolStripMenuItem
            // 
            m_alarmsToolStripMenuItem.Name = "m_alarmsToolStripMenuItem";
            m_alarmsToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            m_alarmsToolStripMenuItem.Text = Properties.Resources.AlarmsMenuItem;
            m_alarmsToolStripMenuItem.Click += new System.EventHandler(AlarmsToolStripMenuItem_Click);
            // 
            // m_viewToolStripMenuItem
            // 
            m_viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_graphToolStripMenuItem,
            m_graphandListToolStripMenuItem,
            m_listToolStripMenuItem});
            m_viewToolStripMenuItem.Enabled = false;
            m_viewToolStripMenuItem.Name = "m_viewToolStripMenuItem";
            m_viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            m_viewToolStripMenuItem.Text = "&" + Properties.Resources.ViewMenuItem;
            // 
            // m_graphToolStripMenuItem
            // 
            m_graphToolStripMenuItem.Name = "m_graphToolStripMenuItem";
            m_graphToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            m_graphToolStripMenuItem.Text = Properties.Resources.GraphMenuItem;
            m_graphToolStripMenuItem.Click += new System.EventHandler(GraphToolStripMenuItem_Click);
            // 
            // m_graphandListToolStripMenuItem
            // 
            m_graphandListToolStripMenuItem.Name = "m_graphandListToolStripMenuItem";
            m_graphandListToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            m_graphandListToolStripMenuItem.Text = Properties.Resources.GraphListMenuItem;
            m_graphandListToolStripMenuItem.Click += new System.EventHandler(GraphAndListToolStripMenuItem_Click);
            // 
            // m_listToolStripMenuItem
            // 
            m_listToolStripMenuItem.Checked = true;
            m_listToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            m_listToolStripMenuItem.Name = "m_listToolStripMenuItem";
            m_listToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            m_listToolStripMenuItem.Text = Properties.Resources.ListMenuItem;
            m_listToolStripMenuItem.Click += new System.EventHandler(ListToolStripMenuItem_Click);
            // 
            // m_toolsToolStripMenuItem
            // 
            m_toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_graphPropertiesToolStripMenuItem,
            m_unitsSetupToolStripMenuItem,
            m_downloadFirmwareToolStripMenuItem,
            m_displayBENWithVehicleToolStripMenuItem});
            m_toolsToolStripMenuItem.Name = "m_toolsToolStripMenuItem";
            m_toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            m_toolsToolStripMenuItem.Text = Properties.Resources.ToolsMenuItem;
            // 
            // m_graphPropertiesToolStripMenuItem
            // 
            m_graphPropertiesToolStripMenuItem.Name = "m_graphPropertiesToolStripMenuItem";
            m_graphPropertiesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            m_graphPropertiesToolStripMenuItem.Text = Properties.Resources.GraphPropertiesMenuItem2;
            m_graphPropertiesToolStripMenuItem.Click += new System.EventHandler(GraphPropertiesToolStripMenuItem_Click);
            // 
            // m_unitsSetupToolStripMenuItem
            // 
            m_unitsSetupToolStripMenuItem.Name = "m_unitsSetupToolStripMenuItem";
            m_unitsSetupToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            m_unitsSetupToolStripMenuItem.Text = Properties.Resources.UnitsSetupMenuItem;
            m_unitsSetupToolStripMenuItem.Click += new System.EventHandler(UnitsSetupToolStripMenuItem_Click);
            // 
            // m_downloadFirmwareToolStripMenuItem
            // 
            m_downloadFirmwareToolStripMenuItem.Name = "m_downloadFirmwareToolStripMenuItem";
            m_downloadFirmwareToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            m_downloadFirmwareToolStripMenuItem.Text = Properties.Resources.DownloadFirmwareMenuItem;
            m_downloadFirmwareToolStripMenuItem.Click += new System.EventHandler(DownloadFirmwareToolStripMenuItem_Click);
            // 
            // m_displayBENWithVehicleToolStripMenuItem
            // 
            m_displayBENWithVehicleToolStripMenuItem.Name = "m_displayBENWithVehicleToolStripMenuItem";
            m_displayBENWithVehicleToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            m_displayBENWithVehicleToolStripMenuItem.Text = Properties.Resources.DisplayBENWithVehicleMenuItem;
            m_displayBENWithVehicleToolStripMenuItem.Click += new System.EventHandler(DisplayBENWithVehicleToolStripMenuItem_Click);
            // 
            // m_helpToolStripMenuItem
            // 
            m_helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_scannerHelpToolStripMenuItem,
            m_userManualsToolStripMenuItem,
            m_aboutScannerToolStripMenuItem});
            m_helpToolStripMenuItem.Name = "m_helpToolStripMenuItem";
            m_helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            m_helpToolStripMenuItem.Text = "&" + Properties.Resources.HelpMenuItem;
            // 
            // m_scannerHelpToolStripMenuItem
            // 
            m_scannerHelpToolStripMenuItem.Name = "m_scannerHelpToolStripMenuItem";
            m_scannerHelpToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            m_scannerHelpToolStripMenuItem.Text = Properties.Resources.ScannerHelpMenuItem;
            m_scannerHelpToolStripMenuItem.Click += new System.EventHandler(ScannerHelpToolStripMenuItem_Click);
            // 
            // m_userManualsToolStripMenuItem
            // 
            m_userManualsToolStripMenuItem.Name = "m_userManualsToolStripMenuItem";
            m_userManualsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            m_userManualsToolStripMenuItem.Text = Properties.Resources.UserManualsMenuItem;
            // 
            // m_aboutScannerToolStripMenuItem
            // 
            m_aboutScannerToolStripMenuItem.Name = "m_aboutScannerToolStripMenuItem";
            m_aboutScannerToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            m_aboutScannerToolStripMenuItem.Text = Properties.Resources.AboutScanner;
            m_aboutScannerToolStripMenuItem.Click += new System.EventHandler(AboutScannerToolStripMenuItem_Click);
            // 
            // m_workspaceControl
            // 
            m_workspaceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_workspaceControl.Location = new System.Drawing.Point(0, 48);
            m_workspaceControl.Name = "m_workspaceControl";
            m_workspaceControl.SelectNewVehicleButtonEnabled = true;
            m_workspaceControl.Size = new System.Drawing.Size(902, 685);
            m_workspaceControl.TabIndex = 13;
            m_workspaceControl.Visible = false;
            // 
            // m_sideBySideMenuView
            // 
            m_sideBySideMenuView.AutoSize = true;
            m_sideBySideMenuView.Dock = System.Windows.Forms.DockStyle.Fill;
            m_sideBySideMenuView.Location = new System.Drawing.Point(0, 48);
            m_sideBySideMenuView.Name = "m_sideBySideMenuView";
            m_sideBySideMenuView.Size = new System.Drawing.Size(902, 685);
            m_sideBySideMenuView.TabIndex = 12;
            m_sideBySideMenuView.Visible = false;
            // 
            // m_vehicleDetailsControl
            // 
            m_vehicleDetailsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_vehicleDetailsControl.BackColor = System.Drawing.SystemColors.Control;
            m_vehicleDetailsControl.BEN = null;
            m_vehicleDetailsControl.DisplayBen = false;
            m_vehicleDetailsControl.Dock = System.Windows.Forms.DockStyle.Top;
            m_vehicleDetailsControl.Location = new System.Drawing.Point(0, 24);
            m_vehicleDetailsControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            m_vehicleDetailsControl.MinimumSize = new System.Drawing.Size(400, 24);
            m_vehicleDetailsControl.Name = "m_vehicleDetailsControl";
            m_vehicleDetailsControl.Size = new System.Drawing.Size(902, 24);
            m_vehicleDetailsControl.TabIndex = 10;
            m_vehicleDetailsControl.VehicleDetails = null;
            // 
            // XtScannerControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(m_workspaceControl);
            Controls.Add(m_sideBySideMenuView);
            Controls.Add(m_vehicleDetailsControl);
            Controls.Add(m_scannerMenuStrip);
            MinimumSize = new System.Drawing.Size(800, 400);
            Name = "XtScannerControl";
            Size = new System.Drawing.Size(902, 733);
            m_scannerMenuStrip.ResumeLayout(false);
            m_scannerMenuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Fills the auto nav entries.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        private void FillAutoNavEntries(Dictionary<string, int> dictionary)
        {
            AutoNavigationFilter filter = GetAutoNavFilter();

            if (filter != null)
            {
                // The entries are dropped when no auto-navigation filter is present.
                foreach (string key in dictionary.Keys)
                {
                    filter.AddAutoSelectionEntry(key, dictionary[key]);
                }
            }
        }

        /// <summary>
        /// Clears the auto nav filter.
        /// </summary>
        private void ClearAutoNavFilter()
        {
            AutoNavigationFilter filter = GetAutoNavFilter();

            if (filter != null)
            {
                filter.Clear();
            }
        }

        /// <summary>
        /// Gets the auto nav filter.
        /// </summary>
        /// <returns></returns>
        private AutoNavigationFilter GetAutoNavFilter()
        {
            // Null is returned unless the menu adaptor is a FilterMenuAdaptor with an
            // AutoNavigationFilter among its filters. The first one found is used.
            if (scanner.MenuAdaptor is FilterMenuAdaptor)
            {
                FilterMenuAdaptor filterMenuAdaptor = scanner.MenuAdaptor as FilterMenuAdaptor;

                foreach (IMenuFilter filter in filterMenuAdaptor.Filters)
                {
                    if (filter is AutoNavigationFilter)
                    {
                        return filter as AutoNavigationFilter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Called when [change vehicle details].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ChangeVehicleEventArgs"/> instance containing the event data.</param>
        private void OnChangeVehicleDetails(object sender, ChangeVehicleEventArgs e)
        {
            // In direct OBD mode a vehicle change request resets selection back to the TechWip
            // mode instead of starting full selection.
            if (isDirectOdbMode)
            {
                OnRevertToOriginalId(sender, e);
                return;
            }

            Cursor = Cursors.WaitCursor;
            m_vehicleDetailsControl.SetMode(VehicleDetailsMode.SelectVehicle);

            // Stop clears databaseSelectionMenuAdaptor's AutoNavigationFilter, so the
            // auto-selection entries are added only after it.
            Stop();

            if (e.AutoSelections != null)
            {
                FillAutoNavEntries(e.AutoSelections);
            }

            SetCVDMode(VehicleSelectionHandlerMode.FullControl);
            Run();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Called when [revert to original id].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnRevertToOriginalId(object sender, EventArgs e)
        {
            // The scanner's vehicle selection data is cleared before selection restarts, so the
            // original ID is used again.
            ClearCVDDataForScanner();
            RestartVehicleSelection();
        }

        /// <summary>
        /// Called when [restart vehicle selection].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnRestartVehicleSelection(object sender, EventArgs e)
        {
            RestartVehicleSelection();
        }

        /// <summary>
        /// Restarts the vehicle selection.
        /// </summary>
        internal void RestartVehicleSelection()
        {
            Cursor = Cursors.WaitCursor;
            Stop();
            SetCVDMode(VehicleSelectionHandlerMode.TechWipMode);
            ClearAutoNavFilter();
            Run();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Called when [set vehicle details].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="VehicleConfirmedEventArgs"/> instance containing the event data.</param>
        private void OnSetVehicleDetails(object sender, VehicleConfirmedEventArgs e)
        {
            m_vehicleDetailsControl.VehicleDetails = e.VehicleDetails;
        }

        /// <summary>
        /// Called when pid workspace visible changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnPidWorkspaceVisibleChanged(object sender, EventArgs e)
        {
            bool visible = m_workspaceControl.PidWorkspace.Visible;

            // Edit, View and Collected Data are enabled only while the PID workspace is shown, and
            // Units Setup only while it is hidden.
            m_editToolStripMenuItem.Enabled = visible;
            m_viewToolStripMenuItem.Enabled = visible;
            m_collectedDataToolStripMenuItem.Enabled = visible;
            m_unitsSetupToolStripMenuItem.Enabled = !visible;

            // Each time the PID workspace becomes visible, the display interval is reset to the
            // Sweep setting.
            if (visible)
            {
                pidsController.DataDisplaySystem.DataDisplayInterval = Settings.Default.Sweep;
            }
        }

        /// <summary>
        /// Called when [pid workspace exited].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnPidWorkspaceExited(object sender, EventArgs e)
        {
            SwitchToView(currentMenuView);
        }

        /// <summary>
        /// Called when [ben updated].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="BenUpdateEventArgs"/> instance containing the event data.</param>
        private void OnBenUpdated(object sender, BenUpdateEventArgs e)
        {
            m_vehicleDetailsControl.BEN = e.Ben;
        }

        /// <summary>
        /// Called when [loading database started].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DatabaseLoadingEventArgs"/> instance containing the event data.</param>
        private void OnLoadingDatabaseStarted(object sender, DatabaseLoadingEventArgs e)
        {
            m_sideBySideMenuView.DisableClearAllAndTechWipButtons();
            breadcrumbListener.AddTrace("Loading database: " + e.DatabaseFilename);

            Enabled = false;
            databaseLoadingDialog = new DatabaseLoadingDialog(this);
            databaseLoadingDialog.Font = Font;

            // Blocking call until loading has finished (in event handler) in EC 2 we know it will block
            // because we didn't allow the thread to do work.
            databaseLoadingDialog.ShowDialog(this);

            // A database file whose name starts with CHK, in any case, gives the selection handler
            // full control. This is applied only after the loading dialog has closed.
            if (Path.GetFileName(e.DatabaseFilename).ToUpper().StartsWith("CHK"))
            {
                SetCVDMode(VehicleSelectionHandlerMode.FullControl);
            }
        }

        /// <summary>
        /// Called when [loading database finished].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UserInteractorEventArgs"/> instance containing the event data.</param>
        private void OnLoadingDatabaseFinished(object sender, UserInteractorEventArgs e)
        {
            breadcrumbListener.AddTrace("Finished loading database");

            // The control is re-enabled before the dialog is closed. DoEvents then lets the close
            // and the blocked ShowDialog call unwind before the buttons come back. This needs
            // OnLoadingDatabaseStarted to have created databaseLoadingDialog.
            Enabled = true;
            databaseLoadingDialog.ForceCloseModalDialog();
            Application.DoEvents();

            m_sideBySideMenuView.EnableClearAllAndTechWipButtons();
        }

        /// <summary>
        /// Called when [LCD changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LCDChangedEventArgs"/> instance containing the event data.</param>
        private void OnLCDChanged(object sender, LCDChangedEventArgs e)
        {
            // An empty LCD update does not take the display away from the current view.
            if (!e.LCD.IsEmpty)
            {
                SwitchToView(m_workspaceControl.LCDView);
            }
        }

        /// <summary>
        /// Called when [loaded PIDs file].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnLoadedPidsFile(object sender, EventArgs e)
        {
            pidsController.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.PlaybackDataPaused;
        }

        /// <summary>
        /// Called when [using PIDs views].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnUsingPidsViews(object sender, EventArgs e)
        {
            SwitchToView(m_workspaceControl.PidWorkspace);
        }

        /// <summary>
        /// Called when [code list available].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CodeListAvailableEventArgs"/> instance containing the event data.</param>
        private void OnCodeListAvailable(object sender, CodeListAvailableEventArgs e)
        {
            SwitchToView(m_workspaceControl.CodeListView);
        }

        /// <summary>
        /// Called when [get DTC status code].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GetDTCStatusCodeEventArgs"/> instance containing the event data.</param>
        private void OnGetDTCStatusCode(object sender, GetDTCStatusCodeEventArgs e)
        {
            SwitchToView(m_workspaceControl.DTCStatusSelectionView);
        }

        /// <summary>
        /// Called when [DTC status details available].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DTCStatusDetailsAvailableEventArgs"/> instance containing the event data.</param>
        private void OnDTCStatusDetailsAvailable(object sender, DTCStatusDetailsAvailableEventArgs e)
        {
            SwitchToView(m_workspaceControl.DTCStatusDetailsView);
        }

        /// <summary>
        /// Called when [DTC error message available].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DTCErrorMessageEventArgs"/> instance containing the event data.</param>
        private void OnDTCErrorMessageAvailable(object sender, DTCErrorMessageEventArgs e)
        {
            UIBase.MessageBoxProvider.ShowMessageBox(e.DTCErrorMessage, Resources.DTCError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The DTC status adaptor is closed once the user has seen the error.
            scanner.DTCStatusAdaptor.Close();
        }

        /// <summary>
        /// Called when [progress started].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TaskStartedEventArgs"/> instance containing the event data.</param>
        private void OnProgressStarted(object sender, TaskStartedEventArgs e)
        {
            SwitchToView(m_workspaceControl.ProgressView);
        }

        /// <summary>
        /// Called when [message available].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MessageAvailableEventArgs"/> instance containing the event data.</param>
        private void OnMessageAvailable(object sender, MessageAvailableEventArgs e)
        {
            SwitchToView(m_workspaceControl.MessageView);
        }

        /// <summary>
        /// Called when [menu available].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MenuAvailableEventArgs"/> instance containing the event data.</param>
        private void OnMenuAvailable(object sender, MenuAvailableEventArgs e)
        {
            // Menus produced while restoring a buffer are shown only when the workspace menu view
            // is active, which is the tree view case. Otherwise they are ignored. All other menus
            // go to the current menu view.
            if (e.SenderType == SenderType.RestoreBuffer)
            {
                if (m_workspaceControl.WorkspaceMenuView.Active)
                {
                    SwitchToView(m_workspaceControl.WorkspaceMenuView);
                }
            }
            else
            {
                SwitchToView(currentMenuView);
            }
        }

        /// <summary>
        /// Called when [vehicle confirmed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="VehicleConfirmedEventArgs"/> instance containing the event data.</param>
        private void OnVehicleConfirmed(object sender, VehicleConfirmedEventArgs e)
        {
            // The tree view is set up before the details are shown, because SwitchToTreeView puts
            // the details bar into tree view mode.
            SwitchToTreeView();
            m_vehicleDetailsControl.VehicleDetails = e.VehicleDetails;
        }

        /// <summary>
        /// Called when [VIN summary available].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="VINSummaryAvailableEventArgs"/> instance containing the event data.</param>
        private void OnVINSummaryAvailable(object sender, VINSummaryAvailableEventArgs e)
        {
            SwitchToView(m_sideBySideMenuView);
        }

        /// <summary>
        /// Autoes the navigation filter on switch to tree view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SwitchToTreeViewEventArgs"/> instance containing the event data.</param>
        private void AutoNavigationFilterOnSwitchToTreeView(object sender, SwitchToTreeViewEventArgs e)
        {
            SwitchToTreeView();
            m_vehicleDetailsControl.VehicleDetails = e.InfoText;
        }

        /// <summary>
        /// Handles the SaveBufferRequired event of the PidWorkspace control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PidWorkspace_SaveBufferRequired(object sender, EventArgs e)
        {
            SaveBuffer();
        }

        /// <summary>
        /// Handles the PropertyChanged event of the DataDisplaySystem.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void DataDisplaySystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "DataViewMode":
                    OnDataViewModeChanged();
                    break;
            }
        }

        /// <summary>
        /// Handles the DisplayBenChanged event of the m_vehicleDetailsControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void VehicleDetailsControl_DisplayBenChanged(object sender, EventArgs e)
        {
            m_displayBENWithVehicleToolStripMenuItem.Checked = m_vehicleDetailsControl.DisplayBen;
        }

        /// <summary>
        /// Called the data view mode to update the view options menu
        /// </summary>
        private void OnDataViewModeChanged()
        {
            // All three check marks are cleared first, so at most one is set. An unrecognised mode
            // leaves none checked.
            m_listToolStripMenuItem.Checked = false;
            m_graphandListToolStripMenuItem.Checked = false;
            m_graphToolStripMenuItem.Checked = false;

            switch (pidsController.DataDisplaySystem.DataViewMode)
            {
                case DataViewMode.TextOnly:
                    m_listToolStripMenuItem.Checked = true;
                    break;
                case DataViewMode.GraphsOnly:
                    m_graphToolStripMenuItem.Checked = true;
                    break;
                case DataViewMode.GraphsAndList:
                    m_graphandListToolStripMenuItem.Checked = true;
                    break;
            }

            // The chosen mode is stored as the default for the next start.
            SaveDataViewModeToSettings();
        }

        /// <summary>
        /// Updates the currently stored default view mode to be the last used mode.
        /// </summary>
        private void SaveDataViewModeToSettings()
        {
            Settings.Default.PidViewMode = pidsController.DataDisplaySystem.DataViewMode;
        }

        /// <summary>
        /// Handles the Resuming event of the SuspensionFilter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void SuspensionFilter_Resuming(object sender, EventArgs e)
        {
            // The method is static and takes the control from sender. The cast throws
            // InvalidCastException if the event is raised with any other sender.
            XtScannerControl theScanner = (XtScannerControl)sender;

            // Suspension is disallowed only while a state machine is running, so this warning
            // means the computer slept in the middle of a vehicle exchange.
            if (!theScanner.suspensionFilter.SuspensionAllowed)
            {
                UIBase.MessageBoxProvider.ShowMessageBox(
                    Resources.ScannerHasDetectedThatYouSuspendedTheComputerWhilstItWasCommunicatingWithTheVehicle +
                    Environment.NewLine +
                    Resources.ThisIsLikelyToHaveCausedScannerToHaveEnteredAnInvalidState +
                    Environment.NewLine +
                    Resources.SuspendingTheComputerWhileItIsCommunciatingWithTheVehicle +
                    Environment.NewLine,
                    Resources.ScannerString,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the SuspendCancelled event of the SuspensionFilter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void SuspensionFilter_SuspendCancelled(object sender, EventArgs e)
        {
            // Shouldn't get into here as the VDS locks the PC during a cancel, but just in case the program somehow get back to the UI.

            // Don't need to do anything, the XtScannerControl and ScannerBridgeAdapter will sense this
            // event and go back to the Ready state to leave the vehicle safe.  Don't want the user notified
            // that a suspend occurred and was cancelled, send the message to the test plan as well? Log only?
            // May be better to just let it go as just have sleep time missing from communication with the vehicle.
        }

        /// <summary>
        /// Connects the views to adaptors.
        /// </summary>
        private void ConnectViewsToAdaptors()
        {
            m_workspaceControl.LCDView.Initialise(scanner.LCDAdaptor, scanner.LEDAdaptor);
            m_workspaceControl.ProgressView.Initialise(scanner.ProgressAdaptor, scanner.BusyNotificationAdaptor);
            m_workspaceControl.MessageView.Initialise(scanner.MessageAdaptor);
            m_workspaceControl.CodeListView.Initialise(scanner.CodeListAdaptor);
            // Both DTC views share the same adaptor.
            m_workspaceControl.DTCStatusSelectionView.Initialise(scanner.DTCStatusAdaptor);
            m_workspaceControl.DTCStatusDetailsView.Initialise(scanner.DTCStatusAdaptor);

            pidsController = new PidsDataDisplayController();
            // The controller is initialised before the workspace receives it.
            pidsController.Initialise(scanner, m_workspaceControl.PidWorkspace);
            m_workspaceControl.PidWorkspace.Initialise(pidsController);

            m_workspaceControl.WorkspaceMenuView.Initialise(scanner.MenuAdaptor);
        }

        /// <summary>
        /// Clears the CVD data for scanner
        /// </summary>
        private void ClearCVDDataForScanner()
        {
            // This does nothing when the menu adaptor is not a DBSelectionMenuAdaptor.
            if (scanner.MenuAdaptor is DBSelectionMenuAdaptor)
            {
                (scanner.MenuAdaptor as DBSelectionMenuAdaptor).ClearVehicleSelectionDataForScanner();
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the XtScannerControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void XtScannerControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // AcceptChange follows CanClose. The VDoc cannot be changed while a state machine is
            // talking to the hardware.
            if (e.PropertyName == "CanClose" && vdocAccessor != null)
            {
                vdocAccessor.AcceptChange = canClose;
            }

            // This runs only on the change to true. Setting the property to true again inside the
            // handler is a no-op, because the setter raises PropertyChanged only when the value
            // changes, so there is no recursion.
            if (e.PropertyName == "ModuleVehicleSelectionComplete" && ModuleVehicleSelectionComplete)
            {
                SetCVDMode(VehicleSelectionHandlerMode.NoControl);
                ModuleVehicleSelectionComplete = true;
            }
        }

        /// <summary>
        /// Called when [restart scanner request].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnRestartScannerRequest(object sender, EventArgs e)
        {
            // Restart requests can come from the hardware side, off the UI thread. BeginInvoke
            // queues RestartScanner on the UI thread and does not wait, so the caller is never
            // blocked by the modal dialog the restart shows.
            if (InvokeRequired)
            {
                var callback = new RestartScannerCallback(RestartScanner);
                BeginInvoke(callback);
            }
            else
            {
                RestartScanner();
            }
        }

        /// <summary>
        /// Restarts the scanner.
        /// </summary>
        private void RestartScanner()
        {
            // The flag guards against re-entry. The modal dialog below pumps messages, and a
            // second disconnect or restart request can arrive during that time. Without the guard,
            // a nested restart would shut the scanner down while the first restart is still in
            // progress.
            if (!alreadyRestarting)
            {
                alreadyRestarting = true;

                Enabled = false;

                // Ensure that the ODB Direct login dialog
                // is closed before shutting down
                InterruptableModalDialog.ShutdownAllInterruptableModalDialogs();

                try
                {
                    Stop();
                    breadcrumbListener.Close();

                    // The state machine handlers are detached while the scanner shuts down, so
                    // leave events raised during the shutdown cannot push
                    // executingStateMachineCount out of step. They are attached again only after
                    // the counter has been reset.
                    scanner.LeavingStateMachine -= OnLeavingStateMachine;
                    scanner.EnteringStateMachine -= OnEnteringStateMachine;
                    scanner.Shutdown();

                    // This goes through the property setter, so PropertyChanged fires and
                    // vdocAccessor.AcceptChange follows it. ClearStateMachineStatus then sets the
                    // field directly without raising an event.
                    CanClose = true;
                    ClearStateMachineStatus();
                    ModuleVehicleSelectionComplete = false;
                    EnableNewVehicleSelection = true;

                    scanner.LeavingStateMachine += OnLeavingStateMachine;
                    scanner.EnteringStateMachine += OnEnteringStateMachine;

                    var noConnectionDialog = new NoScannerHardwareConnectionDialog
                    {
                        StartPosition = FormStartPosition.CenterParent,
                        Font = Font
                    };

                    // Any result other than Retry hands full control of vehicle selection to the
                    // handler. Retry runs the firmware check again instead. Run follows in both
                    // cases.
                    if (noConnectionDialog.ShowDialog(this) != DialogResult.Retry)
                    {
                        SetCVDMode(VehicleSelectionHandlerMode.FullControl);
                    }
                    else
                    {
                        DownloadFirmware(false);
                    }

                    Run();
                }
                finally
                {
                    // Running this in finally means the control is re-enabled and a later restart
                    // is allowed even when a step above throws.
                    alreadyRestarting = false;
                    Enabled = true;
                }
            }
        }

        /// <summary>
        /// Registers the event handlers.
        /// </summary>
        private void RegisterEventHandlers()
        {
            // The handlers are attached once per instance. This depends on scanner, pidsController
            // and databaseSelectionMenuAdaptor being set, so it runs after ConnectViewsToAdaptors.
            if (registeredEventHandlers)
            {
                return;
            }

            registeredEventHandlers = true;

            // Input Controls
            m_sideBySideMenuView.ChangeVehicleDetails += OnChangeVehicleDetails;
            m_sideBySideMenuView.RevertToOriginalId += OnRevertToOriginalId;
            m_sideBySideMenuView.SetVehicleDetails += OnSetVehicleDetails;

            // Bridge
            scanner.BenUpdated += OnBenUpdated;

            // LCD Stuff
            scanner.LCDAdaptor.LCDChanged += OnLCDChanged;

            // Bridge Events that affect the UI
            scanner.LoadingDatabaseStarted += OnLoadingDatabaseStarted;
            scanner.LoadingDatabaseFinished += OnLoadingDatabaseFinished;

            scanner.MessageAdaptor.MessageAvailable += OnMessageAvailable;
            scanner.ProgressAdaptor.Started += OnProgressStarted;
            scanner.BusyNotificationAdaptor.Started += OnProgressStarted;
            scanner.CodeListAdaptor.CodeListAvailable += OnCodeListAvailable;

            scanner.DTCStatusAdaptor.GetDTCStatusCodeEvent += OnGetDTCStatusCode;
            scanner.DTCStatusAdaptor.DTCStatusDetailsAvailable += OnDTCStatusDetailsAvailable;
            scanner.DTCStatusAdaptor.DTCErrorMessageAvailable += OnDTCErrorMessageAvailable;

            scanner.VINSummaryAdaptor.VehicleConfirmed += OnVehicleConfirmed;
            scanner.VINSummaryAdaptor.VINSummaryAvailable += OnVINSummaryAvailable;

            scanner.PidsData.CollectingData += OnUsingPidsViews;
            scanner.PidsData.PidDataLoaded += OnUsingPidsViews;
            scanner.PidsData.PidFileDataLoaded += OnLoadedPidsFile;

            scanner.EnteringStateMachine += OnEnteringStateMachine;
            scanner.LeavingStateMachine += OnLeavingStateMachine;

            databaseSelectionMenuAdaptor.MenuAvailable += OnMenuAvailable;
            databaseSelectionMenuAdaptor.SwitchToTreeView += AutoNavigationFilterOnSwitchToTreeView;

            m_workspaceControl.SelectNewVehicle += OnChangeVehicleDetails;

            m_vehicleDetailsControl.RestartVehicleSelection += OnRestartVehicleSelection;

            // PidsDataDisplayController and controls
            pidsController.ExitedDataDisplay += OnPidWorkspaceExited;
            m_workspaceControl.PidWorkspace.VisibleChanged += OnPidWorkspaceVisibleChanged;
            pidsController.SaveBufferRequired += PidWorkspace_SaveBufferRequired;
            pidsController.DataDisplaySystem.PropertyChanged += DataDisplaySystem_PropertyChanged;

            // Vehicle details
            m_vehicleDetailsControl.DisplayBenChanged += VehicleDetailsControl_DisplayBenChanged;

            PropertyChanged += XtScannerControl_PropertyChanged;
        }

        /// <summary>
        /// Called when [entering state machine].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="StateMachineEntryExitEventArgs"/> instance containing the event data.</param>
        private void OnEnteringStateMachine(object sender, StateMachineEntryExitEventArgs e)
        {
            // State machines can overlap, so a counter is kept rather than a flag. Closing and
            // system suspension are blocked from the first entry onwards.
            executingStateMachineCount++;
            CanClose = false;
            suspensionFilter.AllowSuspension(false);
            m_workspaceControl.SelectNewVehicleButtonEnabled = false;
        }

        /// <summary>
        /// Called when the scanner leaves a state machine.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="StateMachineEntryExitEventArgs"/> instance containing the event data.</param>
        private void OnLeavingStateMachine(object sender, StateMachineEntryExitEventArgs e)
        {
            executingStateMachineCount--;

            // Closing and suspension are allowed again only when the last state machine has left.
            // For example, after two entries and one exit the count is 1 and CanClose stays false.
            // The new vehicle button, however, is re-enabled on every exit.
            if (executingStateMachineCount == 0)
            {
                CanClose = true;
                suspensionFilter.AllowSuspension(true);
            }

            m_workspaceControl.SelectNewVehicleButtonEnabled = true;
        }

        /// <summary>
        /// Helper function to invoke the task when a property change occurs.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets the CVD mode.
        /// </summary>
        /// <param name="cvdMode">The CVD mode.</param>
        private void SetCVDMode(VehicleSelectionHandlerMode cvdMode)
        {
            // This does nothing when the menu adaptor is not a DBSelectionMenuAdaptor.
            if (scanner.MenuAdaptor is DBSelectionMenuAdaptor)
            {
                (scanner.MenuAdaptor as DBSelectionMenuAdaptor).SetVehicleSelectionProviderMode(cvdMode);
            }
        }

        /// <summary>
        /// Resets the state machine bookkeeping so that the module can be closed.
        /// </summary>
        private void ClearStateMachineStatus()
        {
            // The field is written directly so that no CanClose change is raised.
            executingStateMachineCount = 0;
            canClose = true;
        }

        /// <summary>
        /// Locates the VAT database files and starts the vehicle selection.
        /// </summary>
        internal void Run()
        {
            // Database folders are tried in this order: "VAT Files" beside this assembly, then the
            // PrimaryVATFileFolder setting as given, then SecondaryVATFileFolder under the startup
            // path. If none exists the folder is empty and selection does not start.
            string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string vatFolder = Path.Combine(assemblyFolder, "VAT Files");

            if (!Directory.Exists(vatFolder))
            {
                vatFolder = Settings.Default.PrimaryVATFileFolder;

                if (!Directory.Exists(vatFolder))
                {
                    vatFolder = Path.Combine(Application.StartupPath, Settings.Default.SecondaryVATFileFolder);

                    if (!Directory.Exists(vatFolder))
                    {
                        vatFolder = string.Empty;
                    }
                }
            }

            // The views are reset even when no database folder is found.
            currentMenuView = m_sideBySideMenuView;
            m_vehicleDetailsControl.ClearVehicleDetails();
            scanner.VINSummaryAdaptor.CreateVINSummaryInfo();
            m_workspaceControl.MenuTreeView.ClearTree();

            if (!string.IsNullOrEmpty(vatFolder))
            {
                databaseSelectionMenuAdaptor.Initialise(broker, vatFolder, Settings.Default.VATXMLFile, scanner, scannerSettings.OperatingMode);
                // The mask is seventeen placeholder characters, one per position of a standard
                // VIN.
                databaseSelectionMenuAdaptor.CurrentVINMask = "-----------------";
                m_vehicleDetailsControl.SetMode(VehicleDetailsMode.SelectVehicle);
                // Vehicle selection runs through the popup menu with the workspace menu inactive.
                // SwitchToTreeView reverses both settings. popupMenuForm must already exist, which
                // means Activate has run since the last VDoc change.
                popupMenuForm.Active = true;
                m_workspaceControl.WorkspaceMenuView.Active = false;
                databaseSelectionMenuAdaptor.Run();
            }
            else
            {
                UIBase.MessageBoxProvider.ShowMessageBox(Resources.UnableToLocateTheDatabaseFiles, Resources.DatabaseFilesNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stops the scanner and clears the views.
        /// </summary>
        internal void Stop()
        {
            // treeViewController stays null until the first switch to the tree view.
            if (treeViewController != null)
            {
                treeViewController.Stop();
            }

            scanner.Shutdown();
            m_sideBySideMenuView.ClearPanel();
            pidsController.DataDisplaySystem.ClearGraphsProperties();
            // Stopping also empties the auto-navigation filter and returns the current menu view
            // to the side-by-side view.
            databaseSelectionMenuAdaptor.AutoNavigationFilter.Clear();
            currentMenuView = m_sideBySideMenuView;

            if (breadcrumbListener != null)
            {
                breadcrumbListener.Close();
            }
        }
        #endregion

        #region Private fields

        /// <summary>
        /// Delegate to enable the search restart of the scanner to be called on the main thread
        /// </summary>
        private delegate void RestartScannerCallback();

        /// <summary>
        /// Closing is allowed from the start; it is blocked only while a state machine runs.
        /// </summary>
        private bool canClose = true;
        /// <summary>
        /// This starts true so that the first Activate builds the UI.
        /// </summary>
        private bool restartOnActivate = true;

        private static XtScannerControl thisInstance;
        private bool registeredEventHandlers;

        private ScannerBridgeAdaptor scanner;
        private Control troubleshooterControl;
        private DatabaseLoadingDialog databaseLoadingDialog;
        private PopupMenuForm popupMenuForm;
        private Control currentMenuView;
        private TreeViewController treeViewController;
        private DBSelectionMenuAdaptor databaseSelectionMenuAdaptor;

        private ScannerSettings scannerSettings;
        private ISSXtFontProvider parentFontProvider;

        private IXtServiceBroker broker;
        private IVDocAccessor vdocAccessor;
        private IVDocController vdocController;

        private IVehicleSelectionHandler cvdSelectionHandlerXt;
        private XtBreadcrumbRecorder breadcrumbRecorder;
        private BreadcrumbListener breadcrumbListener;
        private SystemSuspensionFilter suspensionFilter;
        private ITroubleshooterWindow troubleshooter;

        private IXtModuleHost host;

        private bool suppressTextResizeWarning;
        private PidsDataDisplayController pidsController;
        private string moduleTitle;
        private string moduleName;
        private bool alreadyRestarting;
        /// <summary>
        /// This counts state machines that have been entered but not yet left.
        /// </summary>
        private int executingStateMachineCount;
        private bool moduleVehicleSelectionComplete;
        /// <summary>
        /// This is the last visible view, set on the first SwitchToView call and updated by every
        /// switch after that.
        /// </summary>
        private Control previousControl;
        #endregion
        private bool isDirectOdbMode;
        private IContainer components;
        private VehicleDetailsControl m_vehicleDetailsControl;
        private SideBySideMenuView m_sideBySideMenuView;
        private WorkspaceControl m_workspaceControl;
        private NotifyIcon m_scannerHardwareTrayIcon;
        private MenuStrip m_scannerMenuStrip;
        private ToolStripMenuItem m_fileToolStripMenuItem;
        private ToolStripMenuItem m_saveToolStripMenuItem;
        private ToolStripMenuItem m_loadToolStripMenuItem;
        private ToolStripMenuItem m_screenshotToolStripMenuItem;
        private ToolStripMenuItem m_collectedDataToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem m_toolStripMenuItem3;
        private ToolStripMenuItem m_screenToolStripMenuItem;
        private ToolStripMenuItem m_troubleshooterToolStripMenuItem;
        private ToolStripMenuItem m_editToolStripMenuItem;
        private ToolStripMenuItem m_alarmsToolStripMenuItem;
        private ToolStripMenuItem m_viewToolStripMenuItem;
        private ToolStripMenuItem m_graphToolStripMenuItem;
        private ToolStripMenuItem m_graphandListToolStripMenuItem;
        private ToolStripMenuItem m_listToolStripMenuItem;
        private ToolStripMenuItem m_toolsToolStripMenuItem;
        private ToolStripMenuItem m_graphPropertiesToolStripMenuItem;
        private ToolStripMenuItem m_unitsSetupToolStripMenuItem;
        private ToolStripMenuItem m_downloadFirmwareToolStripMenuItem;
        private ToolStripMenuItem m_displayBENWithVehicleToolStripMenuItem;
        private ToolStripMenuItem m_helpToolStripMenuItem;
        private ToolStripMenuItem m_scannerHelpToolStripMenuItem;
        private ToolStripMenuItem m_userManualsToolStripMenuItem;
        private ToolStripMenuItem m_scannerUserManualToolStripMenuItem;
        private ToolStripMenuItem m_usDomesticVehicleCommunicationSoftwareManualToolStripMenuItem;
        private ToolStripMenuItem m_asianImportVehicleCommunicationSoftwareToolStripMenuItem;
        private ToolStripMenuItem m_globalObdVehicleCommunicationSoftwareToolStripMenuItem;
        private ToolStripMenuItem m_aboutScannerToolStripMenuItem;
        private ToolStripMenuItem bMWVehicleCommunicationSoftwareToolStripMenuItem;
        private ToolStripMenuItem mercedesVehicleCommunicationSoftwareToolStripMenuItem;
        private ToolStripMenuItem volkswagenAudiCommunicationSofToolStripMenuItem;
        private ToolStripMenuItem troubleshooterQuickReferenceGuideToolStripMenuItem;
        private ToolStripMenuItem diagnosticSafetyGuideToolStripMenuItem;
        private ToolStripMenuItem volkswagenAudiReadinessCodeChartsToolStripMenuItem;
    }
}
