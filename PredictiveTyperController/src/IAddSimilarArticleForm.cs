/*
 * A dialog that is given its parent article editor and then shown.
 */
namespace PredictiveTyper.Controller
{
    public interface IAddSimilarArticleForm
    {
        void SetParentEditor(IArticleEditorForm parentEditor);
        void ShowForm();
    }
}
