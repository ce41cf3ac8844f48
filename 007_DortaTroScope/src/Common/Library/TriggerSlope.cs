/*
 * Holds a trigger slope, Up or Down, as a mutable wrapper. It serializes to one XML attribute
 * named V with the short tokens U and D, and it is compared, hashed and ordered only by that enum
 * value.
 */
using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class TriggerSlope : IComparable<TriggerSlope>
    {
        public enum SlopeType
        {
            [XmlEnum("U")]
            Up = 0,
            [XmlEnum("D")]
            Down,
        }
        private SlopeType slope;

        /// <summary>
        /// Up is the default here, both for plain construction and when XmlSerializer builds an
        /// instance before setting Value.
        /// </summary>
        public TriggerSlope()
        {
            slope = SlopeType.Up;
        }

        public TriggerSlope(SlopeType slope)
        {
            this.slope = slope;
        }

        public TriggerSlope(TriggerSlope slope)
        {
            this.slope = slope.slope;
        }

        /// <summary>
        /// Flips the slope, and any value other than Up becomes Up.
        /// </summary>
        public void Switch()
        {
            if (slope == SlopeType.Up)
                slope = SlopeType.Down;
            else
                slope = SlopeType.Up;
        }

        [XmlAttribute("V")]
        public SlopeType Value
        {
            get { return slope; }
            set { slope = value; }
        }

        #region "overrides"

        public override string ToString()
        {
            return slope.ToString();
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            TriggerSlope other = obj as TriggerSlope;

            if (other != null)
            {
                result = (this.slope.Equals(other.slope));
            }

            return result;
        }

        public override int GetHashCode()
        {
            return slope.GetHashCode();
        }

        #endregion


        #region "IComparable<TriggerSlope>"

        /// <summary>
        /// Up (0) sorts before Down (1); obj must be non-null.
        /// </summary>
        public int CompareTo(TriggerSlope obj)
        {
            return this.slope.CompareTo(obj.slope);
        }

        #endregion

    };
}
