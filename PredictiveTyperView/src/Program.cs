using System;
using System.Threading;
using System.Windows.Forms;
using PredictiveTyper.Controller;

namespace PredictiveTyper.View
{
    static class Program
    {
        /// <summary>
        /// The splash form runs the message loop: the editor closes it through
        /// MainController.CloseApplication, which ends the program.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The model loads in a BackgroundWorker started before the message loop: its
            // completion must come back on this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            MainController controller = MainController.GetInstance();
            if (args.Length > 0)
            {
                MainController.StartupFile = args[0];
            }

            SplashForm splash = new SplashForm();
            controller.SetSplashForm(splash);

            ArticleEditor editor = new ArticleEditor();
            editor.LoadResources();
            // Shown from the message loop, so that hiding the splash when the model is loaded
            // is not undone by Application.Run showing it.
            splash.Shown += delegate { editor.Show(); };

            Application.Run(splash);
        }
    }
}
