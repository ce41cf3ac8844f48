using System.Windows.Forms;
using System.Drawing;
using DortaTro.Interfaces.CommonControls;
namespace Dortatro.MultiSelector
{
    /// <summary>
    /// A checkbox that implements Atlas style visuals and functions.
    /// </summary>
    public class AtlasCheckBox : CheckBox, IAtlasButtonControl
    {
        /// <summary>
        /// All sizing and item binding is delegated to this shared core, so checkboxes and other
        /// button types behave the same.
        /// </summary>
        private AtlasButtonCore buttonCore;

        public AtlasCheckBox()
        {
            this.buttonCore = new AtlasButtonCore(this);
            
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return buttonCore.ModifyIsInputKey(keyData, base.IsInputKey(keyData));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return is treated as Space, so Enter toggles the box the same way the space bar
            // does.
            if (e.KeyData == Keys.Return)
            {
                // The replacement event arguments are not returned to the caller, so Handled or
                // SuppressKeyPress set below this call are not seen on e.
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

        /// <summary>
        /// This item, along with the Text and Image, are the critical things
        /// that define what this checkbox will look like.
        /// 
        /// We'll create a checkbox for every selection item inside the 
        /// parent control.
        /// </summary>
        public SelectionItem AssociatedSelectionItem
        {
            get { return buttonCore.AssociatedSelectionItem; }
            set
            {
                buttonCore.AssociatedSelectionItem = value;
            }
        }
    }
}
