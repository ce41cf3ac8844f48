using System;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation
{
    class PercentageVScrollBar : VScrollBar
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
                double currentScrollBarValue = 0;

                // if out of range, then let's adjust
                if (this.Value <= actualMaximum)
                {
                    // The top of the bar is full scale and the result is absolute. Example:
                    // actualMaximum 50, Value 10, fullScaleValue 100 gives 80.
                    currentScrollBarValue = ((actualMaximum - this.Value) * (fullScaleValue / actualMaximum));

                    if (previousValue > this.Value)
                    {
                        // Value fell, meaning the thumb moved up, so this is reported as an
                        // increment.
                        actionType = Type.Increment;
                    }
                    else if (previousValue < this.Value)
                    {
                        actionType = Type.Decrement;
                    }
                    else
                    {
                        actionType = Type.None;
                    }
                }
                else
                {
                    // The read returns 0 and ActionType keeps its earlier value.
                    this.Value = actualMaximum;
                }

                previousValue = this.Value;

                return currentScrollBarValue;
            }
            set
            {
                if (fullScaleValue != 0)
                {
                    // Example: 25 of 100 with actualMaximum 50 gives 50 - 12 = 38. The truncation
                    // happens before the subtraction.
                    int setValue = actualMaximum - (int)(actualMaximum * (value / fullScaleValue)); 

                    // Clamped to the control's Minimum and Maximum, not to actualMaximum.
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

        public PercentageVScrollBar()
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
                // Example: 100 / 50 gives 2. The result is 0 when Maximum is 0.
                incrementValue = fullScaleValue / this.Maximum;
            }
            
            return incrementValue;
        }
        #endregion
    }
}
