// Stand-in for the user's default web browser. It writes the address it is given to standard
// output and appends it to browser.log beside the registered copy of this program.
// "browser.exe --register" copies it to ~/.local/share/predictivetyper-browser/ (a lowercase path,
// as ACRichTextBox.GetDefaultBrowserPath lowercases the command) and registers that copy in mono's
// registry as HKEY_CLASSES_ROOT\HTTP\shell\open\command, where the program looks for the browser.
using System;
using System.IO;
using Microsoft.Win32;

namespace PredictiveTyper.Stubs
{
    static class Browser
    {
        static void Main(string[] args)
        {
            string self = typeof(Browser).Assembly.Location;
            if (args.Length == 1 && args[0] == "--register")
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "predictivetyper-browser");
                Directory.CreateDirectory(folder);
                string copy = Path.Combine(folder, "browser.exe");
                File.Copy(self, copy, true);
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command"))
                {
                    key.SetValue("", "\"" + copy + "\" \"%1\"");
                }
                return;
            }
            string url = string.Join(" ", args);
            Console.WriteLine(url);
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(self), "browser.log"), url + Environment.NewLine);
        }
    }
}
