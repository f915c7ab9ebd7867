using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// The scrolling area around the page.
    /// </summary>
    public class PapperPanelComponent : Panel
    {
        public PapperPanelComponent()
        {
            this.DoubleBuffered = true;
        }
    }
}
