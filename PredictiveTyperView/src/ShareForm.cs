/*
 * A fixed message dialog; its one button, Enter and Escape close it.
 */
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    public partial class ShareForm : Form
    {
        public ShareForm()
        {
            InitializeComponent();
        }
    }
}
