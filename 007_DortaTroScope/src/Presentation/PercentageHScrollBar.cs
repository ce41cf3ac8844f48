using System;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation
{
    class PercentageHScrollBar : HScrollBar
    {
        public enum Type
        {
            Increment = 0,
            Decrement,
            None
        }

        #region Private Variables
        private double fullScaleValue;

        private int actualMaximum;

        private int previousValue = 0;

        private  Type actionType;
        #endregion

        #region Properties

        /// <summary>
        /// This will set and retrieve the full scale value
        /// </summary>
        public double FullScaleValue
        {
            get
            {
                return fullScaleValue;
            }
            set
            {
                fullScaleValue = value;
            }
        }

        /// <summary>
        /// This will retrieve and set the scroll bars current value based
        /// upon its percentage of the total distance
        /// </summary>
        public double CurrentValue
        {
            get
            {
                // CurrentValue reads the size of the move since the last read, not the absolute
                // position. It is always 0 or positive, and ActionType gives the direction.
                double currentScrollBarValue = 0;

                // if out of range, then let's adjust
                if (this.Value <= actualMaximum)
                {
                    // Go ahead and see if we lowered the percentage
                    if (previousValue > this.Value)
                    {
                        // Example: with fullScaleValue 100 and actualMaximum 50, moving from 30 to
                        // 20 returns 10 * 2 = 20 and sets Decrement. If actualMaximum is 0, the
                        // double division yields infinity or NaN.
                        currentScrollBarValue = ((previousValue - this.Value) * (fullScaleValue / actualMaximum));
                        actionType = Type.Decrement;
                    }
                    else if (previousValue < this.Value)
                    {
                        currentScrollBarValue = ((this.Value - previousValue) * (fullScaleValue / actualMaximum));
                        actionType = Type.Increment;
                    }
                    else
                    {
                        // There was no movement, so the result stays 0.
                        actionType = Type.None;
                    }
                                        
                }
                else
                {
                    // Setting Value here raises ValueChanged. ActionType keeps its earlier value
                    // and the read returns 0.
                    this.Value = actualMaximum;
                }

                // This becomes the baseline for the next read, so every read consumes the delta.
                previousValue = this.Value;

                return currentScrollBarValue;
            }
            set
            {
                // When fullScaleValue is 0 the set is ignored entirely, which avoids a division by
                // zero.
                if (fullScaleValue != 0)
                {
                    // Example: with actualMaximum 50, value 25 and fullScaleValue 100, the result
                    // is 12. The cast truncates toward zero.
                    int setValue = (int)(actualMaximum * (value / fullScaleValue));

                    // Clamping is against Minimum and Maximum, not actualMaximum, so a value above
                    // actualMaximum can still be stored. The getter clamps it back later.
                    if (setValue < this.Minimum)
                    {
                        this.Value = Minimum;
                    }
                    else if (setValue > this.Maximum)
                    {
                        this.Value = this.Maximum;
                    }
                    else
                    {
                        this.Value = setValue;
                    }

                    // Save the current value for quick compare 
                    previousValue = this.Value;
                }
            }
        }

        /// <summary>
        /// This will specify whether or not the current change was for an increment or a decrement
        /// </summary>
        public Type ActionType
        {
            get
            {
                return actionType;
            }
        }

        /// <summary>
        /// This will hold the actual maximum for the scrollbar
        /// </summary>
        public int ActualMaximum
        {
            get
            {
                return actualMaximum;
            }
            set
            {
                actualMaximum = value;
            }
        }
        #endregion

        #region Constructor
        public PercentageHScrollBar()
        {
        }
        #endregion

        #region Functions
        /// <summary>
        /// This will calculate the percentage increment value to make
        /// sure we only do exactly the right percentage
        /// </summary>
        /// <returns>double</returns>
        public double IncrementValue()
        {
            double incrementValue = 0;

            if (this.Maximum != 0)
            {
                // This divides by Maximum, not actualMaximum. Example: 100 / 50 = 2 per step. It
                // returns 0 when Maximum is 0.
                incrementValue = fullScaleValue / this.Maximum;
            }
            
            return incrementValue;
        }
        #endregion
    }
}
