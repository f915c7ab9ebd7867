/*
 * Lets the controller show the new-tag dialog, read its type, text and aliases, report messages
 * and close it.
 */
namespace PredictiveTyper.Controller
{
    public interface IAddNewSemanticTagForm
    {
        bool ShowForm();
        string GetTagType();
        string GetTagText();
        /// <summary>
        /// Aliases separated by '#'.
        /// </summary>
        string GetAliases();
        void ShowMessage(string message);
        void Close();
    }
}
