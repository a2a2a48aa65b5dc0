using System.Windows.Forms;
using Pelsarix.Adapters.DirectIO;

namespace DirectScan.Tests
{
    /// <summary>
    /// Answers the next card chooser dialog from a WinForms timer, which ticks inside the dialog's
    /// modal loop.
    /// </summary>
    internal static class Chooser
    {
        /// <summary>
        /// Chooses the card at cardIndex and presses OK, or presses Cancel when cardIndex is null.
        /// </summary>
        public static void Answer(int? cardIndex)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is ChoosePCIDeviceForm && form.Visible)
                    {
                        timer.Dispose();
                        if (cardIndex.HasValue)
                        {
                            ((ListBox)form.Controls["lstDevices"]).SelectedIndex = cardIndex.Value;
                        }
                        ((Button)form.Controls[cardIndex.HasValue ? "btnOK" : "btnCancel"]).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
