/*
 * Each SetItems call replaces the child controls with newly created T buttons, wires every Click
 * to the subclass's ItemClick and lays them out, and each resize lays them out again. Layout first
 * lets each IAtlasButtonControl size itself, then takes the largest width and the largest height
 * among all children as one cell size for the GridLayout built over this panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Interfaces.CommonControls;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// A scrolling panel over a background image that holds one button per selection item, laid
    /// out in a grid; a click on a button goes to ItemClick.
    /// </summary>
    public abstract class SelectorPanel<T> : Panel where T : ButtonBase, IAtlasButtonControl, new()
    {
        private readonly GridLayout gridLayout;

        protected SelectorPanel(Image background)
        {
            BackgroundImage = background;
            BackgroundImageLayout = ImageLayout.Stretch;
            AutoScroll = true;
            gridLayout = new GridLayout(this, this);
        }

        protected abstract void ItemClick(object sender, EventArgs e);

        public virtual void SetItems(IEnumerable<SelectionItem> selectionItems)
        {
            // Controls.Clear removes the previous buttons without disposing them, and their Click
            // handlers stay attached.
            Controls.Clear();
            foreach (SelectionItem selectionItem in selectionItems)
            {
                T button = new T();
                button.AssociatedSelectionItem = selectionItem;
                button.Click += ItemClick;
                Controls.Add(button);
            }
            LayoutItems();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutItems();
        }

        private void LayoutItems()
        {
            // Guards against a resize arriving before the constructor has assigned gridLayout.
            if (gridLayout == null)
            {
                return;
            }
            // Width and height are maximised separately; buttons of 80x30 and 60x40 give an 80x40
            // cell, which fits the widest and the tallest button.
            Size minimumSize = Size.Empty;
            foreach (Control control in Controls)
            {
                IAtlasButtonControl button = control as IAtlasButtonControl;
                if (button != null)
                {
                    button.CalculateRequiredSize();
                }
                minimumSize.Width = Math.Max(minimumSize.Width, control.Width);
                minimumSize.Height = Math.Max(minimumSize.Height, control.Height);
            }
            gridLayout.Layout(minimumSize);
        }

        /// <summary>
        /// The new modifier hides Control.Dispose instead of overriding it, so a call made through
        /// a Control or IDisposable reference does not run this method.
        /// </summary>
        public virtual new void Dispose()
        {
            base.Dispose();
        }
    }
}
