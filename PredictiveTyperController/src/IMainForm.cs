/*
 * What the controller can change in the main window: the model, snippets, editor settings, backup
 * and history.
 */
namespace PredictiveTyper.Controller
{
    public interface IMainForm
    {
        void Close();
        void ClearUserModel();
        void SetModel();
        void CreateSnippet(string snippetText);
        void EnableBackup(bool enabled);
        void UpdateEditorSettings();
        void EnableHistory(bool enabled);
    }
}
