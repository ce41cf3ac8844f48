/*
 * Wraps a two-state trigger mode, Auto or Normal, in a mutable class. It serializes to XML as a
 * single attribute, can be copied or toggled, and compares, hashes and orders by its enum value
 * alone.
 */
using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class TriggerMode : IComparable<TriggerMode>
    {
        public enum TriggerModeType
        {
            [XmlEnum("Auto")]
            Auto = 0,
            [XmlEnum("Normal")]
            Normal,
        }
        /// <summary>
        /// The parameterless constructor sets this to Auto, and XmlSerializer uses that constructor
        /// before it assigns Value.
        /// </summary>
        private TriggerModeType mode;

        public TriggerMode() 
        {
            mode = TriggerModeType.Auto;
        }

        public TriggerMode(TriggerModeType mode)
        {
            this.mode = mode;
        }

        public TriggerMode(TriggerMode mode)
        {
            this.mode = mode.mode;
        }

        /// <summary>
        /// Toggles between the two states, and any value other than Auto becomes Auto.
        /// </summary>
        public void Switch()
        {
            if (mode == TriggerModeType.Auto)
                mode = TriggerModeType.Normal;
            else
                mode = TriggerModeType.Auto;
        }

        [XmlAttribute("V")]
        public TriggerModeType Value
        {
            get { return mode; }
            set { mode = value; }
        }

        #region "overrides"

        public override string ToString()
        {
            return mode.ToString();
        }

        /// <summary>
        /// Returns false for null or for any other type, and otherwise matches on mode alone, in
        /// step with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            TriggerMode other = obj as TriggerMode;

            if (other != null)
            {
                result = (this.mode.Equals(other.mode));
            }

            return result;
        }

        public override int GetHashCode()
        {
            return mode.GetHashCode();
        }

        #endregion


        #region "IComparable<TriggerMode>"

        /// <summary>
        /// Orders by the underlying enum number, so Auto (0) sorts before Normal (1); obj must be
        /// non-null.
        /// </summary>
        public int CompareTo(TriggerMode obj)
        {
            return this.mode.CompareTo(obj.mode);
        }

        #endregion

    };
}
