namespace PredictiveTyper.Controller
{
    /// <summary>
    /// ShowForm returns true when the user accepted the new values.
    /// </summary>
    public interface ISettingsForm
    {
        bool ShowForm();
        bool GetAutoUpdate();
        int GetSuggestionsCount();
        bool GetBackupEnabled();
        bool GetLearningEnabled();
        bool GetHistoryEnabled();
        bool GetTipsEnabled();
        bool GetACSpace();
        bool GetACPeriod();
        bool GetACComma();
        bool GetACEnter();
        bool GetACNum();
    }
}
