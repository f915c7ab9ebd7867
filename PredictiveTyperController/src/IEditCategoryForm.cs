/*
 * Lets the controller show the category edit dialog, read the new name and the category's type,
 * IDs and model, and report messages.
 */
namespace PredictiveTyper.Controller
{
    public interface IEditCategoryForm
    {
        bool ShowForm();
        string GetNewCategoryName();
        string GetEditingCategoryType();
        string GetEditingCategoryId();
        string GetParentCategoryId();
        string GetModelName();
        void ShowMessage(string message);
        void Close();
    }
}
