/*
 * An editor window shown either with no article ID or with one article's ID.
 */
namespace PredictiveTyper.Controller
{
    public interface IArticleEditorForm
    {
        void ShowForm();
        void ShowForm(string articleId);
    }
}
