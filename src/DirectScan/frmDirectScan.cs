/*
 * Shows and sets the 24 digital points on each of a card's two buses in two checkbox list views,
 * where the row index is the point number. Loading the form fetches the card list and fills both
 * lists with blank rows. Opening a card enables the action buttons and starts a one-second timer
 * whose tick calls scanPoints, which redraws state and direction from bit masks read off the card.
 * The configure buttons read, change and rewrite the direction mask for the checked rows, and the
 * on/off buttons send the checked bits to the card. Closing stops the timer before releasing the
 * card, then blanks the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelsarix.Adapters.DirectIO;

namespace DirectScan
{
    public class frmDirectScan : Form
    {
        /// <summary>
        /// Assigned once in frmDirectScan_Load. btnOpen_Click asks it for the card the user picks.
        /// </summary>
        public PCIAC5_CardList pciac5Cards;
        /// <summary>
        /// Stays null until btnOpen_Click gets a card. scanPoints checks for null, but the button
        /// handlers use it directly; they can do so because their buttons are enabled only after a
        /// card is opened.
        /// </summary>
        public PCIAC5_Card myCard;
        /// <summary>
        /// This is a Windows Forms timer, so Tick is raised on the UI thread and scanPoints can
        /// write to the list views without marshalling.
        /// </summary>
        public Timer theTimer = new Timer();

        private IContainer components;
        private Button btnOpen;
        private Button btnClose;
        private Button btnConfigInput;
        private Button btnConfigOutput;
        private Button btnTurnPointsOn;
        private Button btnTurnPointsOff;
        private Button btnSelectAllPointsForBus0;
        private Label label2;
        private ListViewNoFlicker listViewPointsForBus0;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader0;
        private Label lblBus0;
        private Label lblBus1;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ListViewNoFlicker listViewPointsForBus1;
        private Button btnSelectAllPointsForBus1;
        private Button btnDeselectAllPointsForBus1;

        public frmDirectScan()
        {
            InitializeComponent();
        }

        private void frmDirectScan_Load(object sender, EventArgs e)
        {
            // Reading TheCardList is wrapped in a try block because any exception from it means
            // the card list cannot be used. In that case the form is cancelled and disposed, and
            // the method returns before the timer or the rows are set up.
            try
            {
                pciac5Cards = PCIAC5_CardList.TheCardList;
            }
            catch
            {
                MessageBox.Show("The PCI-AC5 driver is not installed correctly.", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.Cancel;
                this.Dispose();
                return;
            }

            // The tick handler is attached here, but the timer starts only in btnOpen_Click. With
            // a 1000 ms interval the points are rescanned once per second.
            theTimer.Tick += new EventHandler(this.TimerEvent);
            theTimer.Interval = 1000;

            // Scrolling is turned off on both lists, so all 24 rows must fit inside the list
            // height set in the designer.
            listViewPointsForBus0.Scrollable = false;
            listViewPointsForBus1.Scrollable = false;

            // Builds one row per point. Column 0 holds only the checkbox, column 1 the two-digit
            // number (7 becomes "07"), and columns 2 and 3 the state and direction that scanPoints
            // fills in later. Every other handler reads and writes Items[pointNumber] and
            // SubItems[1..3], so this layout and order must be kept.
            for (int pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                string formattedPointNumber = string.Format("{0:D2}", pointNumber);
                listViewPointsForBus0.Items.Add("");
                listViewPointsForBus0.Items[pointNumber].SubItems.Add(formattedPointNumber);
                listViewPointsForBus0.Items[pointNumber].SubItems.Add("");
                listViewPointsForBus0.Items[pointNumber].SubItems.Add("");

                listViewPointsForBus1.Items.Add("");
                listViewPointsForBus1.Items[pointNumber].SubItems.Add(formattedPointNumber);
                listViewPointsForBus1.Items[pointNumber].SubItems.Add("");
                listViewPointsForBus1.Items[pointNumber].SubItems.Add("");
            }
        }

        public void TimerEvent(object source, EventArgs e)
        {
            scanPoints();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A return value of 0 or more is a card index. -2 means the card list could not be
            // filled. Any other negative value shows no message.
            int cardIndex = pciac5Cards.GetCardIndexUsingDialog();

            if (cardIndex >= 0)
            {
                myCard = pciac5Cards.GetCard(cardIndex);
                // If GetCard returns null, the list's lastError text is shown and the buttons stay
                // as they were.
                if (myCard != null)
                {
                    btnOpen.Enabled = false;
                    btnClose.Enabled = true;
                    btnConfigInput.Enabled = true;
                    btnConfigOutput.Enabled = true;
                    btnTurnPointsOn.Enabled = true;
                    btnTurnPointsOff.Enabled = true;

                    // The timer starts only after the card is held, so a tick never scans before
                    // there is a card.
                    theTimer.Start();
                }
                else
                {
                    MessageBox.Show(pciac5Cards.lastError, "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                if (cardIndex == -2)
                {
                    MessageBox.Show("Unable to populate card list. Make sure that the PCI-AC5 adapter card is installed correctly.", "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The timer is stopped before ReleaseCard so that no tick reads from a card that has
            // already been released.
            theTimer.Stop();
            myCard.ReleaseCard();

            btnOpen.Enabled = true;
            btnClose.Enabled = false;
            btnConfigInput.Enabled = false;
            btnConfigOutput.Enabled = false;
            btnTurnPointsOn.Enabled = false;
            btnTurnPointsOff.Enabled = false;

            // Puts every row back to the state it had after loading: number only, blank state and
            // direction, unchecked and uncoloured.
            for (int pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                string formattedPointNumber = string.Format("{0:D2}", pointNumber);

                listViewPointsForBus0.Items[pointNumber].SubItems[1].Text = formattedPointNumber;
                listViewPointsForBus0.Items[pointNumber].SubItems[2].Text = "";
                listViewPointsForBus0.Items[pointNumber].SubItems[3].Text = "";
                listViewPointsForBus0.Items[pointNumber].Checked = false;
                listViewPointsForBus0.Items[pointNumber].BackColor = Color.Transparent;

                listViewPointsForBus1.Items[pointNumber].SubItems[1].Text = formattedPointNumber;
                listViewPointsForBus1.Items[pointNumber].SubItems[2].Text = "";
                listViewPointsForBus1.Items[pointNumber].SubItems[3].Text = "";
                listViewPointsForBus1.Items[pointNumber].Checked = false;
                listViewPointsForBus1.Items[pointNumber].BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Returns true only if all four reads succeed. It returns false when no card is open, and
        /// otherwise returns the result of the read that failed. The lists are redrawn only when
        /// all four reads succeed, so a failed scan leaves the previous display on screen.
        /// </summary>
        private bool scanPoints()
        {
            bool status = false;
            uint pointBitMask0 = 0;
            uint pointBitMask1 = 0;
            uint directionBitMask0 = 0;
            uint directionBitMask1 = 0;

            // The reads are chained, so the first failure skips the remaining reads and the
            // redraw.
            if (myCard != null)
            {
                // Use PCIAC5_READ_POINTS to read the state of all points on Bus 0
                status = myCard.ReadPoints(PCIAC5_Card.eBusNumber.PCIAC5Bus0, ref pointBitMask0);
                if (status == true)
                {
                    // Use PCIAC5_READ_POINTS to read the state of all points on Bus 1
                    status = myCard.ReadPoints(PCIAC5_Card.eBusNumber.PCIAC5Bus1, ref pointBitMask1);
                    if (status == true)
                    {
                        // Use PCIAC5_READ_CONFIG to read the configuration of all points on Bus 0
                        status = myCard.ReadConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus0, ref directionBitMask0);
                        if (status == true)
                        {
                            // Use PCIAC5_READ_CONFIG to read the configuration of all points on Bus 1
                            status = myCard.ReadConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus1, ref directionBitMask1);
                            if (status == true)
                            {
                                // Bit n of each mask belongs to point n. Only bits 0 to 23 are
                                // examined, so any higher bits are ignored.
                                for (int pointNumber = 0; pointNumber < 24; pointNumber++)
                                {
                                    // For example, point 5 gives pointMask 0x20. If pointBitMask0
                                    // is 0x21, point 5 and point 0 show "On" in green and point 1
                                    // shows "Off" in pink. A set direction bit shows "Output" and
                                    // a clear one shows "Input".
                                    uint pointMask = (uint)(1 << pointNumber);

                                    string formattedPointNumber = string.Format("{0:D2}", pointNumber);
                                    string formattedPointState = (((pointMask & pointBitMask0) == 0) ? "Off" : "On");
                                    string formattedPointConfig = (((pointMask & directionBitMask0) == 0) ? "Input" : "Output");

                                    listViewPointsForBus0.Items[pointNumber].SubItems[1].Text = formattedPointNumber;
                                    listViewPointsForBus0.Items[pointNumber].SubItems[2].Text = formattedPointState;
                                    listViewPointsForBus0.Items[pointNumber].SubItems[3].Text = formattedPointConfig;

                                    listViewPointsForBus0.Items[pointNumber].BackColor = ((pointMask & pointBitMask0) == 0) ? Color.LightPink : Color.LightGreen;

                                    formattedPointState = (((pointMask & pointBitMask1) == 0) ? "Off" : "On");
                                    formattedPointConfig = (((pointMask & directionBitMask1) == 0) ? "Input" : "Output");

                                    listViewPointsForBus1.Items[pointNumber].SubItems[1].Text = formattedPointNumber;
                                    listViewPointsForBus1.Items[pointNumber].SubItems[2].Text = formattedPointState;
                                    listViewPointsForBus1.Items[pointNumber].SubItems[3].Text = formattedPointConfig;

                                    listViewPointsForBus1.Items[pointNumber].BackColor = ((pointMask & pointBitMask1) == 0) ? Color.LightPink : Color.LightGreen;
                                }
                            }
                        }
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Only the checkboxes change here. Nothing is sent to the card until one of the action
        /// buttons is clicked.
        /// </summary>
        private void btnSelectAllPointsForBus0_Click(object sender, EventArgs e) 
        {
            for (int pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                listViewPointsForBus0.Items[pointNumber].Checked = true;
            }
        }

        private void btnDeselectAllPointsForBus0_Click(object sender, EventArgs e) 
        {
            for (int pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                listViewPointsForBus0.Items[pointNumber].Checked = false;
            }
        }

        private void btnSelectAllPointsForBus1_Click(object sender, EventArgs e)
        {
            for (int pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                listViewPointsForBus1.Items[pointNumber].Checked = true;
            }
        }

        private void btnDeselectAllPointsForBus1_Click(object sender, EventArgs e)
        {
            for (int pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                listViewPointsForBus1.Items[pointNumber].Checked = false;
            }
        }

        /// <summary>
        /// Sets the direction bits of the checked points and leaves every other point's direction
        /// as read from the card.
        /// </summary>
        private void btnConfigOutput_Click(object sender, EventArgs e)
        {
            int pointNumber;
            uint configBitMask0 = 0, configBitMask1 = 0;
            uint confBits0 = 0, confBits1 = 0;

            // Use PCIAC5_READ_CONFIG to read the configuration of all points
            bool status0 = myCard.ReadConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus0, ref configBitMask0);
            // Both reads happen before anything is written. Each bus's read result decides on its
            // own whether that bus is written.
            bool status1 = myCard.ReadConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus1, ref configBitMask1);

            // Modify local copy of configuration based on selected points
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus0.Items[pointNumber].Checked == true)
                {
                    confBits0 |= (uint)(1 << pointNumber);
                }
            }
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus1.Items[pointNumber].Checked == true)
                {
                    confBits1 |= (uint)(1 << pointNumber);
                }
            }

            // A bus with no point checked, or whose configuration could not be read, is not written.
            if (status0 && confBits0 != 0)
            {
                // Use PCIAC5_WRITE_CONFIG to write the configuration of the selected points
                myCard.WriteConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus0, (configBitMask0 | confBits0));
            }
            // OR keeps the existing outputs. For example, a current mask of 0x03 with checked bits
            // 0x14 writes 0x17.
            if (status1 && confBits1 != 0)
            {
                // Use PCIAC5_WRITE_CONFIG to write the configuration of the selected points
                myCard.WriteConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus1, (configBitMask1 | confBits1));
            }
        }

        /// <summary>
        /// Does the opposite of btnConfigOutput_Click: it clears the direction bits of the checked
        /// points and keeps the rest as read.
        /// </summary>
        private void btnConfigInput_Click(object sender, EventArgs e)
        {
            int pointNumber;
            uint configBitMask0 = 0, configBitMask1 = 0;
            uint confBits0 = 0, confBits1 = 0;

            // Use PCIAC5_READ_CONFIG to read the configuration of all points
            bool status0 = myCard.ReadConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus0, ref configBitMask0);
            bool status1 = myCard.ReadConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus1, ref configBitMask1);

            // Modify local copy of configuration based on selected points
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus0.Items[pointNumber].Checked == true)
                {
                    confBits0 |= (uint)(1 << pointNumber);
                }
            }
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus1.Items[pointNumber].Checked == true)
                {
                    confBits1 |= (uint)(1 << pointNumber);
                }
            }

            // AND with the complement clears only the checked bits. For example, a current mask of
            // 0x17 with checked bits 0x14 writes 0x03. A bus with nothing checked, or whose read
            // failed, is not written.
            if (status0 && confBits0 != 0)
            {
                // Use PCIAC5_WRITE_CONFIG to write the configuration of the selected points
                myCard.WriteConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus0, (configBitMask0 & ~confBits0));
            }
            if (status1 && confBits1 != 0)
            {
                // Use PCIAC5_WRITE_CONFIG to write the configuration of the selected points
                myCard.WriteConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus1, (configBitMask1 & ~confBits1));
            }
        }

        /// <summary>
        /// Does not read the card first. The checked bits are passed as the third argument to
        /// MustOnMustOff, with zero as the second.
        /// </summary>
        private void btnTurnPointsOff_Click(object sender, EventArgs e)
        {
            int pointNumber;
            uint confBits0 = 0, confBits1 = 0;

            // Modify local copy of configuration based on selected points
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus0.Items[pointNumber].Checked == true)
                {
                    confBits0 |= (uint)(1 << pointNumber);
                }
            }
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus1.Items[pointNumber].Checked == true)
                {
                    confBits1 |= (uint)(1 << pointNumber);
                }
            }

            // A bus with no checked row is not sent a call.
            if (confBits0 != 0)
            {
                // Use PCIAC5_MUST_ON_MUST_OFF to turn selected outputs off
                myCard.MustOnMustOff(PCIAC5_Card.eBusNumber.PCIAC5Bus0, 0x00000000, confBits0);
            }
            if (confBits1 != 0)
            {
                // Use PCIAC5_MUST_ON_MUST_OFF to turn selected outputs off
                myCard.MustOnMustOff(PCIAC5_Card.eBusNumber.PCIAC5Bus1, 0x00000000, confBits1);
            }
        }

        /// <summary>
        /// Does the mirror of btnTurnPointsOff_Click: the checked bits go in the second argument
        /// and zero in the third. The result shows up in the list on the next timer tick.
        /// </summary>
        private void btnTurnPointsOn_Click(object sender, EventArgs e)
        {
            int pointNumber;
            uint confBits0 = 0, confBits1 = 0;

            // Modify local copy of configuration based on selected points
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus0.Items[pointNumber].Checked == true)
                {
                    confBits0 |= (uint)(1 << pointNumber);
                }
            }
            for (pointNumber = 0; pointNumber < 24; pointNumber++)
            {
                if (listViewPointsForBus1.Items[pointNumber].Checked == true)
                {
                    confBits1 |= (uint)(1 << pointNumber);
                }
            }

            if (confBits0 != 0)
            {
                // Use PCIAC5_MUST_ON_MUST_OFF to turn selected outputs on
                myCard.MustOnMustOff(PCIAC5_Card.eBusNumber.PCIAC5Bus0, confBits0, 0x00000000);
            }
            if (confBits1 != 0)
            {
                // Use PCIAC5_MUST_ON_MUST_OFF to turn selected outputs on
                myCard.MustOnMustOff(PCIAC5_Card.eBusNumber.PCIAC5Bus1, confBits1, 0x00000000);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only if the designer
            // created it. The base class then disposes the form and its controls.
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
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnConfigInput = new System.Windows.Forms.Button();
            this.btnConfigOutput = new System.Windows.Forms.Button();
            this.btnTurnPointsOn = new System.Windows.Forms.Button();
            this.btnTurnPointsOff = new System.Windows.Forms.Button();
            this.btnSelectAllPointsForBus0 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBus0 = new System.Windows.Forms.Label();
            this.lblBus1 = new System.Windows.Forms.Label();
            this.btnSelectAllPointsForBus1 = new System.Windows.Forms.Button();
            this.btnDeselectAllPointsForBus1 = new System.Windows.Forms.Button();
            this.listViewPointsForBus1 = new DirectScan.ListViewNoFlicker();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.listViewPointsForBus0 = new DirectScan.ListViewNoFlicker();
            this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Button btnDeselectAllPointsForBus0 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDeselectAllPointsForBus0
            // 
            btnDeselectAllPointsForBus0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnDeselectAllPointsForBus0.Location = new System.Drawing.Point(481, 522);
            btnDeselectAllPointsForBus0.Name = "btnDeselectAllPointsForBus0";
            btnDeselectAllPointsForBus0.Size = new System.Drawing.Size(89, 30);
            btnDeselectAllPointsForBus0.TabIndex = 10;
            btnDeselectAllPointsForBus0.Text = "Deselect All";
            btnDeselectAllPointsForBus0.UseVisualStyleBackColor = true;
            btnDeselectAllPointsForBus0.Click += new System.EventHandler(this.btnDeselectAllPointsForBus0_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpen.Location = new System.Drawing.Point(36, 59);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(112, 30);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Open PCI-AC5...";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(171, 59);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 30);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close PCI-AC5";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnConfigInput
            // 
            this.btnConfigInput.Enabled = false;
            this.btnConfigInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigInput.Location = new System.Drawing.Point(45, 139);
            this.btnConfigInput.Name = "btnConfigInput";
            this.btnConfigInput.Size = new System.Drawing.Size(217, 30);
            this.btnConfigInput.TabIndex = 5;
            this.btnConfigInput.Text = "Configure Selected Points As Input";
            this.btnConfigInput.UseVisualStyleBackColor = true;
            this.btnConfigInput.Click += new System.EventHandler(this.btnConfigInput_Click);
            // 
            // btnConfigOutput
            // 
            this.btnConfigOutput.Enabled = false;
            this.btnConfigOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigOutput.Location = new System.Drawing.Point(45, 179);
            this.btnConfigOutput.Name = "btnConfigOutput";
            this.btnConfigOutput.Size = new System.Drawing.Size(217, 30);
            this.btnConfigOutput.TabIndex = 6;
            this.btnConfigOutput.Text = "Configure Selected Points As Output";
            this.btnConfigOutput.UseVisualStyleBackColor = true;
            this.btnConfigOutput.Click += new System.EventHandler(this.btnConfigOutput_Click);
            // 
            // btnTurnPointsOn
            // 
            this.btnTurnPointsOn.Enabled = false;
            this.btnTurnPointsOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTurnPointsOn.Location = new System.Drawing.Point(45, 259);
            this.btnTurnPointsOn.Name = "btnTurnPointsOn";
            this.btnTurnPointsOn.Size = new System.Drawing.Size(217, 30);
            this.btnTurnPointsOn.TabIndex = 7;
            this.btnTurnPointsOn.Text = "Turn Selected Output Points On";
            this.btnTurnPointsOn.UseVisualStyleBackColor = true;
            this.btnTurnPointsOn.Click += new System.EventHandler(this.btnTurnPointsOn_Click);
            // 
            // btnTurnPointsOff
            // 
            this.btnTurnPointsOff.Enabled = false;
            this.btnTurnPointsOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTurnPointsOff.Location = new System.Drawing.Point(45, 299);
            this.btnTurnPointsOff.Name = "btnTurnPointsOff";
            this.btnTurnPointsOff.Size = new System.Drawing.Size(217, 30);
            this.btnTurnPointsOff.TabIndex = 8;
            this.btnTurnPointsOff.Text = "Turn Selected Output Points Off";
            this.btnTurnPointsOff.UseVisualStyleBackColor = true;
            this.btnTurnPointsOff.Click += new System.EventHandler(this.btnTurnPointsOff_Click);
            // 
            // btnSelectAllPointsForBus0
            // 
            this.btnSelectAllPointsForBus0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAllPointsForBus0.Location = new System.Drawing.Point(370, 522);
            this.btnSelectAllPointsForBus0.Name = "btnSelectAllPointsForBus0";
            this.btnSelectAllPointsForBus0.Size = new System.Drawing.Size(89, 30);
            this.btnSelectAllPointsForBus0.TabIndex = 9;
            this.btnSelectAllPointsForBus0.Text = "Select All";
            this.btnSelectAllPointsForBus0.UseVisualStyleBackColor = true;
            this.btnSelectAllPointsForBus0.Click += new System.EventHandler(this.btnSelectAllPointsForBus0_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 17);
            this.label2.TabIndex = 11;
            this.label2.Text = "Current PCI-AC5:";
            // 
            // lblBus0
            // 
            this.lblBus0.AutoSize = true;
            this.lblBus0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBus0.Location = new System.Drawing.Point(443, 30);
            this.lblBus0.Name = "lblBus0";
            this.lblBus0.Size = new System.Drawing.Size(55, 16);
            this.lblBus0.TabIndex = 19;
            this.lblBus0.Text = "BUS 0:";
            // 
            // lblBus1
            // 
            this.lblBus1.AutoSize = true;
            this.lblBus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBus1.Location = new System.Drawing.Point(723, 30);
            this.lblBus1.Name = "lblBus1";
            this.lblBus1.Size = new System.Drawing.Size(55, 16);
            this.lblBus1.TabIndex = 20;
            this.lblBus1.Text = "BUS 1:";
            // 
            // btnSelectAllPointsForBus1
            // 
            this.btnSelectAllPointsForBus1.Location = new System.Drawing.Point(650, 522);
            this.btnSelectAllPointsForBus1.Name = "btnSelectAllPointsForBus1";
            this.btnSelectAllPointsForBus1.Size = new System.Drawing.Size(89, 30);
            this.btnSelectAllPointsForBus1.TabIndex = 22;
            this.btnSelectAllPointsForBus1.Text = "Select All";
            this.btnSelectAllPointsForBus1.UseVisualStyleBackColor = true;
            this.btnSelectAllPointsForBus1.Click += new System.EventHandler(this.btnSelectAllPointsForBus1_Click);
            // 
            // btnDeselectAllPointsForBus1
            // 
            this.btnDeselectAllPointsForBus1.Location = new System.Drawing.Point(761, 523);
            this.btnDeselectAllPointsForBus1.Name = "btnDeselectAllPointsForBus1";
            this.btnDeselectAllPointsForBus1.Size = new System.Drawing.Size(89, 30);
            this.btnDeselectAllPointsForBus1.TabIndex = 23;
            this.btnDeselectAllPointsForBus1.Text = "Deselect All";
            this.btnDeselectAllPointsForBus1.UseVisualStyleBackColor = true;
            this.btnDeselectAllPointsForBus1.Click += new System.EventHandler(this.btnDeselectAllPointsForBus1_Click);
            // 
            // listViewPointsForBus1
            // 
            this.listViewPointsForBus1.CheckBoxes = true;
            this.listViewPointsForBus1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listViewPointsForBus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewPointsForBus1.Location = new System.Drawing.Point(650, 59);
            this.listViewPointsForBus1.Name = "listViewPointsForBus1";
            this.listViewPointsForBus1.Size = new System.Drawing.Size(200, 445);
            this.listViewPointsForBus1.TabIndex = 21;
            this.listViewPointsForBus1.UseCompatibleStateImageBehavior = false;
            this.listViewPointsForBus1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 20;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Point#";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "State";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Config";
            this.columnHeader7.Width = 200;
            // 
            // listViewPointsForBus0
            // 
            this.listViewPointsForBus0.BackColor = System.Drawing.SystemColors.Window;
            this.listViewPointsForBus0.CheckBoxes = true;
            this.listViewPointsForBus0.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewPointsForBus0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewPointsForBus0.Location = new System.Drawing.Point(370, 59);
            this.listViewPointsForBus0.Name = "listViewPointsForBus0";
            this.listViewPointsForBus0.Size = new System.Drawing.Size(200, 445);
            this.listViewPointsForBus0.TabIndex = 18;
            this.listViewPointsForBus0.UseCompatibleStateImageBehavior = false;
            this.listViewPointsForBus0.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader0
            // 
            this.columnHeader0.Text = "";
            this.columnHeader0.Width = 20;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Point#";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "State";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Config";
            this.columnHeader3.Width = 200;
            // 
            // frmDirectScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 572);
            this.Controls.Add(this.btnDeselectAllPointsForBus1);
            this.Controls.Add(this.btnSelectAllPointsForBus1);
            this.Controls.Add(this.listViewPointsForBus1);
            this.Controls.Add(this.lblBus1);
            this.Controls.Add(this.lblBus0);
            this.Controls.Add(this.listViewPointsForBus0);
            this.Controls.Add(this.label2);
            this.Controls.Add(btnDeselectAllPointsForBus0);
            this.Controls.Add(this.btnSelectAllPointsForBus0);
            this.Controls.Add(this.btnTurnPointsOff);
            this.Controls.Add(this.btnTurnPointsOn);
            this.Controls.Add(this.btnConfigOutput);
            this.Controls.Add(this.btnConfigInput);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDirectScan";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Direct I/O Scan";
            this.Load += new System.EventHandler(this.frmDirectScan_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
