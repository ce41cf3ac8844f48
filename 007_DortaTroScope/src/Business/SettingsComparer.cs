/*
 * Gives each known meter setting name a fixed rank so that a sorted collection handles them in one
 * order. The order is: view, channel count, trace 1 to 4 settings with probe before scale, then
 * sweep rate and trigger source, delay, level, slope and mode. Names are matched after
 * upper-casing but without trimming, and any other name gets the UNRECOGNIZEDSETTING rank. Compare
 * orders two names purely by these ranks.
 */
using System;
using System.Collections.Generic;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
    internal class SettingsComparer : IComparer<string>
    {
        internal const string VIEW = "VIEW";
        internal const string NUMBEROFCHANNELS = "NUMBEROFCHANNELS";
        internal const string SWEEPRATE = "SWEEPRATE";
        internal const string TRIGGERSOURCE = "TRIGGERSOURCE";
        internal const string TRIGGERDELAY = "TRIGGERDELAY";
        internal const string TRIGGERLEVEL = "TRIGGERLEVEL";
        internal const string TRIGGERSLOPE = "TRIGGERSLOPE";
        internal const string TRIGGERMODE = "TRIGGERMODE";
        internal const string TRACE1PROBE = "TRACE1PROBE";
        internal const string TRACE1COUPLING = "TRACE1COUPLING";
        internal const string TRACE1SCALE = "TRACE1SCALE";
        internal const string TRACE1PEAKDETECT = "TRACE1PEAKDETECT";
        internal const string TRACE1FILTER = "TRACE1FILTER";
        internal const string TRACE1POSITION = "TRACE1POSITION";
        internal const string TRACE1INVERT = "TRACE1INVERT";
        internal const string TRACE1THRESHOLDSLOPE = "TRACE1THRESHOLDSLOPE";
        internal const string TRACE1THRESHOLDVALUE = "TRACE1THRESHOLDVALUE";
        internal const string TRACE2PROBE = "TRACE2PROBE";
        internal const string TRACE2COUPLING = "TRACE2COUPLING";
        internal const string TRACE2SCALE = "TRACE2SCALE";
        internal const string TRACE2PEAKDETECT = "TRACE2PEAKDETECT";
        internal const string TRACE2FILTER = "TRACE2FILTER";
        internal const string TRACE2POSITION = "TRACE2POSITION";
        internal const string TRACE2INVERT = "TRACE2INVERT";
        internal const string TRACE3PROBE = "TRACE3PROBE";
        internal const string TRACE3COUPLING = "TRACE3COUPLING";
        internal const string TRACE3SCALE = "TRACE3SCALE";
        internal const string TRACE3PEAKDETECT = "TRACE3PEAKDETECT";
        internal const string TRACE3FILTER = "TRACE3FILTER";
        internal const string TRACE3POSITION = "TRACE3POSITION";
        internal const string TRACE3INVERT = "TRACE3INVERT";
        internal const string TRACE4PROBE = "TRACE4PROBE";
        internal const string TRACE4COUPLING = "TRACE4COUPLING";
        internal const string TRACE4SCALE = "TRACE4SCALE";
        internal const string TRACE4PEAKDETECT = "TRACE4PEAKDETECT";
        internal const string TRACE4FILTER = "TRACE4FILTER";
        internal const string TRACE4POSITION = "TRACE4POSITION";
        internal const string TRACE4INVERT = "TRACE4INVERT";
       
        /// <summary>
        /// Every unknown name shares this rank, and Compare treats equal ranks as equal keys. So
        /// two different unknown names would collide in a SortedDictionary, and Apply drops them
        /// before inserting.
        /// </summary>
        internal const int UNRECOGNIZEDSETTING = 99999;

        /// <summary>
        /// Returns -1, 0 or 1 from the two ranks. Among known names each rank is distinct, so only
        /// unknown names tie.
        /// </summary>
        public int Compare(string settingName1, string settingName2)
        {
            int setting1Weight = GetMeterSettingWeighting(settingName1);
            int setting2Weight = GetMeterSettingWeighting(settingName2);

            int compareValue;

            if (setting1Weight == setting2Weight)
            {
                compareValue = 0;
            }
            else if (setting1Weight < setting2Weight)
            {
                compareValue = -1;
            }
            else
            {
                compareValue = 1;
            }

            return compareValue;
        }

        internal static int GetMeterSettingWeighting(string settingName)
        {
            // A null name throws here. Trace 3 and 4 threshold names have no entry and fall to the
            // default rank.
            switch (settingName.ToUpper())
            {
                // Ranks only need to increase in processing order; the gaps at 19, 20, 28 and 36
                // carry no meaning.
                case VIEW:
                    return 1;
                case NUMBEROFCHANNELS:
                    return 2;
                case TRACE1PROBE:
                    return 3;
                case TRACE1SCALE:
                    return 4;
                case TRACE1COUPLING:
                    return 5;
                case TRACE1PEAKDETECT:
                    return 6;
                case TRACE1FILTER:
                    return 7;
                case TRACE1POSITION:
                    return 8;
                case TRACE1INVERT:
                    return 9;
                case TRACE1THRESHOLDVALUE:
                    return 10;
                case TRACE1THRESHOLDSLOPE:
                    return 11;
                case TRACE2PROBE:
                    return 12;
                case TRACE2SCALE:
                    return 13;
                case TRACE2COUPLING:
                    return 14;
                case TRACE2PEAKDETECT:
                    return 15;
                case TRACE2FILTER:
                    return 16;
                case TRACE2POSITION:
                    return 17;
                case TRACE2INVERT:
                    return 18;

                case TRACE3PROBE:
                    return 21;
                case TRACE3SCALE:
                    return 22;
                case TRACE3COUPLING:
                    return 23;
                case TRACE3PEAKDETECT:
                    return 24;
                case TRACE3FILTER:
                    return 25;
                case TRACE3POSITION:
                    return 26;
                case TRACE3INVERT:
                    return 27;

                case TRACE4PROBE:
                    return 29;
                case TRACE4SCALE:
                    return 30;
                case TRACE4COUPLING:
                    return 31;
                case TRACE4PEAKDETECT:
                    return 32;
                case TRACE4FILTER:
                    return 33;
                case TRACE4POSITION:
                    return 34;
                case TRACE4INVERT:
                    return 35;
                // Sweep ranks above all trace settings and below the trigger settings, so the
                // trigger delay is checked against the sweep set from the same input.
                case SWEEPRATE:
                    return 37;
                case TRIGGERSOURCE:
                    return 38;
                case TRIGGERDELAY:
                    return 39;
                case TRIGGERLEVEL:
                    return 40;
                case TRIGGERSLOPE:
                    return 41;
                case TRIGGERMODE:
                    return 42;
                default:
                    return UNRECOGNIZEDSETTING;
            }
        }

    }
}
