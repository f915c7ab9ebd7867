/*
 * A splash window whose AppLoaded hides it rather than closing it, so the form object stays alive.
 */
using System.Windows.Forms;
using PredictiveTyper.Controller;

namespace PredictiveTyper.View
{
    public partial class SplashForm : Form, ISplashForm
    {
        public SplashForm()
        {
            InitializeComponent();
        }

        public void AppLoaded()
        {
            this.Hide();
        }
    }
}
