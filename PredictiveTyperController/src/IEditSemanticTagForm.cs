/*
 * Gives the controller the ID, type, text and alias list of the tag being edited, and takes
 * messages.
 */
using System.Collections.Generic;

namespace PredictiveTyper.Controller
{
    public interface IEditSemanticTagForm
    {
        string GetTagId();
        string GetTagType();
        string GetTagText();
        List<string> GetAliases();
        void ShowMessage(string message);
    }
}
