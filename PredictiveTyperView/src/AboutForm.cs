/*
 * Shows the program version read from version.settings in the program folder. The "0.0#" format
 * gives one or two decimals: 1 shows as 1.0, and 1.256 as 1.26.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Versioning;

namespace PredictiveTyper.View
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            Versions versions = new Versions(MainController.programFolder + "version.settings");
            lblVersion.Text = "Version " + versions.ProgramVersion.ToString("0.0#", CultureInfo.InvariantCulture);
        }
    }
}
