/*
 * Exercises PCIAC5_Card on card 0 and checks each result against the card's own read-back. It
 * covers configuration and point states in word and bool array form, single-point switching with
 * its range and direction checks, the LED calls and their refusal in debug mode, and release with
 * the device's reference count. Each test opens the card through OpenCard, which resets both
 * buses, and releases it at the end. Points and Config assert that the read succeeded and return
 * the plain word.
 */
using Pelsarix.Adapters.DirectIO;
using PCIAC5_WDK;
using Xunit;

namespace DirectScan.Tests
{
    public class CardTests
    {
        private const PCIAC5_Card.eBusNumber Bus0 = PCIAC5_Card.eBusNumber.PCIAC5Bus0;
        private const PCIAC5_Card.eBusNumber Bus1 = PCIAC5_Card.eBusNumber.PCIAC5Bus1;

        private static PCIAC5_Card OpenCard(uint config0, uint config1)
        {
            PCIAC5_Card card = PCIAC5_CardList.TheCardList.GetCard(0);
            Reset(card, config0, config1);
            return card;
        }

        /// <summary>
        /// Switches every point of the card off, then sets the configuration of both buses.
        /// </summary>
        internal static void Reset(PCIAC5_Card card, uint config0, uint config1)
        {
            // Each bus is first made all outputs and sent a must-off of all 24 bits, so the final
            // configuration starts with every point off, whatever an earlier test left.
            foreach (PCIAC5_Card.eBusNumber bus in new[] { Bus0, Bus1 })
            {
                Assert.True(card.WriteConfig(bus, 0x00FFFFFFu));
                Assert.True(card.MustOnMustOff(bus, 0, 0x00FFFFFFu));
            }
            Assert.True(card.WriteConfig(Bus0, config0));
            Assert.True(card.WriteConfig(Bus1, config1));
        }

        internal static uint Points(PCIAC5_Card card, PCIAC5_Card.eBusNumber bus)
        {
            uint points = 0;
            Assert.True(card.ReadPoints(bus, ref points));
            return points;
        }

        internal static uint Config(PCIAC5_Card card, PCIAC5_Card.eBusNumber bus)
        {
            uint config = 0;
            Assert.True(card.ReadConfig(bus, ref config));
            // A configuration write also sets LED bits 30 and 31, so this mask keeps them out of
            // comparisons with the written word.
            return config & PCIAC5_Card.PCIAC5LedClearMask;
        }

        [Fact]
        public void ConfigurationReadsBackInTheOtherFormAndShortArraysAreRefused()
        {
            PCIAC5_Card card = OpenCard(0, 0);

            // 0x00800021 sets bits 0, 5 and 23, so exactly those points read back as outputs in
            // array form.
            Assert.True(card.WriteConfig(Bus1, 0x00800021u));
            bool[] outputs = new bool[24];
            Assert.True(card.ReadConfig(Bus1, ref outputs));
            for (int point = 0; point < 24; point++)
            {
                Assert.Equal(point == 0 || point == 5 || point == 23, outputs[point]);
            }

            outputs = new bool[24];
            outputs[3] = true;
            // Array index 3 maps to bit 3, giving 0x00000008.
            Assert.True(card.WriteConfig(Bus0, outputs));
            Assert.Equal(0x00000008u, Config(card, Bus0));

            // Arrays shorter than 24 are refused with a message in lastError, and the
            // configuration written before stays 0x00000008.
            Assert.False(card.WriteConfig(Bus0, new bool[23]));
            Assert.Equal("WriteConfig: The array parameter must have at least 24 elements", card.lastError);
            bool[] shortArray = new bool[23];
            Assert.False(card.ReadConfig(Bus0, ref shortArray));
            Assert.Equal("ReadConfig: The array parameter must have at least 24 elements", card.lastError);
            Assert.Equal(0x00000008u, Config(card, Bus0));
            card.ReleaseCard();
        }

        [Fact]
        public void PointStatesAreSwitchedAndReadBackInEveryForm()
        {
            PCIAC5_Card card = OpenCard(0x00FFFFFF, 0x00FFFFFF);

            // With every point an output, on 0x0F gives 0x0F. Then on 0x30 and off 0x03 give 0x0F
            // | 0x30 with bits 0 and 1 cleared, which is 0x3C.
            Assert.True(card.MustOnMustOff(Bus0, 0x0000000Fu, 0));
            Assert.True(card.MustOnMustOff(Bus0, 0x00000030u, 0x00000003u));
            Assert.Equal(0x0000003Cu, Points(card, Bus0));

            bool[] on = new bool[24], off = new bool[24];
            on[6] = true;
            off[2] = true;
            // In array form, on bit 6 (0x40) and off bit 2 (0x04) turn 0x3C into 0x78, and bus 1
            // stays untouched at 0.
            Assert.True(card.MustOnMustOff(Bus0, on, off));
            Assert.Equal(0x00000078u, Points(card, Bus0));
            Assert.Equal(0u, Points(card, Bus1));

            // 0x00800101 sets points 0, 8 and 23, and the loop checks that the array read and
            // ReadPointState agree for each point.
            Assert.True(card.WritePoints(Bus1, 0x00800101u));
            Assert.Equal(0x00800101u, Points(card, Bus1));
            bool[] states = new bool[24];
            Assert.True(card.ReadPoints(Bus1, ref states));
            bool state = false;
            for (int point = 0; point < 24; point++)
            {
                bool expected = point == 0 || point == 8 || point == 23;
                Assert.Equal(expected, states[point]);
                Assert.True(card.ReadPointState(Bus1, point, ref state));
                Assert.Equal(expected, state);
            }

            states = new bool[24];
            states[4] = true;
            // WritePoints replaces the whole word rather than merging, so 0x00800101 becomes just
            // bit 4, 0x10.
            Assert.True(card.WritePoints(Bus1, states));
            Assert.Equal(0x00000010u, Points(card, Bus1));
            card.ReleaseCard();
        }

        [Fact]
        public void SinglePointsSwitchOnlyOutputsInRange()
        {
            // Only point 5 on bus 0 is an output, and no point on bus 1 is.
            PCIAC5_Card card = OpenCard(0x00000020, 0);

            Assert.True(card.TurnOnPoint(Bus0, 5));
            bool state = false;
            Assert.True(card.ReadPointState(Bus0, 5, ref state));
            Assert.True(state);
            Assert.Equal(0x00000020u, Points(card, Bus0));
            Assert.True(card.TurnOffPoint(Bus0, 5));
            Assert.True(card.ReadPointState(Bus0, 5, ref state));
            Assert.False(state);

            // Point numbers outside 0 to 23 and points configured as inputs are refused with a
            // message naming the method. The final read of 0 shows that no refused call switched
            // anything.
            Assert.False(card.TurnOnPoint(Bus0, 24));
            Assert.Equal("TurnOnPoint: The Point Number parameter must be >= 0 and <= 23", card.lastError);
            Assert.False(card.TurnOffPoint(Bus0, -1));
            Assert.Equal("TurnOffPoint: The Point Number parameter must be >= 0 and <= 23", card.lastError);
            Assert.False(card.ReadPointState(Bus0, 24, ref state));
            Assert.Equal("ReadPointState: The Point Number parameter must be >= 0 and <= 23", card.lastError);
            Assert.False(card.TurnOnPoint(Bus0, 4));
            Assert.Equal("TurnOnPoint: Point 4 is not an Output", card.lastError);
            Assert.False(card.TurnOffPoint(Bus1, 5));
            Assert.Equal("TurnOffPoint: Point 5 is not an Output", card.lastError);
            Assert.Equal(0u, Points(card, Bus0));
            card.ReleaseCard();
        }

        [Fact]
        public void LedsRoundTripKeepThePointsAndAreRefusedInDebugMode()
        {
            // Points 0 and 2 (0x05) are on, so the test can show that LED writes leave the point
            // word alone.
            PCIAC5_Card card = OpenCard(0x00FFFFFF, 0);
            Assert.True(card.MustOnMustOff(Bus0, 0x00000005u, 0));

            uint leds = 0;
            Assert.True(card.WriteLEDs(Bus0, PCIAC5_Card.PCIAC5LedReadOnMask));
            Assert.True(card.ReadLEDs(Bus0, ref leds));
            Assert.Equal(PCIAC5_Card.PCIAC5LedReadOnMask, leds);
            Assert.Equal(0x00000005u, Points(card, Bus0));

            // The array { true, false } reads back as PCIAC5LedWriteOnMask, and after
            // PCIAC5LedAllOffMask the array read is expected as { true, true }.
            Assert.True(card.WriteLEDs(Bus0, new[] { true, false }));
            Assert.True(card.ReadLEDs(Bus0, ref leds));
            Assert.Equal(PCIAC5_Card.PCIAC5LedWriteOnMask, leds);
            Assert.True(card.WriteLEDs(Bus0, PCIAC5_Card.PCIAC5LedAllOffMask));
            bool[] ledStates = new bool[2];
            Assert.True(card.ReadLEDs(Bus0, ref ledStates));
            Assert.Equal(new[] { true, true }, ledStates);
            Assert.Equal(0x00000005u, Points(card, Bus0));

            // Debug mode refuses LED writes and reads in both word and array form, and the word
            // forms leave a message naming the method.
            Assert.True(card.EnableDebugMode());
            Assert.False(card.WriteLEDs(Bus0, PCIAC5_Card.PCIAC5LedAllOnMask));
            Assert.Equal("WriteLEDs: Writing the LEDs is not allowed in debug mode", card.lastError);
            Assert.False(card.WriteLEDs(Bus0, new bool[2]));
            Assert.False(card.ReadLEDs(Bus0, ref leds));
            Assert.Equal("ReadLEDs: Reading the LEDs is not allowed in debug mode", card.lastError);
            Assert.False(card.ReadLEDs(Bus0, ref ledStates));
            Assert.True(card.DisableDebugMode());
            card.ReleaseCard();
        }

        [Fact]
        public void DebugModeStillDeliversAndSwitchesThePoints()
        {
            // Every point starts as an input, and debug mode is entered before any configuration,
            // so the test shows configuration and switching still work in it.
            PCIAC5_Card card = OpenCard(0, 0);
            Assert.True(card.EnableDebugMode());

            // Configuring bus 0 leaves its points off, and bus 1 reads back 0xFF once the LED bits
            // are masked.
            Assert.True(card.WriteConfig(Bus1, 0x000000FFu));
            bool[] outputs = new bool[24];
            outputs[8] = true;
            Assert.True(card.WriteConfig(Bus0, outputs));
            Assert.Equal(0u, Points(card, Bus0));
            Assert.Equal(0x000000FFu, Config(card, Bus1));

            // WritePoints 0x11, then on 0x02 and off 0x01, gives 0x11 | 0x02 without bit 0, which
            // is 0x12. Point 8 on bus 0 is an output through the array configuration above.
            Assert.True(card.WritePoints(Bus1, 0x00000011u));
            Assert.True(card.MustOnMustOff(Bus1, 0x00000002u, 0x00000001u));
            Assert.True(card.TurnOnPoint(Bus0, 8));
            Assert.Equal(0x00000012u, Points(card, Bus1));
            bool state = false;
            Assert.True(card.ReadPointState(Bus0, 8, ref state));
            Assert.True(state);
            bool[] states = new bool[24];
            Assert.True(card.ReadPoints(Bus0, ref states));
            Assert.True(states[8]);

            // Once debug mode is left, the LED read is accepted again and switching still works.
            Assert.True(card.DisableDebugMode());
            uint leds = 0;
            Assert.True(card.ReadLEDs(Bus1, ref leds));
            Assert.True(card.TurnOffPoint(Bus0, 8));
            Assert.Equal(0u, Points(card, Bus0));
            card.ReleaseCard();
        }

        [Fact]
        public void ReleaseClosesTheDeviceAndTheReferenceCountHolds()
        {
            // ReleaseCard closes the device. GetCard then opens the same card again, and point 0
            // still switches as an output.
            PCIAC5_Card card = OpenCard(0x00000001, 0);
            Assert.True(card.m_Device.IsOpen);
            Assert.True(card.ReleaseCard());
            Assert.False(card.m_Device.IsOpen);

            PCIAC5_Card again = PCIAC5_CardList.TheCardList.GetCard(0);
            Assert.True(again.TurnOnPoint(Bus0, 0));
            Assert.Equal(0x00000001u, Points(again, Bus0));
            again.ReleaseCard();

            // Open counts references: two opens need two closes before IsOpen is false, and an
            // extra Close keeps the count at 0. Opening index CardCount fails and leaves the
            // device closed.
            PCIAC5_WdkDevice device = new PCIAC5_WdkDevice();
            Assert.True(device.Open(0));
            Assert.True(device.Open(0));
            device.Close();
            Assert.True(device.IsOpen);
            device.Close();
            Assert.False(device.IsOpen);
            device.Close();
            Assert.Equal(0, device.i32ReferenceCount);
            Assert.False(device.Open(PCIAC5_WdkDevice.CardCount));
            Assert.False(device.IsOpen);
        }
    }
}
