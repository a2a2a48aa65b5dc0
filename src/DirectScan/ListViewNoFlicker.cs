using System.Windows.Forms;

namespace DirectScan
{
    /// <summary>
    /// A ListView that paints through a double buffer, so the once-a-second repaint of the point
    /// lists does not flicker.
    /// </summary>
    public class ListViewNoFlicker : ListView
    {
        public ListViewNoFlicker()
        {
            this.DoubleBuffered = true;
        }
    }
}
