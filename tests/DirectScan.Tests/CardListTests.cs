/*
 * Checks how the card list hands out cards. By index, an index equal to the card count yields
 * null. Through the chooser dialog, a cancelled dialog yields -1 or null.
 */
using System;
using System.Windows.Forms;
using Pelsarix.Adapters.DirectIO;
using Xunit;

namespace DirectScan.Tests
{
    public class CardListTests
    {
        [Fact]
        public void GetCardOpensAnInstalledCardAndRefusesAnIndexPastTheCount()
        {
            PCIAC5_Card card = PCIAC5_CardList.TheCardList.GetCard(0);
            Assert.NotNull(card);
            Assert.True(card.WriteConfig(PCIAC5_Card.eBusNumber.PCIAC5Bus1, 0x00A5A5A5u));
            Assert.Equal(0x00A5A5A5u, CardTests.Config(card, PCIAC5_Card.eBusNumber.PCIAC5Bus1));
            card.ReleaseCard();

            // Card indices run from 0 to CardCount - 1, so CardCount is the first index that must
            // be refused.
            Assert.Null(PCIAC5_CardList.TheCardList.GetCard(PCIAC5_WDK.PCIAC5_WdkDevice.CardCount));
        }

        [Fact]
        public void ChooserReturnsTheChosenCardAndNothingWhenCancelled()
        {
            Environment.SetEnvironmentVariable("PCIAC5_CARDS", "2");
            PCIAC5_CardList cards = PCIAC5_CardList.TheCardList;

            // Each Answer is armed before its dialog call, because the call blocks in the
            // chooser's modal loop until the timer presses a button.
            Chooser.Answer(1);
            Assert.Equal(1, cards.GetCardIndexUsingDialog());
            Chooser.Answer(null);
            Assert.Equal(-1, cards.GetCardIndexUsingDialog());

            Chooser.Answer(1);
            PCIAC5_Card card = cards.GetCardUsingDialog();
            Assert.True(card.m_Device.IsOpen);
            card.ReleaseCard();
            Chooser.Answer(null);
            Assert.Null(cards.GetCardUsingDialog());
        }
    }
}
