// Stand-in for the native scan engine (ActionSelectionSMK.dll, which drives the scan tool). It fills
// the same IAssmk / IEcStreamSupport structures and, on Run, calls the scanner's event sink from a
// thread of its own with what its database file (ActionSelectionSMK.xml, beside this assembly)
// describes: the vehicle menus and their options, then the system menus whose options show a
// message, a code list with its status details, or a stream of PID values. The scan tool's firmware
// versions are the ones the database file lists.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Scanner;

namespace ActionSelectionSMK
{
    /// <summary>
    /// The engine's one entry point, as the native library exports it.
    /// </summary>
    public static class Engine
    {
        public const string DatabaseFileName = "ActionSelectionSMK.xml";

        public static void GetAssmkInterface(out IAssmk assmkInterface)
        {
            string folder = Path.GetDirectoryName(typeof(Engine).Assembly.Location);
            assmkInterface = new EngineInstance(Path.Combine(folder, DatabaseFileName)).Interface;
        }
    }

    /// <summary>
    /// One engine: its database, the scanner's sinks, and the session Run starts.
    /// </summary>
    internal class EngineInstance
    {
        private const int LoadSuccess = 0;
        private const int LoadFailed = 1;

        private readonly XmlDocument database = new XmlDocument();
        private readonly IAssmk assmk;
        private readonly IEcStreamSupport ecStreamSupport;
        private readonly UnitType[] measurementUnits = { UnitType.Celsius, UnitType.KPH, UnitType.Kpa, UnitType.Kpa };
        private IAssmkEventSink eventSink;
        private IAssmkTroubleshooterEventSink troubleshooterEventSink;
        private XmlElement loadedDatabase;
        private Session session;

        public EngineInstance(string databasePath)
        {
            database.XmlResolver = null;
            database.Load(databasePath);

            assmk.LoadDatabase = LoadDatabase;
            assmk.Run = Run;
            assmk.Shutdown = Shutdown;
            assmk.SetEventSink = SetEventSink;
            assmk.SetKeyPress = SetKeyPress;
            assmk.SetTroubleshooterEventSink = SetTroubleshooterEventSink;
            assmk.GetSsmSupportInterface = GetSsmSupportInterface;
            assmk.SetMeasurementUnits = SetMeasurementUnits;

            ecStreamSupport.VersionInfoGetComponentCount = VersionInfoGetComponentCount;
            ecStreamSupport.VersionInfoGetComponentName = VersionInfoGetComponentName;
            ecStreamSupport.VersionInfoGetComponentVersion = VersionInfoGetComponentVersion;
            ecStreamSupport.GetSSMFirmwareStatus = GetSSMFirmwareStatus;
            ecStreamSupport.DoSoftwareUpdate = DoSoftwareUpdate;
        }

        public IAssmk Interface
        {
            get { return assmk; }
        }

        internal IAssmkEventSink EventSink
        {
            get { return eventSink; }
        }

        /// <summary>
        /// The units a measurement is reported in: as the scanner's settings say, else as last set.
        /// </summary>
        internal UnitType UnitsFor(MeasurementType measurementType)
        {
            if (eventSink.GetMeasurementUnits != null)
            {
                return eventSink.GetMeasurementUnits(measurementType);
            }
            return measurementUnits[(int)measurementType];
        }

        #region IAssmk

        /// <summary>
        /// Loads the part of the database for the given database file (by file name): the file
        /// must exist and the database must describe it.
        /// </summary>
        private int LoadDatabase(string binFileName)
        {
            loadedDatabase = null;
            if (!File.Exists(binFileName))
            {
                return LoadFailed;
            }
            string fileName = Path.GetFileName(binFileName);
            foreach (XmlElement candidate in database.DocumentElement.SelectNodes("database"))
            {
                if (string.Equals(candidate.GetAttribute("file"), fileName, StringComparison.OrdinalIgnoreCase))
                {
                    loadedDatabase = candidate;
                    return LoadSuccess;
                }
            }
            return LoadFailed;
        }

        private void Run()
        {
            if (loadedDatabase == null)
            {
                return;
            }
            session = new Session(this, loadedDatabase);
            session.Start();
        }

        private void Shutdown(int mode)
        {
            if (session != null)
            {
                session.Cancel();
                session = null;
            }
        }

        private void SetEventSink(IAssmkEventSink sink)
        {
            eventSink = sink;
        }

        private void SetKeyPress(byte key)
        {
            // The database has no legacy (LCD) screens, so there is nothing a key would answer.
        }

        private void SetTroubleshooterEventSink(IAssmkTroubleshooterEventSink sink)
        {
            troubleshooterEventSink = sink;
        }

        private void GetSsmSupportInterface(out IEcStreamSupport support)
        {
            support = ecStreamSupport;
        }

        private void SetMeasurementUnits(MeasurementType measurementType, UnitType unitType)
        {
            measurementUnits[(int)measurementType] = unitType;
        }

        #endregion

        #region IEcStreamSupport: the scan tool's firmware, as the database lists it

        private XmlNodeList FirmwareComponents
        {
            get { return database.DocumentElement.SelectNodes("firmware/component"); }
        }

        private int VersionInfoGetComponentCount()
        {
            return FirmwareComponents.Count;
        }

        private void VersionInfoGetComponentName(int index, StringBuilder text, int length)
        {
            CopyString(((XmlElement)FirmwareComponents[index]).GetAttribute("name"), text, length);
        }

        private void VersionInfoGetComponentVersion(int index, StringBuilder text, int length)
        {
            CopyString(((XmlElement)FirmwareComponents[index]).GetAttribute("version"), text, length);
        }

        private static void CopyString(string value, StringBuilder text, int length)
        {
            text.Length = 0;
            text.Append(value.Length < length ? value : value.Substring(0, length - 1));
        }

        private SsmFirmwareDownloadFlags GetSSMFirmwareStatus()
        {
            XmlElement firmware = (XmlElement)database.DocumentElement.SelectSingleNode("firmware");
            return firmware != null && firmware.GetAttribute("downloaded") == "false"
                ? SsmFirmwareDownloadFlags.FirmwareNotDowloaded
                : SsmFirmwareDownloadFlags.FirmwareDownloaded;
        }

        /// <summary>
        /// Sends the firmware files of the folder to the scan tool (reporting each), which keeps
        /// the versions listed in the database. 0 is success.
        /// </summary>
        private uint DoSoftwareUpdate(UpdateDownloadProgressCallback callback, string firmwareFolder, int mode)
        {
            string[] files = Directory.Exists(firmwareFolder) ? Directory.GetFiles(firmwareFolder) : new string[0];
            for (int i = 0; i < files.Length; i++)
            {
                callback(i * 100 / files.Length, mode == 2 ? "Restoring" : "Downloading", Path.GetFileName(files[i]));
                System.Threading.Thread.Sleep(200);
            }
            callback(100, "Complete", string.Empty);
            return 0;
        }

        #endregion
    }
}
