/*
 * Event data carrying a minimum and a maximum manual threshold, set once in the constructor and
 * exposed read-only.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    public class ManualThresholdEventArgs : EventArgs
    {
        #region ATTRIBUTES
        private ThresholdValue thresholdValueMin;
        private ThresholdValue thresholdValueMax;
        #endregion

        #region CONSTRUCTORS
        public ManualThresholdEventArgs(ThresholdValue min, ThresholdValue max)
        {
            // The references are stored as passed, so the ThresholdValue objects, whose Value is
            // settable, stay shared with whoever raised the event.
            thresholdValueMin = min;
            thresholdValueMax = max;
        }
        #endregion

        #region PUBLIC PROPERTIES

        public ThresholdValue Min
        {
            get { return thresholdValueMin; }
        }

        public ThresholdValue Max
        {
            get { return thresholdValueMax; }
        }

        #endregion
    }
}
