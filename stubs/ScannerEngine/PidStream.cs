// Stand-in for the native scan engine: the stream of PID values of a "pids" entry of its database.
// Each PID swings between its minimum and maximum over its period (or steps through its options),
// sent frame by frame until the scanner stops the reading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace ActionSelectionSMK
{
    internal class PidStream
    {
        private readonly EngineInstance engine;
        private readonly Func<bool> cancelled;
        private readonly List<XmlElement> pids = new List<XmlElement>();
        private readonly bool[] selected;
        private readonly int interval;
        private readonly InterruptASSMKTaskCallback stopReading;
        private readonly InterruptASSMKTaskCallback customisePidList;
        private readonly MultiSelectInterruptCallback changeCustomPidList;
        private volatile bool stopRequested;
        private volatile bool customiseRequested;
        private volatile bool listAltered;

        public PidStream(EngineInstance engine, XmlElement pidsElement, Func<bool> cancelled)
        {
            this.engine = engine;
            this.cancelled = cancelled;
            foreach (XmlElement pid in pidsElement.SelectNodes("pid"))
            {
                pids.Add(pid);
            }
            selected = new bool[pids.Count];
            for (int i = 0; i < pids.Count; i++)
            {
                selected[i] = pids[i].GetAttribute("selected") != "false";
            }
            interval = Session.Milliseconds(pidsElement, "interval", 500);
            // Kept as fields: the scanner holds on to them while the stream runs.
            stopReading = delegate { stopRequested = true; };
            customisePidList = delegate { customiseRequested = true; };
            changeCustomPidList = ChangeCustomPidList;
        }

        private IAssmkEventSink Sink
        {
            get { return engine.EventSink; }
        }

        public void Run()
        {
            bool firstTime = true;
            long start = Environment.TickCount;
            while (!stopRequested && !cancelled())
            {
                if (customiseRequested)
                {
                    customiseRequested = false;
                    OfferCustomPidList();
                }

                int alwaysRetrieved = 0;
                int count = 0;
                for (int i = 0; i < pids.Count; i++)
                {
                    if (IsRead(i))
                    {
                        count++;
                        if (pids[i].GetAttribute("always-retrieved") == "true")
                        {
                            alwaysRetrieved++;
                        }
                    }
                }
                bool altered = listAltered;
                listAltered = false;
                Sink.StartUpdatingPids(count, alwaysRetrieved, altered, firstTime, stopReading, customisePidList);
                firstTime = false;

                double seconds = (Environment.TickCount - start) / 1000.0;
                for (int i = 0; i < pids.Count; i++)
                {
                    if (IsRead(i))
                    {
                        SendValue(i, pids[i], seconds);
                    }
                }
                Sink.EndUpdatingPids();
                Thread.Sleep(interval);
            }
        }

        private bool IsRead(int index)
        {
            return selected[index] || pids[index].GetAttribute("always-retrieved") == "true";
        }

        private void SendValue(int index, XmlElement pid, double seconds)
        {
            int pidId = Session.Milliseconds(pid, "id", index + 1);
            string name = pid.GetAttribute("name");
            bool alwaysRetrieved = pid.GetAttribute("always-retrieved") == "true";
            bool suppressGraphing = pid.GetAttribute("suppress-graphing") == "true";
            double period = Number(pid, "period", 10);
            double phase = 2 * Math.PI * seconds / Math.Max(period, 0.001);

            string options = pid.GetAttribute("options");
            if (options.Length > 0)
            {
                string[] optionList = options.Split(';');
                int optionIndex = (int)(seconds / Math.Max(period, 0.001)) % optionList.Length;
                Sink.UpdatePidString(pidId, name, UnitType.String, optionList[optionIndex], options, optionIndex,
                    alwaysRetrieved, suppressGraphing);
                return;
            }

            double minimum = Number(pid, "min", 0);
            double maximum = Number(pid, "max", 100);
            double value = minimum + (maximum - minimum) * (0.5 + 0.5 * Math.Sin(phase));
            UnitType units = UnitType.None;
            string measurement = pid.GetAttribute("measurement");
            if (measurement.Length > 0)
            {
                MeasurementType measurementType = Session.ParseEnum(measurement, MeasurementType.Temperature);
                units = engine.UnitsFor(measurementType);
                value = Convert(value, measurementType, units);
            }
            short decimals = (short)Session.Milliseconds(pid, "decimals", 0);
            Sink.UpdatePidValue(pidId, name, units, Math.Round(value, decimals), (int)value, decimals,
                alwaysRetrieved, suppressGraphing);
        }

        /// <summary>
        /// The database gives values in degrees Celsius, km/h and kPa.
        /// </summary>
        private static double Convert(double value, MeasurementType measurementType, UnitType units)
        {
            switch (units)
            {
                case UnitType.Fahrenheit:
                    return value * 9 / 5 + 32;
                case UnitType.Mph:
                    return value * 0.621371;
                case UnitType.InHg:
                    return value * 0.2953;
                case UnitType.Psi:
                    return value * 0.145038;
                default:
                    return value;
            }
        }

        private static double Number(XmlElement element, string attribute, double defaultValue)
        {
            double value;
            return double.TryParse(element.GetAttribute(attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                ? value : defaultValue;
        }

        /// <summary>
        /// Offers the PIDs that can be chosen (not those always read) for the user to choose from.
        /// </summary>
        private void OfferCustomPidList()
        {
            Sink.CreateCustomPidList();
            for (int i = 0; i < pids.Count; i++)
            {
                Sink.AddPidToCustomPidList(Session.Milliseconds(pids[i], "id", i + 1), pids[i].GetAttribute("name"), selected[i], false);
            }
            Sink.ShowCustomPidList(changeCustomPidList);
            Sink.DestroyCustomPidList();
        }

        private void ChangeCustomPidList(bool[] selections, int count)
        {
            for (int i = 0; i < count && i < selected.Length; i++)
            {
                selected[i] = selections[i];
            }
            listAltered = true;
        }
    }
}
