/*
 * Describes, for interop, each table of functions exchanged with the native scan engine as a
 * struct of delegates with sequential layout, so the order of the fields decides which native
 * function pointer lands in which slot. The bridge builds the two event sinks from its own methods
 * and passes them in through SetEventSink and SetTroubleshooterEventSink. The stream-support table
 * comes back through the out parameter of GetSsmSupportInterface, and the troubleshooter command
 * table comes back through LaunchTS. Field, parameter and return types must match the native
 * declarations exactly, because nothing checks them at run time.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using BradaVio.Interfaces.Scanner;

// The scan engine's (ActionSelectionSMK) interface that AssmkExported.GetAssmkInterface hands out:
// structures of callbacks that the engine fills (IAssmk, IEcStreamSupport, IAssmkTroubleshooterCommand)
// and that the scanner bridge fills for the engine to call back (IAssmkEventSink,
// IAssmkTroubleshooterEventSink). Members as the scanner bridge (003) calls them.
namespace BradaVio.Interfaces.ActionSelectionSMK
{
    /// <summary>
    /// These are bit flags, so the values combine: Continue | Abort is 3, which selects both
    /// controls, while None (0) selects neither. SetupGUIControlsCallback receives this set.
    /// </summary>
    [Flags]
    public enum CheckKeyGUIControls
    {
        None = 0,
        Continue = 1,
        Abort = 2,
    }

    /// <summary>
    /// Passed by value to ShowMessageCallback. With CharSet.Ansi each string field crosses as a
    /// pointer to a single-byte ANSI string, so characters outside the current code page can be
    /// lost. The nine fields must keep this order to match the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MessageStruct
    {
        public string Title;
        public string Text;
        public MessageType MessageType;
        public ConfirmOptions ConfirmOption;
        public RejectOptions RejectOption;
        public string ConfirmCustomText;
        public string RejectCustomText;
        public SupplementalInformationType SupplementalInformationType;
        public string SupplementalInformation;
    }

    /// <summary>
    /// StartBusyNotification and StartProgress both receive this struct. The bool fields carry no
    /// MarshalAs, so each crosses as a 4-byte Win32 BOOL rather than a single byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TaskStruct
    {
        public string Title;
        public string WaitMessage;
        public TaskType TaskType;
        public bool CanContinue;
        public bool CanAbort;
    }

    // engine interface
    public delegate int LoadDatabaseCall(string binFileName);
    public delegate void RunCall();
    public delegate void ShutdownCall(int mode);
    /// <summary>
    /// The delegates in the sink become native function pointers. They must stay referenced from
    /// managed code for as long as the engine may call them, otherwise the garbage collector can
    /// collect them.
    /// </summary>
    public delegate void SetEventSinkCall(IAssmkEventSink eventSink);
    /// <summary>
    /// The key crosses as a single byte, so only codes 0 to 255 can be sent.
    /// </summary>
    public delegate void SetKeyPressDelegate(byte key);
    public delegate void SetTroubleshooterEventSinkCall(IAssmkTroubleshooterEventSink eventSink);
    /// <summary>
    /// The engine writes the whole stream-support table into the out parameter, and the bridge
    /// calls through the delegates it finds there.
    /// </summary>
    public delegate void GetSsmSupportInterfaceCall(out IEcStreamSupport ecStreamSupport);
    public delegate void SetMeasurementUnitsCall(MeasurementType measurementType, UnitType unitType);

    /// <summary>
    /// Every delegate field marshals as a function pointer in declaration order. Inserting,
    /// removing or reordering a field shifts every later slot and makes calls land on the wrong
    /// native function. The same rule holds for every delegate table in this file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IAssmk
    {
        public LoadDatabaseCall LoadDatabase;
        public RunCall Run;
        public ShutdownCall Shutdown;
        public SetEventSinkCall SetEventSink;
        public SetKeyPressDelegate SetKeyPress;
        public SetTroubleshooterEventSinkCall SetTroubleshooterEventSink;
        public GetSsmSupportInterfaceCall GetSsmSupportInterface;
        public SetMeasurementUnitsCall SetMeasurementUnits;
    }

    // scan tool hardware support
    public delegate void UpdateDownloadProgressCallback(int progressValue, string text, string filename);
    public delegate int VersionInfoGetComponentCountCall();
    /// <summary>
    /// The caller supplies a StringBuilder and passes its size in length, and the engine writes the
    /// text into that buffer. The marshaller sizes the native buffer from the StringBuilder's
    /// capacity, so the capacity should be at least length. One delegate type serves both the name
    /// and the version slot of IEcStreamSupport.
    /// </summary>
    public delegate void VersionInfoGetComponentStringCall(int index, StringBuilder text, int length);
    public delegate SsmFirmwareDownloadFlags GetSSMFirmwareStatusCall();
    /// <summary>
    /// The bridge supplies the progress callback, which receives a progress value, a text and a
    /// file name. The uint result is returned unchanged to the caller.
    /// </summary>
    public delegate uint DoSoftwareUpdateCall(UpdateDownloadProgressCallback callback, string firmwareFolder, int mode);

    [StructLayout(LayoutKind.Sequential)]
    public struct IEcStreamSupport
    {
        public VersionInfoGetComponentCountCall VersionInfoGetComponentCount;
        public VersionInfoGetComponentStringCall VersionInfoGetComponentName;
        public VersionInfoGetComponentStringCall VersionInfoGetComponentVersion;
        public GetSSMFirmwareStatusCall GetSSMFirmwareStatus;
        public DoSoftwareUpdateCall DoSoftwareUpdate;
    }

    // engine -> bridge
    public delegate void PrintLineCommandCallback(string value);
    public delegate void RequestDisplayModeCallback(int displayMode);
    public delegate void RequestPidListchangeCallback();
    public delegate void CommandCallback(int command);
    public delegate void InterruptUserInterfaceCallback();
    public delegate void LostConnectionCallback();
    public delegate void EnteringStateMachineCallback(string stateMachineName);
    public delegate void LeavingStateMachineCallback(string stateMachineName);
    public delegate void SetBenCallback(string ben, string alternateBen);
    public delegate void AutoIDMenuCallback();
    public delegate void SetupGUIControlsCallback(CheckKeyGUIControls guiControls);
    public delegate int GetGUIResponseCallback();
    public delegate void LEDCommandCallback(byte ledIndex, byte state);
    public delegate void CreateMenuCallback(int menuId, string menuTitle, string instruction);
    public delegate int AddOptionToMenuCallback(string optionDescription, string vinString, int id, bool hasChildren);
    public delegate int ShowMenuCallback(SenderType senderType, bool showCloseButton);
    public delegate void DestroyMenuCallback();
    public delegate void AddDataToVINSummaryCallback(string vinLabels, string make);
    public delegate int ShowVINSummaryCallback(int summaryType);
    public delegate void AddDataToVINSummaryItemCallback(string question, string answer, string vinLetters, string vinInfo);
    public delegate void RemoveDataFromVINSummaryItemCallback();
    /// <summary>
    /// Column and row are bytes, so a position ranges from 0 to 255. The write-string call below
    /// uses the same ranges.
    /// </summary>
    public delegate int LCDWriteByteCallback(byte value, byte col, byte row);
    public delegate void LCDWriteStringCallback(string value, byte col, byte row);
    public delegate int LCDCommandCallback(byte command);
    public delegate MessageResult ShowMessageCallback(MessageStruct message);
    public delegate void StartTaskCallback(TaskStruct task);
    public delegate void UpdateBusyNotificationCallback(string supplementalInformation);
    public delegate void UpdateProgressCallback(int percentComplete, string supplementalInformation);
    public delegate void EndTaskCallback();
    public delegate void CreateCodeListCallback(string codeListTitle, bool showContinueButton);
    public delegate void AddCodeToCodeListCallback(int codeId, string codeNumber);
    public delegate void AddAttributeToCodeCallback(int codeId, CodeAttributeType codeListAttributeType, string attributeValue);
    public delegate int ShowCodeListCallback(bool waitForResponse);
    public delegate void DestroyCodeListCallback();
    /// <summary>
    /// Receives a raw pointer plus a size instead of a typed array. The handler must read or write
    /// the memory itself through Marshal, because the signature declares no element type.
    /// </summary>
    public delegate int GetSelectedManualCodesCallback(IntPtr selectedCodesArray, int size);
    public delegate void InterruptASSMKTaskCallback();
    /// <summary>
    /// Each start hands the bridge two engine callbacks of the same delegate type: one to stop PID
    /// reading and one to ask for the PID list to be customised.
    /// </summary>
    public delegate void StartUpdatingPids(int numberOfPids, int numberOfAlwaysRetrievedPids, bool pidListWasAltered,
        bool firstTime, InterruptASSMKTaskCallback stopReadingPids, InterruptASSMKTaskCallback customisePidList);
    /// <summary>
    /// Numeric PIDs arrive both as the converted value and as the raw int, with decimalPlaces given
    /// for display. Text PIDs come through UpdatePidStringCallback instead, which carries an option
    /// list and the index of the chosen option.
    /// </summary>
    public delegate void UpdatePidValueCallback(int pidId, string name, UnitType units, double convertedValue, int rawValue,
        short decimalPlaces, bool alwaysRetrieved, bool suppressGraphing);
    public delegate void UpdatePidStringCallback(int pidId, string name, UnitType units, string value, string listOfOptions,
        int optionIndex, bool alwaysRetrieved, bool suppressGraphing);
    public delegate void UpdatePidValueMssingCallback(int pidId, string name);
    public delegate void EndUpdatingPidsCallback();
    public delegate int GetDTCStatusCodeCallback(string title, string instruction);
    public delegate void CreateDTCStatusDetailsCallback(string dtcText, string dtcDescription);
    public delegate void UpdateDTCStatusDetailsCallback(int dtcStatusType, int dtcStatusState);
    public delegate int ShowDTCStatusDetailsCallback();
    public delegate void DestroyDTCStatusDetailsCallback();
    public delegate void ShowDTCNotFoundMessageCallback();
    public delegate void ShowDTCErrorMessageCallback(string dtcErrorMessage);
    public delegate void MultiSelectInterruptCallback(bool[] selections, int count);
    public delegate void CreateCustomPidListCallback();
    public delegate void AddPidToCustomPidListCallback(int index, string name, bool selected, bool notUsed);
    /// <summary>
    /// The engine passes a callback through which the bridge reports the changed selection of the
    /// custom PID list.
    /// </summary>
    public delegate void ShowCustomPidListCallback(MultiSelectInterruptCallback changeCustomPidList);
    public delegate void DestroyCustomPidListCallback();
    /// <summary>
    /// Here the engine asks the bridge which unit to use for a measurement, while
    /// SetMeasurementUnits in IAssmk sets the units in the other direction.
    /// </summary>
    public delegate UnitType GetMeasurementUnitsCallback(MeasurementType measurementType);

    /// <summary>
    /// The fields must match the native event table slot for slot. StartTaskCallback and
    /// EndTaskCallback each fill two slots, one for busy notification and one for progress, so
    /// their handlers must tell the two uses apart by the slot they were assigned to.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IAssmkEventSink
    {
        public PrintLineCommandCallback PrintLineCommand;
        public RequestDisplayModeCallback RequestDisplayMode;
        public RequestPidListchangeCallback RequestPidListchange;
        public CommandCallback Command;
        public InterruptUserInterfaceCallback InterruptUserInterface;
        public LostConnectionCallback LostConnection;
        public EnteringStateMachineCallback EnteringStateMachine;
        public LeavingStateMachineCallback LeavingStateMachine;
        public SetBenCallback SetBen;
        public AutoIDMenuCallback AutoIDMenu;
        public SetupGUIControlsCallback SetupGUIControls;
        public GetGUIResponseCallback GetGUIResponse;
        public LEDCommandCallback LEDCommand;
        public CreateMenuCallback CreateMenu;
        public AddOptionToMenuCallback AddOptionToMenu;
        public ShowMenuCallback ShowMenu;
        public DestroyMenuCallback DestroyMenu;
        public AddDataToVINSummaryCallback AddDataToVINSummary;
        public ShowVINSummaryCallback ShowVINSummary;
        public AddDataToVINSummaryItemCallback AddDataToVINSummaryItem;
        public RemoveDataFromVINSummaryItemCallback RemoveDataFromVINSummaryItem;
        public LCDWriteByteCallback LCDWriteByte;
        public LCDWriteStringCallback LCDWriteString;
        public LCDCommandCallback LCDCommand;
        public ShowMessageCallback ShowMessage;
        public StartTaskCallback StartBusyNotification;
        public UpdateBusyNotificationCallback UpdateBusyNotification;
        public EndTaskCallback EndBusyNotification;
        public StartTaskCallback StartProgress;
        public UpdateProgressCallback UpdateProgress;
        public EndTaskCallback EndProgress;
        public CreateCodeListCallback CreateCodeList;
        public AddCodeToCodeListCallback AddCodeToCodeList;
        public AddAttributeToCodeCallback AddAttributeToCode;
        public ShowCodeListCallback ShowCodeList;
        public DestroyCodeListCallback DestroyCodeList;
        public GetSelectedManualCodesCallback GetSelectedManualCodes;
        public StartUpdatingPids StartUpdatingPids;
        public UpdatePidValueCallback UpdatePidValue;
        public UpdatePidStringCallback UpdatePidString;
        public UpdatePidValueMssingCallback UpdatePidValueMissing;
        public EndUpdatingPidsCallback EndUpdatingPids;
        public GetDTCStatusCodeCallback GetDTCStatusCode;
        public CreateDTCStatusDetailsCallback CreateDTCStatusDetails;
        public UpdateDTCStatusDetailsCallback UpdateDTCStatusDetails;
        public ShowDTCStatusDetailsCallback ShowDTCStatusDetails;
        public DestroyDTCStatusDetailsCallback DestroyDTCStatusDetails;
        public ShowDTCNotFoundMessageCallback ShowDTCNotFoundMessage;
        public ShowDTCErrorMessageCallback ShowDTCErrorMessage;
        public CreateCustomPidListCallback CreateCustomPidList;
        public AddPidToCustomPidListCallback AddPidToCustomPidList;
        public ShowCustomPidListCallback ShowCustomPidList;
        public DestroyCustomPidListCallback DestroyCustomPidList;
        public GetMeasurementUnitsCallback GetMeasurementUnits;
    }

    // troubleshooter
    public delegate int TSpresentCall();
    public delegate void SendBENCall(string benNum);
    public delegate void SendALTBENCall(string benNum);
    public delegate void SendENGCall(string engStr);
    public delegate void SendVEHCall(string vehStr);
    public delegate void SendHeaderCall(string header);
    public delegate void SendYearCall(string yearStr);
    /// <summary>
    /// Gives the bridge the troubleshooter command table, through which it refreshes and reads PIDs
    /// and runs functional tests.
    /// </summary>
    public delegate void LaunchTSCall(IAssmkTroubleshooterCommand commandInterface);
    public delegate int IsBENsupportedCall();
    public delegate void FuncTstExitCall();
    public delegate void CommStatusCall(byte commState);
    public delegate void ExitWithErrorCall(string description);

    /// <summary>
    /// Slots such as TSpresent and IsBENsupported return a 32-bit int rather than a bool, so any
    /// yes or no answer travels as a number.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IAssmkTroubleshooterEventSink
    {
        public TSpresentCall TSpresent;
        public SendBENCall SendBEN;
        public SendALTBENCall SendALTBEN;
        public SendENGCall SendENG;
        public SendVEHCall SendVEH;
        public SendHeaderCall SendHeader;
        public SendYearCall SendYear;
        public LaunchTSCall LaunchTS;
        public IsBENsupportedCall IsBENsupported;
        public FuncTstExitCall FuncTstExit;
        public CommStatusCall CommStatus;
        public ExitWithErrorCall ExitWithError;
    }

    public delegate void RefreshPidValuesCall(int sdlNumber, bool saveRefreshForLast);
    /// <summary>
    /// Returns a native pointer instead of a string, so the caller must convert it itself. The
    /// signature does not say who frees the memory. GetCodes and GetValidPidNames below return
    /// pointers in the same way, and GetValidPidNames takes the same sdlNumber used here and by
    /// RefreshPidValues.
    /// </summary>
    public delegate IntPtr GetPidValueCall(int sdlNumber, string pidName);
    public delegate void ShutdownTSCall(int mode);
    public delegate int ExecuteFunctionalTestCall(int functionalTestNumber);
    public delegate int IsFunctionalTestSupportedCall(int functionalTestNumber);
    public delegate IntPtr GetCodesCall();
    public delegate IntPtr GetValidPidNamesCall(int sdlNumber);

    /// <summary>
    /// The bridge receives this table through LaunchTS. Each int result is handed back exactly as
    /// the engine returns it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IAssmkTroubleshooterCommand
    {
        public RefreshPidValuesCall RefreshPidValues;
        public GetPidValueCall GetPidValue;
        public ShutdownTSCall ShutdownTS;
        public ExecuteFunctionalTestCall ExecuteFunctionalTest;
        public IsFunctionalTestSupportedCall IsFunctionalTestSupported;
        public GetCodesCall GetCodes;
        public GetValidPidNamesCall GetValidPidNames;
    }
}
