/*
 * Drives frmDirectScan through its controls on card 0 and checks the results on the card through
 * the CardTests helpers. Tests show the window with ShowWindow, and most that need a card use
 * OpenWindow, which answers the chooser, clicks Open and resets the card to a given configuration.
 * Rows are ticked with Check and buttons pressed with PerformClick. The scan runs by calling
 * TimerEvent directly instead of waiting for the timer. Every test that opens a card clicks Close
 * before disposing the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelsarix.Adapters.DirectIO;
using Xunit;

namespace DirectScan.Tests
{
    public class WindowTests
    {
        private const PCIAC5_Card.eBusNumber Bus0 = PCIAC5_Card.eBusNumber.PCIAC5Bus0;
        private const PCIAC5_Card.eBusNumber Bus1 = PCIAC5_Card.eBusNumber.PCIAC5Bus1;
        /// <summary>
        /// These buttons are enabled only while a card is open, and btnOpen is the reverse.
        /// </summary>
        private static readonly string[] CardButtons = { "btnClose", "btnConfigInput", "btnConfigOutput", "btnTurnPointsOn", "btnTurnPointsOff" };

        private static frmDirectScan ShowWindow()
        {
            frmDirectScan window = new frmDirectScan();
            window.Show();
            // DoEvents processes the messages queued by Show before the test reads the controls.
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Shows the window, opens card 0 through the chooser and sets the card's configuration.
        /// </summary>
        private static frmDirectScan OpenWindow(uint config0, uint config1)
        {
            frmDirectScan window = ShowWindow();
            // The chooser is armed before the click, since Open blocks in the chooser's modal loop
            // until the timer answers.
            Chooser.Answer(0);
            Click(window, "btnOpen");
            Assert.NotNull(window.myCard);
            // Resetting through the window's own card gives each test a known configuration with
            // every point off.
            CardTests.Reset(window.myCard, config0, config1);
            return window;
        }

        private static void Click(Form window, string button)
        {
            ((Button)window.Controls[button]).PerformClick();
        }

        private static ListView Rows(Form window, int bus)
        {
            return (ListView)window.Controls["listViewPointsForBus" + bus];
        }

        private static void Check(Form window, int bus, params int[] points)
        {
            foreach (ListViewItem row in Rows(window, bus).Items)
            {
                // A row's index is its point number, and every row not listed is unchecked, so
                // Check with no points clears that bus.
                row.Checked = Array.IndexOf(points, row.Index) >= 0;
            }
        }

        private static void AssertButtonsAtStart(Form window)
        {
            Assert.True(window.Controls["btnOpen"].Enabled);
            foreach (string button in CardButtons)
            {
                Assert.False(window.Controls[button].Enabled);
            }
        }

        [Fact]
        public void StartShowsTwentyFourNumberedRowsOnEachBus()
        {
            frmDirectScan window = ShowWindow();
            for (int bus = 0; bus < 2; bus++)
            {
                Assert.Equal(24, Rows(window, bus).Items.Count);
                for (int point = 0; point < 24; point++)
                {
                    // Column 1 holds the point number as two digits, 00 to 23.
                    Assert.Equal(point.ToString("00"), Rows(window, bus).Items[point].SubItems[1].Text);
                }
            }
            AssertButtonsAtStart(window);
            window.Dispose();
        }

        [Fact]
        public void OpenEnablesTheCardButtonsAndCancelLeavesTheWindowAsItWas()
        {
            frmDirectScan window = ShowWindow();
            Chooser.Answer(null);
            Click(window, "btnOpen");
            Assert.Null(window.myCard);
            Assert.False(window.theTimer.Enabled);
            AssertButtonsAtStart(window);

            // Opening a card starts theTimer and swaps which buttons are enabled.
            Chooser.Answer(0);
            Click(window, "btnOpen");
            Assert.True(window.myCard.m_Device.IsOpen);
            Assert.True(window.theTimer.Enabled);
            Assert.False(window.Controls["btnOpen"].Enabled);
            foreach (string button in CardButtons)
            {
                Assert.True(window.Controls[button].Enabled);
            }
            Click(window, "btnClose");
            window.Dispose();
        }

        [Fact]
        public void ScanShowsEachPointsStateAndDirectionOnColouredRows()
        {
            // On bus 0, points 0 and 1 are outputs and point 2 is an input. On bus 1, only point
            // 23 is an output. Point 0 on bus 0 and point 23 on bus 1 are then switched on.
            frmDirectScan window = OpenWindow(0x00000003, 0x00800000);
            Assert.True(window.myCard.MustOnMustOff(Bus0, 0x00000001, 0));
            Assert.True(window.myCard.MustOnMustOff(Bus1, 0x00800000, 0));
            window.TimerEvent(null, EventArgs.Empty);

            string[,] expected0 = { { "On", "Output" }, { "Off", "Output" }, { "Off", "Input" } };
            for (int point = 0; point < 3; point++)
            {
                ListViewItem row = Rows(window, 0).Items[point];
                Assert.Equal(expected0[point, 0], row.SubItems[2].Text);
                Assert.Equal(expected0[point, 1], row.SubItems[3].Text);
                // Row colour follows only the state: on is LightGreen, and off is LightPink for
                // outputs and inputs alike.
                Assert.Equal(point == 0 ? Color.LightGreen : Color.LightPink, row.BackColor);
            }
            ListViewItem last = Rows(window, 1).Items[23];
            Assert.Equal(new[] { "23", "On", "Output" }, new[] { last.SubItems[1].Text, last.SubItems[2].Text, last.SubItems[3].Text });
            Assert.Equal(Color.LightGreen, last.BackColor);
            ListViewItem first = Rows(window, 1).Items[0];
            Assert.Equal(new[] { "00", "Off", "Input" }, new[] { first.SubItems[1].Text, first.SubItems[2].Text, first.SubItems[3].Text });
            Assert.Equal(Color.LightPink, first.BackColor);
            Click(window, "btnClose");
            window.Dispose();
        }

        [Fact]
        public void SelectAllAndDeselectAllTouchOnlyTheirOwnBus()
        {
            frmDirectScan window = ShowWindow();
            // No card is needed here, and each select or deselect button changes only the rows of
            // its own bus.
            Click(window, "btnSelectAllPointsForBus0");
            Assert.Equal(24, Rows(window, 0).CheckedItems.Count);
            Assert.Equal(0, Rows(window, 1).CheckedItems.Count);
            Click(window, "btnSelectAllPointsForBus1");
            Assert.Equal(24, Rows(window, 1).CheckedItems.Count);
            Click(window, "btnDeselectAllPointsForBus0");
            Assert.Equal(0, Rows(window, 0).CheckedItems.Count);
            Assert.Equal(24, Rows(window, 1).CheckedItems.Count);
            Click(window, "btnDeselectAllPointsForBus1");
            Assert.Equal(0, Rows(window, 1).CheckedItems.Count);
            window.Dispose();
        }

        [Fact]
        public void ConfigureChangesOnlyTheCheckedPointsAndWritesNoBusWithNothingChecked()
        {
            frmDirectScan window = OpenWindow(0x00000003, 0x0000000F);
            // A configuration write sets the LED bits 30 and 31, so a word without them shows
            // that bus 1 was not written.
            window.myCard.m_Device.WriteConfiguration(1, 0x0000000F);
            // Output with point 4 ticked on bus 0 gives 0x03 | 0x10 = 0x13. Bus 1 has nothing
            // ticked, so it still holds the raw 0x0F without LED bits.
            Check(window, 0, 4);
            Check(window, 1);
            Click(window, "btnConfigOutput");
            Assert.Equal(0x00000013u, CardTests.Config(window.myCard, Bus0));
            uint config = 0;
            Assert.True(window.myCard.ReadConfig(Bus1, ref config));
            Assert.Equal(0x0000000Fu, config);

            // Input clears the ticked bits: bus 0 goes from 0x13 to 0x12 without bit 0, and bus 1
            // from 0x0F to 0x0B without bit 2.
            Check(window, 0, 0);
            Check(window, 1, 2);
            Click(window, "btnConfigInput");
            Assert.Equal(0x00000012u, CardTests.Config(window.myCard, Bus0));
            Assert.Equal(0x0000000Bu, CardTests.Config(window.myCard, Bus1));
            Click(window, "btnClose");
            window.Dispose();
        }

        [Fact]
        public void TurnOnAndOffSwitchOnlyTheCheckedOutputPoints()
        {
            // Points 0 to 7 on both buses are outputs. Turning on points 1 and 2 gives 0x06 on bus
            // 0, and point 7 gives 0x80 on bus 1.
            frmDirectScan window = OpenWindow(0x000000FF, 0x000000FF);
            Check(window, 0, 1, 2);
            Check(window, 1, 7);
            Click(window, "btnTurnPointsOn");
            Assert.Equal(0x00000006u, CardTests.Points(window.myCard, Bus0));
            Assert.Equal(0x00000080u, CardTests.Points(window.myCard, Bus1));

            // Turning off point 2 leaves 0x02 on bus 0. Bus 1 has nothing ticked, so its point 7
            // stays on.
            Check(window, 0, 2);
            Check(window, 1);
            Click(window, "btnTurnPointsOff");
            Assert.Equal(0x00000002u, CardTests.Points(window.myCard, Bus0));
            Assert.Equal(0x00000080u, CardTests.Points(window.myCard, Bus1));
            Click(window, "btnClose");
            window.Dispose();
        }

        [Fact]
        public void CloseStopsTheScanReleasesTheCardAndResetsTheRows()
        {
            // Point 0 is switched on, scanned into its row, and rows are ticked, so Close has
            // state, colour and ticks to reset.
            frmDirectScan window = OpenWindow(0x00000001, 0);
            Assert.True(window.myCard.TurnOnPoint(Bus0, 0));
            window.TimerEvent(null, EventArgs.Empty);
            Check(window, 0, 0, 5);
            Check(window, 1, 23);

            // Close stops the timer, releases the card and restores the start state. The buttons
            // return to their start state, and rows keep their numbers but lose state, direction,
            // tick and colour.
            Click(window, "btnClose");
            Assert.False(window.theTimer.Enabled);
            Assert.False(window.myCard.m_Device.IsOpen);
            AssertButtonsAtStart(window);
            for (int bus = 0; bus < 2; bus++)
            {
                foreach (ListViewItem row in Rows(window, bus).Items)
                {
                    Assert.Equal(row.Index.ToString("00"), row.SubItems[1].Text);
                    Assert.Equal("", row.SubItems[2].Text);
                    Assert.Equal("", row.SubItems[3].Text);
                    Assert.False(row.Checked);
                    Assert.Equal(Color.Transparent, row.BackColor);
                }
            }
            window.Dispose();
        }
    }
}
