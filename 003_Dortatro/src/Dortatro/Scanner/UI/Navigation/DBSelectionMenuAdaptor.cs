/*
 * Walks a vehicle database selection tree in place of the scanner DLL's menus. Initialise loads a
 * navigation map file, or generates a tree from the database folder, then configures and validates
 * it. Run walks the tree on a background thread, passing each menu through the inherited filter
 * and display path and moving by the id left in SelectedId. At the end the chosen entries go to
 * the auto-navigation filter, and the selected VAT file initialises the scanner. Initialise must
 * come before Run, which uses the tree, folder and scanner it stores.
 */
using System;
using DortaTro.Scanner.Bridge;
using System.IO;
using BradaVio.Interfaces.ActionSelectionSMK;
using ShopStreamXt.ServiceInterfaces;
using DortaTro.XtFramework;

namespace DortaTro.Scanner.UI.Navigation
{
    class DBSelectionMenuAdaptor : FilterMenuAdaptor
    {
        /// <summary>
        /// Only SSMNotConnected leads to a Restart.
        /// </summary>
        private enum RunNavigationReturnCode
        {
            Success,
            SSMNotConnected,
            Interrupt,
        }

        #region Events

        /// <summary>
        /// Raised on the navigation thread, not the caller's, when the scanner reports
        /// SSMNotConnected.
        /// </summary>
        public event EventHandler Restart;
        public event EventHandler<SwitchToTreeViewEventArgs> SwitchToTreeView;

        #endregion

        #region Fields

        private string databaseFilesFolder;
        private AutoNavigationFilter autoNavigationFilter;
        private AutoNavigationTree autoNavigationTree;
        private readonly IVehicleSelectionHandler vehicleSelectionProvider;
        private IScanner scanner;
        #endregion

        #region Properties

        public AutoNavigationFilter AutoNavigationFilter
        {
            get { return autoNavigationFilter; }
            set { this.autoNavigationFilter = value; }
        }

        #endregion

        internal DBSelectionMenuAdaptor(AutoNavigationFilter autoNavigationFilter, IVehicleSelectionHandler cvdProxy)
        {
            this.autoNavigationFilter = autoNavigationFilter;
            vehicleSelectionProvider = cvdProxy;

            // autoNavigationFilter must be non-null here. Replacing it later through the property
            // leaves this subscription on the original filter.
            this.autoNavigationFilter.SwitchToTreeView += AutoNavigationFilterOnSwitchToTreeView;
        }

        private void AutoNavigationFilterOnSwitchToTreeView(object sender, SwitchToTreeViewEventArgs e)
        {
            RaiseEvent(SwitchToTreeView, new SwitchToTreeViewEventArgs(e.InfoText));
        }

        #region Public Methods

        public void Initialise(IXtServiceBroker broker, string databaseFilesFolder, string navigationMapFileName, IScanner scanner, ScannerOperatingMode operatingMode)
        {
            this.scanner = scanner;
            this.databaseFilesFolder = databaseFilesFolder;

            String fullPath = Path.Combine(databaseFilesFolder, navigationMapFileName);

            // An existing map file is loaded; otherwise the tree is built from the database
            // folder's contents.
            if (File.Exists(fullPath))
                autoNavigationTree = AutoNavTreeLoader.LoadAutoNavigationTree(fullPath);
            else
                autoNavigationTree = AutoNavTreeGenerator.GenerateAutoNavigationTree(databaseFilesFolder);
            autoNavigationTree.Initialise(broker);
            autoNavigationTree.SetDatabaseFilesFolder(databaseFilesFolder);
            autoNavigationTree.SetNavigationMapFileName(navigationMapFileName);
            autoNavigationTree.SetOperatingMode(operatingMode);

            AutoNavTreeValidator validator = new AutoNavTreeValidator();
            
            // A tree the validator refuses is reported as having more than one data-file node on a
            // path.
            if (!validator.Validate(autoNavigationTree))
                throw new ApplicationException("Invalid XML File - Not only one data-file node per path.");
        }

        /// <summary>
        /// Starts the navigation on a background thread.
        /// </summary>
        public void Run()
        {
            System.Threading.Thread t = new System.Threading.Thread(StartNavigationAdaptor);
            // A background thread does not keep the process alive when the application exits.
            t.IsBackground = true;
            t.Start();
        }

        private void StartNavigationAdaptor()
        {
            // if ssm cannot be found, call Navigator to start over, otherwise application will exit
            if (RunNavigationAdaptor() == RunNavigationReturnCode.SSMNotConnected && Restart != null)
                Restart(this, EventArgs.Empty);
        }

        private RunNavigationReturnCode RunNavigationAdaptor()        
        {
            TheMenu = autoNavigationTree.RootMenu;

            // The loop ends only when Select or GoBack on the tree returns no further menu.
            while (TheMenu != null)
            {
                ProcessMenu(TheMenu, null, SenderType.ModuleID, null, true);
                
                // SelectedId holds the response set while the menu was processed. A non-negative
                // item id descends, -1 goes back and -2 abandons the run. Any other negative
                // value, such as -3, leaves TheMenu unchanged, so the same menu is processed
                // again.
                if (SelectedId >= 0)
                    TheMenu = autoNavigationTree.Select(SelectedId);
                else if (SelectedId == -1)
                    TheMenu = autoNavigationTree.GoBack();
                else if (SelectedId == -2)
                    return RunNavigationReturnCode.Interrupt;
            }

            autoNavigationTree.AddAllSelectedAutoNavigationEntries(autoNavigationFilter);

            String tempVATFileName = autoNavigationTree.GetSelectedVATFileName();
            String fullPath = Path.Combine(databaseFilesFolder, tempVATFileName);

            if (!File.Exists(fullPath))
                throw new FileNotFoundException("Can not find VAT file specified.  " + fullPath);

            // Error ends as Interrupt and SSMNotConnected leads to Restart. Any other init code
            // counts as Success.
            switch (scanner.Init(fullPath))
            {
                case InitReturnCodes.Error:
                    return RunNavigationReturnCode.Interrupt;
                case InitReturnCodes.SSMNotConnected:
                    return RunNavigationReturnCode.SSMNotConnected;
            }

            return RunNavigationReturnCode.Success;
        }

        //set the cvd proxy to different modes
        public void SetVehicleSelectionProviderMode(VehicleSelectionHandlerMode vehicleSelectionProviderMode)
        {
            // Without a selection handler these calls do nothing.
            if (vehicleSelectionProvider == null)
                return;

            vehicleSelectionProvider.Mode = vehicleSelectionProviderMode;
        }

        public void ClearVehicleSelectionDataForScanner()
        {
            if (vehicleSelectionProvider == null)
                return;

            vehicleSelectionProvider.ClearLocalSelections();
        }
        #endregion
    }
}
