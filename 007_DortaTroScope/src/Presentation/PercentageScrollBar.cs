/*
 * Converts between the integer position of a CustomScrollbar, from zero to ActualMaximum, and a
 * double scale from zero to FullScaleValue. Each read or write of CurrentValue saves the position
 * in previousValue, and each in-range read sets ActionType, so ActionType describes the move found
 * by the latest read. A vertical bar is inverted and its getter gives an absolute value, while a
 * horizontal bar's getter gives only the size of the move since the last read or write.
 */
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation
{
    public class PercentageScrollBar : CustomScrollbar
    {
        #region Enumerations
        public enum ChangeType
        {
            Increment = 0,
            Decrement,
            None
        }
        #endregion

        #region Private Variables
        private double fullScaleValue;

        /// <summary>
        /// Position that stands for full travel; CurrentValue divides FullScaleValue by it, and it
        /// need not equal Maximum.
        /// </summary>
        private int actualMaximum;

        private int previousValue = 0;

        private ChangeType actionType = ChangeType.None;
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
                    if (this.Orientation == ScrollOrientation.VerticalScroll)
                    {
                        // Vertical bars count from the bottom: with ActualMaximum 100,
                        // FullScaleValue 10 and Value 25, the result is (100 - 25) * 0.1 = 7.5.
                        currentScrollBarValue = ((actualMaximum - this.Value) * (fullScaleValue / actualMaximum));

                        // A smaller position means the thumb moved up, which raises the vertical
                        // value, so it counts as Increment.
                        if (previousValue > this.Value)
                        {
                            actionType = ChangeType.Increment;
                        }
                        else if (previousValue < this.Value)
                        {
                            actionType = ChangeType.Decrement;
                        }
                        else
                        {
                            actionType = ChangeType.None;
                        }
                    }
                    else
                    {
                        // Go ahead and see if we lowered the percentage
                        if (previousValue > this.Value)
                        {
                            // Only the size of the move is returned, with its direction carried by
                            // ActionType: going from 30 to 20 with ActualMaximum 100 and
                            // FullScaleValue 10 gives 10 * 0.1 = 1.0 and Decrement.
                            currentScrollBarValue = ((previousValue - this.Value) * (fullScaleValue / actualMaximum));
                            actionType = ChangeType.Decrement;
                        }
                        else if (previousValue < this.Value)
                        {
                            currentScrollBarValue = ((this.Value - previousValue) * (fullScaleValue / actualMaximum));
                            actionType = ChangeType.Increment;
                        }
                        else
                        {
                            // There was no movement, so the result stays 0, as in
                            // PercentageHScrollBar.
                            actionType = ChangeType.None;
                        }
                    }                    
                }
                else
                {
                    // A position past ActualMaximum is pulled back to it and 0 is returned, with
                    // ActionType left as it was.
                    this.Value = this.actualMaximum;
                }

                previousValue = this.Value;

                return currentScrollBarValue;
            }
            set
            {
                if (fullScaleValue != 0)
                {
                    int setValue;

                    if (this.Orientation == ScrollOrientation.VerticalScroll)
                    {
                        // The (int) cast truncates before the inversion: with ActualMaximum 100
                        // and FullScaleValue 10, a value of 2.57 gives 25.7, cut to 25, so the
                        // position is 75.
                        setValue = actualMaximum - (int)(actualMaximum * (value / fullScaleValue)); 
                    }
                    else
                    {
                        setValue = (int)(actualMaximum * (value / fullScaleValue));
                    }

                    // The result is clamped to the base Minimum and Maximum, not to ActualMaximum.
                    if (setValue < this.Minimum)
                    {
                        this.Value = this.Minimum;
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
        public ChangeType ActionType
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

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public PercentageScrollBar() : base()
        {
        }
        #endregion

        #region Functions
        /// <summary>
        /// Scale units per single position step, using Maximum rather than ActualMaximum:
        /// FullScaleValue 10 over Maximum 100 gives 0.1, and a zero Maximum gives 0.
        /// </summary>
        public double IncrementValue()
        {
            double incrementValue = 0;

            if (this.Maximum != 0)
            {
                incrementValue = fullScaleValue / this.Maximum;
            }
            
            return incrementValue;
        }
        #endregion
    }
}
