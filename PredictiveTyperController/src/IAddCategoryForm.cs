/*
 * Lets the controller show the add-category dialog, read the entered values, report messages and
 * close it.
 */
namespace PredictiveTyper.Controller
{
    public interface IAddCategoryForm
    {
        bool ShowForm();
        string GetCategoryType();
        string GetCategoryName();
        string GetModelName();
        string GetSubCategoryParent();
        void ShowMessage(string message);
        void Close();
    }
}
