using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Dortatro.Scope.Common.Library.Interfaces;

using DortaTro.Interfaces.Configuration;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// This class is used to access data in the Config.xml file.
    /// </summary>
    public class ScopeConfiguration : IScopeConfiguration
    {
        #region Member Variables

            /// <summary>
            /// use for ScopeConfiguration object lock
            /// </summary>
            private static volatile IScopeConfiguration m_instance = null;
            /// <summary>
            /// This is used only to serialise first construction of the instance; the getters and
            /// setters take no lock.
            /// </summary>
            private static object syncRoot = new Object();

            /// <summary>
            /// file name
            /// </summary>
            private const string MODULE_CONFIG_FILE = "Scope.config";

            /// <summary>
            /// LSPI Probe count
            /// </summary>
            private const int CHANNEL_COUNT = 4;

            /// <summary>
            /// Trace Probe Count
            /// </summary>
            private const int TRACE_PROBE_COUNT = 4;

            /// <summary>
            /// Configuration XML file version
            /// </summary>
            private const string CONFIG_VERSION = "1.1";

            /// <summary>
            /// The location of the MyDocuments folder
            /// </summary>
            private const string MY_DOCUMENTS = "@My Documents@";

            /// <summary>
            /// text value for units
            /// </summary>
            private const string VACUUM_INHG   = "inHg";
            private const string VACUUM_KPA    = "kPa";
            private const string VACUUM_MMHG   = "mmHg";
            private const string PRESSURE_BAR  = "bar";
            private const string PRESSURE_KGCM2 = "kgcm2";
            private const string PRESSURE_KPA  = "kPa";
            private const string PRESSURE_PSI  = "psi";
            private const string TEMPERATURE_DEGC = "degC";
            private const string TEMPERATURE_DEGF = "degF";

            /// <summary>
            /// Configuration ODTScope Table Names
            /// </summary>
            private const string TABLE_SAVEDIRECTORY               = "savedirectory";
            private const string TABLE_DISPLAY                     = "display";
            private const string TABLE_LAYOUT                      = "layout";
            private const string TABLE_DISPLAYUNITS                = "displayunits";
            private const string TABLE_UNITS                       = "units";
            private const string TABLE_SNAPSHOT                    = "snapshot";
            private const string TABLE_USERMANUAL                  = "usermanual";
            private const string TABLE_HELPFILE                    = "helpfile";
            private const string TABLE_USERMANUALNAMEDDESTINATION  = "usermanualnameddestination";
            private const string TABLE_RPMSTRINGLOCATION           = "rpmStringLocation";
            private const string TABLE_CURSORFORM                  = "CursorForm";
            private const string TABLE_CYLINDERFORM                = "CylinderForm";
            private const string TABLE_DESCRIPTIONFORM             = "DescriptionForm";
            private const string TABLE_FILEFORM                    = "FileForm";
            private const string TABLE_FIRINGORDEFORM              = "FiringOrderForm";
            private const string TABLE_PREFERENCEFORM              = "PreferenceForm";
            private const string TABLE_SETUPFORM                   = "SetupForm";
            private const string TABLE_SWEEPFORM                   = "SweepForm";
            private const string TABLE_MANUALTHRESHOLDFORM         = "ManualThresholdForm";            
            private const string TABLE_TRACEFORM                   = "TraceForm";
            private const string TABLE_TRACEPROBEFORM              = "TraceProbeForm";
            private const string TABLE_TRACESCALEFORM              = "TraceScaleForm";
            private const string TABLE_TRIGGERFORMIS               = "TriggerFormIS";
            private const string TABLE_TRIGGERFORMLS               = "TriggerFormLS";
            private const string TABLE_VIEWFORM                    = "ViewForm";
            private const string TABLE_IGNITION                    = "Ignition";
            private const string TABLE_CHANNEL                     = "channel";
            private const string TABLE_OHM                         = "ohm";
            private const string TABLE_DAQM2_CHANNEL_PROBE         = "daqm2_channel_probe";
            private const string TABLE_DAQM2_OHM                   = "daqm2_ohm";

            /// <summary>
            /// Configuration ODTScope Table Items
            /// </summary>
            private const string TABLE_SAVEDIRECTORY_SCOPE_VALUE   = "value";
            private const string TABLE_SAVEDIRECTORY_CTSCOPE       = "ctScope";
            private const string TABLE_DISPLAY_ITEM_RPM            = "rpm";
            private const string TABLE_DISPLAY_ITEM_GRID           = "grid";
            private const string TABLE_DISPLAY_ITEM_INVERTCOLORS   = "invertcolors";
            private const string TABLE_DISPLAY_ITEM_DETAILS        = "details";
            private const string TABLE_LAYOUT_ITEM_ALLINONE        = "allInOne";
            private const string TABLE_LAYOUT_ITEM_ROW             = "row";
            private const string TABLE_LAYOUT_ITEM_COLS            = "cols";
            private const string TABLE_DISPLAYUNITS_ITEM_SETUP     = "setup";
            private const string TABLE_DISPLAYUNITS_ITEM_DISLAY    = "display";
            private const string TABLE_UNITS_ITEM_VACUUM           = "vacuum";
            private const string TABLE_UNITS_ITEM_PRESSURE         = "pressure";
            private const string TABLE_UNITS_ITEM_TEMPERATURE      = "temperature";
            private const string TABLE_SNAPSHOT_ITEM_PERCENT_AFTER = "percentafter";
            private const string TABLE_USERMANUAL_ITEM_VALUE       = "value";
            private const string TABLE_HELPFILE_ITEM_VALUE         = "value";
            private const string TABLE_USERMANUALNAMEDDESTINATION_ITEM_VALUE = "value";
            private const string TABLE_RPMSTRINGLOCATION_ITEM_XPERCENT = "xPercent";
            private const string TABLE_RPMSTRINGLOCATION_ITEM_YPERCENT = "yPercent";
            private const string TABLE_CURSORFORM_ITEM_XPERCENT     = "xPercent";
            private const string TABLE_CURSORFORM_ITEM_YPERCENT     = "yPercent";
            private const string TABLE_CYLINDERFORM_ITEM_XPERCENT   = "xPercent";
            private const string TABLE_CYLINDERFORM_ITEM_YPERCENT   = "yPercent";
            private const string TABLE_DESCRIPTIONFORM_ITEM_XPERCENT = "xPercent";
            private const string TABLE_DESCRIPTIONFORM_ITEM_YPERCENT = "yPercent";
            private const string TABLE_FILEFORM_ITEM_XPERCENT       = "xPercent";
            private const string TABLE_FILEFORM_ITEM_YPERCENT       = "yPercent";
            private const string TABLE_FIRINGORDEFORM_ITEM_XPERCENT = "xPercent";
            private const string TABLE_FIRINGORDEFORM_ITEM_YPERCENT = "yPercent";
            private const string TABLE_PREFERENCEFORM_ITEM_XPERCENT = "xPercent";
            private const string TABLE_PREFERENCEFORM_ITEM_YPERCENT = "yPercent";
            private const string TABLE_SETUPFORM_ITEM_XPERCENT      = "xPercent";
            private const string TABLE_SETUPFORM_ITEM_YPERCENT      = "yPercent";
            private const string TABLE_SWEEPFORM_ITEM_XPERCENT      = "xPercent";
            private const string TABLE_SWEEPFORM_ITEM_YPERCENT      = "yPercent";
            private const string TABLE_MANUALTHRESHOLDFORM_ITEM_XPERCENT = "xPercent";
            private const string TABLE_MANUALTHRESHOLDFORM_ITEM_YPERCENT = "yPercent";
            private const string TABLE_TRACEFORM_ITEM_XPERCENT      = "xPercent";
            private const string TABLE_TRACEFORM_ITEM_YPERCENT      = "yPercent";
            private const string TABLE_TRACEPROBEFORM_ITEM_XPERCENT = "xPercent";
            private const string TABLE_TRACEPROBEFORM_ITEM_YPERCENT = "yPercent";
            private const string TABLE_TRACESCALEFORM_ITEM_XPERCENT = "xPercent";
            private const string TABLE_TRACESCALEFORM_ITEM_YPERCENT = "yPercent";
            private const string TABLE_TRIGGERFORMIS_ITEM_XPERCENT  = "xPercent";
            private const string TABLE_TRIGGERFORMIS_ITEM_YPERCENT  = "yPercent";
            private const string TABLE_TRIGGERFORMLS_ITEM_XPERCENT  = "xPercent";
            private const string TABLE_TRIGGERFORMLS_ITEM_YPERCENT  = "yPercent";
            private const string TABLE_VIEWFORM_ITEM_XPERCENT       = "xPercent";
            private const string TABLE_VIEWFORM_ITEM_YPERCENT       = "yPercent";
            private const string TABLE_IGNITION_ITEM_TYPE           = "Type";
            private const string TABLE_IGNITION_ITEM_NUMBEROFCYLINDERS="NumberOfCylinders";
            private const string TABLE_IGNITION_ITEM_FIRINGORDER    = "FiringOrder";
            private const string TABLE_IGNITION_ITEM_NUMBERONETRIGGER= "NumberOneTrigger";
            private const string TABLE_IGNITION_ITEM_POLARITY       = "Polarity";
            private const string TABLE_IGNITION_ITEM_RPMFACTOR      = "RpmFactor";
            private const string TABLE_IGNITION_ITEM_ENGINESTROKE   = "EngineStroke";
            private const string TABLE_CHANNEL_ITEM_ID              = "id";
            private const string TABLE_CHANNEL_ITEM_VACUUM100_OFFSET= "vac100_offset";
            private const string TABLE_CHANNEL_ITEM_VACUUM100_GAIN  = "vac100_gain";
            private const string TABLE_CHANNEL_ITEM_PRESSURE100_OFFSET= "press100_offset";
            private const string TABLE_CHANNEL_ITEM_PRESSURE100_GAIN= "press100_gain";
            private const string TABLE_CHANNEL_ITEM_PRESSURE500_OFFSET= "press500_offset";
            private const string TABLE_CHANNEL_ITEM_PRESSURE500_GAIN= "press500_gain";
            private const string TABLE_CHANNEL_ITEM_PRESSURE5000_OFFSET= "press5000_offset";
            private const string TABLE_CHANNEL_ITEM_PRESSURE5000_GAIN= "press5000_gain";
            private const string TABLE_OHM_ITEM_LEAD_RESISTANCE     = "lead_resistance";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_CHANNEL  = "channel";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_PROBE    = "probe";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE1   = "scale1";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE2   = "scale2";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE3   = "scale3";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE4   = "scale4";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE5   = "scale5";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE6   = "scale6";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE7   = "scale7";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE8   = "scale8";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE9   = "scale9";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE10  = "scale10";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE11  = "scale11";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE12  = "scale12";
            private const string TABLE_DAQM2_CHANNEL_PROBE_ITEM_SCALE13  = "scale13";
            private const string TABLE_DAQM2_OHM_ITEM_SCALE1      = "scale1";
            private const string TABLE_DAQM2_OHM_ITEM_SCALE2      = "scale2";
            private const string TABLE_DAQM2_OHM_ITEM_SCALE3      = "scale3";
            private const string TABLE_DAQM2_OHM_ITEM_SCALE4      = "scale4";
            private const string TABLE_DAQM2_OHM_ITEM_SCALE5      = "scale5";
            private const string TABLE_DAQM2_OHM_ITEM_SCALE6      = "scale6";
            private const string TABLE_DAQM2_OHM_ITEM_SCALE7      = "scale7";

            /// <summary>
            /// Configuration Data Set
            /// </summary>
            protected DataSet m_configData;

            /// <summary>
            /// Configuration Version
            /// </summary>
            private string m_version = string.Empty;

            /// <summary>
            /// The count of rows in each table in the config xml
            /// </summary>
            private int[] m_rowCounts = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
                                          1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
                                          1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
                                          1,
                                          CHANNEL_COUNT, // channel
                                          1,
                                          1,
                                          1,
                                          8,   // daqm2_channel_probe
                                          1    // daqm2_ohm
                                        };

            /// <summary>
            /// The count of columns in each table in the config xml
            /// </summary>
            private int[] m_itemCounts = { 1, 0, 0, 2, 4, 3, 2, 3, 1, 1,
                                           1, 1, 2, 2, 2, 2, 2, 2, 2, 2,
                                           2, 2, 2, 2, 2, 2, 2, 2,
                                           7, // Ignition
                                           0,
                                           0,
                                           9, // channel
                                           1,
                                           1,
                                           1,
                                          15, // daqm2_channel_probe
                                           7  // daqm2_ohm
                                          };
        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// ScopeConfiguration constructor
        /// </summary>
        private ScopeConfiguration()
        {
            m_configData = new DataSet();
            
            // Loading happens in the constructor, so a configuration that cannot be read or
            // recovered makes Instance throw.
            LoadConfigurationData();

        } // ScopeConfiguration

        /// <summary>
        /// ScopeConfiguration destructor
        /// </summary>
        ~ScopeConfiguration()
        {
            // save configuration data when exiting
            SaveConfigurationData();

            if ( m_configData != null )
            {
                m_configData.Dispose(); // manually free 
                m_configData = null;
            }

            // m_instance is cleared so a later Instance access would build and load a new object.
            m_instance = null;
            
        } // ~ScopeConfiguration

        #endregion

        #region IScopeConfiguration Event Handlers

        /// <summary>
        /// Configuration file load completion event
        /// </summary>
        public event LoadScopeConfigurationComplete OnLoadScopeConfigurationComplete;
        
        /// <summary>
        /// Configuration file save completion event
        /// </summary>
        public event SaveScopeConfigurationComplete OnSaveScopeConfigurationComplete;
        
        #endregion

        #region IScopeConfiguration Save Directory Settings Methods

        /// <summary>
        /// Accessor for scope configuration setting "save directory".
        /// 
        /// Returns the default save directory with one parameter
        /// </summary>
        /// <returns>The save directory string</returns>
        public string GetSaveDirectory()
        {
            return GetSaveDirectory(ScopeInstanceType.ScopeInstanceType_Unknown);
        } // GetSaveDirectory

        /// <summary>
        /// Accessor for scope configuration setting "save directory".
        /// 
        /// Returns the default save directory
        /// </summary>
        /// <returns>The save directory string</returns>
        public string GetSaveDirectory(ScopeInstanceType instanceType)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_SAVEDIRECTORY);

            // rowIndex will always be 0 since there is only one row in savedirectory table
            int rowIndex = 0;

            // columnIndex will either be for ODTScope or ScopeCTS based on the "instanceType" parameter
            int columnIndex = -1;

            // default directory text
            string defaultText = string.Empty;

            // Only the component test instance uses the ctScope column. Unknown and all other
            // instance types share the "value" column.
            if (instanceType == ScopeInstanceType.ScopeInstanceType_ComponentTestScope)
            {
                // ScopeCTS instance
                columnIndex = GetColumnIndex(tableIndex, TABLE_SAVEDIRECTORY_CTSCOPE);

                // Default Directory
                defaultText = @"ShopStream\CTM Data Folder";
            }
            else
            {
                // default to ODTScope
                columnIndex = GetColumnIndex(tableIndex, TABLE_SAVEDIRECTORY_SCOPE_VALUE);

                // Default Directory
                defaultText = @"ShopStream\Scope Multimeter Data Folder";
            }

            // This default is used when the cell is empty: for example, Personal +
            // "\ShopStream\Scope Multimeter Data Folder".
            string value = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), defaultText);

            GetValue(tableIndex, rowIndex, columnIndex, ref value);
            // if the save directory still begins with "@My Documents@", we still use the default directory
            if (value.StartsWith(MY_DOCUMENTS))
            {
                // Everything after the last '@' is kept. For example, "@My Documents@\Data"
                // becomes Personal + "\Data", so an '@' inside the rest of the path would cut it
                // shorter.
                int index = value.LastIndexOf('@');
                value = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) +
                        value.Substring(index + 1, value.Length - (index+1));
            }
            return value;
        } // GetSaveDirectory

        /// <summary>
        /// Mutator for scope configuration setting "save directory"
        /// </summary>
        /// <param name="newDirectory">The new save directory path</param>
        public void SetSaveDirectory(ScopeInstanceType instanceType, string newDirectory)
        {
            // The comparison is against the resolved path, so storing the same folder in token
            // form or in absolute form counts as a change.
            if (!GetSaveDirectory(instanceType).Equals(newDirectory))
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_SAVEDIRECTORY);

                int rowIndex = 0;
                int columnIndex = instanceType == ScopeInstanceType.ScopeInstanceType_ComponentTestScope ? GetColumnIndex(tableIndex, TABLE_SAVEDIRECTORY_CTSCOPE) : GetColumnIndex(tableIndex, TABLE_SAVEDIRECTORY_SCOPE_VALUE);

                // The new path is stored as given, without the token, so it will not follow a
                // later change of the Personal folder.
                if (SetValue(tableIndex, rowIndex, columnIndex, newDirectory))
                {
                    SaveConfigurationData();
                }
            }
        } // SetSaveDirectory

        #endregion

        #region IScopeConfiguration Display Settings Methods

        /// <summary>
        /// Accessor for scope configuration setting "display".
        /// </summary>
        /// <param name="displaySetting">The comparative display setting through the enumeration</param>
        /// <returns>Either true or false / status of display</returns>
        public bool GetDisplaySetting(DisplaySetting displaySetting)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_DISPLAY);
            int rowIndex = 0;
            int columnIndex = DisplaySettingsToColumnIndex(tableIndex, displaySetting);
            bool setting = false;
            // The stored value is an integer: 0 reads as false, and any other number reads as
            // true. A blank or non-numeric cell gives false.
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);
            return setting;
        } // GetDisplaySetting

        /// <summary>
        /// Mutator for scope configuration setting "display"
        /// </summary>
        /// <param name="displaySetting">The comparative display setting through the enumeration</param>
        /// <param name="setting">Either true or false / status of display</param>
        public void SetDisplaySetting(DisplaySetting displaySetting, bool setting)
        {
            // This compares first so that an unchanged value does not rewrite the file. Every
            // change saves the whole configuration immediately.
            if (GetDisplaySetting(displaySetting) != setting)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_DISPLAY);
                int rowIndex = 0;
                int columnIndex = DisplaySettingsToColumnIndex(tableIndex, displaySetting);
                if (SetValue(tableIndex, rowIndex, columnIndex, setting))
                {
                    SaveConfigurationData();
                }
            }
        } // SetDisplaySetting

        #endregion

        #region IScopeConfiguration Layout Settings Methods

        /// <summary>
        /// Accessor for scope configuration setting "layout".
        /// </summary>
        /// <param name="allInOne">True if layout is All In One</param>
        /// <param name="rows">Number of rows in the layout</param>
        /// <param name="cols">Number of columns in the layout</param>
        public void GetLayoutSettings(out bool allInOne, out int rows, out int cols)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_LAYOUT);
            int rowIndex = 0;
            int columnIndex = 0;

            columnIndex = GetColumnIndex(tableIndex, TABLE_LAYOUT_ITEM_ALLINONE);

            // The defaults (all-in-one, 1 row, 1 column) apply to each field separately when its
            // cell is blank or not an integer.
            allInOne = true;
            GetValue(tableIndex, rowIndex, columnIndex, ref allInOne);

            // get the rows
            columnIndex = GetColumnIndex(tableIndex, TABLE_LAYOUT_ITEM_ROW);

            rows = 1;
            GetValue(tableIndex, rowIndex, columnIndex, ref rows);

            //get the cols
            columnIndex = GetColumnIndex(tableIndex, TABLE_LAYOUT_ITEM_COLS);

            cols = 1;
            GetValue(tableIndex, rowIndex, columnIndex, ref cols);

        } // GetLayoutSettings

        /// <summary>
        /// Mutator for scope configuration setting "layout"
        /// </summary>
        /// <param name="allInOne">True if layout is All In One</param>
        /// <param name="rows">Number of rows in the layout</param>
        /// <param name="cols">Number of columns in the layout</param>
        public void SetLayoutSettings(bool allInOne, int rows, int cols)
        {
            bool currentSetting_AllInOne;
            int currentSetting_Rows, currentSetting_Columns;

            GetLayoutSettings(out currentSetting_AllInOne, out currentSetting_Rows, out currentSetting_Columns);

            // These are written one by one, and the file is saved once at the end if any write was
            // accepted.
            if(currentSetting_AllInOne != allInOne || currentSetting_Rows != rows || currentSetting_Columns != cols)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_LAYOUT);
                int rowIndex = 0;
                int columnIndex = 0;
                bool changed = false;

                columnIndex = GetColumnIndex(tableIndex, TABLE_LAYOUT_ITEM_ALLINONE);
                if(SetValue(tableIndex, rowIndex, columnIndex, allInOne))
                {
                    changed = true;
                }

                columnIndex = GetColumnIndex(tableIndex, TABLE_LAYOUT_ITEM_ROW);
                if (SetValue(tableIndex, rowIndex, columnIndex, rows))
                {
                    changed = true;
                }

                columnIndex = GetColumnIndex(tableIndex, TABLE_LAYOUT_ITEM_COLS);
                if (SetValue(tableIndex, rowIndex, columnIndex, cols))
                {
                    changed = true;
                }

                if(changed)
                {
                    SaveConfigurationData();
                }
            }
        } // SetLayoutSettings

        #endregion

        #region IScopeConfiguration Display Units Settings Methods

        /// <summary>
        /// Accessor for scope configuration setting indicated in displayUnitsSetting parameter.
        /// </summary>
        /// <param name="displayUnitsSetting">The setting in tag "displayunits" of the Config.xml file</param>
        /// <returns>The chosen displayUnitsSetting setting: 0 = Number1 or 1 = Number2 etc.</returns>
        public int GetDisplayUnitsSetting(DisplayUnitsSettings displayUnitsSetting)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_DISPLAYUNITS);
            int rowIndex = 0;
            int columnIndex = DisplayUnitSettingsToColumnIndex(tableIndex, displayUnitsSetting);
            int setting = 0;
            // 0 is returned when the cell is blank or not an integer; no range is checked against
            // the enum.
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);
            return setting;
        } // GetDisplayUnitsSetting

        /// <summary>
        /// Mutator for the displayUnitsSetting scope configuration setting.
        /// </summary>
        /// <param name="displayUnitsSetting">The scope configuration setting to be altered.</param>
        /// <param name="setting">The scope configurations new setting.</param>
        public void SetDisplayUnitsSetting(DisplayUnitsSettings displayUnitsSetting, int setting)
        {
            if (GetDisplayUnitsSetting(displayUnitsSetting) != setting)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_DISPLAYUNITS);
                int rowIndex = 0;
                int columnIndex = DisplayUnitSettingsToColumnIndex(tableIndex, displayUnitsSetting);
                if (SetValue(tableIndex, rowIndex, columnIndex, setting))
                {
                    SaveConfigurationData();
                }
            }
        } // SetDisplayUnitsSetting

        #endregion

        #region IScopeConfiguration Units Settings Method

        /// <summary>
        /// Accessor for scope configuration setting "units".
        /// </summary>
        /// <returns>The setting in tag "units" of the Config.xml file</returns>
        public VacuumUnits GetVacuumUnitsSettings()
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_UNITS);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_VACUUM);
            string setting = VACUUM_INHG;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);

            // The match is exact and case-sensitive. Any other text, for example "INHG", falls
            // through to inHg.
            switch (setting)
            {
                case VACUUM_INHG:
                    return VacuumUnits.inHg;
                case VACUUM_KPA:
                    return VacuumUnits.kPa;
                case VACUUM_MMHG:
                    return VacuumUnits.mmHg;

            }

            // default to inHg
            return VacuumUnits.inHg;
        }

        /// <summary>
        /// Accessor for scope configuration setting "units".
        /// </summary>
        /// <returns>The setting in tag "units" of the Config.xml file</returns>
        public PressureUnits GetPressureUnitsSettings()
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_UNITS);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_PRESSURE);
            string setting = PRESSURE_PSI;

            GetValue(tableIndex, rowIndex, columnIndex, ref setting);

            // kPa is the same text for vacuum and pressure, so each unit must be read from its own
            // column.
            switch (setting)
            {
                case PRESSURE_BAR:
                    return PressureUnits.bar;
                case PRESSURE_KGCM2:
                    return PressureUnits.kgcm2;
                case PRESSURE_KPA:
                    return PressureUnits.kPa;
                case PRESSURE_PSI:
                    return PressureUnits.psi;

            }

            // default to psi
            return PressureUnits.psi;
        }

        /// <summary>
        /// Accessor for scope configuration setting "units".
        /// </summary>
        /// <returns>The setting in tag "units" of the Config.xml file</returns>
        public TemperatureUnits GetTemperatureUnitsSettings()
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_UNITS);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_TEMPERATURE);
            string setting = TEMPERATURE_DEGF;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);

            // Any text other than "degC" or "degF" reads as degF. SetDefaultTemperatureUnits
            // normally replaces such text during load.
            switch (setting)
            {
                case TEMPERATURE_DEGC:
                    return TemperatureUnits.degC;
                case TEMPERATURE_DEGF:
                    return TemperatureUnits.degF;

            }

            // default to F
            return TemperatureUnits.degF;
        }

        /// <summary>
        /// Mutator for the "units" scope configuration setting.
        /// </summary>
        /// <param name="vacuumUnits">The scope configurations new setting for vacuumUnits</param>
        public void SetVacuumUnitsSetting(VacuumUnits vacuumUnits)
        {
            // The check compares the parsed unit, so a stored unknown text that reads as inHg is
            // not rewritten when inHg is set.
            if (GetVacuumUnitsSettings() != vacuumUnits)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_UNITS);
                int rowIndex = 0;
                int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_VACUUM);
                // inHg is also what an enum value outside the three cases is stored as.
                string units = VACUUM_INHG;
                switch (vacuumUnits)
                {
                    case VacuumUnits.inHg:
                        units = VACUUM_INHG;
                        break;
                    case VacuumUnits.kPa:
                        units = VACUUM_KPA;
                        break;
                    case VacuumUnits.mmHg:
                        units = VACUUM_MMHG;
                        break;
                }
                if (SetValue(tableIndex, rowIndex, columnIndex, units))
                {
                    SaveConfigurationData();
                }
            }

        } // SetVacuumUnitsSetting

        /// <summary>
        /// Mutator for the "units" scope configuration setting
        /// </summary>
        /// <param name="pressureUnits">The scope configurations new setting for pressureUnits</param>
        public void SetPressureUnitsSetting(PressureUnits pressureUnits)
        {
            if (GetPressureUnitsSettings() != pressureUnits)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_UNITS);
                int rowIndex = 0;
                int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_PRESSURE);
                string units = PRESSURE_PSI;
                switch (pressureUnits)
                {
                    case PressureUnits.bar:
                        units = PRESSURE_BAR;
                        break;
                    case PressureUnits.kgcm2:
                        units = PRESSURE_KGCM2;
                        break;
                    case PressureUnits.kPa:
                        units = PRESSURE_KPA;
                        break;
                    case PressureUnits.psi:
                        units = PRESSURE_PSI;
                        break;
                }
                if (SetValue(tableIndex, rowIndex, columnIndex, units))
                {
                    SaveConfigurationData();
                }
            }
        } // SetPressureUnitsSetting


        /// <summary>
        /// Mutator for the "units" scope configuration setting
        /// </summary>
        /// <param name="temperatureUnits">The scope configurations new setting for temperatureUnits</param>
        public void SetTemperatureUnitsSetting(TemperatureUnits temperatureUnits)
        {
            if (GetTemperatureUnitsSettings() != temperatureUnits)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_UNITS);
                int rowIndex = 0;
                int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_TEMPERATURE);
                string units = TEMPERATURE_DEGF;
                switch (temperatureUnits)
                {
                    case TemperatureUnits.degC:
                        units = TEMPERATURE_DEGC;
                        break;
                    case TemperatureUnits.degF:
                        units = TEMPERATURE_DEGF;
                        break;
                }
                if (SetValue(tableIndex, rowIndex, columnIndex, units))
                {
                    SaveConfigurationData();
                }
            }

        } // SetTemperatureUnitsSetting
        #endregion

        #region IScopeConfiguration Snapshot Settings Methods

        /// <summary>
        /// Accessor for scope configuration setting "snapshot".
        /// </summary>
        /// <returns>The setting in tag "snapshot" of the Config.xml file</returns>
        public SnapshotPercentAfter GetSnapshotSetting()
        {
            SnapshotPercentAfter percentAfter = SnapshotPercentAfter.Percent_50;
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_SNAPSHOT);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_SNAPSHOT_ITEM_PERCENT_AFTER);
            int setting = (int)SnapshotPercentAfter.Percent_50;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);
            // An integer that is not a member of SnapshotPercentAfter, for example 37, keeps
            // Percent_50.
            if (Enum.IsDefined(typeof(SnapshotPercentAfter), setting))
            {
                percentAfter = (SnapshotPercentAfter)setting;
            }
            return percentAfter;
        } // GetSnapshotSetting

        /// <summary>
        /// Mutator for scope configuration setting "snapshot"
        /// </summary>
        /// <param name="setting">The scope configurations new setting</param>
        public void SetSnapshotSetting(SnapshotPercentAfter setting)
        {
            if (GetSnapshotSetting() != setting)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_SNAPSHOT);
                int rowIndex = 0;
                int columnIndex = GetColumnIndex(tableIndex, TABLE_SNAPSHOT_ITEM_PERCENT_AFTER);
                // The enum's integer value is stored, and it is read back with the same IsDefined
                // check.
                int percentAfter = (int)setting;
                if (SetValue(tableIndex, rowIndex, columnIndex, percentAfter))
                {
                    SaveConfigurationData();
                }
            }
        } // SetSnapshotSetting

        #endregion

        #region IScopeConfiguration Forms Methods

        /// <summary>
        /// Accessor for scope configuration setting "rpmStringLocation"
        /// </summary>
        /// <param name="xPercent">The x location of rpmStringLocation</param>
        /// <param name="yPercent">The y location of rpmStringLocation</param>
        public void GetRpmStringLocation(out double xPercent, out double yPercent)
        {
            GetFormCenterLocationPercent(TABLE_RPMSTRINGLOCATION, out xPercent, out yPercent);

        } // GetRpmStringLocation


        /// <summary>
        /// Mutator for scope configuration setting "rpmStringLocation"
        /// </summary>
        /// <param name="xPercent">The new x location of rpmStringLocation</param>
        /// <param name="yPercent">The new y location of rpmStringLocation</param>
        public void SetRpmStringLocation(double xPercent, double yPercent)
        {
            SetFormCenterLocationPercent(TABLE_RPMSTRINGLOCATION, xPercent, yPercent);

        } // SetRpmStringLocation


        /// <summary>
        /// Accessor for scope configuration setting 
        /// </summary>
        /// <param name="formName">The name of the form</param>
        /// <param name="xPercent">The x location of the form</param>
        /// <param name="yPercent">The y location of the form</param>
        public void GetFormCenterLocationPercent(string formName, out double xPercent, out double yPercent)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(formName);
            // A form name that matches no table makes GetColumnIndex throw rather than return the
            // 50/50 default.
            int rowIndex = 0;
            int columnIndex = 0;

            // The xPercent and yPercent names are the same in every form table, so the CursorForm
            // constants serve any formName, including rpmStringLocation.
            columnIndex = GetColumnIndex(tableIndex, TABLE_CURSORFORM_ITEM_XPERCENT);
            // 50 is used for each axis when its cell is blank or not a number, which is the centre
            // of the reference area if these are percentages.
            xPercent = 50;
            GetValue(tableIndex, rowIndex, columnIndex, ref xPercent);

            columnIndex = GetColumnIndex(tableIndex, TABLE_CURSORFORM_ITEM_YPERCENT);
            yPercent = 50;
            GetValue(tableIndex, rowIndex, columnIndex, ref yPercent);

        } // GetFormCenterLocationPercent


        /// <summary>
        /// Mutator for scope configuration setting 
        /// </summary>
        /// <param name="formName">The name of the form</param>
        /// <param name="xPercent">The x location of the form</param>
        /// <param name="yPercent">The y location of the form</param>
        public void SetFormCenterLocationPercent(string formName, double xPercent, double yPercent)
        {
            // get the current location
            double currentX, currentY;
            GetFormCenterLocationPercent(formName, out currentX, out currentY);
            // Doubles are compared exactly; a value that changed only by rounding still triggers a
            // save.
            if (currentX != xPercent || currentY != yPercent)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(formName);
                int rowIndex = 0;
                int columnIndex = 0;
                bool changed = false;

                columnIndex = GetColumnIndex(tableIndex, TABLE_CURSORFORM_ITEM_XPERCENT);
                if (SetValue(tableIndex, rowIndex, columnIndex, xPercent))
                {
                    changed = true;
                }
                columnIndex = GetColumnIndex(tableIndex, TABLE_CURSORFORM_ITEM_YPERCENT);
                if (SetValue(tableIndex, rowIndex, columnIndex, yPercent))
                {
                    changed = true;
                }
                if (changed)
                {
                    SaveConfigurationData();
                }
            }

        } // SetFormCenterLocationPercent

        #endregion

        #region Ignition Methods

        /// <summary>
        /// Accessor for scope configuration setting "ignition".
        /// </summary>
        /// <returns>The setting in tag "ignition" of the Config.xml file</returns>
        public Ignition GetIgnitionSettings()
        {
            // Each field starts at the Ignition default and is replaced only by a stored value
            // that parses and, for enums, is a defined member.
            Ignition ignition = new Ignition();

            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_IGNITION);
            int rowIndex = 0;
            int columnIndex = 0;
            int intSetting = 0;
            uint unsignedSetting = 0;
            string stringSetting = string.Empty;
            
            // Ignition Type
            columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_TYPE);
            intSetting = (int)ignition.IgnitionType;
            GetValue(tableIndex, rowIndex, columnIndex, ref intSetting);
            // Enum fields are stored as integers; an undefined number keeps the default rather
            // than producing an unnamed enum value.
            if (Enum.IsDefined(typeof(Ignition.Type), intSetting))
            {
                ignition.IgnitionType = (Ignition.Type)intSetting;
            }

            // Number of Cylinders
            columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_NUMBEROFCYLINDERS);
            unsignedSetting = ignition.NumberOfCylinders;
            // The cylinder count must parse as an unsigned integer. A negative or blank cell keeps
            // the default.
            GetValue(tableIndex, rowIndex, columnIndex, ref unsignedSetting);
            ignition.NumberOfCylinders = unsignedSetting;

            // Firing order
            columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_FIRINGORDER);
            stringSetting = ignition.FiringOrder;
            // The firing order and polarity strings are read as is; a blank cell keeps the
            // Ignition default.
            GetValue(tableIndex, rowIndex, columnIndex, ref stringSetting);
            ignition.FiringOrder = stringSetting;

            // Number 1 Trigger
            columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_NUMBERONETRIGGER);
            intSetting = (int)ignition.NumberOneTrigger;
            GetValue(tableIndex, rowIndex, columnIndex, ref intSetting);
            if (Enum.IsDefined(typeof(Ignition.Number1Trigger), intSetting))
            {
                ignition.NumberOneTrigger = (Ignition.Number1Trigger)intSetting;
            }

            // Polarity
            columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_POLARITY);
            stringSetting = ignition.Polarity;
            GetValue(tableIndex, rowIndex, columnIndex, ref stringSetting);
            ignition.Polarity = stringSetting;

            // RPM Factor
            columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_RPMFACTOR);
            intSetting = (int)ignition.RPMFactor;
            GetValue(tableIndex, rowIndex, columnIndex, ref intSetting);
            if (Enum.IsDefined(typeof(Ignition.RPM_Factor), intSetting))
            {
                ignition.RPMFactor = (Ignition.RPM_Factor)intSetting;
            }

            // Engine Stroke
            columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_ENGINESTROKE);
            intSetting = (int)ignition.EngineStroke;
            GetValue(tableIndex, rowIndex, columnIndex, ref intSetting);
            if (Enum.IsDefined(typeof(Ignition.Engine_Stroke), intSetting))
            {
                ignition.EngineStroke = (Ignition.Engine_Stroke)intSetting;
            }

            return ignition;
        } // GetIgnitionSettings

        /// <summary>
        /// Mutator for scope configuration setting "ignition"
        /// </summary>
        /// <param name="ignition">The scope configurations new setting</param>
        public void SetIgnitionSettings(Ignition ignition)
        {
            // IsDataSame decides whether anything is written; fields it does not compare are never
            // saved on their own.
            if (!GetIgnitionSettings().IsDataSame(ignition))
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_IGNITION);
                int rowIndex = 0;
                int columnIndex = 0;
                bool changed = false;

                // Ignition Type
                columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_TYPE);
                int ignitionType = (int)ignition.IgnitionType;
                if (SetValue(tableIndex, rowIndex, columnIndex, ignitionType))
                {
                    changed = true;
                }

                // Number of Cylinders
                columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_NUMBEROFCYLINDERS);
                uint noCylinders = ignition.NumberOfCylinders;
                if (SetValue(tableIndex, rowIndex, columnIndex, noCylinders))
                {
                    changed = true;
                }

                // Firing order
                columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_FIRINGORDER);
                if (SetValue(tableIndex, rowIndex, columnIndex, ignition.FiringOrder))
                {
                    changed = true;
                }

                // Number 1 Trigger
                columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_NUMBERONETRIGGER);
                // The variable holds the NumberOneTrigger value despite its name.
                int numberOfCylinders = (int)ignition.NumberOneTrigger;
                if (SetValue(tableIndex, rowIndex, columnIndex, numberOfCylinders))
                {
                    changed = true;
                }

                // Polarity
                columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_POLARITY);
                if (SetValue(tableIndex, rowIndex, columnIndex, ignition.Polarity))
                {
                    changed = true;
                }

                // RPM Factor
                columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_RPMFACTOR);
                int rpmFactor = (int)ignition.RPMFactor;
                if (SetValue(tableIndex, rowIndex, columnIndex, rpmFactor))
                {
                    changed = true;
                }

                // Engine Stroke
                columnIndex = GetColumnIndex(tableIndex, TABLE_IGNITION_ITEM_ENGINESTROKE);
                int engineStroke = (int)ignition.EngineStroke;
                if (SetValue(tableIndex, rowIndex, columnIndex, engineStroke))
                {
                    changed = true;
                }

                // if anything changed we save it to XML
                if (changed == true)
                {
                    SaveConfigurationData();
                }
            }

        } // SetIgnitionSettings

        #endregion

        #region IScopeConfiguration LSPI Calibration Settings Methods

        /// <summary>
        /// Accessor for scope configuration setting "LSPIProbeOffset"
        /// </summary>
        /// <param name="channel">The correlating channel</param>
        /// <param name="probeType">The probe whose offset is read from the channel table</param>
        /// <returns>The calibration offset stored in the configuration file</returns>
        public float GetLSPIProbeOffset(int channel, TraceProbe.TraceProbeType probeType)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_CHANNEL);
            // The channel is matched against the id column, not the row position. An unknown
            // channel gives -1, so the read returns the default.
            int rowIndex = GetRowIndex(tableIndex, channel);

            // For a probe type other than vacuum 100 or pressure 100/500/5000, this throws
            // "Invalid Probe Type".
            int columnIndex = ProbeToColumnIndex(tableIndex, probeType, true);

            // 2248 is returned when the row is missing or the cell does not parse as a float.
            float setting = 2248;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);
            return setting;
        } // GetLSPIProbeOffset

        /// <summary>
        /// Mutator for scope configuration setting "LSPIProbeOffset"
        /// </summary>
        /// <param name="channel">The correlating channel</param>
        /// <param name="probeType">The probe whose offset is written to the channel table</param>
        /// <param name="offset">The new calibration setting for the tag</param>
        public void SetLSPIProbeOffset(int channel, TraceProbe.TraceProbeType probeType, float offset)
        {
            // Floats are compared exactly, so any new calibration value counts as a change and
            // saves the file.
            if (GetLSPIProbeOffset(channel, probeType) != offset)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_CHANNEL);
                int rowIndex = GetRowIndex(tableIndex, channel);

                int columnIndex = ProbeToColumnIndex(tableIndex, probeType, true);

                // For an unknown channel, the row index is -1 and SetValue refuses it, so nothing
                // is saved.
                if (SetValue(tableIndex, rowIndex, columnIndex, offset))
                {
                    SaveConfigurationData();
                }
            }
        } // SetLSPIProbeOffset

        /// <summary>
        /// Accessor for scope configuration setting "LSPIProbeGain"
        /// </summary>
        /// <param name="channel">The correlating channel</param>
        /// <param name="probeType">The probe whose gain is read from the channel table</param>
        /// <returns>The calibration gain stored in the configuration file</returns>
        public float GetLSPIProbeGain(int channel, TraceProbe.TraceProbeType probeType)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_CHANNEL);
            int rowIndex = GetRowIndex(tableIndex, channel);

            int columnIndex = ProbeToColumnIndex(tableIndex, probeType, false);

            // The neutral gain of 1 is returned when the row is missing or the cell is unreadable.
            float setting = 1;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);
            return setting;
        } // GetLSPIProbeGain

        /// <summary>
        /// Mutator for scope configuration setting "LSPIProbeGain"
        /// </summary>
        /// <param name="channel">The correlating channel</param>
        /// <param name="probeType">The probe whose gain is written to the channel table</param>
        /// <param name="gain">The new calibration setting for the tag</param>
        public void SetLSPIProbeGain(int channel, TraceProbe.TraceProbeType probeType, float gain)
        {
            if (GetLSPIProbeGain(channel, probeType) != gain)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_CHANNEL);
                int rowIndex = GetRowIndex(tableIndex, channel);

                int columnIndex = ProbeToColumnIndex(tableIndex, probeType, false);

                if (SetValue(tableIndex, rowIndex, columnIndex, gain))
                {
                    SaveConfigurationData();
                }
            }
        } // SetLSPIProbeGain

        /// <summary>
        /// Accessor for scope configuration setting "LSPILeadResistance"
        /// </summary>
        /// <returns>The lead resistance stored in the configuration file</returns>
        public int GetLSPILeadResistance()
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_OHM);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_OHM_ITEM_LEAD_RESISTANCE);
            // 0 is returned when the cell is blank or not an integer.
            int setting = 0;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);
            return setting;
        } // GetLSPILeadResistance

        /// <summary>
        /// Mutator for scope configuration setting "LSPILeadResistance"
        /// </summary>
        /// <param name="leadResistance">The new calibration setting for the tag</param>
        public void SetLSPILeadResistance(int leadResistance)
        {
            if (GetLSPILeadResistance() != leadResistance)
            {
                // get the table's index in the dataset
                int tableIndex = GetTableIndex(TABLE_OHM);
                int rowIndex = 0;
                int columnIndex = GetColumnIndex(tableIndex, TABLE_OHM_ITEM_LEAD_RESISTANCE);

                if (SetValue(tableIndex, rowIndex, columnIndex, leadResistance))
                {
                    SaveConfigurationData();
                }
            }
        } // SetLSPILeadResistance

        #endregion

        #region IScopeConfiguration DAQM2 Calibration Settings Methods

        /// <summary>
        /// Accessor for scope configuration setting "DAQM2 Offsets"
        /// </summary>
        /// <param name="channel">The correlating channel</param>
        /// <param name="probeType">The probe whose offsets are read</param>
        public float[] GetDAQM2ProbeOffsets(int channel, TraceProbe.TraceProbeType probeType)
        {
            // This stays null when the table or the channel/probe row is not found, so callers
            // must check for null before using the array.
            float[] toReturn = null;

            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_DAQM2_CHANNEL_PROBE);
            int rowIndex = GetRowIndex(tableIndex, channel, probeType);
            int columnIndex = 2;

            if(tableIndex != -1 && rowIndex != -1)
            {
                // The first two columns hold channel and probe, so 15 items minus 2 leaves 13
                // scale values, read from column 2 onward.
                int offsetCount = m_itemCounts[tableIndex] - 2;
                toReturn = new float[offsetCount];
                int index = 0;
                // This stops at the smaller of the real column count and 13. Any slot not reached
                // stays 0 in the returned array.
                while (columnIndex < m_configData.Tables[tableIndex].Columns.Count && index < offsetCount)
                {
                    float setting = 0;
                    GetValue(tableIndex, rowIndex, columnIndex++, ref setting);
                    toReturn[index++] = setting;
                }
            }

            return toReturn;
        } // GetDAQM2ProbeOffsets

        /// <summary>
        /// Mutator for scope configuration setting "DAQM2 Offsets"
        /// </summary>
        /// <param name="channel">The correlating channel</param>
        /// <param name="probeType">The probe whose offsets are written</param>
        public void SetDAQM2ProbeOffsets(int channel, TraceProbe.TraceProbeType probeType, float[] offsets)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_DAQM2_CHANNEL_PROBE);
            int rowIndex = GetRowIndex(tableIndex, channel, probeType);
            int columnIndex = 2;

            if(tableIndex != -1 && rowIndex != -1)
            {
                bool changed = false;
                // The same arithmetic as the accessor: 15 - 2 = 13 values, written to columns 2 to
                // 14.
                int offsetCount = m_itemCounts[tableIndex] - 2;

                int index = 0;
                while (columnIndex < m_configData.Tables[tableIndex].Columns.Count && index < offsetCount)
                {
                    // offsets must hold at least as many entries as are written (13 with the
                    // current layout), or the indexer throws before anything is saved.
                    if (SetValue(tableIndex, rowIndex, columnIndex++, offsets[index++]))
                    {
                        changed = true;
                    }
                }

                if(changed)
                {
                    SaveConfigurationData();
                }
            }
        } // SetDAQM2ProbeOffsets

        /// <summary>
        /// Accessor for scope configuration setting "DAQM2 Ohms Resistance"
        /// </summary>
        public float[] GetDAQM2OhmsResistance()
        {
            float[] toReturn = null;

            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_DAQM2_OHM);
            int rowIndex = 0;
            int columnIndex = 0;

            // rowIndex is the literal 0 here, so only the table lookup can fail this test.
            if(tableIndex != -1 && rowIndex != -1)
            {
                // All 7 columns of daqm2_ohm are resistance values; unlike the probe table, there
                // are no key columns to skip.
                int resistanceCount = m_itemCounts[tableIndex];
                toReturn = new float[resistanceCount];
                int index = 0;
                while (columnIndex < m_configData.Tables[tableIndex].Columns.Count && index < resistanceCount)
                {
                    float setting = 0;
                    GetValue(tableIndex, rowIndex, columnIndex++, ref setting);
                    toReturn[index++] = setting;
                }
            }

            return toReturn;
        } // GetDAQM2OhmsResistance

        /// <summary>
        /// Mutator for scope configuration setting "DAQM2 Ohms Resistance"
        /// </summary>
        /// <param name="resistances">The new resistance values</param>
        public void SetDAQM2OhmsResistance(float[] resistances)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_DAQM2_OHM);
            int rowIndex = 0;
            int columnIndex = 0;

            if(tableIndex != -1 && rowIndex != -1)
            {
                bool changed = false;
                int resistanceCount = m_itemCounts[tableIndex];

                int index = 0;
                while (columnIndex < m_configData.Tables[tableIndex].Columns.Count && index < resistanceCount)
                {
                    // resistances needs at least 7 entries, or the indexer throws. Values already
                    // written to the DataSet before the throw are not saved.
                    if (SetValue(tableIndex, rowIndex, columnIndex++, resistances[index++]))
                    {
                        changed = true;
                    }
                }

                if(changed)
                {
                    SaveConfigurationData();
                }
            }
        } // SetDAQM2OhmsResistance

        #endregion

        /// <summary>
        /// Property Instance accessor for the IScopeConfiguration instance within this process.
        /// </summary>
        public static IScopeConfiguration Instance
        {
            get
            {
                // This is the double-checked lock; m_instance is volatile so the second thread
                // sees a fully built object. Only one instance per process loads the file.
                if (m_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (m_instance == null)
                        {
                            // The constructor loads and validates the file and can throw. In that
                            // case no instance is stored.
                            m_instance = new ScopeConfiguration();
                        }
                    }
                }
                return m_instance;
            }
        } // Instance


        #region private methods

        private string GetModuleConfigFilePath()
        {
            // make a typical user path
            string path = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                                       @"Diagnostics\DaqDisplay");

            // create the directory in case it does not exist
            if (!Directory.Exists(path))
            {
                // The folder is created on every path lookup, so saving and recovery work on the
                // first run for a user.
                Directory.CreateDirectory(path);
            }

            return Path.Combine(path, MODULE_CONFIG_FILE);
        } // GetModuleConfigFilePath

        private string GetModuleConfigFilePathBackup()
        {
            // Going through Uri.LocalPath turns the assembly location into a plain file path. The
            // installed Scope.config and its .xsd are expected beside the assembly.
            System.Uri uri = new Uri(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(Path.GetDirectoryName(uri.LocalPath), MODULE_CONFIG_FILE);
        } // GetModuleConfigFilePathBackup

        /// <summary>
        /// If the user copy is missing, it is copied from the installed file once and read, and any
        /// failure is fatal. If the user copy exists but fails to read, it is overwritten from the
        /// installed file and read a second time; a failure there is fatal.
        /// </summary>
        private void LoadConfigurationData()
        {
            string configFilePath = GetModuleConfigFilePath();
            bool configFileExists = File.Exists(configFilePath);

            bool fileDoesntExistFailure = false;
            try
            {
                // if file is not found, attempt recovery
                if (!configFileExists)
                {
                    // Set before the recovery attempt so the catch block can tell a missing-file
                    // failure from a corrupt-file failure and avoid recovering twice.
                    fileDoesntExistFailure = true; // signal second attempt so we can skip recovery
                    Logging.Information(string.Format("LoadConfigurationData: File \"{0}\" not found.  Attempting recovery.", configFilePath));
                    RecoverConfigFileFromOriginal();
                    configFileExists = true;
                }

                // attempt to read the config xml file.  recover and retry if failure

                ReadConfigFileAndVersion(configFilePath);
            }
            catch (Exception e)
            {
                Logging.Error("Error Message: ", e);

                // skip recovery if first failure was due to file not found, otherwise infinite recursion
                if (fileDoesntExistFailure)
                {
                    Logging.Error("LoadConfigurationData: FAILED to load configuration.");
                    // Rethrowing here ends the constructor, so Instance throws and m_instance
                    // stays null, and the next access tries the whole load again.
                    throw;
                }

                try
                {
                    Logging.Information(string.Format("LoadConfigurationData: File \"{0}\" may be corrupted.  Attempting recovery.", configFilePath));
                    // failure to load .config file in module folder, reset it to clean version
                    Utility.ClearReadOnlyAttribute(configFilePath);
                    RecoverConfigFileFromOriginal();
                    ReadConfigFileAndVersion(configFilePath);

                }
                catch (Exception exc)
                {
                    Logging.Error("Error Message: ", exc);
                    Logging.Error("LoadConfigurationData: FAILED to load configuration.");
                    throw;
                }
            }
        } // LoadConfigurationData


        private void RecoverConfigFileFromOriginal()
        {
            string configFilePath = GetModuleConfigFilePath();
            string originalConfigFilePath = GetModuleConfigFilePathBackup();

            Logging.Information(string.Format("RecoverConfigFileFromOriginal: Begin recovering \"{0}\" from \"{1}\".", configFilePath, originalConfigFilePath));

            if (!File.Exists(originalConfigFilePath))
            {
                Logging.Error(string.Format("RecoverConfigFileFromOriginal: Recovery file \"{0}\" does not exist.", originalConfigFilePath));
                // This throws instead of creating an empty configuration; without the installed
                // copy there is no way to build a valid file.
                throw new ApplicationException(Properties.Resources.RecoveryFileDoesNotExistErrorMsg +
                                               Path.GetFileName(originalConfigFilePath));
            }

            try
            {
                // overwrite is true, so any user settings in a damaged file are lost and replaced
                // by the installed defaults.
                File.Copy(originalConfigFilePath, configFilePath, true);
            }
            catch (Exception e)
            {
                Logging.Error(string.Format("RecoverConfigFileFromOriginal: Failed to recover \"{0}\" from \"{1}\".", configFilePath, originalConfigFilePath));
                throw new ApplicationException(Properties.Resources.FailedToRecoverErrorMsg + Path.GetFileName(configFilePath), e);
            }

            Logging.Information(string.Format("RecoverConfigFileFromOriginal: End recovering \"{0}\" from \"{1}\".", configFilePath,originalConfigFilePath));
        }

        /// <summary>
        /// Reads the configuration file against its schema and validates it.
        /// </summary>
        /// <param name="filePath">Config file path</param>
        private void ReadConfigFileAndVersion(string filePath)
        {
            try
            {
                string backupFilePath = GetModuleConfigFilePathBackup();

                // the schema lies beside the installed config file
                backupFilePath = Path.ChangeExtension(backupFilePath, ".xsd");

                // A fresh DataSet replaces the one from any failed first attempt, so a half-read
                // retry cannot leave tables from the earlier schema or XML behind.
                m_configData = new DataSet();
                // clear all tables from the DataSet, but with some DataSet state information (schema, etc)
                m_configData.Clear();

                // Required otherwise schema will differ from xml due to auto namespace
                m_configData.Namespace = null;

                // order is important. If schema is not read first, you get extra table ItemArray results and error trying to read XML.
                m_configData.ReadXmlSchema(backupFilePath);
                // The schema is loaded first, so ReadXml fills its tables instead of inferring new
                // ones. Elements not in the schema are dropped.
                m_configData.ReadXml(filePath);

                // get version
                m_version = m_configData.Tables[0].Rows[0][0].ToString();

                // throws exception if not valid.  Caller must handle
                ValidateConfig(filePath, m_configData);

                // Default units are written to the DataSet only, not to disk, so they reach the
                // file with the next save of any setting.
                SetDefaultUnits();

                // fire event
                if (OnLoadScopeConfigurationComplete != null)
                {
                    // The handler is called while the load is still inside the try block, so an
                    // exception from a handler is treated as a failed read and triggers recovery.
                    OnLoadScopeConfigurationComplete();
                }
            }
            catch (Exception e)
            {
                Logging.Error(string.Format("ReadConfigFileAndVersion: Error reading config file \"{0}\".", filePath));
                // Every failure in reading, validation, unit defaults or a load handler is wrapped
                // in one ApplicationException. This is what triggers recovery in
                // LoadConfigurationData.
                throw new ApplicationException(Properties.Resources.ErrorReadingConfigFileErrorMsg +
                                               Path.GetFileName(filePath), e);
            }
        }

        /// <summary>
        /// Saves scope configuration data.
        /// </summary>
        private void SaveConfigurationData()
        {
            // m_configData is null only after finalization, so a save at that point does nothing.
            if (m_configData != null)
            {
                // Every save stamps the current format version, whatever version was read.
                m_configData.Tables[0].Rows[0][0] = CONFIG_VERSION;

                string configFilePath = GetModuleConfigFilePath();

                // As long as we can't write, catch the exception and carry on
                if (File.Exists(configFilePath))
                {
                    try
                    {
                        Utility.ClearReadOnlyAttribute(configFilePath);
                        // The old file is deleted before writing. If the delete fails, the user is
                        // warned, and WriteXml is still attempted and may then throw to the caller
                        // of the mutator.
                        File.Delete(configFilePath);
                    }
                    catch (Exception error)
                    {
                        Logging.Error("Error Message: ", error);
                        // The warning box shows a title only. The write below still runs, so the
                        // user may see the warning even when the save then succeeds.
                        MessageBoxProvider mbp = new MessageBoxProvider();
                        mbp.ShowMessageBox("Save Config File Error", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // don't return, because the original behavior would have written the file and we hope this will work fine on the device.
                    }
                }

                // WriteXml writes data only, not the schema. The next load depends on the .xsd
                // beside the installed file.
                m_configData.WriteXml(configFilePath);

                // fire event
                if (OnSaveScopeConfigurationComplete != null)
                {
                    // The save event is raised only after WriteXml returns without throwing.
                    OnSaveScopeConfigurationComplete();
                }
            }
        } // SaveConfigurationData

        /// <summary>
        /// Accessor to command the value kept at a certain table, row, and column index.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">[OUT] The value of the setting trying to be read.</param>
        /// <returns>True if value was set successfully</returns>
        protected bool GetValue(int tableIndex, int rowIndex, int columnIndex, ref string value)
        {
            bool result = false;
            // Every read is bounded by m_itemCounts for the table rather than by the real column
            // count, so extra columns in the file are never reached, and a table whose item count
            // is 0 refuses every read.
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                rowIndex >= 0 && rowIndex < m_configData.Tables[tableIndex].Rows.Count &&
                columnIndex >= 0 && columnIndex < m_itemCounts[tableIndex])
            {
                string v = m_configData.Tables[tableIndex].Rows[rowIndex][columnIndex].ToString();
                // An empty cell normally leaves the caller's default untouched and returns false.
                // It is taken as the value only when the caller's default contains "+ -" or "- +";
                // every typed overload passes string.Empty, so for them an empty cell always keeps
                // the default.
                if (string.IsNullOrEmpty(v))
                {
                    // dont want to accept empty strings.  even though they are not null, they are useless
                    if (value.Contains("+ -") || value.Contains("- +"))
                    {
                        value = v; // this is the case we want
                        result = true;
                    }
                    else
                    {
                        // The early return leaves value as the caller's default, which is how
                        // every accessor falls back when a cell is blank.
                        return false;
                    }
                }
                else
                {
                    value = v;
                    result = true;
                }
                
            }
            return result;
        } // GetValue

        /// <summary>
        /// Accessor to command the value kept at a certain table, row, and column index.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">[OUT] The value of the setting trying to be read.</param>
        /// <returns>True if value was set successfully</returns>
        protected bool GetValue(int tableIndex, int rowIndex, int columnIndex, ref int value)
        {
            bool result = false;
            string stringValue = string.Empty;
            result = GetValue(tableIndex, rowIndex, columnIndex, ref stringValue);
            if (result)
            {
                int intValue;
                if (Int32.TryParse(stringValue, out intValue))
                {
                    value = intValue;
                    result = true;
                }
                else
                {
                    result = false;
                }
                
            }
            return result;
        } // GetValue

        /// <summary>
        /// Accessor to command the value kept at a certain table, row, and column index.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">[OUT] The value of the setting trying to be read.</param>
        /// <returns>True if value was set successfully</returns>
        protected bool GetValue(int tableIndex, int rowIndex, int columnIndex, ref uint value)
        {
            bool result = false;
            string stringValue = string.Empty;
            result = GetValue(tableIndex, rowIndex, columnIndex, ref stringValue);
            if (result)
            {
                uint uintValue;
                if (UInt32.TryParse(stringValue, out uintValue))
                {
                    value = uintValue;
                    result = true;
                }
                else
                {
                    result = false;
                }
                
            }
            return result;
        } // GetValue

        /// <summary>
        /// Accessor to command the value kept at a certain table, row, and column index.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">[OUT] The value of the setting trying to be read.</param>
        /// <returns>True if value was set successfully</returns>
        protected bool GetValue(int tableIndex, int rowIndex, int columnIndex, ref bool value)
        {
            bool result = false;
            // The caller's default goes through as 0 or 1, so a failed parse keeps it unchanged.
            int tempBool = value ? 1 : 0;
            result = GetValue(tableIndex, rowIndex, columnIndex, ref tempBool);
            // Any nonzero integer, for example 2 or -1, is true.
            value = tempBool == 0 ? false : true;
            return result;
        } // GetValue

        /// <summary>
        /// Accessor to command the value kept at a certain table, row, and column index.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">[OUT] The value of the setting trying to be read.</param>
        /// <returns>True if value was set successfully</returns>
        protected bool GetValue(int tableIndex, int rowIndex, int columnIndex, ref float value)
        {
            bool result = false;
            string stringValue = string.Empty;
            result = GetValue(tableIndex, rowIndex, columnIndex, ref stringValue);
            if (result)
            {
                float floatValue;
                if (float.TryParse(stringValue, out floatValue))
                {
                    value = floatValue;
                    result = true;
                }
                else
                {
                    // Parsing uses the current culture. A file written under a culture with a
                    // comma decimal separator may not parse under another, and then the caller's
                    // default is used.
                    result = false;
                }
                
            }
            return result;
        } // GetValue

        /// <summary>
        /// Accessor to command the value kept at a certain table, row, and column index.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">[OUT] The value of the setting trying to be read.</param>
        /// <returns>True if value was set successfully</returns>
        protected bool GetValue(int tableIndex, int rowIndex, int columnIndex, ref double value)
        {
            bool result = false;
            string stringValue = string.Empty;
            result = GetValue(tableIndex, rowIndex, columnIndex, ref stringValue);
            if (result)
            {
                double doubleValue;
                // Like the float reader, this depends on the current culture's decimal separator.
                if (double.TryParse(stringValue, out doubleValue))
                {
                    value = doubleValue;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        } // GetValue

        /// <summary>
        /// Mutator to command settings for scope configuration.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">"The setting the scope configuration should use as a new setting."</param>
        protected bool SetValue(int tableIndex, int rowIndex, int columnIndex, string value)
        {
            bool result = false;
            // The same bounds as GetValue apply, so a write to an unknown table, a missing row
            // (-1) or a column past m_itemCounts returns false, and the calling mutator then skips
            // the save.
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                rowIndex >= 0 && rowIndex < m_configData.Tables[tableIndex].Rows.Count &&
                columnIndex >= 0 && columnIndex < m_itemCounts[tableIndex])
            {
                m_configData.Tables[tableIndex].Rows[rowIndex][columnIndex] = value;
                result = true;
            }
            return result;
        } // SetValue

        /// <summary>
        /// Mutator to command settings for scope configuration.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">"The setting the scope configuration should use as a new setting."</param>
        protected bool SetValue(int tableIndex, int rowIndex, int columnIndex, int value)
        {
            bool result = false;
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                rowIndex >= 0 && rowIndex < m_configData.Tables[tableIndex].Rows.Count &&
                columnIndex >= 0 && columnIndex < m_itemCounts[tableIndex])
            {
                m_configData.Tables[tableIndex].Rows[rowIndex][columnIndex] = value;
                result = true;
            }
            return result;
        } // SetValue

        /// <summary>
        /// Mutator to command settings for scope configuration.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">"The setting the scope configuration should use as a new setting."</param>
        protected bool SetValue(int tableIndex, int rowIndex, int columnIndex, uint value)
        {
            bool result = false;
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                rowIndex >= 0 && rowIndex < m_configData.Tables[tableIndex].Rows.Count &&
                columnIndex >= 0 && columnIndex < m_itemCounts[tableIndex])
            {
                m_configData.Tables[tableIndex].Rows[rowIndex][columnIndex] = value;
                result = true;
            }
            return result;
        } // SetValue

        /// <summary>
        /// Mutator to command settings for scope configuration.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">"The setting the scope configuration should use as a new setting."</param>
        protected bool SetValue(int tableIndex, int rowIndex, int columnIndex, bool value)
        {
            int tempBool = value ? 1 : 0;
            // Booleans are always written as 1 or 0 so that the integer reader above can parse
            // them back.
            return SetValue(tableIndex, rowIndex, columnIndex, tempBool);
            
        } // SetValue

        /// <summary>
        /// Mutator to command settings for scope configuration.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">"The setting the scope configuration should use as a new setting."</param>
        protected bool SetValue(int tableIndex, int rowIndex, int columnIndex, float value)
        {
            bool result = false;
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                rowIndex >= 0 && rowIndex < m_configData.Tables[tableIndex].Rows.Count &&
                columnIndex >= 0 && columnIndex < m_itemCounts[tableIndex])
            {
                m_configData.Tables[tableIndex].Rows[rowIndex][columnIndex] = value;
                result = true;
            }
            return result;
        } // SetValue

        /// <summary>
        /// Mutator to command settings for scope configuration.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="rowIndex">Index of the row</param>
        /// <param name="columnIndex">Index of the column</param>
        /// <param name="value">"The setting the scope configuration should use as a new setting."</param>
        protected bool SetValue(int tableIndex, int rowIndex, int columnIndex, double value)
        {
            bool result = false;
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                rowIndex >= 0 && rowIndex < m_configData.Tables[tableIndex].Rows.Count &&
                columnIndex >= 0 && columnIndex < m_itemCounts[tableIndex])
            {
                m_configData.Tables[tableIndex].Rows[rowIndex][columnIndex] = value;
                result = true;
            }
            return result;
        } // SetValue

        /// <summary>
        /// Accessor to get the table index based on table name.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>The table index.  -1 if the table was not found</returns>
        protected int GetTableIndex(string tableName)
        {
            int tableIndex = -1;
            if (m_configData != null)
            {
                //searching for matching dataset table to settingsTable 
                for (int i = 0; i < m_configData.Tables.Count; ++i)
                {
                    if (tableName.Equals(m_configData.Tables[i].TableName))
                    {
                        tableIndex = i;
                        break;
                    }
                }
            }
            return tableIndex;
        } // GetTableIndex

        /// <summary>
        /// Accessor to get a certain rows index, based on the channel number
        /// </summary>
        /// <param name="tableIndex">Index of the table.</param>
        /// <param name="channel">Channel index.</param>
        /// <returns>The table index.  -1 if the table was not found</returns>
        protected int GetRowIndex(int tableIndex, int channel)
        {
            int rowIndex = -1;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_CHANNEL_ITEM_ID);
            // Only the "channel" table is keyed this way. Any other table index yields -1, which
            // GetValue and SetValue then reject, so callers fall back to their defaults.
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                m_configData.Tables[tableIndex].TableName.Equals(TABLE_CHANNEL) &&
                columnIndex != -1 &&
                channel != -1)
            {
                int tmp = -1;
                //searching for matching dataset table
                for (int i = 0; i < m_configData.Tables[tableIndex].Rows.Count; ++i)
                {
                    tmp = -1;
                    // tmp is reset to -1 for each row so that an unparsable id cannot match;
                    // channel -1 is excluded above for the same reason.
                    GetValue(tableIndex, i, columnIndex, ref tmp);
                    if (tmp == channel)
                    {
                        rowIndex = i;
                        break;
                    }
                }
            }
            return rowIndex;
        } // GetRowIndex

        /// <summary>
        /// Accessor to get a certain rows index, based on the channel number
        /// </summary>
        /// <param name="tableIndex">Index of the table.</param>
        /// <param name="channel">Channel index.</param>
        /// <returns>The table index.  -1 if the table was not found</returns>
        protected int GetRowIndex(int tableIndex, int channel, TraceProbe.TraceProbeType probeType)
        {
            int rowIndex = -1;
            int channelColumnIndex = GetColumnIndex(tableIndex, TABLE_DAQM2_CHANNEL_PROBE_ITEM_CHANNEL);
            int probeColumnIndex = GetColumnIndex(tableIndex, TABLE_DAQM2_CHANNEL_PROBE_ITEM_PROBE);
            string probe;
            switch (probeType)
            {
                // The vacuum probe row is stored under the text "vacuum", shared with the units
                // column name. The pressure rows use "pressure100", "pressure500" and
                // "pressure5000".
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    probe = TABLE_UNITS_ITEM_VACUUM;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    probe = "pressure100";
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    probe = "pressure500";
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    probe = "pressure5000";
                    break;
                default:
                    // Any other probe type gives no row (-1), so the DAQM2 accessors return null
                    // and the mutators write nothing.
                    probe = null;
                    break;
            }
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count &&
                m_configData.Tables[tableIndex].TableName.Equals(TABLE_DAQM2_CHANNEL_PROBE) &&
                channelColumnIndex != -1 && probeColumnIndex != -1 &&
                channel != -1 && !string.IsNullOrEmpty(probe))
            {
                int tmpChannel = -1;
                string tmpProbe = string.Empty;
                //searching for matching dataset table
                for (int i = 0; i < m_configData.Tables[tableIndex].Rows.Count; ++i)
                {
                    tmpChannel = -1;
                    tmpProbe = string.Empty;
                    GetValue(tableIndex, i, channelColumnIndex, ref tmpChannel);
                    GetValue(tableIndex, i, probeColumnIndex, ref tmpProbe);
                    // The first row matching both channel and probe wins. With 8 rows, duplicates
                    // after it are never read.
                    if (tmpChannel == channel &&
                        tmpProbe.Equals(probe))
                    {
                        rowIndex = i;
                        break;
                    }
                }
            }
            return rowIndex;
        } // GetRowIndex

        /// <summary>
        /// Accessor to get the column index based on column name.
        /// </summary>
        /// <param name="tableIndex">Index of the table</param>
        /// <param name="itemName">Name of the column</param>
        /// <returns>The column index.  -1 if the table was not found</returns>
        protected int GetColumnIndex(int tableIndex, string itemName)
        {
            int columnIndex = -1;
            if (m_configData != null &&
                tableIndex >= 0 && tableIndex < m_configData.Tables.Count)
            {
                //searching for matching dataset table to settingsTable 
                for (int c = 0; c < m_configData.Tables[tableIndex].Columns.Count; ++c)
                {
                    // Columns are matched by Caption, not ColumnName. After ReadXmlSchema the two
                    // are normally the same, but a caption set in the schema would change the
                    // lookup.
                    if (itemName.Equals(m_configData.Tables[tableIndex].Columns[c].Caption))
                    {
                        columnIndex = c;
                        break;
                    }
                }
            }
            // This never returns -1. An unknown item name, and also an unknown table (tableIndex
            // -1 indexes Tables with -1), ends in an exception, so every accessor that looks up a
            // column can throw.
            if (columnIndex == -1)
            {
                throw new Exception(m_configData.Tables[tableIndex].TableName + " table does not contain item " + itemName);
            }
            return columnIndex;
        } // GetColumnIndex

        protected int ProbeToColumnIndex(int tableIndex, TraceProbe.TraceProbeType probeType, bool offset)
        {
            int columnIndex = 0;

            switch (probeType)
            {
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    columnIndex = GetColumnIndex(tableIndex, offset ? TABLE_CHANNEL_ITEM_VACUUM100_OFFSET : TABLE_CHANNEL_ITEM_VACUUM100_GAIN);
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    columnIndex = GetColumnIndex(tableIndex, offset ? TABLE_CHANNEL_ITEM_PRESSURE100_OFFSET : TABLE_CHANNEL_ITEM_PRESSURE100_GAIN);
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    columnIndex = GetColumnIndex(tableIndex, offset ? TABLE_CHANNEL_ITEM_PRESSURE500_OFFSET : TABLE_CHANNEL_ITEM_PRESSURE500_GAIN);
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    columnIndex = GetColumnIndex(tableIndex, offset ? TABLE_CHANNEL_ITEM_PRESSURE5000_OFFSET : TABLE_CHANNEL_ITEM_PRESSURE5000_GAIN);
                    break;
                default:
                    // Only four probe types have calibration columns; any other type throws.
                    throw new Exception("Invalid Probe Type");
            }

            return columnIndex;
        }

        protected int DisplaySettingsToColumnIndex(int tableIndex, DisplaySetting displaySettings)
        {
            string columnName;
            switch (displaySettings)
            {
                case DisplaySetting.DisplaySetting_Details:
                    columnName = TABLE_DISPLAY_ITEM_DETAILS;
                    break;
                case DisplaySetting.DisplaySetting_Grid:
                    columnName = TABLE_DISPLAY_ITEM_GRID;
                    break;
                case DisplaySetting.DisplaySetting_InvertColors:
                    columnName = TABLE_DISPLAY_ITEM_INVERTCOLORS;
                    break;
                case DisplaySetting.DisplaySetting_RPM:
                    columnName = TABLE_DISPLAY_ITEM_RPM;
                    break;
                default:
                    // An enum value outside the four display settings throws instead of mapping to
                    // a column.
                    throw new Exception("Invalid display settings");
            }
            return GetColumnIndex(tableIndex, columnName);
        }

        protected int DisplayUnitSettingsToColumnIndex(int tableIndex, DisplayUnitsSettings displayUnitSettings)
        {
            string columnName;
            switch (displayUnitSettings)
            {
                case DisplayUnitsSettings.DisplayUnitsSettings_Setup:
                    columnName = TABLE_DISPLAYUNITS_ITEM_SETUP;
                    break;
                case DisplayUnitsSettings.DisplayUnitsSettings_Display:
                    columnName = TABLE_DISPLAYUNITS_ITEM_DISLAY;
                    break;
                default:
                    // Only Setup and Display have columns; anything else throws.
                    throw new Exception("Invalid display unit settings");
            }
            return GetColumnIndex(tableIndex, columnName);
        }

        /// <summary>
        /// This checks shape only: table count, exact row counts and a minimum column count per
        /// row. Cell contents and table names are not checked here.
        /// </summary>
        protected void ValidateConfig(string filePath, DataSet config)
        {
            // confirm we have a valid configuration dataset
            if (config == null)
            {
                throw new Exception(filePath + " is invalid. Invalid config reference.");
            }

            // confirm the correct number of tables in the configuration dataset
            if (config.Tables.Count != m_rowCounts.Length)
            {
                throw new Exception(filePath + " is invalid. Invalid number of tables.");
            }

            // validate the number of rows in each table
            for (int t = 0; t < config.Tables.Count; ++t)
            {
                // validate the number of rows in the table
                if (config.Tables[t].Rows.Count != m_rowCounts[t])
                {
                    throw new Exception(filePath + " is invalid. Table " + config.Tables[t].TableName + " has invalid row count.");
                }

                // validate the number of settings in each row
                for (int r = 0; r < config.Tables[t].Rows.Count; ++r)
                {
                    // Rows may have more items than required, but not fewer.
                    if (config.Tables[t].Rows[r].ItemArray.Length < m_itemCounts[t])
                    {
                        throw new Exception(filePath + " is invalid. Table " + config.Tables[t].TableName + " row " + r.ToString() + " has invalid item count.");
                    }
                }
            }
        } // ValidateConfig

        private void SetDefaultUnits()
        {
            // Without the configuration service, no unit defaults are applied and unknown unit
            // text stays as read.
            IConfigurationService configurationService = ServiceBroker.GetService(typeof(IConfigurationService)) as IConfigurationService;
            if (configurationService != null)
            {
                Market marketName = configurationService.MarketName;
                SetDefaultTemperatureUnits(marketName);
                SetDefaultAirPressureUnits(marketName);
                SetDefaultVacuumUnits(marketName);

            }
        } // SetDefaultUnits

        private void SetDefaultTemperatureUnits(Market marketName)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_UNITS);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_TEMPERATURE);
            // degF is used as the default when the cell is blank, so a blank temperature is left
            // as it is rather than set by market.
            string setting = TEMPERATURE_DEGF;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);

            // Only a value that is not one of the known unit texts is replaced, so a user's valid
            // choice survives every load.
            if (setting != TEMPERATURE_DEGC &&
                setting != TEMPERATURE_DEGF)
            {
                    
                string units = TEMPERATURE_DEGC;
                // US gets degF, and every other market, listed or not, gets degC.
                switch (marketName)
                {
                    case Market.US:
                        units = TEMPERATURE_DEGF;
                        break;
                    default:
                        units = TEMPERATURE_DEGC;
                        break;
                }
                // The result is not checked, and the change stays in memory until the next save.
                SetValue(tableIndex, rowIndex, columnIndex, units);
            }
        } // SetDefaultTemperatureUnits

        private void SetDefaultAirPressureUnits(Market marketName)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_UNITS);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_PRESSURE);
            // kPa is chosen as the default so that a blank cell counts as known here. Blank cells
            // keep the caller's default and do not trigger the market rule.
            string setting = PRESSURE_KPA;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);

            // The known pressure texts are kPa, psi, kgcm2 and bar; anything else, including a
            // blank cell, is replaced.
            if (setting != PRESSURE_KPA &&
                setting != PRESSURE_PSI &&
                setting != PRESSURE_KGCM2 &&
                setting != PRESSURE_BAR)
            {
                    
                string units = PRESSURE_KPA;
                // For example, on a US system, an unknown pressure text becomes "psi"; for any
                // market other than US, it becomes "kPa".
                switch (marketName)
                {
                    case Market.US:
                        units = PRESSURE_PSI;
                        break;
                    default:
                        units = PRESSURE_KPA;
                        break;
                }
                SetValue(tableIndex, rowIndex, columnIndex, units);
            }
        } // SetDefaultAirPressureUnits


        private void SetDefaultVacuumUnits(Market marketName)
        {
            // get the table's index in the dataset
            int tableIndex = GetTableIndex(TABLE_UNITS);
            int rowIndex = 0;
            int columnIndex = GetColumnIndex(tableIndex, TABLE_UNITS_ITEM_VACUUM);
            // A blank vacuum cell reads as kPa here and is left blank; only unknown text is
            // replaced.
            string setting = VACUUM_KPA;
            GetValue(tableIndex, rowIndex, columnIndex, ref setting);

            if (setting != VACUUM_INHG &&
                setting != VACUUM_KPA && 
                setting != VACUUM_MMHG)
            {

                string units = VACUUM_KPA;
                // US gets inHg, and every other market gets kPa.
                switch (marketName)
                {
                    case Market.US:
                        units = VACUUM_INHG;
                        break;
                    default:
                        units = VACUUM_KPA;
                        break;
                }
                SetValue(tableIndex, rowIndex, columnIndex, units);
            }


        } // SetDefaultVacuumUnits

        #endregion

    } // ScopeConfiguration

} // Dortatro.Scope.Common.Library
