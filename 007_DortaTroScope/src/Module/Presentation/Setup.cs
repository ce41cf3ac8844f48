/*
 * Builds a setup page with a nested TabControl holding three sub-pages. Units is empty, while
 * Ignition System and Colors each show a DataGridView bound to a new two-column table with no
 * rows. Layout is suspended while sizes, names and order are set and resumed afterwards, so the
 * pages are laid out in one pass.
 */
using System.Data;
using System.Windows.Forms;

namespace Dortatro.Scope.Module.Presentation
{
    class SetupTab : TabPage
    {
        private TabControl m_tabControl;
        private SetupUnitsTab m_tabUnits;
        private SetupIgnitionSystemTab m_tabIgnitionSystem;
        private SetupColorsTab m_tabColors;

        public SetupTab()
        {
            m_tabControl = new TabControl();

            m_tabUnits = new SetupUnitsTab();
            m_tabIgnitionSystem = new SetupIgnitionSystemTab();
            m_tabColors = new SetupColorsTab();

            // Layout is suspended on every control before any property is set, and each call is
            // balanced by a ResumeLayout below.
            m_tabControl.SuspendLayout();
            m_tabUnits.SuspendLayout();
            m_tabIgnitionSystem.SuspendLayout();
            m_tabColors.SuspendLayout();

            this.SuspendLayout();

            m_tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // The add order sets the order of the tabs on screen: Units, Ignition System, Colors.
            m_tabControl.Controls.Add(m_tabUnits);
            m_tabControl.Controls.Add(m_tabIgnitionSystem);
            m_tabControl.Controls.Add(m_tabColors);
            m_tabControl.Location = new System.Drawing.Point(0, 0);
            m_tabControl.Name = "m_tabControl";
            m_tabControl.SelectedIndex = 0;
            // The inner TabControl is anchored top-left and not docked, so it keeps 799x464 when
            // this page is resized.
            m_tabControl.Size = new System.Drawing.Size(799, 464);
            m_tabControl.TabIndex = 0;

            // Each sub-page sits at (4,22) at 791x438, which leaves 8 pixels of width and 26 of
            // height inside the 799x464 control for the tab strip and border.
            m_tabUnits.Location = new System.Drawing.Point(4, 22);
            m_tabUnits.Name = "m_tabUnits";
            m_tabUnits.Padding = new System.Windows.Forms.Padding(3);
            m_tabUnits.Size = new System.Drawing.Size(791, 438);
            m_tabUnits.TabIndex = 1;
            m_tabUnits.Text = "Units";
            m_tabUnits.UseVisualStyleBackColor = true;

            m_tabIgnitionSystem.Location = new System.Drawing.Point(4, 22);
            m_tabIgnitionSystem.Name = "m_tabIgnitionSystem";
            m_tabIgnitionSystem.Padding = new System.Windows.Forms.Padding(3);
            m_tabIgnitionSystem.Size = new System.Drawing.Size(791, 438);
            m_tabIgnitionSystem.TabIndex = 1;
            m_tabIgnitionSystem.Text = "Ignition System";
            m_tabIgnitionSystem.UseVisualStyleBackColor = true;

            m_tabColors.Location = new System.Drawing.Point(4, 22);
            m_tabColors.Name = "m_tabColors";
            m_tabColors.Padding = new System.Windows.Forms.Padding(3);
            m_tabColors.Size = new System.Drawing.Size(791, 438);
            m_tabColors.TabIndex = 1;
            m_tabColors.Text = "Colors";
            m_tabColors.UseVisualStyleBackColor = true;

            this.Controls.Add(m_tabControl);

            m_tabControl.ResumeLayout();
            m_tabUnits.ResumeLayout();
            m_tabIgnitionSystem.ResumeLayout();
            m_tabColors.ResumeLayout();
            this.ResumeLayout();

        }
    }
    class SetupUnitsTab : TabPage
    {
        /// <summary>
        /// Adds no controls, so the Units tab shows an empty page.
        /// </summary>
        public SetupUnitsTab()
        {

        }

    }
    class SetupIgnitionSystemTab : TabPage
    {
        private DataGridView m_grid;
        public SetupIgnitionSystemTab()
        {
            DataTable data = new DataTable();
            // Columns added by name alone hold strings. The table has no rows, so the grid shows
            // only the A and B headers.
            data.Columns.Add("A");
            data.Columns.Add("B");
            m_grid = new DataGridView();
            m_grid.SuspendLayout();
            m_grid.DataSource = data;
            m_grid.ResumeLayout();
            // The grid is neither docked nor sized, so it keeps its default size in the page's
            // top-left corner.
            this.Controls.Add(m_grid);
        }
    }
    class SetupColorsTab : TabPage
    {
        private DataGridView m_grid;
        public SetupColorsTab()
        {
            // Same empty two-column table as the ignition page.
            DataTable data = new DataTable();
            data.Columns.Add("A");
            data.Columns.Add("B");
            m_grid = new DataGridView();
            m_grid.SuspendLayout();
            m_grid.DataSource = data;
            m_grid.ResumeLayout();

            this.Controls.Add(m_grid);
        }
    }

}
