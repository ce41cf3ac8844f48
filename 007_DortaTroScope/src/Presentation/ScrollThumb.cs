using System.Linq;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// This will dictate the settings for the scroll thumb to be used
    /// on the custom scroll bar class
    /// </summary>
    public class ScrollThumb
    {
        #region Private Members
        /// <summary>
        /// This stores the current length for the thumb and is reducted from the 
        /// actual bar length itself
        /// </summary>
        decimal length;

        /// <summary>
        /// This stores the current position for the thumb base on its current percentage
        /// in the position*offset calculation
        /// </summary>
        decimal position;

        /// <summary>
        /// This stores the previous position for the thumb in order to determine
        /// whether or not it has changed prior to an event handler firing
        /// </summary>
        decimal lastPosition;

        /// <summary>
        /// This stores the starting point for where the actual scrollbar begins
        /// in relation to the current scroll box position.  This is used to collect
        /// the total thumb position on the bar itself
        /// </summary>
        decimal offset;
        #endregion
        #region Properties
        
        /// <summary>
        /// This stores the current position for the thumb base on its current percentage
        /// in the position*offset calculation
        /// </summary>
        public decimal Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// This stores the current length for the thumb and is reducted from the 
        /// actual bar length itself
        /// </summary>
        public decimal Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        /// <summary>
        /// This stores the starting point for where the actual scrollbar begins
        /// in relation to the current scroll box position.  This is used to collect
        /// the total thumb position on the bar itself
        /// </summary>
        public decimal Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        /// <summary>
        /// This stores the previous position for the thumb in order to determine
        /// whether or not it has changed prior to an event handler firing
        /// </summary>
        public decimal LastPosition
        {
            get
            {
                return lastPosition;
            }
            set
            {
                lastPosition = value;
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// This function will set the new thumb position based
        /// upon a percentage change from the current position
        /// </summary>
        /// <param name="value">decimal</param>
        public void SetPositionByPercent(decimal value)
        {
            // LastPosition is saved before the overwrite so that change checks can compare the old
            // and new positions.
            LastPosition = Position;

            // Example: value 0.25, Length 200, Offset 10 gives 60. The value is not clamped, so
            // values outside 0–1 land off the bar.
            Position = (value * Length) + Offset;
        }

        /// <summary>
        /// Overloaded function that will set the new thumb position based
        /// upon a percentage change from the current position
        /// </summary>
        /// <param name="value">decimal</param>
        /// <param name="offset">decimal</param>
        /// <param name="length">decimal</param>
        /// <returns>decimal</returns>
        public static decimal PositionFromPercent( decimal value, decimal offset, decimal length )
        {
            // This does the same arithmetic as SetPositionByPercent but has no side effects on any
            // instance. Example: 0.5 * 100 + 4 = 54.
            return (value * length) + offset;
        }
        #endregion
    }
}
