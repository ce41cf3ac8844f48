/*
 * A one-line strip with a label showing the vehicle details and a change-vehicle button on the
 * right. The BEN is appended to the label when DisplayBen is on and a BEN is known. Every setter
 * and ClearVehicleDetails rebuild the label text through UpdateText. The button stays hidden until
 * SetMode asks for TreeView mode, and a click only raises RestartVehicleSelection for the owner to
 * handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// The strip above the scanner that names the vehicle being worked on (and, if asked, its
    /// BEN). While the vehicle is being selected it says so; once selected it offers to select the
    /// vehicle again.
    /// </summary>
    internal class VehicleDetailsControl : UserControl
    {
        private readonly Label m_detailsLabel = new Label();
        private readonly Button m_restartButton = new Button();
        private string vehicleDetails;
        private string ben;
        private bool displayBen;

        public event EventHandler RestartVehicleSelection;
        public event EventHandler DisplayBenChanged;

        public VehicleDetailsControl()
        {
            m_detailsLabel.Dock = DockStyle.Fill;
            m_detailsLabel.TextAlign = ContentAlignment.MiddleLeft;
            m_detailsLabel.AutoEllipsis = true;
            m_restartButton.Dock = DockStyle.Right;
            m_restartButton.AutoSize = true;
            m_restartButton.Text = Resources.ChangeVehicleIdentification;
            m_restartButton.Image = Resources.ChangeVehicleImage;
            m_restartButton.ImageAlign = ContentAlignment.MiddleLeft;
            m_restartButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            m_restartButton.Visible = false;
            m_restartButton.Click += RestartButtonOnClick;
            // The Fill label is added first so it stays at the front of the z-order. The
            // right-docked button is laid out before it, and the label takes the width left.
            Controls.Add(m_detailsLabel);
            Controls.Add(m_restartButton);
        }

        public string VehicleDetails
        {
            get { return vehicleDetails; }
            set
            {
                vehicleDetails = value;
                UpdateText();
            }
        }

        public string BEN
        {
            get { return ben; }
            set
            {
                ben = value;
                UpdateText();
            }
        }

        public bool DisplayBen
        {
            get { return displayBen; }
            set
            {
                // The event fires only on a real change, so setting the same value twice raises it
                // once.
                if (displayBen != value)
                {
                    displayBen = value;
                    UpdateText();
                    if (DisplayBenChanged != null)
                    {
                        DisplayBenChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public void ClearVehicleDetails()
        {
            // DisplayBen keeps its value; only the shown values are cleared.
            vehicleDetails = null;
            ben = null;
            UpdateText();
        }

        public void SetMode(VehicleDetailsMode mode)
        {
            // Any mode other than TreeView hides the button.
            m_restartButton.Visible = (mode == VehicleDetailsMode.TreeView);
        }

        private void UpdateText()
        {
            string text = vehicleDetails ?? string.Empty;
            // For details "A B" and BEN "X", the label reads "A B   BEN: X". An empty BEN adds
            // nothing even when DisplayBen is on.
            if (displayBen && !string.IsNullOrEmpty(ben))
            {
                text += "   BEN: " + ben;
            }
            m_detailsLabel.Text = text;
        }

        private void RestartButtonOnClick(object sender, EventArgs e)
        {
            if (RestartVehicleSelection != null)
            {
                RestartVehicleSelection(this, EventArgs.Empty);
            }
        }
    }
}
