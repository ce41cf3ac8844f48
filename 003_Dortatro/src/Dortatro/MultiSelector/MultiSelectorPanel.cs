using System.Collections.Generic;
using System.Drawing;
using DortaTro.Interfaces.CommonControls;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// A control that allows group selection, filling the entire panel with
    /// buttons.  This class provides MultiSelect (checkboxes) which allows
    /// for selecting several items at once.
    /// </summary>
    public class MultiSelectorPanel : SelectorPanel<AtlasCheckBox>
    {
        /// <summary>
        /// Raised after Selected is updated and before SelectionItems changes, so handlers do not
        /// see this click in SelectionItems yet.
        /// </summary>
        public event System.EventHandler<SelectionMadeEventArgs> SelectionMade;

        /// <summary>
        /// Holds the selected items in click order and is kept in step with each item's Selected
        /// flag.
        /// </summary>
        public List<SelectionItem> SelectionItems { get; private set; }

        public MultiSelectorPanel(Image background) : base(background)
        {
            this.SelectionItems = new List<SelectionItem>();
            this.BackColor = Color.White;
        }

        /// <summary>
        /// Overrides the default button click processing
        /// </summary>
        protected override void ItemClick(object sender, System.EventArgs e)
        {
            AtlasCheckBox button = sender as AtlasCheckBox;
            // Relies on every control that raises a click here being an AtlasCheckBox. Any other
            // sender gives a null reference.
            SelectionItem SelectedItem = button.AssociatedSelectionItem;            
            SelectedItem.Selected = button.Checked;

            if (SelectionMade != null)
            {
                SelectionMade(this, new SelectionMadeEventArgs(SelectedItem));
            }

            if (SelectedItem.Selected)
            {
                SelectionItems.Add(SelectedItem);
            }
            else
            {
                SelectionItems.Remove(SelectedItem);
            }
        }

        public override void SetItems(IEnumerable<SelectionItem> selectionItems)
        {
            // Cleared first so that a repeated SetItems does not keep items from the previous set.
            SelectionItems.Clear();

            // This will populate the GridLayout that exists in the base class
            base.SetItems(selectionItems);

            // We need to add selection items to SelectionItems if the SelectionItem
            // is marked as Selected.
            foreach (AtlasCheckBox cr in this.Controls)
            {
                // Restores the checked state from the item. This loop assumes every child control
                // is an AtlasCheckBox, or the cast throws.
                cr.Checked = cr.AssociatedSelectionItem.Selected;
                if (cr.AssociatedSelectionItem.Selected)
                {
                    SelectionItems.Add(cr.AssociatedSelectionItem);
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// The finalizer only calls Dispose(false), which frees nothing, so it adds finalization
        /// cost without releasing anything.
        /// </summary>
        ~MultiSelectorPanel()
        {
            Dispose(false);
        }

        public override void Dispose()
        {
            // The IDisposable pattern is to be implemented in such
            // a way that a finalizer is not necessary; however, there
            // are some unmanaged resources that needed to be released.

            try
            {
                // True means we'll release both managed and unmanaged resources.
                Dispose(true);

                // Since we've already disposed of our resources (above), we
                // tell the GC not to call our finalizer since that will again
                // dispose of the resources which may lead to an exception.
                System.GC.SuppressFinalize(this);
            }
            finally
            {
                // Finally, call our base's Dispose() method so that the base
                // internals get a chance to release their resources (if any).
                base.Dispose();
            }
        }

        protected override void Dispose(bool freeManagedObjectsAlso)
        {
            if (freeManagedObjectsAlso)
            {
                if (SelectionItems != null)
                {
                    SelectionItems.Clear();
                }
            }
        }

        #endregion
    }
}
