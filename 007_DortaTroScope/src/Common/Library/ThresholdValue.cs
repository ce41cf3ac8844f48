using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Manual trigger threshold value
    /// </summary>
    [Serializable]
    public class ThresholdValue
    {
        #region ATTRIBUTES
        private float value;
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor to create threshold value object from default
        /// </summary>
        public ThresholdValue()
        {
            // The default threshold is zero.
            value = 0;
        }

        /// <summary>
        /// Constructor to create threshold value representing specified value
        /// </summary>
        /// <param name="value">Value around which to manual trigger</param>
        public ThresholdValue(float value)
        {
            this.value = value;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="value">Value around which to manual trigger</param>
        public ThresholdValue(ThresholdValue value)
        {
            // A null argument throws.
            this.value = value.value;
        }

        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets the serializable value
        /// </summary>
        [XmlAttribute("V")]
        public float Value
        {
            get { return value; }
            set { this.value = value; }
        }
        #endregion

        #region INHERITED METHODS
        public override string ToString()
        {
            // The output uses the current culture, so the decimal separator can vary between
            // machines.
            return this.value.ToString();
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            ThresholdValue other = obj as ThresholdValue;
            if (other != null)
            {
                // Single.Equals treats NaN as equal to NaN, and otherwise compares exactly, with
                // no tolerance. Two thresholds that differ only by rounding are not equal.
                result = this.value.Equals(other.value);
            }
            return result;
        }

        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        #endregion
    }
}
