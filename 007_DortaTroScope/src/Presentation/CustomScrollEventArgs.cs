using System;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// This will dictate the types of settings for 
    /// a custom scrollbar event args
    /// </summary>
    public class CustomScrollEventArgs : EventArgs
    {
        #region Private Variables
        /// <summary>
        /// The two flags below let a handler tell a real 0 apart from a value that was never
        /// supplied.
        /// </summary>
        decimal newValue = 0.0m;

        decimal oldValue = 0.0m;

        ScrollEventType type = ScrollEventType.First;

        bool newValueSet = false;

        bool oldValueSet = false;

        ScrollOrientation scrollOrientation;
        #endregion

        #region Properties
        /// <summary>
        /// This determines whether or not the new value has been set
        /// prior to a move
        /// </summary>
        public bool NewValueSet
        {
            get
            {
                return newValueSet;
            }
        }

        /// <summary>
        /// This determines whether or not the old value has been set
        /// prior to a move
        /// </summary>
        public bool OldValueSet
        {
            get
            {
                return oldValueSet;
            }
        }

        /// <summary>
        /// This stores the new value for the scrollbar
        /// </summary>
        public decimal NewValue
        {
            get
            {
                return newValue;
            }
        }

        /// <summary>
        /// This stores the old value for the scrollbar
        /// </summary>
        public decimal OldValue
        {
            get
            {
                return oldValue;
            }
        }

        /// <summary>
        /// This store the orientation of the scrollbar
        /// </summary>
        public ScrollOrientation ScrollOrientation
        {
            get
            {
                return scrollOrientation;
            }
        }

        /// <summary>
        /// This states the type of scroll event that occured
        /// </summary>
        public ScrollEventType Type
        {
            get
            {
                return type;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the new value is recorded, so OldValueSet stays false and OldValue reads 0.
        /// ScrollOrientation keeps its default, HorizontalScroll, because that enum's zero member
        /// is HorizontalScroll.
        /// </summary>
        public CustomScrollEventArgs( ScrollEventType type, decimal newValue )
        {
            this.type = type;

            this.newValueSet = true;

            this.newValue = newValue;
        }

        /// <summary>
        /// Both values are flagged as set. Orientation is left at its default of HorizontalScroll.
        /// </summary>
        public CustomScrollEventArgs( ScrollEventType type, decimal oldValue, decimal newValue )
        {
            this.type = type;

            this.oldValueSet = true;
            this.oldValue = oldValue;

            this.newValueSet = true;
            this.newValue = newValue;
        }

        /// <summary>
        /// OldValueSet stays false, so handlers should check it before trusting OldValue.
        /// </summary>
        public CustomScrollEventArgs( ScrollEventType type, decimal newValue, ScrollOrientation scroll )
        {
            this.type = type;

            this.newValueSet = true;
            this.newValue = newValue;

            this.scrollOrientation = scroll;
        }

        /// <summary>
        /// This is the only overload that fills every field, so both flags end up true.
        /// </summary>
        public CustomScrollEventArgs( ScrollEventType type, decimal oldValue, decimal newValue, ScrollOrientation scroll )
        {
            this.type = type;

            this.oldValueSet = true;
            this.oldValue = oldValue;

            this.newValueSet = true;
            this.newValue = newValue;

            this.scrollOrientation = scroll;
        }
        #endregion
    }
}
