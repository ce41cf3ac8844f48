/*
 * A radio button shown as a push button that hands sizing, its selection item and the input-key
 * decision to an AtlasButtonCore created around it, and passes a rewritten Space key event to the
 * base key handling when Return arrives.
 */
using System.Windows.Forms;
using DortaTro.Interfaces.CommonControls;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// The single-choice selector button; Return presses it like Space.
    /// </summary>
    public class AtlasRadioButton : RadioButton, IAtlasButtonControl
    {
        private AtlasButtonCore buttonCore;

        public AtlasRadioButton()
        {
            this.buttonCore = new AtlasButtonCore(this);
            this.Appearance = Appearance.Button;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // The core receives the base class's own answer along with the key, so it decides from
            // both.
            return buttonCore.ModifyIsInputKey(keyData, base.IsInputKey(keyData));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // The base class sees a new KeyEventArgs, so Handled or SuppressKeyPress set
                // during base handling land on that object, not on e.
                base.OnKeyDown(new KeyEventArgs(Keys.Space));
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        public void CalculateRequiredSize()
        {
            this.buttonCore.CalculateRequiredSize();
        }

        public SelectionItem AssociatedSelectionItem
        {
            get { return buttonCore.AssociatedSelectionItem; }
            set { buttonCore.AssociatedSelectionItem = value; }
        }
    }
}
