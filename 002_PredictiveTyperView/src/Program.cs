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
            controller.SeSplashForm(splash);
            splash.Show();
            Application.DoEvents();

            ArticleEditor editor = new ArticleEditor();
            editor.LoadResources();
            editor.Show();

            Application.Run(splash);
        }
    }
}
