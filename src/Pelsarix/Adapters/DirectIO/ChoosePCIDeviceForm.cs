using System;
using System.Windows.Forms;

namespace Pelsarix.Adapters.DirectIO
{
    /// <summary>
    /// Modal dialog that lists the installed PCI-AC5 cards by index and lets the user choose one.
    /// </summary>
    public class ChoosePCIDeviceForm : Form
    {
        /// <summary>
        /// True only when a card was chosen and OK pressed.
        /// </summary>
        public bool deviceSelected;
        /// <summary>
        /// Index of the chosen card in the card list. Only meaningful when deviceSelected is true.
        /// </summary>
        public uint selectedDeviceIndex;

        private Label lblDevices;
        private ListBox lstDevices;
        private Button btnOK;
        private Button btnCancel;

        public ChoosePCIDeviceForm()
        {
            InitializeComponent();
        }

        private void ChoosePCIDeviceForm_Load(object sender, EventArgs e)
        {
            // One row per installed card; the row index is the card index.
            int cardCount = PCIAC5_WDK.PCIAC5_WdkDevice.CardCount;
            for (int cardIndex = 0; cardIndex < cardCount; cardIndex++)
            {
                lstDevices.Items.Add(string.Format("PCI-AC5 #{0}", cardIndex));
            }
            if (cardCount > 0)
            {
                lstDevices.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK with no row selected (no card installed) counts as no choice.
            if (lstDevices.SelectedIndex >= 0)
            {
                selectedDeviceIndex = (uint)lstDevices.SelectedIndex;
                deviceSelected = true;
            }
            this.DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDevices = new System.Windows.Forms.Label();
            this.lstDevices = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDevices
            // 
            this.lblDevices.AutoSize = true;
            this.lblDevices.Location = new System.Drawing.Point(12, 12);
            this.lblDevices.Name = "lblDevices";
            this.lblDevices.Size = new System.Drawing.Size(120, 13);
            this.lblDevices.TabIndex = 0;
            this.lblDevices.Text = "Installed PCI-AC5 cards:";
            // 
            // lstDevices
            // 
            this.lstDevices.Location = new System.Drawing.Point(12, 32);
            this.lstDevices.Name = "lstDevices";
            this.lstDevices.Size = new System.Drawing.Size(260, 121);
            this.lstDevices.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 166);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(197, 166);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ChoosePCIDeviceForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 203);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstDevices);
            this.Controls.Add(this.lblDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChoosePCIDeviceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose PCI-AC5";
            this.Load += new System.EventHandler(this.ChoosePCIDeviceForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
