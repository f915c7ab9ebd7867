/*
 * Fills a modal dialog from the ApplicationSettings singleton and exposes each control's state
 * through ISettingsForm getters. These read the live controls, so they hold the user's choices
 * after ShowForm returns; ShowDialog hides the form without disposing it, so the controls stay
 * readable then.
 */
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Util;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Settings > General: shows the current settings; MainController stores them on OK.
    /// </summary>
    public partial class SettingsForm : Form, ISettingsForm
    {
        public SettingsForm()
        {
            // Must come first: the controls are created here, and the assignments below would hit
            // null fields without it.
            InitializeComponent();
            ApplicationSettings settings = ApplicationSettings.GetInstance();
            chkAutoUpdate.Checked = settings.AutoCheckUpdates;
            // NumericUpDown rejects a value outside Minimum..Maximum, here 0 to 5, with an
            // ArgumentOutOfRangeException; a stored count of 6 would make this constructor throw.
            numSuggestions.Value = settings.SuggestionsCount;
            chkBackup.Checked = settings.EnableBackup;
            chkLearning.Checked = settings.EnableLearning;
            chkHistory.Checked = settings.EnableHistory;
            chkTips.Checked = settings.ShowTips;
            chkSpace.Checked = settings.CompleteSpace;
            chkPeriod.Checked = settings.CompletePeriod;
            chkComma.Checked = settings.CompleteComma;
            chkEnter.Checked = settings.CompleteEnter;
            chkNumber.Checked = settings.CompleteNumber;
        }

        public bool ShowForm()
        {
            // True only for the OK button; Cancel, Escape or the window's close box give Cancel
            // and thus false.
            return ShowDialog() == DialogResult.OK;
        }

        public bool GetAutoUpdate()
        {
            return chkAutoUpdate.Checked;
        }

        public int GetSuggestionsCount()
        {
            return (int)numSuggestions.Value;
        }

        public bool GetBackupEnabled()
        {
            return chkBackup.Checked;
        }

        public bool GetLearningEnabled()
        {
            return chkLearning.Checked;
        }

        public bool GetHistoryEnabled()
        {
            return chkHistory.Checked;
        }

        public bool GetTipsEnabled()
        {
            return chkTips.Checked;
        }

        public bool GetACSpace()
        {
            return chkSpace.Checked;
        }

        public bool GetACPeriod()
        {
            return chkPeriod.Checked;
        }

        public bool GetACComma()
        {
            return chkComma.Checked;
        }

        public bool GetACEnter()
        {
            return chkEnter.Checked;
        }

        public bool GetACNum()
        {
            return chkNumber.Checked;
        }
    }
}
