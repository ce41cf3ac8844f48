namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs.NumericEntryControl
{
    partial class PopupNumberPad
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_decimalButton = new System.Windows.Forms.Button();
            this.m_button4 = new System.Windows.Forms.Button();
            this.m_button5 = new System.Windows.Forms.Button();
            this.m_button7 = new System.Windows.Forms.Button();
            this.m_button1 = new System.Windows.Forms.Button();
            this.m_button2 = new System.Windows.Forms.Button();
            this.m_button8 = new System.Windows.Forms.Button();
            this.m_button6 = new System.Windows.Forms.Button();
            this.m_button3 = new System.Windows.Forms.Button();
            this.m_button9 = new System.Windows.Forms.Button();
            this.m_button0 = new System.Windows.Forms.Button();
            this.m_clearButton = new System.Windows.Forms.Button();
            this.m_minusButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.m_decimalButton, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_button4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_button5, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_button7, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_button1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_button2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_button8, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_button6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_button3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_button9, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_button0, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_clearButton, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_minusButton, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 200);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_decimalButton
            // 
            this.m_decimalButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_decimalButton.Location = new System.Drawing.Point(3, 153);
            this.m_decimalButton.Name = "m_decimalButton";
            this.m_decimalButton.Size = new System.Drawing.Size(44, 44);
            this.m_decimalButton.TabIndex = 11;
            this.m_decimalButton.Text = ".";
            this.m_decimalButton.UseVisualStyleBackColor = true;
            this.m_decimalButton.Click += new System.EventHandler(this.DecimalClick);
            // 
            // m_button4
            // 
            this.m_button4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button4.Location = new System.Drawing.Point(3, 53);
            this.m_button4.Name = "m_button4";
            this.m_button4.Size = new System.Drawing.Size(44, 44);
            this.m_button4.TabIndex = 3;
            this.m_button4.Text = "4";
            this.m_button4.UseVisualStyleBackColor = true;
            this.m_button4.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button5
            // 
            this.m_button5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button5.Location = new System.Drawing.Point(53, 53);
            this.m_button5.Name = "m_button5";
            this.m_button5.Size = new System.Drawing.Size(44, 44);
            this.m_button5.TabIndex = 4;
            this.m_button5.Text = "5";
            this.m_button5.UseVisualStyleBackColor = true;
            this.m_button5.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button7
            // 
            this.m_button7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button7.Location = new System.Drawing.Point(3, 3);
            this.m_button7.Name = "m_button7";
            this.m_button7.Size = new System.Drawing.Size(44, 44);
            this.m_button7.TabIndex = 6;
            this.m_button7.Text = "7";
            this.m_button7.UseVisualStyleBackColor = true;
            this.m_button7.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button1
            // 
            this.m_button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button1.Location = new System.Drawing.Point(3, 103);
            this.m_button1.Name = "m_button1";
            this.m_button1.Size = new System.Drawing.Size(44, 44);
            this.m_button1.TabIndex = 0;
            this.m_button1.Text = "1";
            this.m_button1.UseVisualStyleBackColor = true;
            this.m_button1.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button2
            // 
            this.m_button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button2.Location = new System.Drawing.Point(53, 103);
            this.m_button2.Name = "m_button2";
            this.m_button2.Size = new System.Drawing.Size(44, 44);
            this.m_button2.TabIndex = 1;
            this.m_button2.Text = "2";
            this.m_button2.UseVisualStyleBackColor = true;
            this.m_button2.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button8
            // 
            this.m_button8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button8.Location = new System.Drawing.Point(53, 3);
            this.m_button8.Name = "m_button8";
            this.m_button8.Size = new System.Drawing.Size(44, 44);
            this.m_button8.TabIndex = 7;
            this.m_button8.Text = "8";
            this.m_button8.UseVisualStyleBackColor = true;
            this.m_button8.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button6
            // 
            this.m_button6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button6.Location = new System.Drawing.Point(103, 53);
            this.m_button6.Name = "m_button6";
            this.m_button6.Size = new System.Drawing.Size(44, 44);
            this.m_button6.TabIndex = 5;
            this.m_button6.Text = "6";
            this.m_button6.UseVisualStyleBackColor = true;
            this.m_button6.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button3
            // 
            this.m_button3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button3.Location = new System.Drawing.Point(103, 103);
            this.m_button3.Name = "m_button3";
            this.m_button3.Size = new System.Drawing.Size(44, 44);
            this.m_button3.TabIndex = 2;
            this.m_button3.Text = "3";
            this.m_button3.UseVisualStyleBackColor = true;
            this.m_button3.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button9
            // 
            this.m_button9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button9.Location = new System.Drawing.Point(103, 3);
            this.m_button9.Name = "m_button9";
            this.m_button9.Size = new System.Drawing.Size(44, 44);
            this.m_button9.TabIndex = 8;
            this.m_button9.Text = "9";
            this.m_button9.UseVisualStyleBackColor = true;
            this.m_button9.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_button0
            // 
            this.m_button0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button0.Location = new System.Drawing.Point(53, 153);
            this.m_button0.Name = "m_button0";
            this.m_button0.Size = new System.Drawing.Size(44, 44);
            this.m_button0.TabIndex = 9;
            this.m_button0.Text = "0";
            this.m_button0.UseVisualStyleBackColor = true;
            this.m_button0.Click += new System.EventHandler(this.NumberButtonClick);
            // 
            // m_clearButton
            // 
            this.m_clearButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_clearButton.Location = new System.Drawing.Point(153, 153);
            this.m_clearButton.Name = "m_clearButton";
            this.m_clearButton.Size = new System.Drawing.Size(44, 44);
            this.m_clearButton.TabIndex = 12;
            this.m_clearButton.Text = global::DortaTro.Scanner.Properties.Resources.ClearButtonText;
            this.m_clearButton.UseVisualStyleBackColor = true;
            this.m_clearButton.Click += new System.EventHandler(this.ClearClick);
            // 
            // m_minusButton
            // 
            this.m_minusButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_minusButton.Location = new System.Drawing.Point(153, 3);
            this.m_minusButton.Name = "m_minusButton";
            this.m_minusButton.Size = new System.Drawing.Size(44, 44);
            this.m_minusButton.TabIndex = 13;
            this.m_minusButton.Text = "+/-";
            this.m_minusButton.UseVisualStyleBackColor = true;
            this.m_minusButton.Click += new System.EventHandler(this.MinusButtonOnClick);
            // 
            // PopupNumberPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopupNumberPad";
            this.Text = global::DortaTro.Scanner.Properties.Resources.PopupNumberPad;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button m_button4;
        private System.Windows.Forms.Button m_button5;
        private System.Windows.Forms.Button m_button7;
        private System.Windows.Forms.Button m_button1;
        private System.Windows.Forms.Button m_button2;
        private System.Windows.Forms.Button m_button8;
        private System.Windows.Forms.Button m_button6;
        private System.Windows.Forms.Button m_button3;
        private System.Windows.Forms.Button m_button9;
        private System.Windows.Forms.Button m_button0;
        private System.Windows.Forms.Button m_clearButton;
        private System.Windows.Forms.Button m_decimalButton;
        private System.Windows.Forms.Button m_minusButton;

    }
}
