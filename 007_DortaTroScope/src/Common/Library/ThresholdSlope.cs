using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Manual trigger threshold slope value
    /// </summary>
    [Serializable]
    public class ThresholdSlope : IComparable<ThresholdSlope>
    {
        #region ATTRIBUTES
        private ThresholdSlopeType slope;
        #endregion

        #region CONSTRUCTORS
        public enum ThresholdSlopeType
        {
            /// <summary>
            /// The XmlEnum names "U" and "D" are what is stored in saved XML. Renaming them breaks
            /// loading of existing settings.
            /// </summary>
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "U")]
			Up, 
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "D")]
			Down
        }

        /// <summary>
        /// Constructor to create threshold value object from default
        /// </summary>
        public ThresholdSlope()
        {
            // The default slope is Down, not the first enum member, Up.
            slope = ThresholdSlopeType.Down;
        }

        /// <summary>
        /// Constructor to create threshold value representing specified value
        /// </summary>
        /// <param name="slope">Slope around which to manual trigger</param>
        public ThresholdSlope(ThresholdSlopeType slope)
        {
            this.slope = slope;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="slope">Slope around which to manual trigger</param>
        public ThresholdSlope(ThresholdSlope slope)
        {
            // A null argument throws.
            this.slope = slope.slope;
        }

        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets the serializable slope enum value
        /// </summary>
        [XmlAttribute("V")]
        public ThresholdSlopeType Slope
        {
            get { return slope; }
            set { slope = value; }
        }
        #endregion

        #region INHERITED METHODS
        public override string ToString()
        {
            return slope.ToString();
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            ThresholdSlope other = obj as ThresholdSlope;
            if (other != null)
            {
                // Equality and hash follow the enum value alone, so equal slopes always hash
                // alike.
                result = this.slope.Equals(other.slope);
            }
            return result;
        }

        public override int GetHashCode()
        {
            return this.slope.GetHashCode();
        }

        public int CompareTo(ThresholdSlope obj)
        {
            // This uses enum order, so Up (0) sorts before Down (1). Reordering the enum changes
            // sort results. A null argument throws.
            return this.slope.CompareTo(obj.slope);
        }

        #endregion
    }
}
