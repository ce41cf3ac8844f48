using System.Windows.Forms;
using System.Drawing;
using DortaTro.Interfaces.CommonControls;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// A control that allows single screen selection, filling the entire panel with
    /// buttons.  This class provides SingleSelect (radio buttons) to enable selecting 
    /// only 1 item at a time.
    /// </summary>
    public class NormalSelectorPanel : SelectorPanel<AtlasRadioButton>
    {
        /// <summary>
        /// Raised on every click, including a click on an item that is already selected.
        /// </summary>
        public event System.EventHandler<SelectionMadeEventArgs> SelectionMade;

        public NormalSelectorPanel(Image background) : base(background)
        {
            this.BackColor = Color.White;
        }

        /// <summary>
        /// Overrides the default button click processing (which doesn't pop up
        /// anything) and raises the SelectionMade event to the attached
        /// event handler.
        ///
        /// Note: This is really only tested to work with RadioButtons. When used
        /// with any other control type of control, we may have problems. 
        /// </summary>
        protected override void ItemClick(object sender, System.EventArgs e)
        {
            // The sender is assumed to be an AtlasRadioButton. Any other sender gives a null
            // reference below.
            AtlasRadioButton button = sender as AtlasRadioButton;
            if (SelectionMade != null)
            {
                SelectionMade(this, new SelectionMadeEventArgs(button.AssociatedSelectionItem));
            }
        }
    }
}
