using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;

namespace BradaVio.Interfaces.ActionSelectionSMK
{
	/// <summary>
	/// Assigns sender types.  Java objects that currently send to asmk state machines. Obtained from ExternalJavaRegistrations.java.
	/// </summary>
	public enum SenderType
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown,
		/// <summary>
		/// Sender of system name selections for Action Selection.
		/// </summary>
		ActionSelection,
		/// <summary>
		/// Sender of vin selections for Action Selection.
		/// </summary>
		ActionSelectionVIN,
		/// <summary>
		/// Lookup String from AsmkHsmTableProvider when Unknown State Machine is used.
		/// </summary>
		UnknownStateMachine,
		/// <summary>
		/// Sender for automatic navigation (commands like "Go To The Next Menu").
		/// </summary>
		AutoNavigation,
		/// <summary>
		/// Sender for selecting a system as part of the AutoID selection of a system.
		/// </summary>
		AutoIDSelection,
		/// <summary>
		/// Sender for modificaation type question, for instance.
		/// </summary>
		ModQuestion,
		/// <summary>
		/// Sender for PidList changes (select an item on the right, enter/exit Pid List State Machine)
		/// </summary>
		PidListSelection,
		/// <summary>
		/// Sender for FunctionalTest list changes (select an item on the right, enter/exit Pid List State Machine)
		/// </summary>
		FTListSelection,
		/// <summary>
		/// Sender for PrePostScan
		/// </summary>
		PrePostScan,
		/// <summary>
		/// Names the scanner bridge uses for the scan engine it drives.
		/// </summary>
		ModuleID,
		RestoreBuffer,
		ONLINE_DIRECTED,
		TECH_2_WIN_DIRECTED,
		Basic,
		AutoNav = AutoNavigation,
	}

	/// <summary>
	/// Assigns measurement types.  Java objects that currently send to asmk state machines. Obtained from Messages.jsi.
	/// </summary>
	public enum MeasurementType
	{
		/// <summary>
		/// Members take default values from 0 upward, so inserting or reordering one renumbers the
		/// members after it.
		/// </summary>
		Temperature,
		Speed,
		AirPressure,
		OtherPressure,
		EvapPressure,
		HigherPressure,
		Weight,
		Volume,
		Torque,
		/// <summary>
		/// Names the scanner bridge uses for the scan engine it drives.
		/// </summary>
		VehicleSpeed = Speed,
	}

	
	/// <summary>
	/// Represents the Reject and Confirm Options from Java eventargs.
	/// 
	/// Maps to {"None", "No", "Return", "Exit", "Abort", "Restart", "Cancel", "OtherSystem", "Custom", "MatchConfirm", "Previous", "Ignore", "Read", "Stop" }
	/// </summary>
	public enum RejectOptions
	{
		/// <summary>
		/// Order matters: each member's number is its position in the mapped list above, so new
		/// values belong at the end.
		/// </summary>
		None,
		No,
		Return,
		Exit,
		Abort,
		Restart,
		Cancel,
		OtherSystem,
		Custom,
		MatchConfirm,
		Previous,
		Ignore,
		Read,
		Stop,
		/// <summary>
		/// Names the scanner bridge uses for the scan engine it drives.
		/// </summary>
		SelectNewSystem,
		MinimiseChecks,
		DoNotUse,
		NONE = None,
		NO = No,
	}

	/// <summary>
	/// Represents the Confirm (and Reject) Options from Java event args.
	/// 
	/// Maps to {"None", "Yes", "Continue", "Resume", "Repeat", "Retry", "Save", "Program", "Change", "Ok",  "Custom", "MatchReject",  "Next", "Initiate", "Complete", "Start", "Reset"}
	/// </summary>
	public enum ConfirmOptions
	{
		/// <summary>
		/// Kept in the same order as the mapped list above; None stays 0 and reordering breaks the
		/// match with Java values.
		/// </summary>
		None,
		Yes,
		Continue,
		Resume,
		Repeat,
		Retry,
		Save,
		Program,
		Change,
		Ok,
		Custom,
		MatchReject,
		Next,
		Initiate,
		Complete,
		Start,
		Reset,
		/// <summary>
		/// Names the scanner bridge uses for the scan engine it drives.
		/// </summary>
		Undefined,
		NONE = None,
		OK = Ok,
	}

	/// <summary>
	/// Represents the Test Options from Java event args.
	/// 
	/// Maps to {"None", "Start", "Stop", "On", "Off", "Deactivate", "Activate", "Enable", "Disable", "Reset", "Abort", "Increase", "Decrease", "Custom", "Exit"}
	/// </summary>
	public enum TestOptions
	{
		/// <summary>
		/// Start, Stop, Reset, Abort, Custom and Exit also exist in other enums, but with different
		/// numbers, so values must not be cast between them.
		/// </summary>
		None,
		Start,
		Stop,
		On,
		Off,
		Deactivate,
		Activate,
		Enable,
		Disable,
		Reset,
		Abort,
		Increase,
		Decrease,
		Custom,
		Exit
	}

	/// <summary>
	/// Represents the Data Save Options from Java event args.
	/// 
	/// Maps to {"OK", "Error"}
	/// </summary>
	public enum DataSaveResult
	{
		/// <summary>
		/// OK is 0 and Error is 1.
		/// </summary>
		OK,
		Error
	}

	/// <summary>
	/// Represents the Data Retrieve Options from Java event args.
	/// 
	/// Maps to {"OK", "UserCanceled", "Error"}
	/// </summary>
	public enum DataRetrieveResult
	{
		/// <summary>
		/// UserCanceled sits between OK and Error, so Error is 2 here, unlike DataSaveResult where
		/// it is 1.
		/// </summary>
		OK,
		UserCanceled,
		Error
	}

	/// <summary>
	/// Represents the Data Authentication Options from Java event args.
	/// 
	/// Maps to {"AuthenticationOK", "AuthenticationFailed", "AuthenticationNoResponse", "AuthenticationNoInternet"}
	/// </summary>
	public enum AuthenticationResult
	{
		/// <summary>
		/// The first three take 0 to 2; the no-internet member is pinned to 6, so the numbers skip
		/// 3 to 5.
		/// </summary>
		AuthenticationOK,
		AuthenticationFailed,
		AuthenticationNoResponse,
		/// <summary>
		/// Stays at 6, as in the other result enums below, so no-internet results share one value
		/// across them.
		/// </summary>
		AuthenticationNoInternet = 6
	}

	/// <summary>
	/// Represents the Refresh Data Options from Java event args.
	/// 
	/// Maps to {"RefreshOK", "RefreshFailed", "RefreshNoInternet"}
	/// </summary>
	public enum RefreshResult
	{
		RefreshOK,
		RefreshFailed,
		/// <summary>
		/// Pinned to 6 to match the other no-internet results; the values 2 to 5 are unused.
		/// </summary>
		RefreshNoInternet = 6
	}

	/// <summary>
	/// Represents the Sign Options from Java event args.
	/// 
	/// Maps to {"SignOK", "SignFailed", "SignNoInternet"}
	/// </summary>
	public enum SignResult
	{
		SignOK,
		SignFailed,
		/// <summary>
		/// Pinned to 6 like the other no-internet results.
		/// </summary>
		SignNoInternet = 6
	}

	/// <summary>
	/// Represents the Logout Options from Java event args.
	/// 
	/// Maps to {"LogoutOK", "LogoutFailed", "LogoutNoInternet"}
	/// </summary>
	public enum LogoutResult
	{
		LogoutOK,
		LogoutFailed,
		/// <summary>
		/// Pinned to 6 like the other no-internet results.
		/// </summary>
		LogoutNoInternet = 6
	}

	/// <summary>
	/// Represents the Security Key Options from Java event args.
	/// 
	/// Maps to {"SecurityKeyOK", "SecurityKeyFailed", "SecurityExpired", "SecurityKeyNoInternet"}
	/// </summary>
	public enum SecurityKeyResult
	{
		SecurityKeyOK,
		SecurityKeyFailed,
		SecurityExpired,
		/// <summary>
		/// SecurityExpired takes 2, and the no-internet member is still 6.
		/// </summary>
		SecurityKeyNoInternet = 6
	}
    /// <summary>
    /// Follows the same pattern as the other result enums: 0 is success, 1 is failure and 6 is no
    /// internet.
    /// </summary>
    public enum InitiateResult
    {
        InitiateOK,
        InitiateFailed,
        InitiateNoInternet = 6
    }
	/// <summary>
	/// Represents the Device Error Message Type from Java event args.
	/// 
	/// Maps to {"Information", "Error", "Warning", "Question", "Connector", "NoCommWarning", "ECUID", "Loading", "Saving", "Communicating", "SGW", "SGWLearnMore"}
	/// </summary>
	public enum MessageType
	{
		/// <summary>
		/// The order follows the mapped list above, so values from Java line up by position.
		/// </summary>
		Information,
		Error,
		Warning,
		Question,
		Connector,
		NoCommWarning,
		ECUID,
		Loading,
		Saving,
		Communicating,
		SGW,
		SGWLearnMore,
		/// <summary>
		/// Names the scanner bridge uses for the scan engine it drives.
		/// </summary>
		Connection,
	}

	/// <summary>
	/// Represents the Device Error Message Mode from Java event args.
	/// 
	/// Maps to {"Synchronous", "BusyNotification", "ProgressTimer"}
	/// </summary>
	public enum MessageMode
	{
		Synchronous,
		BusyNotification,
		ProgressTimer
	}

	/// <summary>
	/// Represents the result of a device message.
	/// </summary>
	public enum MessageResult
	{
		/// <summary>
		/// Confirmed is 0 and the other results are negative, so any value below zero means the
		/// message was not confirmed.
		/// </summary>
		Confirmed = 0,
		Rejected = -1,
		Interrupt = -2,
		Up = -3,
		Down = -4,
		/// <summary>
		/// Names the scanner bridge uses for the scan engine it drives.
		/// </summary>
		Yes = Confirmed,
		No = Rejected,
	}

	/// <summary>
	/// Represents the TaskType from Java event args.
	/// 
	/// Maps to {General=0, Loading=1, Saving=2, Communicating=3}
	/// </summary>
	public enum TaskType
	{
		/// <summary>
		/// Explicit values 0 to 3 match the mapping above; Loading, Saving and Communicating follow
		/// on from General.
		/// </summary>
		General = 0,
		Loading,
		Saving,
		Communicating
	}

	/// <summary>
	/// Represents the possible system info available display types Java event args.
	/// 
	/// Maps to {"SystemName", "ECUInfo"}
	/// </summary>
	public enum SystemInfoType
	{
		SystemName,
		ECUInfo
	}

	/// <summary>
	/// Represents the possible summary info item messages to display Java event args.
	/// 
	/// Maps to {"No Error", "Not Found", "Error"}
	/// </summary>
	public enum DTCDisplayType
	{
		/// <summary>
		/// The third member is named ErrorMessage here but maps to the "Error" string, so matching
		/// goes by position rather than by name.
		/// </summary>
		NoError,
		NotFound,
		ErrorMessage
	}

	/// <summary>
	/// Represents the possible Supplemental Information types available in the codeView from Java event args.
	/// 
	/// Maps to {"None", "General", "Status", "Timer", "ErrorCode", "UserReconfig", "Exception"}
	/// </summary>
	public enum SupplementalInformationType
	{
		None,
		General,
		Status,
		Timer,
		ErrorCode,
		UserReconfig,
		Exception,
		/// <summary>
		/// Names the scanner bridge uses for the scan engine it drives.
		/// </summary>
		ReturnCode,
	}

	/// <summary>
	/// Represents the possible DTC Status Types in the codeView from Java event args.
	/// 
	/// Maps to {"ThisIgnitionCycle", "SinceClear", "LastTest", "History", "MIL"}
	/// </summary>
	public enum DTCStatusTypes
	{
		ThisIgnitionCycle,
		SinceClear,
		LastTest,
		History,
		MIL
	}

	/// <summary>
	/// Represents the possible User Reconfig Labels in the codeView from Java event args.
	/// 
	/// Maps to {"NoLabel", "Old", "New", "Abort", "Confirm", "OutOfRange" }
	/// </summary>
	public enum AssmkUserReconfigItemLabel
	{
		/// <summary>
		/// None is -1 so that the labels Old to OutOfRange keep the values 0 to 4 used on the Java
		/// side.
		/// </summary>
		None = -1,
		Old = 0,
		New = 1,
		Abort = 2,
		Confirm = 3,
		OutOfRange = 4
	}

	/// <summary>
	/// Represents the possible User Reconfig Status in the codeView from Java event args.
	/// 
	/// Maps to {"Ok", "Fail", "ReadOnly" }
	/// </summary>
	public enum AssmkUserReconfigItemStatus
	{
		Ok,
		Fail,
		ReadOnly
	}

	/// <summary>
	/// Represents the result of the User Input UpdateInputValue method displayed from java.
	/// 
	/// Maps to {"NoEffect", "Set", "OutOfRange", "Abort" }
	/// </summary>
	public enum AssmkUserReconfigUpdateResult
	{
		NoEffect,
		Set,
		OutOfRange,
		Abort
	}

	/// <summary>
	/// Represents the possible DTC Status States in the codeView from Java event args.
	/// 
	/// Maps to {"NotRun", "Passed", "RanAndFailed", "Interupted", "Failed", "Yes", "No"}
	/// </summary>
	public enum DTCStatusStates
	{
		NotRun,
		Passed,
		RanAndFailed,
		/// <summary>
		/// The misspelt name Interupted stands as is, to match the mapped string above.
		/// </summary>
		Interupted,
		Failed,
		Yes,
		No
	}

	/// <summary>
	/// Represents the possible Code View Attribute Types in the codeView from Java event args.
	/// 
	/// Maps to {"Description", "Subcode", "Status"}
	/// </summary>
	public enum CodeAttributeType
	{
		Description,
		Subcode,
		Status
	}

	/// <summary>
	/// Represents the possible Smart Code View Return Codes from Java event args.
	/// 
	/// Maps to {"CodeViewExit", "CodeViewData", "CodeViewFuncTest", "CodeViewDataOffline", "CodeViewFuncTestOffline"}
	/// </summary>
	public enum CodeViewReturnCodes
	{
		/// <summary>
		/// The Offline members come after the online ones, so the first three keep the values 0 to
		/// 2.
		/// </summary>
		CodeViewExit,
		CodeViewData,
		CodeViewFuncTest,
		CodeViewDataOffline,
		CodeViewFuncTestOffline
	}

	/// <summary>
	/// Represents the possible Report of Smart Code View Functional Testing Return Code enums from Java.
	/// 
	/// Maps to {"CodeViewFuncTestOk", "CodeViewFuncTestNotSupported", "CodeViewFuncTestConditionallyDisabled"}
	/// </summary>
	public enum CodeViewFunctionalTestReturnCodes
	{
		CodeViewFuncTestOk,
		CodeViewFuncTestNotSupported,
		CodeViewFuncTestConditionallyDisabled
	}

	/// <summary>
	/// Represents the possible Pid Data Display Option from Java event args.
	/// 
	/// Maps to {"PidDisplayNormal", "PidDisplayReadinessMonitor"}
	/// </summary>
	public enum PidDisplayMode
	{
		PidDisplayNormal,
		PidDisplayReadinessMonitor
	}

	/// <summary>
	/// Represents the possible Pid Value types in Java.
	/// </summary>
	public enum PidValueType
	{
		/// <summary>
		/// NotAvailable is 0, so an unset value of this type reads as NotAvailable.
		/// </summary>
		NotAvailable,
		String,
		Double,
		Missing,
		Enumerated,
		Time,
		Ratio,
		Hex
	}

	/// <summary>
	/// Represents the possible Progressive Display States in Autoidsmk from Java event args.
	/// </summary>
	public enum ProgressiveDisplayState
	{
		Initializing,
		Waiting,
		DetectingSystem,
		ReadingCode,
		SystemNotFound,
		Error,
		Complete
	}

	/// <summary>
	/// Represents the possible UPS codes in Java.
	/// </summary>
	public enum SummaryListAttributes
	{
		Code,
		System,
		Information,
		AttributeTypeSummaryInfo,
		AttributeTypeECUInfo,
		ReadinessMonitor,
		NoCodesPresent
	}

	/// <summary>
	/// Represents the possible Summary List chracteristics in Java.
	/// </summary>
	[Flags()]
	public enum SummaryListFlags
	{
		/// <summary>
		/// Each member is a single bit, so members combine with bitwise OR; NoSummaryListFlags is 0
		/// and means no bit is set.
		/// </summary>
		NoSummaryListFlags = 0x0000,
		SystemSelectionEnabled = 0x0001,
		ReadinessMonitorComplete = 0x0002,
		CodeSelectionDisabled = 0x0004,
		SmartCodeViewDataUnavailable = 0x0008,
		/// <summary>
		/// The lowercase names obdCode and fatalError are used as they stand; renaming them breaks
		/// any code that looks them up by name.
		/// </summary>
		obdCode = 0x0010,
		BlankTitleCode = 0x0020,
		fatalError = 0x0040,
		ReadinessMonitorSystem = 0x0080
	}

	/// <summary>
	/// Represents the state of the processing for Functional Test.
	/// </summary>
	public enum AssmkFunctionalTestOptions
	{
		/// <summary>
		/// Each member is a single bit, in Available/Enabled pairs, but there is no Flags attribute
		/// and no zero member, so combined values show as plain numbers.
		/// </summary>
		StartTestAvailable = 0x00000001,
		StartTestEnabled = 0x00000002,
		StopTestAvailable = 0x00000004,
		StopTestEnabled = 0x00000008,
		ChangeListAvailable = 0x00000010,
		ChangeListEnabled = 0x00000020,
		PidDataAvailable = 0x00000040,
		PidDataEnabled = 0x00000080,
		UserInputAvailable = 0x00000100,
		UserInputEnabled = 0x00000200,
		/// <summary>
		/// ExitTestEnabled has no Available partner bit, unlike the pairs around it.
		/// </summary>
		ExitTestEnabled = 0x00000400,
		CustomListAvailable = 0x00000800,
		CustomListEnabled = 0x00001000,
		SuppressScreenUpdate = 0x00002000,
		ControlPlusMinusAvailable = 0x00004000,
		ControlPlusMinusEnabled = 0x00008000,
		PowerBalanceEnabled = 0x00010000,
		ADASCalibrationType = 0x00020000
	}

	/// <summary>
	/// Represents the type of user input to the Functional Test TCS Command.
	/// </summary>
	public enum AssmkUserInputType
	{
		/// <summary>
		/// Values are explicit, so this numbering does not change if members are reordered.
		/// </summary>
		None = 0,
		Decimal = 1,
		Hex = 2,
		Enum = 3
	}

	/// <summary>
	/// Represents the various types of Functional Test Reports
	/// </summary>
	public enum FunctionalTestReportType
	{
		FunctionalTestReportTypeNone,
		FunctionalTestReportTypeADAS
	}

	/// <summary>
	/// Represents the supplementalinfo of the Functional Test Record Status Test result
	/// </summary>
	public enum FunctionalTestRecordStatusTestResult
	{
		/// <summary>
		/// Values are explicit from 0 to 5; Selected is 0, so a default value reads as Selected.
		/// </summary>
		FunctionalTestRecordStatusTestResultSelected = 0,
		FunctionalTestRecordStatusTestResultCompleted = 1,
		FunctionalTestRecordStatusTestResultPassed = 2,
		FunctionalTestRecordStatusTestResultFailed = 3,
		FunctionalTestRecordStatusTestResultError = 4,
		FunctionalTestRecordStatusTestResultUserCancelled = 5
	}

	/// <summary>
	/// Represents the possible Smart Jobs exit codes returned from Java, when the usre selects to exit back to regular functional tests.
	/// 
	/// Maps to {"SmartJobsBack", "SmartJobsRunFunctionalTest"}
	/// </summary>
	public enum SmartJobExitCodes
	{
		SmartJobsBack,
		SmartJobsRunFunctionalTest
	}

	/// <summary>
	/// Represents the platform status update Bitmask enum in Java.  The bits are not positional, rather
	/// represents a enum value *that aligns with the bit value on the bit map.*  Note that the positional
	/// value must also be the value with the Unsigned equivalent.
	/// </summary>
	[Flags]
	public enum PlatformStatusBitmask
	{
		/// <summary>
		/// Each member's value is its bit in the mask, so statuses combine with bitwise OR and are
		/// tested with bitwise AND.
		/// </summary>
		FunctionalTestsEnabled                     = 0x00000001,
		/// <summary>
		/// The trailing comments give the OR of the three bits in each group, for example 0x1 | 0x2
		/// | 0x4 gives the mask value noted after a group.
		/// </summary>
		DatabaseDeveloperMode                      = 0x00000002,  // 0x00000003 is the mask value
		TroubleshooterEnabled                      = 0x00000004,
		ProtocolDisplayEnabled                     = 0x00000008,
		VehicleSummaryEnabled                      = 0x00000010,
		/// <summary>
		/// 0x08 | 0x10 | 0x20 = 0x38, the mask value noted beside this member.
		/// </summary>
		CodeViewEnabled                            = 0x00000020,  // 0x00000038 is the mask value
		TPMSEnabled                                = 0x00000040,
		SuretrackEnabled                           = 0x00000080,
		OilSpecsResetsEnabled                      = 0x00000100,  // 0x000001c0 is the mask value
		TSBsEnabled                                = 0x00000200,
		AutoVINEnabled                             = 0x00000400,
		UUI2017StylingEnabled                      = 0x00000800,  // 0x00000e00 is the mask value
		TireServiceEnabled                         = 0x00001000,
		DeveloperUtilitiesEnabled                  = 0x00002000,
		DatabaseSimulationEnabled                  = 0x00004000,
		CodeViewLiteEnabled                        = 0x00008000,  // 0x0001C000 is the mask value
		SureTrackliteEnabled                       = 0x00010000,
		SmartJobsEnabled                           = 0x00020000,
		AltusFileUploadEnabled                     = 0x00040000,  // 0x00070000 is the mask value
		MultiGroupCustomPidsEnabled                = 0x00080000,
		CodeView20Enabled                          = 0x00100000, 
		ISSSecureGatewayEnabled                    = 0x00200000,
		/// <summary>
		/// Written with one zero fewer than its neighbours, but its value is 0x400000, the bit
		/// after 0x200000.
		/// </summary>
		FiatSecureGatewayEnabled                   = 0x0400000,
		FordOnlineSecurityEnabled                  = 0x00800000,
		RenaultSecureGatewayEnabled                = 0x01000000,
		/// <summary>
		/// The highest bit here is 0x02000000, which fits a signed int, so the unsigned value from
		/// Java is the same number.
		/// </summary>
		OTASoftwareUpdatesEnabled                  = 0x02000000
	}
	/// <summary>
	/// Represents the possible State values in Java for the Secure Gateway Status.
	/// </summary>
	public enum SecureGatewayStatusType
	{
		NoSecureDiagnostics,
		LockedSecureGateway,
		UnlockedSecureGateway,
		OnlineSecureDiagnostics
	}
	/// <summary>
	/// Represents the possible OEM that the Secure Gateway connection belongs to.
	/// </summary>
	public enum SecureGatewayOEMType
	{
		/// <summary>
		/// OEMTypeUndefined is 0, so an unset value of this type reads as undefined.
		/// </summary>
		OEMTypeUndefined,
		OEMTypeFCA,
		OEMTypeFiat,
		OEMTypeFord,
		OEMTypeRenault
	}
}
