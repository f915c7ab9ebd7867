/*
 * The controller tells this window when the application has loaded, and can close it.
 */
namespace PredictiveTyper.Controller
{
    public interface ISplashForm
    {
        void Close();
        void AppLoaded();
    }
}
