/*
 * The controller can only show this window and close it.
 */
namespace PredictiveTyper.Controller
{
    public interface IArticleBrowser
    {
        void ShowForm();
        void Close();
    }
}
