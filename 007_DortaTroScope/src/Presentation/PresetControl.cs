/*
 * Runs a preset picker tab for a scope. A single-item list inside displayPanel leads from a root
 * page of instrument categories either to a category's factory presets or to saved preset files.
 * Choosing one loads settings into the business viewer, starts it, and raises OnChangeToScopeEvent
 * so the host can show the scope view. The host has to inject the viewer, file commands and
 * presentation commands, and set CommandBarContextKey, which builds the back command and the
 * breadcrumb trail that the selection and back handlers step through. pageShown and
 * goneToScopeControl together record whether the user is on a bare category page or has a running
 * preset on top of one. The hardware type decides which items each list holds, how many trace
 * channels a factory preset enables and which saved file extensions are listed; while it is
 * unknown the panel is hidden and a not-found message is painted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dortatro.Interfaces.Persistence;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using DortaTro.Interfaces.CommonControls;
using DortaTro.Interfaces.Host;

namespace Dortatro.Scope.Presentation
{

#region PresetControl

	/// <summary>
	/// Represents the Preset Control tab.
	/// </summary>
	/// <remarks>
	/// <p>This class consists mainly of the preset tab button that will display Preset selection page. Separated out is the UI display and file handling functions.</p>
	/// </remarks>
	public class PresetControl : UserControl, IPresetPresentation
	{
        //Scope Communication and Calibration assetts.
        private IScopePresentationCommands presentationCommands = null;

        //Controls related
        private ICommonControlFactory commonControlFactory = null;
        /// <summary>
        /// Created in the constructor by the factory around displayPanel. It shows whichever item
        /// list was last passed to SetItems and reports clicks through SelectionMade to
        /// ControlSelectionMade. The hardware handlers, the back handler and the selection handler
        /// all call it without a null check, so the common control factory service has to be
        /// registered.
        /// </summary>
        private ISingleItemCommand singleItemCommand = null;

        //Specialized Scope functions
        private IScopeBusinessViewer scopeBusinessViewer = null;
        /// <summary>
        /// Used only on the custom preset path, to open a saved file before the viewer starts. Its
        /// setter ignores null, so once an instance is set it stays in use.
        /// </summary>
        private IScopeBusinessFileCommands scopeBusinessFileCommands = null;

        /// <summary>
        /// True while a preset or saved file has been started and the scope view sits over the
        /// current category page. pageShown is not changed when this turns true, so it still names
        /// the category page to return to. Back, a hardware change and a category selection all
        /// clear it.
        /// </summary>
        private bool goneToScopeControl = false;

        //Command bar items
        private ILegacyCommandManager cmdManager = null;
        /// <summary>
        /// The command bar and breadcrumb context this tab works in, set through
        /// CommandBarContextKey. Every ClearCommands, CommitChange, StepBack and StepForward call
        /// here passes it.
        /// </summary>
        private int contextKey = 0;
        /// <summary>
        /// The back command from the most recent CommandBarContextKey set. It is kept so its
        /// Executed handler can be detached before a new command replaces it; otherwise the
        /// replaced command would still call BackButton_Executed.
        /// </summary>
        private ILegacyCommand cmdBack = null;
        /// <summary>
        /// Image key and command id given to the command manager for the back button, and the image
        /// key for the first breadcrumb, all used when CommandBarContextKey is set.
        /// </summary>
        private const string ImageKeyBackButton = "back";
        private const string CommandIdBackButton = "CommandIdBackButton";
        private const string ImageKeyBreadcrumb = "labscope";

        //Breadcrumb section
        private BreadcrumbTrailManager breadcrumbTrailManager = null;

        //Atlas Module Host information (for nav)
        private ILegacyModuleHost moduleHost = null;

        //Designer items
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Docked to fill the control and hosts the item list. The hardware handler hides it while
        /// the hardware type is unknown, so the message OnPaint draws on the control itself can be
        /// seen.
        /// </summary>
        private System.Windows.Forms.Panel displayPanel;

        /// <summary>
        /// Represents the type of page that has been selected. 
        /// </summary>
	private enum PageType : int
	{
		/// <summary>
		/// pageShown is only ever compared by name, so these numbers only need to be distinct. Root
		/// stands for the category list; the next five stand for a category page.
		/// </summary>
		Root = 10,
		LabScope = 100,
		IgnitionScope = 200,
		GraphingMultimeter = 300,
		DigitalMultimeter = 400,
		CustomPresets = 500,
		Back = 9999
	}

       enum ScopeMultimeterType : int
	{
		LabScope = 1,
		IgnitionScope = 2,
		GraphingMultimeter = 3,
		DigitalMultimeter = 4,
		CustomPresets = 5
	}

        /// <summary>
        /// Represents the displayed Presets.
        /// </summary>
        /// <remarks>
        /// <p>This enumeration specifies the preset function to display.</p>
        /// </remarks>
        public enum ScopePresets : int
        {
            /// <summary>
            /// Every SelectionItem carries one of these as its value, and ControlSelectionMade
            /// casts it back. Values 0 to 4 open a category page, 5 asks to delete the factory
            /// preset files, and the rest name a factory preset that CreateInitialSettings turns
            /// into settings. Saved files are numbered from 500 upward, which matches no member, so
            /// only the custom page check routes them.
            /// </summary>
            Labscope = 0,
            GraphingMeter = 1,
            IgnitionScope = 2,
            DigitalMeter = 3,
            CustomPresets = 4,
            ResetAllFunctions = 5,

            /// <summary>
            /// Each block restarts at an explicit number, and the block before it ends exactly one
            /// below that number: LS runs 6 to 20, GM 21 to 44, DM 45 to 54 and IG 55 to 60. Adding
            /// a member at a block's end without renumbering gives it the same value as the next
            /// block's first member, which C# accepts without a warning.
            /// </summary>
            LS_Presets = 6,
            LS_FourChannelScope,
            LS_TwoChannelScope,
            LS_VoltsDC,           
            LS_LowAmps20,
            LS_LowAmps40,
            LS_LowAmps60,
            LS_IgnitionProbe,
            LS_Vacuum100,
            LS_Pressure100,
            LS_Pressure500,
            LS_Pressure5000,
	     LS_MT5030Pressure,
	     LS_MT5030Vacuum,
	     LS_EEDM506DTemperature, 

            /// <summary>
            /// The *_Presets members only mark the start of a block. No list offers them, and
            /// CreateInitialSettings throws if one reaches it.
            /// </summary>
            GM_Presets = 21,
            GM_FourChannelMeter,
            GM_TwoChannelMeter,
            GM_OneChannelMeter,
            GM_VoltsDC,
            GM_VoltsDCAverage,
            GM_VoltsACRms,
            GM_Frequency,
            GM_PulseWidth,
            GM_InjPulseWidth,
            GM_DutyCycle,
            GM_Ohmns,
            GM_LowAmps20,
            GM_LowAmps40,
            GM_LowAmps60,
            GM_MCDwell60,
            GM_MCDwell90,
            GM_Vacuum100,
            GM_Pressure100,
            GM_Pressure500,
            GM_Pressure5000,
	     GM_MT5030Pressure,
	     GM_MT5030Vacuum,
	     GM_EEDM506DTemperature,  

            /// <summary>
            /// List order, not enum order, decides display order. DM_Capacitance has the highest DM
            /// number but is shown fifth in the OBDELIA_M2 digital meter list.
            /// </summary>
            DM_Presets = 45,
            DM_VoltsDC,
            DM_VoltsDCAverage,
            DM_VoltsACRms,
            DM_Ohms,
            DM_Diode,
            DM_LowAmps20,
            DM_LowAmps40,
            DM_LowAmps60,
            DM_Capacitance,

            /// <summary>
            /// The ignition list shows these as Parade, Cylinder, Raster, Superimposed, Time, which
            /// differs from their numeric order 56 to 60.
            /// </summary>
            IG_Presets = 55,
            IG_Parade,
            IG_Raster,
            IG_Superimposed,
            IG_Cylinder,
            IG_Time,
		
        }

        /// <summary>
        /// The comon load settings format.
        /// </summary>
        enum SettingsFormat : int
        {
            /// <summary>
            /// Indexes into the object array that CreateInitialSettings returns. SettingsFormat_Max
            /// has to stay last because its value, 6, sizes that array to exactly one slot per
            /// member above it.
            /// </summary>
            FileName = 0,
            ScopeType,
            Probe,
            Scale,
            SweepValue,
            TracesEnabled,
            SettingsFormat_Max
        }

        /// <summary>
        /// The LoadSettings format for schematic.
        /// </summary>
        private enum IS_SettingsFormat : int
        {
            ScopeType = 0,
            Probe = 1,
            Scale = 2,
            SweepType = 3,
        }

        private enum TraceEnabledSetup : int
        {
            /// <summary>
            /// Each name spells out the per-channel on or off pattern that CreateTraceEnabledList
            /// builds, first channel first. The number of words in the name is therefore the length
            /// of the resulting array: four, two or one.
            /// </summary>
            OnOnOnOn,
            OnOnOffOff,
            OnOffOffOff,
            OffOffOffOn,
	     OnOn,
            OnOff,            
            On
        }

        /// <summary>
        /// Represents the values to display for the preset list.
        /// </summary>
        private List<SelectionItem> scopeMultimeterList = new List<SelectionItem>();
        /// <summary>
        /// One list per category page, plus the root list above. The Populate methods clear and
        /// refill them in place, and they are passed to SetItems whenever their page is shown.
        /// </summary>
        private List<SelectionItem> labScopeList = new List<SelectionItem>();
        private List<SelectionItem> ignitionScopeList = new List<SelectionItem>();
        private List<SelectionItem> graphingMultimeterList = new List<SelectionItem>();
        private List<SelectionItem> digitalMultimeterList = new List<SelectionItem>();
        /// <summary>
        /// Rebuilt from the save directory each time the custom page opens, so files saved during a
        /// scope session appear when the user comes back.
        /// </summary>
        private List<SelectionItem> customPresetList = new List<SelectionItem>();

        /// <summary>
        /// Represents the current page that has been displayed.
        /// </summary>
        private PageType pageShown = PageType.Root;
        /// <summary>
        /// Starts as unknown, so every list stays empty until a hardware type arrives through the
        /// switcher event or the ScopeHardwareType setter.
        /// </summary>
        private ScopeHardwareType hardwareType = ScopeHardwareType.ScopeHardwareType_Unknown;
        /// <summary>
        /// Font and brush for the not-found message. They are created once with the control and
        /// released in Dispose.
        /// </summary>
        private Font fontIsHardwareAvailable = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
        private SolidBrush brushIsHardwareAvailable = new SolidBrush(Color.White);

        /// <summary>
        /// Constructs the instance of this class.
        /// </summary>
        public PresetControl()
		{
			// Set before InitializeComponent, so the designer code, which scales by font, runs
			// with this font already in place.
			this.Font = CommonFont.GetDefaultFont();
            // displayPanel exists only after this call. The item list and SetAtlasResource below
            // both use it, so this call must stay ahead of them.
            InitializeComponent();

            // cmdManager is later used without a null check in CommandBarContextKey and in the
            // back and hardware handlers, so the command manager service must be registered.
            cmdManager = ServiceBroker.GetService(typeof(ILegacyCommandManager)) as ILegacyCommandManager;
            commonControlFactory = ServiceBroker.GetService(typeof(ICommonControlFactory)) as ICommonControlFactory;

            if (commonControlFactory != null)
            {
                singleItemCommand = commonControlFactory.CreateSingleItemCommand(displayPanel);

                if (singleItemCommand != null)
                {
                    // Every click in the list reaches ControlSelectionMade. It is the only route
                    // from the list into page changes and preset loading.
                    singleItemCommand.SelectionMade += new EventHandler<SelectionMadeEventArgs>(ControlSelectionMade);
                }
            }
            
            SetAtlasResource();

            // Subscribed so that a change of repair order can make the scanner module active again
            // when it was the module that opened the scope.
            IRepairOrderManager orderManager = ServiceBroker.GetService(typeof(IRepairOrderManager)) as IRepairOrderManager;
            if(orderManager != null)
            {
                orderManager.CurrentRepairOrderChanged += RepairOrderManagerCurrentRepairOrderChanged;
            }
        }

        /// <summary>
        /// Property: Sets the IScopePresentationCommands interface.
        /// </summary>
        /// <value>
        /// This property sets the IScopePresentationCommands interface.
        /// </value>
        public IScopePresentationCommands ScopePresentationCommands
		{
			// Unlike the other setters, this one accepts null; every use of presentationCommands
			// checks for null first.
			set { presentationCommands = value; }
		}

        /// <summary>
        /// Event that occurs when the control should switch to the ScopeControl.
        /// </summary>
        public event ChangeToScopeEvent OnChangeToScopeEvent;

        /// <summary>
        /// Property: this instance of the control.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            // Returns the control itself. BackButton_Executed uses it to bring this tab in front
            // again when leaving the scope view.
            get { return this; }
        }

        /// <summary>
        /// Property: IScopeBusinessViewer
        /// </summary>
        /// <value>
        /// This property sets the IScopeBusinessViewer interface.
        /// </value>
        public IScopeBusinessViewer ScopeBusinessViewer
        {
            // Null is ignored, so the last non-null viewer stays in use. The viewer is called
            // without checks when a factory preset or saved file is started, on back from the
            // scope view, and on a factory reset.
            set { if (value != null) scopeBusinessViewer = value; }
        }

       /// <summary>
	/// Property: IScopeBusinessFileCommands
	/// </summary>
	/// <value>
	/// This property sets the IScopeBusinessFileCommands interface.
	/// </value>
	public IScopeBusinessFileCommands ScopeBusinessFileCommands
	{
		set{if (value !=null) scopeBusinessFileCommands = value;}
	}

        /// <summary>
        /// Sets the assset that is to respond to commands entered in the toolstrip.
        /// </summary>
        public int CommandBarContextKey
        {
			set
			{
                contextKey = value;

                // Clears whatever this context already holds before adding the back command, so
                // each set starts from an empty context.
                cmdManager.ClearCommands(contextKey);

                if (cmdBack != null)
                {
                    // Detaches from the previous back command before it is replaced, so only the
                    // newest command calls BackButton_Executed.
                    cmdBack.Executed -= new System.EventHandler(this.BackButton_Executed);
                }

                // Added as a high-priority, enabled backwards-navigation command under the fixed
                // id. The handler is attached only after the change is committed below.
                cmdBack = cmdManager.AddCommand(contextKey, Properties.Resources.BackButton, ImageKeyBackButton, CommandType.NavBackwards, CommandPriority.PriorityHigh, true, CommandIdBackButton);
                cmdBack.Enabled = true;

                cmdManager.CommitChange(contextKey);
                cmdBack.Executed += new System.EventHandler(this.BackButton_Executed);

                // A new manager replaces any earlier one on every set, and the trail is started
                // again from the tab caption for this context.
                breadcrumbTrailManager = new BreadcrumbTrailManager();

                if (breadcrumbTrailManager != null)
                {
				//Store the contextKey for the breadcrumb trail
					breadcrumbTrailManager.StartBreadCrumbTrail(contextKey, Properties.Resources.tabScopeCaption, ImageKeyBreadcrumb);
					// Stepping back and then forward straight after the start leaves the profile
					// crumb as the current step of the root page. ControlSelectionMade and
					// BackButton_Executed keep this shape: each time they leave or return to the
					// root page, they pair a StepBack with a StepForward.
					breadcrumbTrailManager.StepBack(contextKey);
					breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.BreadcrumProfile);
                }

                // moduleHost is fetched here rather than in the constructor. Until this setter has
                // run, the back button on the root page does nothing and the repair order handler
                // does not navigate.
                moduleHost = ServiceBroker.GetService(typeof(ILegacyModuleHost)) as ILegacyModuleHost;
			}
        }
        /// <summary>
        /// Property: BreadrumbTrailManager
        /// </summary>
        /// <value>
        /// This property returns the BreadrumbTrailManager instance created.
        /// </value>
        public BreadcrumbTrailManager BreadcrumbTrailManager
        {
            // Null until CommandBarContextKey has been set.
            get { return breadcrumbTrailManager; }
        }

        /// <summary>
        /// This method populates the internal lists of functions and presets based on the hardware type passed in.
        /// </summary>
        /// <param name="eventArgs">An event arguement holding the newly attached hardware type.</param>
        public void ScopeHardwareSwitcher_OnHardwareLayerChanged(Object sender, HardwareLayerChangedEventArgs eventArgs)
        {
            // Stored before anything else because PopulateScopeItemLists, IsModuleHardwareType and
            // OnPaint all read hardwareType.
            hardwareType = eventArgs.HardwareType;
            // Hides the list for unknown hardware so the not-found message painted by OnPaint
            // shows on the control.
            displayPanel.Visible = (eventArgs.HardwareType != ScopeHardwareType.ScopeHardwareType_Unknown);
            // If a preset is running, the control goes straight back to the root page rather than
            // to the category page, because every category list is rebuilt for the new type below.
            if (goneToScopeControl == true)
            {
                goneToScopeControl = false;
                if (this.OnChangeToScopeEvent != null)
                {
                    // Raised with false and an empty string, the counterpart of the true and item
                    // name that ControlSelectionMade sends, so listeners learn that the scope view
                    // is no longer current.
                    this.OnChangeToScopeEvent(goneToScopeControl, string.Empty);
                }

                // Two steps back take off the preset crumb and the category crumb, and the step
                // forward puts back the root page's profile crumb. The result matches the trail
                // before the category was chosen.
                breadcrumbTrailManager.StepBack(contextKey);
                breadcrumbTrailManager.StepBack(contextKey);
                breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.BreadcrumProfile);
                cmdManager.ClearCommands(contextKey);
                cmdManager.CommitChange(contextKey);

                pageShown = PageType.Root;
            }

            PopulateScopeItemLists();

            singleItemCommand.SetItems(scopeMultimeterList);
            // Refresh repaints at once, so OnPaint draws or removes the not-found message for the
            // new type.
            this.Refresh();
        }

        /// <summary>
        /// Property: HardwareType
        /// </summary>
        /// <value>
        /// This property sets the type of Hardware currently attached.
        /// </value>
        public ScopeHardwareType ScopeHardwareType
        {
            set
            {
                // Acts only when the type actually changes. Unlike the switcher handler, it leaves
                // panel visibility, pageShown and any running preset as they are; it only rebuilds
                // the lists and shows the root list.
                if (hardwareType != value)
                {
                    hardwareType = value;
                    PopulateScopeItemLists();

                    singleItemCommand.SetItems(scopeMultimeterList);
                }
            }
        }

        /// <summary>
        /// This method resets the control to display the root selection page.
        /// </summary>
        public void StartAtBeginning()
        {
            // Each BackButton_Executed call moves up one level: from the scope view to its
            // category page, then from a category page to the root. This loop therefore runs at
            // most twice; for example, LabScope with a preset running takes two calls. Root is
            // tested before each call, so the loop never triggers the module navigation that a
            // back press on the root page does.
            while (pageShown != PageType.Root)
            {
                BackButton_Executed(this, EventArgs.Empty);
            }
        }

		/// <summary>
		/// Property:  Gets or sets the text indicating which Atlas Module (if any) is hosting the application (used by BackButton_Executed)
        /// </summary>
        public string WhoCalledScope { get; set; } //Generic property

        /// <summary>
        /// This method overrides the OnPaint method so that a "Hardware Unavailable" message
        /// can be painted if the hardware isn't currently available.
        /// </summary>
        override protected void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Paints extra only while visible and while the hardware is unknown. With known
            // hardware the docked panel covers the control, so nothing is added.
            if (this.Visible == false || hardwareType != ScopeHardwareType.ScopeHardwareType_Unknown)
                return;

            // Center in both directions places the message in the middle of the full client
            // rectangle, which is filled black first; the using block disposes the StringFormat.
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                string text = Properties.Resources.PresetControl_HardwareNotFoundMessage_DisplayText;
                Rectangle textBounds = new Rectangle(0, 0, this.Width, this.Height);

                e.Graphics.FillRectangle(new SolidBrush(Color.Black), textBounds);
                e.Graphics.DrawString(text, fontIsHardwareAvailable, brushIsHardwareAvailable, textBounds, format);
            }
        }

        /// <summary>
        /// This method handles the back button being clicked.
        /// </summary>
        private void BackButton_Executed(object sender, EventArgs e)
        {
            // On the root page, back leaves this module instead of changing pages. If moduleHost
            // has not been fetched yet, nothing happens.
            if (pageShown == PageType.Root)
            {
				if (moduleHost != null)
				{
					//If the WhoCalledScope is not set, or there are no viable Atlas modules that call it, go home
						
					if (string.IsNullOrEmpty(WhoCalledScope))
					{
						moduleHost.NavigateToHome();
					}
					else
					{
                                        // Matches the caller by exact, case-sensitive module name
                                        // and activates the first match. The repair order handler
                                        // compares the scanner name case-insensitively instead.
                                        List<IAtlasModule> results = moduleHost.Modules.Where(m => m.ModuleName == WhoCalledScope).ToList();
                                        if (results != null && results.Count > 0)
						{
							moduleHost.SetActiveModule(results[0]); //Go to the module that originally called the Scope Module
						}
						else
						{
							moduleHost.NavigateToHome(); //Go Home
						}
					}
				}
            }
            else
            {
                // Off the root page the scope's own UI is wound down first: the closing flag is
                // set, the zoom form is removed and its command bar button is cleared.
                // ControlSelectionMade sets IsScopeClosing back to false on the next selection.
                if (presentationCommands != null)
                {
                    presentationCommands.IsScopeClosing = true;
                    presentationCommands.RemoveModelessZoomForm();
                    presentationCommands.ClearScopeCommandbarButton();
                }


                // With a preset running, one back press only closes the scope view and returns to
                // the category page still held in pageShown. A second press goes to the root.
                if (goneToScopeControl == true)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Stops the viewer that ControlSelectionMade or LoadCustomPresetSettings
                    // started, before the page changes.
                    scopeBusinessViewer.Stop();

                    // One step back takes off the preset or file crumb added on selection, which
                    // leaves the category crumb current.
                    breadcrumbTrailManager.StepBack(contextKey);
                    Control.BringToFront();
                    this.Focus();
                    cmdManager.ClearCommands(contextKey);
                    cmdManager.CommitChange(contextKey);

                    //Show the selected Page
                    ShowPresetSelectedPage(pageShown);

                    // Cleared only after the page is shown, so a later hardware change or back
                    // press treats the user as being on the plain category page.
                    goneToScopeControl = false;

                    this.Cursor = Cursors.Default;
                }
                else
                {
					// From a category page, the category crumb is replaced by the root's profile
					// crumb, mirroring the StepBack and StepForward made when the category was
					// picked.
					breadcrumbTrailManager.StepBack(contextKey);
					breadcrumbTrailManager.StepForward(contextKey, Properties.Resources.BreadcrumProfile);
                    singleItemCommand.SetItems(scopeMultimeterList);
                    pageShown = PageType.Root;
                }
            }
        }
        /// <summary>
        /// This method shows the page selected.
        /// </summary>
        /// <param name="selectedPage">The page type selected by the user.</param>
        private void ShowPresetSelectedPage(PageType selectedPage)
        {
            // Only the five category values change the list. Any other value is still stored in
            // pageShown but leaves the list as it was; BackButton_Executed only ever passes the
            // category still held in pageShown.
            switch (selectedPage)
            {
                case PageType.LabScope:
                    singleItemCommand.SetItems(labScopeList);
                    break;
                case PageType.IgnitionScope:
                    singleItemCommand.SetItems(ignitionScopeList);
                    break;
                case PageType.GraphingMultimeter:
                    singleItemCommand.SetItems(graphingMultimeterList);
                    break;
                case PageType.DigitalMultimeter:
                    singleItemCommand.SetItems(digitalMultimeterList);
                    break;
                case PageType.CustomPresets:
                    // Rescanned here as well, so a file saved from the scope view that was just
                    // closed is listed.
                    PopulateCustomPresets();
                    singleItemCommand.SetItems(customPresetList);
                    break;
            }

            pageShown = selectedPage;
        }

        /// <summary>
        /// Deletes all the preset files in the Scope Preset Directory.
        /// </summary>
        private void DeleteScopeFactoryPresetFiles()
        {
            // Deletes every file, whatever its extension, in the directory the viewer reports for
            // menu presets. That path comes from the viewer, not from the ScopeConfiguration save
            // directory that custom presets are listed from.
            try
            {
                DirectoryInfo di = new DirectoryInfo(scopeBusinessViewer.GetScopeMenuPresetDirectory());

                foreach (FileInfo file in di.GetFiles())
                {
                    // Each file is tried on its own, so one file that cannot be deleted, such as a
                    // locked one, is logged and the rest are still removed.
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception e)
                    {
                        Logging.Error("Error deleting scope preset file: " + System.Environment.NewLine + e);
                    }
                }
            }
            catch (Exception e)
            {
                // A missing or invalid directory makes the DirectoryInfo or GetFiles call throw.
                // The error is logged and no file is deleted.
                Logging.Error("Error getting scope preset folder: " + System.Environment.NewLine + e);
            }
        }

        /// <summary>
        /// Routes a list click by its value and by pageShown into one of four actions: a reset, a
        /// category choice, a saved file on the custom page, or a factory preset.
        /// </summary>
        private void ControlSelectionMade(object sender, SelectionMadeEventArgs e)
        {
            // The value is read as a ScopePresets. Saved files carry 500 upward, which equals no
            // member, so none of the checks below matches them and only the pageShown test sends
            // them to LoadCustomPresetSettings.
            var scopePreset = (ScopePresets)e.SelectionItem.Value;

            // Reset is only on the root list built for the simulator and M4 to M6. The root list
            // is set again whether or not the user confirmed, and the breadcrumb and pageShown
            // stay unchanged.
            if (scopePreset == ScopePresets.ResetAllFunctions)
            {
                ScopeMessageBox messageFrom = new ScopeMessageBox();
                if (DialogResult.OK == messageFrom.Show(null, Properties.Resources.PresetControl_ResetAll_Prompt, Properties.Resources.PresetControl_ResetAll_Caption,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    DeleteScopeFactoryPresetFiles();
                }

                singleItemCommand.SetItems(scopeMultimeterList);
            }
            else
            {
				// Leaving the root page takes off the profile crumb before the new name is added.
				// From a category page, the chosen preset or file crumb is simply added on top of
				// the category crumb.
				if (pageShown == PageType.Root)
				{
					breadcrumbTrailManager.StepBack(contextKey);
				}

				breadcrumbTrailManager.StepForward(contextKey, e.SelectionItem.DisplayValue);

                if (presentationCommands != null)
                {
                    // Clears the closing flag that BackButton_Executed set, before a page or
                    // preset is opened.
                    presentationCommands.IsScopeClosing = false;
                }

                // The five root categories only switch the list page. Every other value is a file
                // or preset to load into the viewer.
                if ((ScopePresets)(e.SelectionItem.Value) == ScopePresets.Labscope ||
                    (ScopePresets)(e.SelectionItem.Value) == ScopePresets.GraphingMeter ||
                    (ScopePresets)(e.SelectionItem.Value) == ScopePresets.IgnitionScope ||
                    (ScopePresets)(e.SelectionItem.Value) == ScopePresets.DigitalMeter ||
                    (ScopePresets)(e.SelectionItem.Value) == ScopePresets.CustomPresets)
                {
                    switch ((ScopePresets)(e.SelectionItem.Value))
                    {
                        case ScopePresets.Labscope:
                            pageShown = PageType.LabScope;
                            singleItemCommand.SetItems(labScopeList);
                            break;

                        case ScopePresets.GraphingMeter:
                            pageShown = PageType.GraphingMultimeter;
                            singleItemCommand.SetItems(graphingMultimeterList);
                            break;

                        case ScopePresets.IgnitionScope:
                            pageShown = PageType.IgnitionScope;
                            singleItemCommand.SetItems(ignitionScopeList);
                            break;

                        case ScopePresets.DigitalMeter:
                            pageShown = PageType.DigitalMultimeter;
                            singleItemCommand.SetItems(digitalMultimeterList);
                            break;

                        case ScopePresets.CustomPresets:
                            pageShown = PageType.CustomPresets;
                            PopulateCustomPresets();
                            singleItemCommand.SetItems(customPresetList);
                            break;
                    }

                    // A category choice never has a running scope view on top of it.
                    goneToScopeControl = false;
                }
                else
                {
                    // On the custom page the display text is the file name, so it is passed on
                    // unchanged as the file to open.
                    if (pageShown == PageType.CustomPresets)
                    {
                        LoadCustomPresetSettings(e.SelectionItem.DisplayValue);
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // The chosen item's display text is handed to the viewer as the current
                        // probe name before the settings are loaded.
                        scopeBusinessViewer.CurrentSelectedProbe = e.SelectionItem.DisplayValue;

                        // Builds the six-slot settings array for the chosen factory preset. A
                        // value without a case there throws before the viewer is touched.
                        object[] settings = CreateInitialSettings((ScopePresets)e.SelectionItem.Value);

                        // LoadSettings comes before Start, so the viewer starts with the preset's
                        // scope type, probe, scale, sweep, trace pattern and file name.
                        scopeBusinessViewer.LoadSettings(settings);
                        scopeBusinessViewer.Start();

                        // Set before the event is raised, so listeners and later back presses
                        // already see the scope view as open. The event carries true and the
                        // chosen item's display text.
                        goneToScopeControl = true;
                        if (this.OnChangeToScopeEvent != null)
                        {
                            this.OnChangeToScopeEvent(goneToScopeControl, e.SelectionItem.DisplayValue);
                        }

                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Picks one of the two list builders by hardware type. The simulator and M4 to M6 share
        /// PopulateScopeItemListsVerus; OBDELIA_M2 uses PopulateScopeItemListsVerdict.
        /// </summary>
        private void PopulateScopeItemLists()
        {
            // Types other than OBDELIA_M2 and M4 to M6 leave the lists as they were.
            if (hardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
            {
                PopulateScopeItemListsVerdict();
            }
            else if (IsModuleHardwareType() || hardwareType == ScopeHardwareType.ScopeHardwareType_Simulator)
            {
                PopulateScopeItemListsVerus();
            }
        }

        /// <summary>
        /// This method populates all of the internal lists of items on the preset control
        /// based on the current Hardware Type.
        /// </summary>
        private void PopulateScopeItemListsVerus()
        {
            //
            //The scopeMultimeterList entries are the Trace probe type for the first channel of the corresponding scope.
            //The Enum values are different due to missing presentation for newly added trace probe types.  The enum values
            //should exactly match their Scope counterparts, currently this is not the case, so the custom mapping must be
            //done here.
            //
            //The value field corresponds to the files CreateInitialSettings method.
            //The CreateInitialSettings method will create the Initial parameters required for the Scope to run correctly when
            //loading the bitmap snapshot images.
            //
            scopeMultimeterList.Clear();
            // The root list has six entries here, including Reset. Their values are category
            // markers, so picking one switches the page rather than loading anything.
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LabScopeNode, ScopePresets.Labscope));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_IgnitionScopeNode, ScopePresets.IgnitionScope));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_GraphingMultimeterNode, ScopePresets.GraphingMeter));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_DigitalMultimeterNode, ScopePresets.DigitalMeter));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_PresetsNode, ScopePresets.CustomPresets));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_ResetAllFunctions, ScopePresets.ResetAllFunctions));

            labScopeList.Clear();
            // Begins with the four-channel scope, whose CreateInitialSettings case enables all
            // four traces and marks the amps probe as available.
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_4ChannelNode, ScopePresets.LS_FourChannelScope));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCNode, ScopePresets.LS_VoltsDC));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps20Node, ScopePresets.LS_LowAmps20));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps40Node, ScopePresets.LS_LowAmps40));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps60Node, ScopePresets.LS_LowAmps60));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_IgnitionProbeNode, ScopePresets.LS_IgnitionProbe));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiVacuumNode, ScopePresets.LS_Vacuum100));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiPressureNode, ScopePresets.LS_Pressure100));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_500PsiPressureNode, ScopePresets.LS_Pressure500));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_5000PsiPressureNode, ScopePresets.LS_Pressure5000));

            ignitionScopeList.Clear();
            ignitionScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_ParadeNode, ScopePresets.IG_Parade));
            ignitionScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_CylinderNode, ScopePresets.IG_Cylinder));
            ignitionScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_RasterNode, ScopePresets.IG_Raster));
            ignitionScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_SuperimposedNode, ScopePresets.IG_Superimposed));
            ignitionScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_SingleCylinderIgnitionNode, ScopePresets.IG_Time));

            graphingMultimeterList.Clear();
            // Module hardware gets the four-channel graphing meter first. The simulator, which
            // this builder also serves, gets the two-channel meter instead.
            if (IsModuleHardwareType())
            {
                graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_QuadGraphingMeterNode, ScopePresets.GM_FourChannelMeter));
            }
            else
            {
                graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_DualGraphingMeterNode, ScopePresets.GM_TwoChannelMeter));
            }
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCNode, ScopePresets.GM_VoltsDC));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCAvgNode, ScopePresets.GM_VoltsDCAverage));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsACRmsNode, ScopePresets.GM_VoltsACRms));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_FrequencyNode, ScopePresets.GM_Frequency));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_PulseWidthNode, ScopePresets.GM_PulseWidth));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_InjectionPulseWidthNode, ScopePresets.GM_InjPulseWidth));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_DutyCycleNode, ScopePresets.GM_DutyCycle));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps20Node, ScopePresets.GM_LowAmps20));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps40Node, ScopePresets.GM_LowAmps40));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps60Node, ScopePresets.GM_LowAmps60));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_McDwell60Node, ScopePresets.GM_MCDwell60));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_McDwell90Node, ScopePresets.GM_MCDwell90));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiVacuumNode, ScopePresets.GM_Vacuum100));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiPressureNode, ScopePresets.GM_Pressure100));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_500PsiPressureNode, ScopePresets.GM_Pressure500));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_5000PsiPressureNode, ScopePresets.GM_Pressure5000));

            // Ohms is appended last and only for module hardware. There, its preset enables only
            // the fourth trace.
            if (IsModuleHardwareType())
            {
                graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_OhmsNode, ScopePresets.GM_Ohmns));
            }
            
            // This digital meter list has no capacitance entry; that entry is only in the
            // OBDELIA_M2 list.
            digitalMultimeterList.Clear();
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCNode, ScopePresets.DM_VoltsDC));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCAvgNode, ScopePresets.DM_VoltsDCAverage));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsACRmsNode, ScopePresets.DM_VoltsACRms));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_OhmsNode, ScopePresets.DM_Ohms));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_DiodeNode, ScopePresets.DM_Diode));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps20Node, ScopePresets.DM_LowAmps20));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps40Node, ScopePresets.DM_LowAmps40));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps60Node, ScopePresets.DM_LowAmps60));
        }

        /// <summary>
        /// This method populates all of the internal lists of items on the preset control
        /// based on the current Hardware Type.
        /// </summary>
        private void PopulateScopeItemListsVerdict()
        {
            //
            //The scopeMultimeterList entries are the Trace probe type for the first channel of the corresponding scope.
            //The Enum values are different due to missing presentation for newly added trace probe types.  The enum values
            //should exactly match their Scope counterparts, currently this is not the case, so the custom mapping must be
            //done here.
            //
            //The value field corresponds to the files CreateInitialSettings method.
            //The CreateInitialSettings method will create the Initial parameters required for the Scope to run correctly when
            //loading the bitmap snapshot images.
            //
            scopeMultimeterList.Clear();
            // The OBDELIA_M2 root offers neither ignition scope nor reset, so those branches cannot be
            // reached on it.
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LabScopeNode, ScopePresets.Labscope));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_GraphingMultimeterNode, ScopePresets.GraphingMeter));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_DigitalMultimeterNode, ScopePresets.DigitalMeter));
            scopeMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_PresetsNode, ScopePresets.CustomPresets));

            labScopeList.Clear();
            // OBDELIA_M2 lab scope starts from the two-channel preset and adds the MT5030 and EEDM506D
            // probes, which the module lists do not have.
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_2ChannelNode, ScopePresets.LS_TwoChannelScope));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCNode, ScopePresets.LS_VoltsDC));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps20Node, ScopePresets.LS_LowAmps20));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps40Node, ScopePresets.LS_LowAmps40));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps60Node, ScopePresets.LS_LowAmps60));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_IgnitionProbeNode, ScopePresets.LS_IgnitionProbe));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiVacuumNode, ScopePresets.LS_Vacuum100));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiPressureNode, ScopePresets.LS_Pressure100));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_500PsiPressureNode, ScopePresets.LS_Pressure500));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_5000PsiPressureNode, ScopePresets.LS_Pressure5000));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_MT5030VacuumNode, ScopePresets.LS_MT5030Vacuum));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_MT5030PressureNode, ScopePresets.LS_MT5030Pressure));
            labScopeList.Add(new SelectionItem(Properties.Resources.PresetControl_EEDM506DTemperatureNode, ScopePresets.LS_EEDM506DTemperature));            
           
            // Starts from the single-channel meter. It leaves out the DC average, AC RMS, injector
            // pulse width, dwell and ohms presets that PopulateScopeItemListsVerus can offer, and
            // adds the MT5030 and EEDM506D probes.
            graphingMultimeterList.Clear();
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_SingleGraphingMeterNode, ScopePresets.GM_OneChannelMeter));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCNode, ScopePresets.GM_VoltsDC));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_FrequencyNode, ScopePresets.GM_Frequency));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_PulseWidthNode, ScopePresets.GM_PulseWidth)); 
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_DutyCycleNode, ScopePresets.GM_DutyCycle));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps20Node, ScopePresets.GM_LowAmps20));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps40Node, ScopePresets.GM_LowAmps40));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps60Node, ScopePresets.GM_LowAmps60));            
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiVacuumNode, ScopePresets.GM_Vacuum100));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_100PsiPressureNode, ScopePresets.GM_Pressure100));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_500PsiPressureNode, ScopePresets.GM_Pressure500));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_5000PsiPressureNode, ScopePresets.GM_Pressure5000));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_MT5030VacuumNode, ScopePresets.GM_MT5030Vacuum));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_MT5030PressureNode, ScopePresets.GM_MT5030Pressure));
            graphingMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_EEDM506DTemperatureNode, ScopePresets.GM_EEDM506DTemperature));                 


            // Unlike the other builder's list, this one has no DC average entry.
            digitalMultimeterList.Clear();
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsDCNode, ScopePresets.DM_VoltsDC));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_VoltsACRmsNode, ScopePresets.DM_VoltsACRms));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_OhmsNode, ScopePresets.DM_Ohms));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_DiodeNode, ScopePresets.DM_Diode));
            // Capacitance is offered only on OBDELIA_M2.
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_CapacitanceNode, ScopePresets.DM_Capacitance));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps20Node, ScopePresets.DM_LowAmps20));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps40Node, ScopePresets.DM_LowAmps40));
            digitalMultimeterList.Add(new SelectionItem(Properties.Resources.PresetControl_LowAmps60Node, ScopePresets.DM_LowAmps60));
        }

        /// <summary>
        /// This method obtains the initial settings a preset file should have.
        /// </summary>
        /// <param name="selectedPreset">The preset selected.</param>
        /// <returns>A list of settings that will result in the chosen preset functionality.</returns>
        private object[] CreateInitialSettings(ScopePresets selectedPreset)
        {
            // The array length is SettingsFormat_Max, 6. Each SettingsFormat member gets its slot
            // filled once the switch has picked the values.
            object[] settings = new object[(int)SettingsFormat.SettingsFormat_Max];

            //Set the vertical scale default to full scale (1)
            float verticalZoom = 1;
            // Every preset passes the same zoom of 1 and offset of 0 to its TraceScale.
            float verticalOffset = 0;

            ScopeType scopeType;
            TraceProbe.TraceProbeType traceProbeType;
            TraceScale traceScale;
            Sweep sweep;
            // Default channel patterns. The three that depend on hardware are narrowed below for
            // anything other than M4 to M6 before the switch reads them.
            TraceEnabledSetup tracesEnabledSetup = TraceEnabledSetup.OnOffOffOff;
            TraceEnabledSetup tracesEnabledSetupWithNoAmps = TraceEnabledSetup.OnOffOffOff;
            TraceEnabledSetup graphingMeterTracesEnabledSetup = TraceEnabledSetup.OnOffOffOff;
            // Used only by the GM_Ohmns case; the IG cases take graphingMeterDualTraceSetup.
            TraceEnabledSetup ignitionScopeTracesEnabledSetup = TraceEnabledSetup.OffOffOffOn;
            // Never narrowed by hardware, so every IG preset enables two channels, the first on
            // and the second off.
            TraceEnabledSetup graphingMeterDualTraceSetup = TraceEnabledSetup.OnOff;
            // Set to true only by the multi-channel cases: lab four- and two-channel, and graphing
            // four-, two- and one-channel. It is passed to DetermineFileName.
            bool isAmpsProbeAvailable = false;

            // Only the M4, M5 and M6 count as module hardware, so every other type, the OBDELIA_M2
            // included, takes these reduced setups.
            if (IsModuleHardwareType() == false)
            {
                //Modify the trace enabled setup since the Verdict
                //does not support Current. The Verdict will just
                //show Voltage trace.
                tracesEnabledSetupWithNoAmps = TraceEnabledSetup.OnOff;
                // Example: LS_VoltsDC yields four entries, true, false, false, false, on an M5,
                // but two entries, true, false, on an OBDELIA_M2. GM_VoltsDC yields a single true
                // entry on the OBDELIA_M2.
                graphingMeterTracesEnabledSetup = TraceEnabledSetup.On;
                ignitionScopeTracesEnabledSetup = TraceEnabledSetup.On;
            }

            // Every case must assign scopeType, traceProbeType, traceScale, sweep and
            // tracesEnabledSetup. The throwing default is what lets the compiler treat them as
            // assigned after the switch.
            switch (selectedPreset)
            {
                // All lab scope presets use sweep 0.01. Only the multi-channel ones set a fixed
                // trace pattern; the rest follow tracesEnabledSetupWithNoAmps.
                case ScopePresets.LS_FourChannelScope:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = TraceEnabledSetup.OnOnOnOn;
                    isAmpsProbeAvailable = true;
                    break;
                case ScopePresets.LS_TwoChannelScope:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = TraceEnabledSetup.OnOn;
                    isAmpsProbeAvailable = true;
                    break;
                case ScopePresets.LS_VoltsDC:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                case ScopePresets.LS_LowAmps20:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20;
                    traceScale = new TraceScale(10f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                case ScopePresets.LS_LowAmps40:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40;
                    traceScale = new TraceScale(20f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                case ScopePresets.LS_LowAmps60:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60;
                    traceScale = new TraceScale(20f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                // Uses the same 20000 kV scale as the IG presets, but with the lab scope type and
                // the lab sweep.
                case ScopePresets.LS_IgnitionProbe:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_IGNITION;
                    traceScale = new TraceScale(20000f, TraceScale.Units.kV, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                case ScopePresets.LS_Vacuum100:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_VACUUM_100;
                    traceScale = new TraceScale(20f, TraceScale.Units.inHg, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                case ScopePresets.LS_Pressure100:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_PRESSURE_100;
                    traceScale = new TraceScale(50f, TraceScale.Units.psi, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                case ScopePresets.LS_Pressure500:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_PRESSURE_500;
                    traceScale = new TraceScale(250f, TraceScale.Units.psi, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                case ScopePresets.LS_Pressure5000:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_PRESSURE_5000;
                    traceScale = new TraceScale(2500f, TraceScale.Units.psi, verticalZoom, verticalOffset);
                    sweep = new Sweep(0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                    // The MT5030 vacuum and pressure presets reuse the scale numbers of the vacuum
                    // 100 and pressure 100 presets, 20 inHg and 50 psi. The EEDM506D case uses 100
                    // in degF.
                    case ScopePresets.LS_MT5030Vacuum:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM;
                    traceScale = new TraceScale (20f,TraceScale.Units.inHg,verticalZoom,verticalOffset);
                    sweep = new Sweep (0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                    case ScopePresets.LS_MT5030Pressure:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE;
                    traceScale = new TraceScale (50f,TraceScale.Units.psi,verticalZoom,verticalOffset);
                    sweep = new Sweep (0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                    case ScopePresets.LS_EEDM506DTemperature:
                    scopeType = ScopeType.ScopeType_LabScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE;
                    traceScale = new TraceScale (100f,TraceScale.Units.degF,verticalZoom,verticalOffset);
                    sweep = new Sweep (0.01);
                    tracesEnabledSetup = tracesEnabledSetupWithNoAmps;
                    break;
                // All graphing meter presets use sweep 10. The fixed-pattern multi-channel ones
                // set the amps flag; the others take graphingMeterTracesEnabledSetup.
                case ScopePresets.GM_FourChannelMeter:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = TraceEnabledSetup.OnOnOnOn;
                    isAmpsProbeAvailable = true;
                    break;
                case ScopePresets.GM_TwoChannelMeter:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = TraceEnabledSetup.OnOn;
                    isAmpsProbeAvailable = true;
                    break;
                case ScopePresets.GM_OneChannelMeter:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    isAmpsProbeAvailable = true;
                    break;
                case ScopePresets.GM_VoltsDC:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_VoltsDCAverage:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_VoltsACRms:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_Frequency:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY;
                    traceScale = new TraceScale(1000f, TraceScale.Units.Hz, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_PulseWidth:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH;
                    traceScale = new TraceScale(0.1, TraceScale.Units.ms, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_InjPulseWidth:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH;
                    traceScale = new TraceScale(0.025, TraceScale.Units.ms, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_DutyCycle:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE;
                    traceScale = new TraceScale(100f, TraceScale.Units.Percent, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                // Uses the same number, 4000, as DM_Ohms, but in kOhms rather than Ohms. It takes
                // the pattern named for ignition, which is OffOffOffOn on module hardware.
                case ScopePresets.GM_Ohmns:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_OHMS;
                    traceScale = new TraceScale(4000, TraceScale.Units.kOhms, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = ignitionScopeTracesEnabledSetup;
                    break;
                case ScopePresets.GM_LowAmps20:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20;
                    traceScale = new TraceScale(10f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_LowAmps40:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40;
                    traceScale = new TraceScale(20f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_LowAmps60:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60;
                    traceScale = new TraceScale(20f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_MCDwell60:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60;
                    traceScale = new TraceScale(60f, TraceScale.Units.Degree, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_MCDwell90:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90;
                    traceScale = new TraceScale(90f, TraceScale.Units.Degree, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_Vacuum100:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_VACUUM_100;
                    traceScale = new TraceScale(20f, TraceScale.Units.inHg, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_Pressure100:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_PRESSURE_100;
                    traceScale = new TraceScale(50f, TraceScale.Units.psi, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_Pressure500:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_PRESSURE_500;
                    traceScale = new TraceScale(250f, TraceScale.Units.psi, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                case ScopePresets.GM_Pressure5000:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_PRESSURE_5000;
                    traceScale = new TraceScale(2500f, TraceScale.Units.psi, verticalZoom, verticalOffset);
                    sweep = new Sweep(10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                    case ScopePresets.GM_MT5030Vacuum:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM;
                    traceScale = new TraceScale(20f,TraceScale.Units.inHg,verticalZoom,verticalOffset);
                    sweep = new Sweep (10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                    case ScopePresets.GM_MT5030Pressure:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE;
                    traceScale = new TraceScale (50f,TraceScale.Units.psi,verticalZoom,verticalOffset);
                    sweep = new Sweep (10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                    case ScopePresets.GM_EEDM506DTemperature:
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE;
                    traceScale = new TraceScale (100f,TraceScale.Units.degF,verticalZoom,verticalOffset);
                    sweep = new Sweep (10f);
                    tracesEnabledSetup = graphingMeterTracesEnabledSetup;
                    break;
                // All digital meter presets use sweep 1 and a single enabled trace, whatever the
                // hardware.
                case ScopePresets.DM_VoltsDC:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_VoltsDCAverage:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_VoltsACRms:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS;
                    traceScale = new TraceScale(20f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_Ohms:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_OHMS;
                    traceScale = new TraceScale(4000, TraceScale.Units.Ohms, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_Diode:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_DIODE;
                    traceScale = new TraceScale(2f, TraceScale.Units.V, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_Capacitance:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_CAPACITANCE;
                    traceScale = new TraceScale(0.004, TraceScale.Units.mF, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_LowAmps20:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20;
                    traceScale = new TraceScale(10f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_LowAmps40:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40;
                    traceScale = new TraceScale(20f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                case ScopePresets.DM_LowAmps60:
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60;
                    traceScale = new TraceScale(20f, TraceScale.Units.A, verticalZoom, verticalOffset);
                    sweep = new Sweep(1f);
                    tracesEnabledSetup = TraceEnabledSetup.On;
                    break;
                // Ignition presets pick their sweep by SweepType rather than by a number, except
                // IG_Time, which uses 0.02.
                case ScopePresets.IG_Parade:
                    scopeType = ScopeType.ScopeType_IgnitionScope;
                    traceProbeType = TraceProbe.TraceProbeType.PROBE_IGNITION;
                    traceScale = new TraceScale(20000f, TraceScale.Units.kV, verticalZoom, verticalOffset);
                    sweep = new Sweep(Sweep.SweepType.Ignition_Parade_5ms);
                    tracesEnabledSetup = graphingMeterDualTraceSetup;
                    break;
                case ScopePresets.IG_Raster:
					scopeType = ScopeType.ScopeType_IgnitionScope;
					traceProbeType = TraceProbe.TraceProbeType.PROBE_IGNITION;
					traceScale = new TraceScale(20000f, TraceScale.Units.kV, verticalZoom, verticalOffset);
					sweep = new Sweep(Sweep.SweepType.Ignition_Raster_5ms);
                    tracesEnabledSetup = graphingMeterDualTraceSetup;
					break;
				case ScopePresets.IG_Superimposed:
					scopeType = ScopeType.ScopeType_IgnitionScope;
					traceProbeType = TraceProbe.TraceProbeType.PROBE_IGNITION;
					traceScale = new TraceScale(20000f, TraceScale.Units.kV, verticalZoom, verticalOffset);
					sweep = new Sweep(Sweep.SweepType.Ignition_Superimposed_5ms);
                    tracesEnabledSetup = graphingMeterDualTraceSetup;
					break;
				case ScopePresets.IG_Cylinder:
					scopeType = ScopeType.ScopeType_IgnitionScope;
					traceProbeType = TraceProbe.TraceProbeType.PROBE_IGNITION;
					traceScale = new TraceScale(20000f, TraceScale.Units.kV, verticalZoom, verticalOffset);
					sweep = new Sweep(Sweep.SweepType.Ignition_Cylinder_5ms);
                    tracesEnabledSetup = graphingMeterDualTraceSetup;
					break;
				case ScopePresets.IG_Time:
					scopeType = ScopeType.ScopeType_IgnitionScope;
					traceProbeType = TraceProbe.TraceProbeType.PROBE_IGNITION;
					traceScale = new TraceScale(20000f, TraceScale.Units.kV, verticalZoom, verticalOffset);
					sweep = new Sweep(0.02);
                    tracesEnabledSetup = graphingMeterDualTraceSetup;
					break;
                // Reached only by category values 0 to 5, the block markers, or values of 500 and
                // above. ControlSelectionMade routes those elsewhere before calling this method.
                default:
                    throw new Exception("Invalid Preset");
            }

            // The file name is derived from the amps flag, hardware type, scope type, probe and
            // sweep. The scale and the trace pattern play no part in it.
            string filename = ScopeFileName.DetermineFileName(isAmpsProbeAvailable, hardwareType, scopeType, traceProbeType, sweep);

            settings[(int)SettingsFormat.ScopeType] = scopeType;
            settings[(int)SettingsFormat.Probe] = traceProbeType;
            settings[(int)SettingsFormat.Scale] = traceScale;
            settings[(int)SettingsFormat.SweepValue] = sweep;
            // The array length follows the pattern: OnOnOnOn gives four entries, OnOff two, and On
            // one.
            settings[(int)SettingsFormat.TracesEnabled] = CreateTraceEnabledList(tracesEnabledSetup);
            settings[(int)SettingsFormat.FileName] = filename;
            return settings;
        }

        /// <summary>
        /// This method loads the customer selected Preset file.
        /// </summary>
        /// <param name="fileName">The name of the file to open.</param>
        private void LoadCustomPresetSettings(string fileName)
        {
            // The full path is the save directory, a backslash and the listed file name, which is
            // the same directory PopulateCustomPresets scanned.
            string presetPathFileName = ScopeConfiguration.Instance.GetSaveDirectory();
            bool importSilently = false;
            // importSilently is false. The viewer is only started when OpenFiles reports success.
            if (true == scopeBusinessFileCommands.OpenFiles(presetPathFileName + "\\" + fileName, importSilently))
            {
                // No settings array is built for a saved file: null is passed, whereas the factory
                // path builds one with CreateInitialSettings.
                object[] settings = null;
                scopeBusinessViewer.LoadSettings(settings);
                scopeBusinessViewer.Start();

                goneToScopeControl = true;
                if (this.OnChangeToScopeEvent != null)
                {
                    this.OnChangeToScopeEvent(goneToScopeControl, fileName);
                }
            }
            else
            {
                // On failure an error box is shown. The custom page stays current and
                // goneToScopeControl is left unchanged, although the file's crumb was already
                // added by ControlSelectionMade.
                ScopeMessageBox messageFrom = new ScopeMessageBox();
                messageFrom.Show(null, Properties.Resources.OpenFileErrorMessage, Properties.Resources.ErrorMessageTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method loads the customised preset files and displays it in the custom preset list.
        /// </summary>
        private void PopulateCustomPresets()
        {
            // One counter is shared by both loops, so item values run 500, 501, 502 and so on
            // without repeats across the two file kinds.
            int presetValue = 0;
            FileInfo[] fileInfoVsc = new FileInfo[0];

            customPresetList.Clear();

            // Get the directory.
            DirectoryInfo directory = new DirectoryInfo(ScopeConfiguration.Instance.GetSaveDirectory());
            // If the directory does not exist, the list stays empty, since it was cleared above.
            if (directory.Exists)
            {
                //Get a list of all of the preset files.
                //The preset file contains the trace settings, before clicking on the
                //functionality, the trace settings will be set accordingly.
                if (hardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
                {
                    // OBDELIA_M2 presets are kept as .v2c files and module hardware presets as .vsc
                    // files; each kind of hardware lists only its own format.
                    fileInfoVsc = directory.GetFiles("*.v2c");
                }
                else if (IsModuleHardwareType() || hardwareType == ScopeHardwareType.ScopeHardwareType_Simulator)
                {
                    fileInfoVsc = directory.GetFiles("*.vsc");
                }

                // Files of zero length are skipped in both loops and do not use up a number.
                foreach (FileInfo fileInfo in fileInfoVsc)
                {
                    if (fileInfo.Length > 0)
                    {
                        customPresetList.Add(new SelectionItem(fileInfo.Name.Substring(0, fileInfo.Name.Length), 500 + presetValue));
                        presetValue++;
                    }
                }

                // Get the preset files.
                List<FileInfo> fileList = new List<FileInfo>();
                // Legacy .lsc, .isc and .mmc files are listed for every hardware type, unknown
                // included, and are matched by lowering the extension first. Example: on an M5,
                // A.vsc, B.vsc, C.LSC and an empty D.isc give A 500, B 501 and C 502 in GetFiles
                // order, and D is skipped.
                fileList.AddRange(directory.GetFiles());
                List<FileInfo> legacyFilesList = fileList.FindAll(delegate(FileInfo f) { return f.Extension.ToLower() == ".lsc" || 
                    f.Extension.ToLower() == ".isc" || f.Extension.ToLower() == ".mmc"; });

                foreach (FileInfo fileInfo in legacyFilesList)
                {
                    if (fileInfo.Length > 0)
                    {
                        customPresetList.Add(new SelectionItem(fileInfo.Name.Substring(0, fileInfo.Name.Length), 500 + presetValue));
                        presetValue++;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a trace enabled list to be passed into the initial trace setting
        /// when loading a preset.
        /// </summary>
        /// <param name="setup">An enumeration of the settings</param>
        /// <returns>A TraceEnabled array</returns>
        private TraceEnabled[] CreateTraceEnabledList(TraceEnabledSetup setup)
        {
            // Index 0 is the first channel. Every TraceEnabledSetup member has a case, so the
            // array is only null if the default throws.
            TraceEnabled[] tracesEnabled=null;

            switch (setup)
            {
                case TraceEnabledSetup.OnOnOnOn:
                    tracesEnabled = new TraceEnabled[]{
                            new TraceEnabled(true),
                            new TraceEnabled(true),
                            new TraceEnabled(true),
                            new TraceEnabled(true)};
                    break;
                case TraceEnabledSetup.OnOnOffOff:
                    tracesEnabled = new TraceEnabled[]{
                            new TraceEnabled(true),
                            new TraceEnabled(true),
                            new TraceEnabled(false),
                            new TraceEnabled(false)};
                    break;
                case TraceEnabledSetup.OnOffOffOff:
                    tracesEnabled = new TraceEnabled[]{
                            new TraceEnabled(true),
                            new TraceEnabled(false),
                            new TraceEnabled(false),
                            new TraceEnabled(false)};
                    break;
                case TraceEnabledSetup.OffOffOffOn:
                    tracesEnabled = new TraceEnabled[]{
                            new TraceEnabled(false),
                            new TraceEnabled(false),
                            new TraceEnabled(false),
                            new TraceEnabled(true)};
                    break;
                case TraceEnabledSetup.OnOn:
                    tracesEnabled = new TraceEnabled[]{
                            new TraceEnabled(true),
                            new TraceEnabled(true)};
                    break;
                case TraceEnabledSetup.OnOff:
                    tracesEnabled = new TraceEnabled[]{
                            new TraceEnabled(true),
                            new TraceEnabled(false)};
                    break;
                case TraceEnabledSetup.On:
                    tracesEnabled = new TraceEnabled[]{
                            new TraceEnabled(true)};
                    break;
                default:
                    // Only a value outside the TraceEnabledSetup members can get here.
                    throw new Exception("Invalid TraceEnabledSetup");
            }

            return tracesEnabled;
        }

        /// <summary>
        /// Applies the host's form background and foreground colours to the control and the panel
        /// when that resource service is registered. Otherwise the designer's white panel
        /// background remains.
        /// </summary>
        private void SetAtlasResource()
        {
            var atlasResources = ServiceBroker.GetService(typeof(DortaTro.Interfaces.AtlasResource.IAtlasResource)) as DortaTro.Interfaces.AtlasResource.IAtlasResource;
            if (atlasResources != null)
            {
                this.BackColor = atlasResources.FormBackgroundColor;
                this.ForeColor = atlasResources.FormForegroundColor;
                displayPanel.BackColor = atlasResources.FormBackgroundColor;
                displayPanel.ForeColor = atlasResources.FormForegroundColor;
            }
        }

        /// <summary>
        /// When the scanner module opened the scope, a change of the current repair order makes
        /// that module active again. The name is matched ignoring case, unlike the exact match in
        /// BackButton_Executed. The page, the breadcrumb and any running preset are left as they
        /// are.
        /// </summary>
        private void RepairOrderManagerCurrentRepairOrderChanged(object sender, EventArgs e)
		{
			const string scannerModuleName = "Scanner";
			if (!string.IsNullOrEmpty(WhoCalledScope) && WhoCalledScope.Equals(scannerModuleName, StringComparison.OrdinalIgnoreCase))
			{
				if(moduleHost != null)
				{
                    var result = moduleHost.Modules.Where(m => m.ModuleName.Equals(scannerModuleName, StringComparison.OrdinalIgnoreCase)).ToList();
                    if (result != null && result.Count > 0)
                    {
                        moduleHost.SetActiveModule(result[0]);
                    }
                }
			}
		}

        /// <summary>
        /// M4, M5 and M6 are the module types; OBDELIA_M2 is handled on its own in
        /// PopulateScopeItemLists and PopulateCustomPresets.
        /// </summary>
        private bool IsModuleHardwareType()
        {
            bool bModuleHardware = false;

            // The simulator, OBDELIA_M2 and unknown hardware all return false, so
            // CreateInitialSettings gives each of them the narrowed channel patterns.
            if ((hardwareType == ScopeHardwareType.ScopeHardwareType_M4) ||
                (hardwareType == ScopeHardwareType.ScopeHardwareType_M5) ||
                (hardwareType == ScopeHardwareType.ScopeHardwareType_M6))
            {
                bModuleHardware = true;
            }

            return bModuleHardware;
        }

        /// <summary>
        /// Releases the designer container only when disposing, but releases the font and brush on
        /// every call. Setting them to null makes a second call skip them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (fontIsHardwareAvailable != null)
            {
                fontIsHardwareAvailable.Dispose();
                fontIsHardwareAvailable = null;
            }

            if (brushIsHardwareAvailable != null)
            {
                brushIsHardwareAvailable.Dispose();
                brushIsHardwareAvailable = null;
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.displayPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // displayPanel
            // 
            this.displayPanel.AutoSize = true;
            this.displayPanel.BackColor = System.Drawing.Color.White;
            this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displayPanel.Location = new System.Drawing.Point(0, 0);
            this.displayPanel.Name = "m_displayPanel";
            this.displayPanel.Size = new System.Drawing.Size(965, 612);
            this.displayPanel.TabIndex = 0;
            // 
            // PresetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.displayPanel);
            this.Name = "PresetControl";
            this.Size = new System.Drawing.Size(965, 612);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}

#endregion

}
