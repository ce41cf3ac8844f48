/*
 * Button that shows one of two color sets depending on whether it is marked selected. The selected
 * flag and the six color properties feed SetColors, which the constructor, the Selected and
 * Modifiable setters and Reset each call to apply them. Setting a color property applies nothing
 * by itself, so a new color only shows after one of those calls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation
{
    public class SelectedButton : Button
    {
        private bool selected;

        public SelectedButton() : base()
        {
            UnselectedBackColor = SystemColors.Control;
            UnselectedForeColor = SystemColors.ControlText;

            // By default the selected set swaps the two system colors of the unselected set,
            // giving an inverted look.
            SelectedBackColor = SystemColors.ControlText;
            SelectedForeColor = SystemColors.Control;

            UnselectedUseVisualStyleBackColor = false;
            SelectedUseVisualStyleBackColor = false;

            selected = false;

            SetColors();
        }

        public bool Selected
        {
            set
            {
                selected = value;
                SetColors();
            }
        }

        /// <summary>
        /// Enables or disables the button and then reapplies the colors; the set chosen still
        /// follows the selected flag alone.
        /// </summary>
        public bool Modifiable
        {
            set
            {
                this.Enabled = value;
                SetColors();
            }
        }

        public void Reset()
        {
            selected = false;
            SetColors();
        }

        public Color UnselectedBackColor
        {
            get;
            set;
        }

        public Color UnselectedForeColor
        {
            get;
            set;
        }

        public bool UnselectedUseVisualStyleBackColor
        {
            get;
            set;
        }

        public Color SelectedBackColor
        {
            get;
            set;
        }

        public Color SelectedForeColor
        {
            get;
            set;
        }

        public bool SelectedUseVisualStyleBackColor
        {
            get;
            set;
        }

        protected void SetColors()
        {
            // Both branches of Enabled apply the same rule, so the colors shown depend only on
            // selected, and a disabled button keeps its selected colors.
            if (this.Enabled)
            {
                if (selected)
                {
                    ForeColor = SelectedForeColor;
                    BackColor = SelectedBackColor;
                    UseVisualStyleBackColor = SelectedUseVisualStyleBackColor;
                }
                else
                {
                    ForeColor = UnselectedForeColor;
                    BackColor = UnselectedBackColor;
                    UseVisualStyleBackColor = UnselectedUseVisualStyleBackColor;
                }
            }
            else if (selected)
            {
                ForeColor = SelectedForeColor;
                BackColor = SelectedBackColor;
                UseVisualStyleBackColor = SelectedUseVisualStyleBackColor;
            }
            else
            {
                ForeColor = UnselectedForeColor;
                BackColor = UnselectedBackColor;
                UseVisualStyleBackColor = UnselectedUseVisualStyleBackColor;
            }
        }
    }
}
