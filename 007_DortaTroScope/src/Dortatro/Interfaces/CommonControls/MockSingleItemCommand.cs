/*
 * Lays out one button per selection item in a panel passed in by the caller, in a grid of equally
 * sized cells, and raises SelectionMade with the item of the clicked button. Each SetItems call
 * rebuilds the panel's buttons, then focuses the last item marked Selected, or else the first
 * button. Each button holds its SelectionItem in Tag, and Button_Click reads it back from there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DortaTro.Interfaces.CommonControls
{
    public class MockSingleItemCommand : ISingleItemCommand
    {
        private Panel m_panel;
        /// <summary>
        /// SetItems walks this sequence twice, once to measure and once to build, so it must yield
        /// the same items both times.
        /// </summary>
        private IEnumerable<SelectionItem> m_items;

        private const int BUTTON_START_LOCATION_X = 20;
        private const int BUTTON_START_LOCATION_Y = 10;
        private const int BUTTON_HORIZONTAL_SPACING = 20;
        private const int BUTTON_VERTICAL_SPACING = 20;
        private const int BUTTON_MIN_WIDTH = 80;
        private const int BUTTON_MIN_HEIGHT = 30;

        private const int STARTING_TAB_INDEX = 1;

        public MockSingleItemCommand(Panel container)
        {
            m_panel = container;
        }

        public event EventHandler<SelectionMadeEventArgs> SelectionMade;

        public void SetItems(IEnumerable<SelectionItem> items)
        {
            m_panel.SuspendLayout();
            m_panel.Controls.Clear();

            m_items = items;

            Font font = m_panel.Font;

            // Every cell takes the widest and tallest measured text, and is never smaller than 80
            // by 30.
            int maxWidth = BUTTON_MIN_WIDTH;
            int maxHeight = BUTTON_MIN_HEIGHT;

            foreach (var item in m_items)
            {
                var textSize = TextRenderer.MeasureText(item.DisplayValue, font);

                maxWidth = Math.Max(maxWidth, textSize.Width);
                maxHeight = Math.Max(maxHeight, textSize.Height);
            }

            int panelAvailableWidth = m_panel.Width - (2 * BUTTON_START_LOCATION_X);
            int panelAvailableHeight = m_panel.Height - (2 * BUTTON_START_LOCATION_Y);

            int tmp1 = panelAvailableWidth + BUTTON_HORIZONTAL_SPACING;
            int tmp2 = maxWidth + BUTTON_HORIZONTAL_SPACING;

            // Counts how many cells fit with 20 between them. For example, a 500-wide panel leaves
            // 460, so (460+20)/(80+20) gives 4 per row.
            int buttonsPerRow = (tmp1) / (tmp2);

            int horizontalPaddingTotal = m_panel.Width - (buttonsPerRow * maxWidth);

            // Spreads the leftover width evenly over the gaps. With 4 cells of 80 in 500,
            // (500-320)/5 = 36, so x runs 36, 152, 268, 384. When no cell fits, the padding falls
            // back to 20.
            int columnPadding = buttonsPerRow > 0 ? horizontalPaddingTotal / (buttonsPerRow + 1) : BUTTON_START_LOCATION_X;

            int tabIndex = STARTING_TAB_INDEX;

            int rowPos = 0;

            int x;

            x = BUTTON_START_LOCATION_X;

            int tmpX = columnPadding;
            int tmpY = x;

            Button firstButton = null;

            foreach (var item in m_items)
            {
                Button button = new Button();

                button.Location = new Point(tmpX, tmpY);
                button.AutoSize = true;
                button.Size = new Size(maxWidth, maxHeight);
                button.TabStop = true;
                button.TabIndex = tabIndex++;
                button.Text = item.DisplayValue;
                button.Tag = item;
                button.Click += Button_Click;

                // A later selected item overwrites an earlier one, so the last selected item gets
                // focus.
                if (item.Selected)
                {
                    firstButton = button;
                }

                m_panel.Controls.Add(button);

                tmpX += maxWidth + columnPadding;

                rowPos++;

                // When buttonsPerRow is 0, this test is always true after the increment, so every
                // button goes on its own row.
                if (rowPos > buttonsPerRow-1)
                {
                    tmpX = columnPadding;

                    // Rows start at y 20, and each new row moves down by the cell height plus 20.
                    tmpY += maxHeight + BUTTON_START_LOCATION_X;

                    rowPos = 0;
                }
            }

            m_panel.ResumeLayout();

            // With no selected item, the first button added takes focus; an empty sequence leaves
            // nothing focused.
            if (firstButton == null && m_panel.Controls.Count > 0)
            {
                firstButton = (Button)m_panel.Controls[0];
            }

            if (firstButton != null)
            {
                firstButton.Focus();
            }
        }

        public Control Control
        {
            get
            {
                return m_panel;
            }
        }

        /// <summary>
        /// Does nothing for a sender that is not a button, for a Tag that is not a SelectionItem,
        /// or when no handler is attached.
        /// </summary>
        protected void Button_Click(object sender, EventArgs e)
        {            
            Button button = sender as Button;

            if (button != null && button.Tag != null)
            {
                SelectionItem item = button.Tag as SelectionItem;

                if (item != null && SelectionMade != null)
                {
                    SelectionMadeEventArgs args = new SelectionMadeEventArgs(item);

                    SelectionMade(this, args);
                }
            }
        }

        /// <summary>
        /// Only suppresses finalization; the panel and its buttons are left as they are.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
