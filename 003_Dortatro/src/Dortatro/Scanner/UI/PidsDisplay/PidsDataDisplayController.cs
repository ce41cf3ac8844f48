/*
 * Builds the data display for the scanner's live data, on top of a shared display controller.
 * Initialise takes the data and custom list from the scanner bridge and wires data-source,
 * display-system, units and watcher events to handlers here. It adds alarm and properties buttons
 * to the workspace toolbar and hands the base its own item-selection and properties dialogs.
 * Recording state moves between recording, playback and paused through trigger hits, data loss, an
 * eight-hour collection timer and low-memory warnings. Snapshot arming is checked against active
 * triggers, and leaving with an unsaved triggered snapshot asks the user first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Pids;
using DortaTro.Scanner.Bridge.UnitsSetup;
using BradaVio.ScannerApp.DataDisplay;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.Properties;
using DortaTro.Scanner.UI.PidsDisplay.Dialogs;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    /// <summary>
    /// Puts together all the components that make up the App specific Data and Image display
    /// programme.
    /// </summary>
    internal class PidsDataDisplayController : DataDisplayController
    {
        /// <summary>
        /// Raised when the user picks save-then-clear in the collection limit dialog, so that
        /// subscribers can save the buffer before it is cleared.
        /// </summary>
        public event EventHandler SaveBufferRequired;
        
        /// <summary>
        /// Assigned in Initialise from the scanner and read by CreateDisplayData and by the pause
        /// and resume methods, so those need Initialise to have run first.
        /// </summary>
        private PidsData pidsData;
        /// <summary>
        /// Created in Initialise from the display system and data source; its TriggerHit event
        /// drives snapshot pausing.
        /// </summary>
        private DataItemWatcher dataItemWatcher;
        private UnitsSetupAdaptor unitsSetupAdaptor;
        private CustomPidListAdaptor customPidsListAdaptor;
        private IWin32Window dialogsParent;

        public PidsDataDisplayController()
        {
        }

        /// <summary>
        /// Wraps the data taken from the scanner in Initialise, so pidsData must be assigned before
        /// this is called.
        /// </summary>
        protected override DisplayData CreateDisplayData()
        {
            return new PidsDataAdaptor(this.pidsData);
        }

        /// <summary>
        /// Uses the custom list adaptor from the scanner, which Initialise assigns before
        /// base.Initialise.
        /// </summary>
        protected override DataDisplaySystem CreateDisplaySystem()
        {
            return new PidsDataDisplaySystem(this.customPidsListAdaptor);
        }

        #region Public Properties
        /// <summary>
        /// Pids implementation of the DataDisplaySystem
        /// </summary>
        public PidsDataDisplaySystem DataDisplaySystem
        {
            get
            {
                // The 'as' cast gives null if the base holds a display system of another type.
                return base.DataDisplaySystem as PidsDataDisplaySystem;
            }
        }
        
        /// <summary>
        /// Pids implementation of the DisplayData
        /// </summary>
        public PidsDataAdaptor DataSource
        {
            get
            {
                // The 'as' cast gives null if the base data source is not a PidsDataAdaptor.
                return base.DataSource as PidsDataAdaptor;
            }
        }

        /// <summary>
        /// Must run once before the display is used: most handlers and properties here rely on the
        /// fields and subscriptions set up below.
        /// </summary>
        public void Initialise(ScannerBridgeAdaptor scanner, BradaVio.ScannerApp.DataDisplay.Controls.DataWorkspace dataWorkspaceControl)
        {
            // Initialize data source
            this.pidsData = scanner.PidsData;
            // Both fields feed CreateDisplayData and CreateDisplaySystem, so they are set before
            // base.Initialise.
            this.customPidsListAdaptor = scanner.CustomPidListAdaptor;
            base.Initialise();

            this.dialogsParent = dataWorkspaceControl;

            // The workspace list shows rows of this controller's own list item type.
            dataWorkspaceControl.SetDataListViewItemCreator(this.CreateShopStreamDataTextListItem);
            this.dataItemWatcher = new DataItemWatcher(this.DataDisplaySystem, this.DataSource);
            this.dataItemWatcher.TriggerHit += this.OnTriggerHit;

            this.unitsSetupAdaptor = scanner.UnitsSetupAdaptor;
            this.unitsSetupAdaptor.UnitTypeChanged += this.UnitsSetupAdaptor_UnitTypeChanged;

            this.DataSource.DataCollectionStarted += this.DataSource_DataCollectionStarted;
            this.ExitedDataDisplay += this.PidsDisplayController_ExitedDataDisplay;
            this.ExitingDataDisplay += this.PidsDataDisplayController_ExitingDataDisplay;

            if (this.DataSource != null)
            {
                this.DataSource.DataLost += this.OnDataItemDataLost;
            }
            
            this.DataDisplaySystem.PropertyChanged += this.DataDisplaySystem_PropertyChanged;

            // The timer fires after 8 hours, which is 28,800,000 ms; it only starts when data
            // collection starts.
            this.collectionTimer.Interval = (int)new TimeSpan(8, 0, 0).TotalMilliseconds;
            this.collectionTimer.Tick += this.OnCollectingDataItemsTooLong;

            this.ShowItemSelectionDialog = this.ShowShopStreamItemSelectionDialog;
            this.ShowPropertiesDialog = this.ShowShopStreamPropertiesDialog;

            this.AddShopStreamUIControls(dataWorkspaceControl);
        }

        /// <summary>
        /// Routes only the two properties that affect snapshot handling; other property changes are
        /// ignored.
        /// </summary>
        private void DataDisplaySystem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SnapshotArmed":
                    this.OnSnapshotArmedChanged();
                    break;

                case "RecordOrPlaybackState":
                    this.SetRecordingOrPlaybackState();
                    break;
            }
        }

        /// <summary>
        /// Cleared whenever recording or playback starts; set from outside this class. The exit
        /// prompt reads it.
        /// </summary>
        public bool CurrentSnapshotSaved { get; set; }

        /// <summary>
        /// Clears the custom data list and resets its change interrupt on the list filter, which is
        /// assumed to be a PidsDataListFilter.
        /// </summary>
        private void ResetCustomPidList()
        {
            var dataListFilter = this.DataDisplaySystem.DataListFilter as PidsDataListFilter;
            this.DataDisplaySystem.CustomDataListItems = null;
            dataListFilter.ResetChangeCustomListInterrupt();
        }

        private void PidsDataDisplayController_ExitingDataDisplay(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs before the prompt, so the custom list is reset even if the user then cancels
            // the exit.
            this.ResetCustomPidList();

            // Asks only when a snapshot is armed, unsaved, and recording is paused; Cancel keeps
            // the user on the screen.
            if (this.DataDisplaySystem.SnapshotArmed && (!this.CurrentSnapshotSaved)
                    && (this.DataDisplaySystem.RecordOrPlaybackState == RecordOrPlaybackState.RecordingDataPaused))
            {
                var result = MessageBoxProvider.ShowMessageBox(
                    Resources.WarningSnapshotWasTriggeredButTheCollectedDataWasNotSaved + Environment.NewLine
                    + Resources.PressOKToContinueWithoutSavingOrPressCancelToReturnToTheCurrentScreen,
                    Resources.CurrentSnapshotDataNotSaved,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question);

                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// A new recording or playback means any earlier snapshot no longer counts as saved; paused
        /// states leave the flag as it is.
        /// </summary>
        private void SetRecordingOrPlaybackState()
        {
            switch (this.DataDisplaySystem.RecordOrPlaybackState)
            {
                case RecordOrPlaybackState.RecordingData:
                case RecordOrPlaybackState.PlaybackData:
                    this.CurrentSnapshotSaved = false;
                    break;
            }
        }

        private void OnSnapshotArmedChanged()
        {
            // Disarming needs no check; arming is allowed only if at least one item in the current
            // list has an active trigger.
            if (this.DataDisplaySystem.SnapshotArmed)
            {
                // Check if any of the Digital data sources are armed
                bool hasTrigger = false;
                foreach (int dataItemId in this.DataDisplaySystem.DataListFilter)
                {
                    bool hasTriggerSetup = this.DataDisplaySystem.GetDataSourceFor(dataItemId).IsTriggerActive;
                    if (hasTriggerSetup)
                    {
                        hasTrigger = true;
                        break;
                    }
                }
                if (!hasTrigger)
                {
                    MessageBoxProvider.ShowMessageBox(
                        Resources.YouMustSetATriggerOnADataItemInOrderToEnableASnapshot,
                        Resources.CannotArmSnapshot,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    // With no active trigger found, the arm request is undone after the warning.
                    this.DataDisplaySystem.SnapshotArmed = false;
                }
            }
        }

        /// <summary>
        /// On leaving the display, every item in the data source has its alarm switched off.
        /// </summary>
        private void PidsDisplayController_ExitedDataDisplay(object sender, EventArgs e)
        {
            foreach (int id in this.DataSource.DataItemIds)
            {
                var dataSource = this.DataDisplaySystem.GetDataSourceFor(id);
                dataSource.AlarmEnabled = false;
            }
        }

        private BradaVio.ScannerApp.DataDisplay.Controls.DataListViewItem CreateShopStreamDataTextListItem()
        {
            return new PidsDataListViewItem();
        }

        private void UnitsSetupAdaptor_UnitTypeChanged(object sender, UnitsChangedEventArgs e)
        {
            // Any unit type change invalidates the watcher's triggers, whichever unit changed.
            this.dataItemWatcher.InvalidateTriggers();
        }

        /// <summary>
        /// Appends a separator, an alarms button and a properties button to the workspace toolbar,
        /// and sets the graphs context menu to one bound to this controller.
        /// </summary>
        private void AddShopStreamUIControls(BradaVio.ScannerApp.DataDisplay.Controls.DataWorkspace dataWorkspaceControl)
        {
            var toolStripSeparator = new ToolStripSeparator { Size = new System.Drawing.Size(6, 27) };

            var alarmsButton = new ToolStripButton
            {
                Image = Resources.AlarmImage,
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "alarmsButton",
                Size = new System.Drawing.Size(63, 24),
                Text = Resources.AlarmsButtonText
            };
            alarmsButton.Click += this.AlarmsButton_Click;
            
            dataWorkspaceControl.GraphsContextMenu = new UI.PidsDisplay.GraphsContextMenu(this);

            var graphPropertiesButton = new ToolStripButton
            {
                Image = Resources.DataItemPropertiesImage,
                ImageScaling = ToolStripItemImageScaling.None,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "graphPropertiesButton",
                Size = new System.Drawing.Size(80, 24),
                Text = Resources.Properties
            };
            graphPropertiesButton.Click += this.GraphPropertiesButtonOnClick;

            dataWorkspaceControl.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] 
            { 
                toolStripSeparator,
                alarmsButton,
                graphPropertiesButton
            });
        }
		
        public void GraphPropertiesButtonOnClick(object sender, EventArgs e)
        {
            this.ShowSharedGraphPropertiesDialog();
        }
                      
        /// <summary>
        /// Assigned to the base as ShowItemSelectionDialog; shows the checked list modally and
        /// returns its result, and the dialog edits the passed items in place.
        /// </summary>
        private System.Windows.Forms.DialogResult ShowShopStreamItemSelectionDialog(
            System.Windows.Forms.IWin32Window parentForm,
            string dialogTitle, 
            System.Drawing.Icon dialogIcon,
            System.Collections.Generic.List<CheckedDataItem> items,
            bool forceSelectAtLeastOne)
        {
            var dialog = new CheckedDataItemListDialog(items, forceSelectAtLeastOne)
            {
                Text = dialogTitle,
                Icon = dialogIcon                
            };
            return dialog.ShowDialog(parentForm);
        }

        /// <summary>
        /// Assigned to the base as ShowPropertiesDialog; opens the individual graph properties
        /// dialog on the given item.
        /// </summary>
        private System.Windows.Forms.DialogResult ShowShopStreamPropertiesDialog(
            System.Windows.Forms.IWin32Window parentForm,
            DataDisplaySystem displaySystem, 
            int dataItemId)
        {
            var individualGraphPropertiesDialog = new IndividualGraphPropertiesDialog();
            individualGraphPropertiesDialog.Initialise(displaySystem as PidsDataDisplaySystem);
            // int.MinValue (the toolbar's Properties button) opens on the first item of the list.
            individualGraphPropertiesDialog.SetDataSourceId(dataItemId == int.MinValue ? displaySystem.DataListFilter.First() : dataItemId);
            return individualGraphPropertiesDialog.ShowDialog(parentForm);
        }

        /// <summary>
        /// Collection start marks recording, listens for low memory and starts the 8-hour timer;
        /// FireExitedDataItemDisplay undoes the last two.
        /// </summary>
        private void DataSource_DataCollectionStarted(object sender, EventArgs e)
        {
            this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingData;
            MemoryMonitor.MemoryLow += this.OnMemoryLow;
            this.collectionTimer.Start();
        }

        /// <summary>
        /// Stops the memory warning and the timer before the base raises its exit notification.
        /// </summary>
        protected override void FireExitedDataItemDisplay()
        {
            MemoryMonitor.MemoryLow -= this.OnMemoryLow;
            this.collectionTimer.Stop();
            base.FireExitedDataItemDisplay();
        }

        private void AlarmsButton_Click(object sender, EventArgs e)
        {
            this.EditAlarms();
        }

        /// <summary>
        /// Lists only items whose display hints include the Enumeration flag, with their current
        /// alarm state as the check; other items are left alone.
        /// </summary>
        internal void EditAlarms()
        {
            var dataItems = new System.Collections.Generic.List<CheckedDataItem>();
            foreach (int dataItemId in DataDisplaySystem.DataListFilter)
            {
                var dataSource = this.DataDisplaySystem.GetDataSourceFor(dataItemId);
                if ((dataSource.ValueDisplayHints & Graphs.GraphValuesDisplayHints.Enumeration) == Graphs.GraphValuesDisplayHints.Enumeration)
                {
                    dataItems.Add(new CheckedDataItem(
                        dataItemId,
                        this.DataSource.GetDataItemName(dataItemId),
                        dataSource.AlarmEnabled,
                        false));
                }
            }

            // With no selection dialog set, nothing is shown or changed.
            if (this.ShowItemSelectionDialog != null)
            {
                var result = this.ShowItemSelectionDialog(
                    this.dialogsParent,
                    Resources.AlarmList,
                    Resources.AlarmIcon, 
                    dataItems, 
                    false);

                // On OK every listed item takes its alarm state from its checkbox; any other
                // result discards the edits.
                if (result == DialogResult.OK)
                {
                    foreach (var dataItem in dataItems)
                    {
                        var dataSource = this.DataDisplaySystem.GetDataSourceFor(dataItem.DataItemId);
                        dataSource.AlarmEnabled = dataItem.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// A trigger only matters while a snapshot is armed: it pauses recording or playback, and
        /// already paused states are left unchanged.
        /// </summary>
        private void OnTriggerHit(object sender, EventArgs e)
        {
            if (this.DataDisplaySystem.SnapshotArmed)
            {
                if (this.DataDisplaySystem.RecordOrPlaybackState == RecordOrPlaybackState.RecordingData)
                {
                    this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingDataPaused;
                }
                else if (this.DataDisplaySystem.RecordOrPlaybackState == RecordOrPlaybackState.PlaybackData)
                {
                    this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.PlaybackDataPaused;
                }
            }
        }
        #endregion

        #region Dialogs
        public void ShowSharedGraphPropertiesDialog()
        {
            var graphPropertiesDialog = new SharedGraphPropertiesDialog();
            graphPropertiesDialog.Initialise(this.DataDisplaySystem);
            graphPropertiesDialog.ShowDialog();
        }
        
        /// <summary>
        /// If the user moved to another item inside the dialog, the original and final items swap
        /// places in the list filter.
        /// </summary>
        public void ShowGraphPropertiesDialog(int dataSourceId)
        {
            var individualGraphPropertiesDialog = new IndividualGraphPropertiesDialog();
            individualGraphPropertiesDialog.Initialise(this.DataDisplaySystem);
            individualGraphPropertiesDialog.SetDataSourceId(dataSourceId);
            individualGraphPropertiesDialog.ShowDialog();

            if (dataSourceId != individualGraphPropertiesDialog.CurrentDataSourceId)
            {
                this.DataDisplaySystem.DataListFilter.Swap(dataSourceId, individualGraphPropertiesDialog.CurrentDataSourceId);
            }
        }

        private void OnCollectingDataItemsTooLong(object sender, EventArgs e)
        {
            // Turns the interval back into a TimeSpan for the message: 28,800,000 ms times 10,000
            // ticks per ms gives 8 hours, shown as 08:00:00.
            var collectionTimeSpan = new TimeSpan(this.collectionTimer.Interval * TimeSpan.TicksPerMillisecond);
            var explanation = string.Format(Resources.CollectingDataForLongPeriodsOfTimeCanResultInLowMemoryProblems, collectionTimeSpan.ToString());
            this.ShowCollectionLimitDialog(explanation, false);
        }

        private System.Windows.Forms.Timer collectionTimer = new System.Windows.Forms.Timer();

        private void OnMemoryLow(object sender, EventArgs e)
        {
            var explanation = Resources.YourSystemIsRunningLowOnMemoryTryClosingSomeApplicationsToFreeUpRAM;
            ShowCollectionLimitDialog(explanation, true);
        }

        /// <summary>
        /// Recording is paused while the dialog is open; every choice except Exit and the default
        /// case resumes recording.
        /// </summary>
        private void ShowCollectionLimitDialog(string explanation, bool reasonIsMemoryLow)
        {
            this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingDataPaused;
            
            var dataCollectionLimit = new DataCollectionLimitReachedDialog();
            var result = dataCollectionLimit.ShowDialog(explanation);
            switch (result)
            {
                case DataCollectionLimitReachedDialogResult.Clear:
                    this.DataSource.Clear();
                    this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingData;
                    break;

                // The save event runs before the buffer is cleared so that subscribers still see
                // the collected data.
                case DataCollectionLimitReachedDialogResult.SaveThenClear:
                    this.OnSaveBufferRequired();
                    this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingData;
                    this.DataSource.Clear();
                    break;

                case DataCollectionLimitReachedDialogResult.Continue:
                    // Continuing after a memory warning relaxes the memory monitor's limit;
                    // continuing after the timer does not.
                    if (reasonIsMemoryLow)
                    {
                        MemoryMonitor.RelaxLimit();
                    }
                    this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingData;
                    break;

                case DataCollectionLimitReachedDialogResult.Exit:
                    this.DataSource.StopReadingData();
                    break;
                    
                // Any other result clears the data and leaves recording paused.
                default:
                    // Automatically clear the collection
                    this.DataSource.Clear();
                    break;
            }
        }

        /// <summary>
        /// Raises SaveBufferRequired only when it has subscribers.
        /// </summary>
        private void OnSaveBufferRequired()
        {
            if (this.SaveBufferRequired != null)
            {
                this.SaveBufferRequired(this, EventArgs.Empty);
            }
        }

        public void EditUnits()
        {
            var unitsSetupDialog = new UnitSetupDialog(this.unitsSetupAdaptor);
            unitsSetupDialog.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Data loss pauses recording and tells the user; the collected data stays available.
        /// </summary>
        private void OnDataItemDataLost(object sender, EventArgs e)
        {
            this.DataDisplaySystem.RecordOrPlaybackState = RecordOrPlaybackState.RecordingDataPaused;
            MessageBoxProvider.ShowMessageBox(
                Resources.ScannerHasEncounteredAProblemAndHasStoppedCollectingDataItemData + Environment.NewLine
                + Resources.DataCollectedUpToThisPointIsStillAvailableForReview + Environment.NewLine
                + Environment.NewLine + Resources.IfYouWishToRestartDataCollection,
                Resources.ScannerString,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Both methods only flip the pause flag on the scanner data that Initialise assigned.
        /// </summary>
        public void PauseReadingData()
        {
            this.pidsData.PausePidsUpdate = true;
        }

        public void ResumeReadingData()
        {
            this.pidsData.PausePidsUpdate = false;
        }
    }
}
