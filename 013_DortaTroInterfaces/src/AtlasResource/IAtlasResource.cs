using System.Windows.Media;

namespace DortaTro.Interfaces.AtlasResource
{
    /// <summary>
    /// Atlas resource. Interface implemented by embedded_client
    /// </summary>
    public interface IAtlasResource
    {
        #region General style properties
        /// <summary>
        /// This light background colour is used by most screen el
        /// </summary>
        System.Drawing.Color LightBackgroundColor { get; }

        /// <summary>
        /// Gets Media ToolbarBackground colour
        /// </summary>
        System.Drawing.Color MediaToolbarBackgroundColor { get; }
        #endregion General style properties

        #region Button Style properties
        /// <summary>
        /// Gets Button Text Color
        /// </summary>
        System.Drawing.Color MainTextColor { get; }

        /// <summary>
        /// Gets Button Text Color
        /// </summary>
        System.Drawing.Color ButtonTextColor { get; }

        /// <summary>
        /// Color for button text when pressed down
        /// </summary>
        System.Drawing.Color ButtonTextDownColor { get; }

        /// <summary>
        /// Gets Button Background Color
        /// </summary>
        System.Drawing.Color ButtonBackgroundColor { get; }

        /// <summary>
        /// Color for button border line
        /// </summary>
        System.Drawing.Color ButtonBorderColor { get; }

        /// <summary>
        /// Color for button shadow line
        /// </summary>
        System.Drawing.Color ButtonShadowColor { get; }

        /// <summary>
        /// Background color when mouse cursor hovering above a button
        /// </summary>
        System.Drawing.Color ButtonBackgroundHoverColor { get; }

        /// <summary>
        /// Background color when pressed down
        /// </summary>
        System.Drawing.Color ButtonBackgroundDownColor { get; }

        /// <summary>
        /// Get main font used by simple button
        /// </summary>
        System.Drawing.Font ButtonFont { get; }

        /// <summary>
        /// Get main font for Pid codes, scanner camera start button and OBD button
        /// </summary>
        System.Drawing.Font ScannerBaseFont { get; }

        /// <summary>
        /// Get Text Font used to display text from actions where those actions
        /// represent groups list (like "Prior action group" and "Manual tests")
        /// </summary>
        System.Drawing.Font ButtonTextContentAreaFont { get; }

        /// <summary>
        /// Drawing color without transparency for elements that displayed disabled
        /// </summary>
        System.Drawing.Color ButtonTextContentAreaDisabledColorWithoutOpacity { get; }

        /// <summary>
        /// Drawing button background following system theme when true 
        /// </summary>
        bool ButtonUseVisualStyleBackColor { get; }

        /// <summary>
        /// Drawing selected button background following system theme when true 
        /// </summary>
        bool ButtonSelectedUseVisualStyleBackColor { get; }

        /// <summary>
        /// Color of four pixels at corners of the button. Background theme most of the times
        /// </summary>
        System.Drawing.Color ButtonCornersPixelColor { get; }

        /// <summary>
        /// Background color for disabled back color without transparency, if button uses visual style background
        /// </summary>
        System.Drawing.Color ButtonDisabledBackColorWithoutOpacity { get; }
        #endregion Button Style properties

        #region Text Style properties 
        #region Vehicle type and system selection headline in dataDisplay (bright-pink font at the top of each action)
        /// <summary>
        /// Vehicle type and system selection headline in dataDisplay font color
        /// </summary>
        System.Drawing.Color HeadlineTextColor { get; }
        #endregion

        #region Normal font
        /// <summary>
        /// Normal font properties
        /// </summary>
        System.Drawing.Font NormalContentFont { get; }

        /// <summary>
        /// Normal content color1 if applicable
        /// </summary>
        System.Drawing.Color ContentTextColor1 { get; }

        /// <summary>
        /// Normal content color2 if applicable
        /// </summary>
        System.Drawing.Color ContentTextColor2 { get; }
        #endregion Normal font

        #region Large font
        /// <summary>
        /// Large Font used for fancy content displays
        /// </summary>
        System.Drawing.Font LargeContentFont { get; }

        #endregion Large Font

        #region EnhancedDataDisplay font
        /// <summary>
        /// Enhanced textDisplay content font used only in EnhancedDataDisplay
        /// </summary>
        System.Drawing.Font EnhancedDataDisplayTextFont { get; }
        #endregion EnhancedDataDisplay font

        #region Timer value font
        /// <summary>
        /// Timer value text color
        /// </summary>
        System.Drawing.Color TimerValueTextColor { get; }
        #endregion Timer value font

        #region Vehicle selection watermark
        /// <summary>
        /// Vehicle selection and settings watermark visibility
        /// </summary>
        bool IsWatermarkVisible { get; }
        #endregion Vehicle selection watermark

        #endregion Text Style properties

        #region Form Style properties

        #region Background and foreground colours for the root form
        /// <summary>
        /// Background colour for the main form
        /// </summary>
        System.Drawing.Color FormBackgroundColor { get; }

        /// <summary>
        /// Normal foreground colour for the main form
        /// </summary>
        System.Drawing.Color FormForegroundColor { get; }
        #endregion Background and foreground colours for the main form

        /// <summary>
        /// Main tab background color
        /// </summary>
        System.Drawing.Color FormTabMainBackgroundColor { get; }

        /// <summary>
        /// Main tab foreground color
        /// </summary>
        System.Drawing.Color FormTabMainForegroundColor { get; }

        /// <summary>
        /// Active tab background color
        /// </summary>
        System.Drawing.Color FormTabBackgroundColor { get; }

        /// <summary>
        /// Active tab foreground color
        /// </summary>
        System.Drawing.Color FormTabForegroundColor { get; }

        /// <summary>
        /// AdditionalInfo text box background color when it is enabled for edit
        /// </summary>
        System.Drawing.Color AdditionalInfoEnabledBackgroundColor { get; }

        /// <summary>
        /// AdditionalInfo text box background color when it is disabled for edit
        /// </summary>
        System.Drawing.Color AdditionalInfoDisabledBackgroundColor { get; }

        #endregion Form Style properties

        #region DataDisplay/Graph Style properties
        /// <summary>
        /// TextLabel foreground color
        /// </summary>
        System.Drawing.Color InstructionTextLabelForeColor { get; }

        /// <summary>
        /// Gets EnhancedTextLabel back color
        /// </summary>
        System.Drawing.Color EnhancedTextLabelBackColor { get; }

        /// <summary>
        /// Gets EnhancedTextLabel foreground color
        /// </summary>
        System.Drawing.Color EnhancedTextLabelForeColor { get; }

        /// <summary>
        /// TextLabel back color
        /// </summary>
        System.Drawing.Color InstructionTextLabelBackColor { get; }

        /// <summary>
        /// DataDisplay background color
        /// </summary>
        System.Drawing.Color DataDisplayBackgroundColor { get; }

        /// <summary>
        ///  DataDisplay Default common Text property as used for label names, Column headers etc
        /// </summary>
        System.Drawing.Color DataDisplayTextColor { get; }

        /// <summary>
        ///  ECUParams PID name foreground color
        /// </summary>
        System.Drawing.Color  PidDescriptionTextColor { get; }

        /// <summary>
        /// CurrentValue numeric feedback foreground color
        /// </summary>
        System.Drawing.Color CurrentValueTextColor { get; }

        /// <summary>
        /// Used for Time Axis text and Y-axis label text
        /// </summary>
        System.Drawing.Color GraphTextColor { get; }

        /// <summary>
        /// Used when a graph is incomplete
        /// </summary>
        System.Drawing.Color DataDisplayPlotColor { get; }

        /// <summary>
        /// Backgound of the panel which houses the column headings
        /// </summary>
        System.Drawing.Color DataDisplayPidHeaderColor { get; }

        /// <summary>
        /// DataDisplay graph background color
        /// </summary>
        System.Drawing.Color DataDisplayGraphBackgroundColor { get; }

        /// <summary>
        /// TriggerMininum marker color
        /// </summary>
        System.Drawing.Color MinimumTriggerMarkerColor { get; }

        /// <summary>
        /// Marker triangle that represents maximum value
        /// </summary>
        System.Drawing.Color MaximumTriggerMarkerColor { get; }

        /// <summary>
        /// Marker vertical bar that represents trace and jump to value - aka Precise Trigger
        /// </summary>
        System.Drawing.Color PreciseTriggerMarkerColor { get; }

        /// <summary>
        /// TriggerBreached color - 'T' and AlarmStop text and positive zones. An amber colour
        /// </summary>
        System.Drawing.Color TriggerBreachedColor { get; }

        /// <summary>
        /// Trigger breached color (positive) when Trigger breach marker fits into other trigger breach marker
        /// </summary>
        System.Drawing.Color TriggerBreachedElsewhereColor { get; }

        /// <summary>
        /// Used to mark the trigger boundaries of a PID. A red colour
        /// </summary>
        System.Drawing.Color GraphCursor { get; }

        /// <summary>
        ///  Colour used to mark the pause buttons
        /// </summary>
        System.Drawing.Color PauseMarker { get; }

        /// <summary>
        ///  Colour used to mark Axis
        /// </summary>
        System.Drawing.Color AxisColor { get; }

        /// <summary>
        /// Dash array used for drawing markers when TriggerBreachedElsewhereColor is used
        /// </summary>
        DoubleCollection TriggerBreachedElsewhereDashArray { get; }
        #endregion DataDisplay/Graph Style properties

        #region Text labels
        /// <summary>
        /// InstructionTextLabel - Attention color
        /// </summary>
        System.Drawing.Color InstructionTextLabelAttentionColor { get; }

        /// <summary>
        /// Alarm on PID configuration display colours
        /// </summary>
        System.Drawing.Color AlarmSetColor { get; }
        /// <summary>
        /// Colour for an alarm that is not set, the counterpart of AlarmSetColor.
        /// </summary>
        System.Drawing.Color AlarmUnsetColor { get; }

        /// <summary>
        /// Instruction text label font
        /// </summary>
        System.Drawing.Font InstructionTextLabelFont { get; }

        /// <summary>
        /// Instruction text label heading font (bold)
        /// </summary>
        System.Drawing.Font InstructionTextLabelHeadingFont { get; }
        #endregion Text Labels

        #region Settings Dialog elements

        /// <summary>
        /// DataManager Container border color
        /// </summary>
        System.Drawing.Color DataManagerContainerBorderColor { get; }

        /// <summary>
        /// UnitsSetupDialoson in embedded_client/U_Sup.cs, visual component properties used by "UnitsSetupDiaog" for header items.( Vehicle, Units, Model, Status)
        /// </summary>
        System.Drawing.Color UnitsSetupDialogHeaderColor { get; }

        /// <summary>
        /// UnitsSetupDialoson in embedded_client/U_Sup.cs, visual component properties used by "UnitsSetupDiaog" for items.( Vehicle, Units, Model, Status).
        /// </summary>
        System.Drawing.Color UnitsSetupDialogItemsColor { get; }

        #region Combo box
        /// <summary>
        ///  UnitsSetupDialoson in embedded_client/U_Sup.cs, visual component properties used by dropdow combo box (Vechicle dropdown and unit selection)
        /// </summary>
        System.Drawing.Color UnitsSetupDialogComboBoxBackColor { get; }

        /// <summary>
        /// UnitsSetupDialoson in embedded_client/U_Sup.cs, visual component properties used by dropdow combo box (Vechicle dropdown and unit selection)
        /// </summary>
        System.Drawing.Color UnitsSetupDialogComboBoxForeColor { get; }

        /// <summary>
        /// <see cref="System.Windows.Forms.ComboBox.DrawMode"/>
        /// </summary>
        System.Windows.Forms.DrawMode UnitsSetupDialogComboBoxDrawMode { get; }

        /// <summary>
        /// Highlighted dropdown item background color <see cref="System.Windows.Forms.DrawItemEventArgs.BackColor"/>
        /// </summary>
        System.Drawing.Color UnitsSetupDialogComboBoxSelectedItemBackColor { get; }

        /// <summary>
        /// Highlighted dropdown item foreground color <see cref="System.Windows.Forms.DrawItemEventArgs.ForeColor"/>
        /// </summary>
        System.Drawing.Color UnitsSetupDialogComboBoxSelectedItemForeColor { get; }
        #endregion Combo box

        #endregion Settings Dialog elements
        /// <summary>
        /// Font family for technical graf1
        /// </summary>
        FontFamily AtlasFontFamily { get; }

        #region Pid gauge resource

        /// <summary>
        /// Pid green band color end
        /// </summary>
        System.Drawing.Color PidGraphGradientStart { get; }

        /// <summary>
        /// Pid green band color start
        /// </summary>
        System.Drawing.Color PidGraphGradientEnd { get; }

        #endregion Pid gauge resource
    }
}
