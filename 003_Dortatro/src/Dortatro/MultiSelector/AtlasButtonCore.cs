using System.Drawing;
using DortaTro.Interfaces.CommonControls;
using System.Windows.Forms;
namespace Dortatro.MultiSelector
{
    /// <summary>
    /// Provides a mixin-style implementation of things that are
    /// common to all buttons (e.g. sizing).
    /// </summary>
    class AtlasButtonCore
    {
        private ButtonBase button;
        private SelectionItem associatedSelectionItem;
        /// <summary>
        /// Enforced last in CalculateRequiredSize, so the height floor wins over the measured text
        /// and image height.
        /// </summary>
        private int minimumButtonHeight = 40;
        /// <summary>
        /// Caps only the width; text that no longer fits is not wrapped here.
        /// </summary>
        private int maximumButtonWidth = 1000;

        public AtlasButtonCore(ButtonBase button)
        {
            this.button = button;
            this.button.Font = new System.Drawing.Font("Arial", 13, FontStyle.Bold);
            this.button.BackColor = Color.White;
        }

        /// <summary>
        /// Reference to appropriate selection item.
        /// </summary>
        public SelectionItem AssociatedSelectionItem
        {
            get { return associatedSelectionItem; }
            set
            {
                associatedSelectionItem = value;
                // Reads associatedSelectionItem right after assignment, so assigning null throws a
                // NullReferenceException.
                this.button.Image = associatedSelectionItem.Image;
                this.button.Text = associatedSelectionItem.DisplayValue;
                // The control name repeats the display text, so items with equal text give buttons
                // with equal names, and an image-only item gives a null name.
                this.button.Name = this.AssociatedSelectionItem.DisplayValue;
                this.button.Enabled = associatedSelectionItem.Enabled;

                // Repaints at once so the new text, image and enabled state show without waiting
                // for the next invalidation.
                this.button.Refresh();
            }
        }

        /// <summary>
        /// All buttons obviously need to be tagged as input keys so that
        /// we can use arrow keys and other such trickery from the 
        /// keyboard to change the focus position.
        /// </summary>
        /// <remarks>
        /// Call this method from IsInputKey override.
        /// </remarks>
        /// <param name="keyData"></param>
        /// <param name="isInputKey"></param>
        /// <returns>True if the key press is considered an input key by us.</returns>
        public bool ModifyIsInputKey(Keys keyData, bool isInputKey)
        {
            // Only Up and Down are added; every other key keeps the answer the base control gave.
            if ((keyData == Keys.Up || keyData == Keys.Down))
            {
                isInputKey = true;
            }
            return isInputKey;
        }

        /// <summary>
        /// Automatically calculates a button size based on the button text and image.
        /// </summary>
        public void CalculateRequiredSize()
        {
            // An image-only item still reaches this check, because ButtonBase.Text does not return
            // null once it is set, so the size is computed from the image and empty text.
            if (this.button.Text != null)
            {
                Size textSize = TextRenderer.MeasureText(this.button.Text, this.button.Font);
                if (this.button.Image != null)
                {
                    // Width is image plus text plus 16 pixels of padding, and height is the taller
                    // of the two plus 10. For example, a 32x32 image with 100x20 text gives
                    // 148x42.
                    this.button.Size = new System.Drawing.Size(this.button.Image.Width + textSize.Width + 16, System.Math.Max(this.button.Image.Height + 10, textSize.Height + 10));
                }
                else
                {
                    this.button.Size = new System.Drawing.Size(textSize.Width + 16, textSize.Height + 10);
                }
                if (this.button.Width > maximumButtonWidth)
                {
                    this.button.Width = maximumButtonWidth;
                }
                if (this.button.Height < minimumButtonHeight)
                {
                    this.button.Height = minimumButtonHeight;
                }
            }
        }

        public void Dispose()
        {
            // Disposes the wrapped button itself, not just this helper.
            this.button.Dispose();
            this.associatedSelectionItem = null;
        }
    }
}
