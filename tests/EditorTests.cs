/*
 * Drives the main editor window and its rich text box through reflection to check suggestions,
 * learning, snippets, find and replace, printing and web searches. Shown builds a window whose
 * models come from the small corpus in ModelTests and keeps it in a static list, which Dispose
 * empties after each test. Get, Set and Call reach private fields and handlers by name. Type sets
 * the text with the caret at its end, and Key raises OnKeyDown directly, so each test feeds input
 * without a message loop. Settings changes go to the process-wide ApplicationSettings instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Model;
using PredictiveTyper.Util;
using PredictiveTyper.View;
using Xunit;

namespace PredictiveTyper.Tests
{
    /// <summary>
    /// Fixed answers for the settings form: the form reports acceptance and three suggestions.
    /// Learning and history are on, while backup, tips and automatic updates are off. Completion
    /// fires on space, Enter and digits but not on period or comma.
    /// </summary>
    class SettingsAnswers : ISettingsForm
    {
        public bool ShowForm() { return true; }
        public bool GetAutoUpdate() { return false; }
        public int GetSuggestionsCount() { return 3; }
        public bool GetBackupEnabled() { return false; }
        public bool GetLearningEnabled() { return true; }
        public bool GetHistoryEnabled() { return true; }
        public bool GetTipsEnabled() { return false; }
        public bool GetACSpace() { return true; }
        public bool GetACPeriod() { return false; }
        public bool GetACComma() { return false; }
        public bool GetACEnter() { return true; }
        public bool GetACNum() { return true; }
    }

    public class EditorTests : IDisposable
    {
        /// <summary>
        /// Static because xUnit makes a new EditorTests instance for each test; every window that
        /// Shown opens is kept here until that test's Dispose.
        /// </summary>
        private static List<Form> shown = new List<Form>();

        /// <summary>
        /// Reads a private instance field by name. GetField gives null for a missing or renamed
        /// field, so the call then fails with a NullReferenceException.
        /// </summary>
        public static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Writes a private instance field by name, so a test can replace a window's model or page
        /// settings without its UI. The value must be assignable to the field's type, or SetValue
        /// throws ArgumentException.
        /// </summary>
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        /// <summary>
        /// Invokes a public or private instance method by name. If the name has several overloads,
        /// GetMethod throws AmbiguousMatchException. An exception thrown inside the method arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// The main window shown as the program shows it: its Load joins the test model, which
        /// stands for the one bwLoadModel loads, and the trial notice is answered with Continue.
        /// </summary>
        public static ArticleEditor Shown()
        {
            ArticleEditor editor = WindowTests.Editor();
            // Both values are set on the shared settings before Show runs the window's Load.
            ApplicationSettings.GetInstance().AutoCheckUpdates = false;
            ApplicationSettings.GetInstance().ShowTips = false;
            LangModel main;
            ModelTests.Combinator(out main);
            Set(editor, "model", main);
            // An empty user model of order 2, so any suggestion beyond the corpus was learned
            // during the test itself.
            Set(editor, "userModel", new LangModel(new BigramRoot(), 2, 0, "usr"));
            // A Windows Forms timer ticks only while messages are pumped, as they are while a
            // notice is shown modally inside Show. Every 100 ms it looks for an open TrialForm and
            // clicks its Continue button.
            System.Windows.Forms.Timer trial = new System.Windows.Forms.Timer();
            trial.Interval = 100;
            trial.Tick += delegate
            {
                Form notice = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is TrialForm);
                if (notice != null)
                {
                    ((Button)Get(notice, "btnContinue")).PerformClick();
                }
            };
            trial.Start();
            editor.Show();
            // Stopped once Show returns, so no click reaches a later step.
            trial.Stop();
            shown.Add(editor);
            return editor;
        }

        /// <summary>
        /// The shown windows are disposed after each test: left to mono's finalizers at exit, their
        /// toolbars fail and the runner's exit code with them.
        /// </summary>
        public void Dispose()
        {
            // Disposing closes each form; clearing the list leaves none for the next test.
            shown.ForEach(form => form.Dispose());
            shown.Clear();
        }

        static void Type(ACRichTextBox box, string text)
        {
            // Setting Text replaces the whole content in one step, not key by key. The caret then
            // goes to the end, so the word before it is the text's last word, as after typing.
            box.Text = text;
            box.Select(text.Length, 0);
        }

        static void Key(ACRichTextBox box, Keys key)
        {
            // OnKeyDown is called without the message loop, so no KeyPress follows. Whether the
            // key was swallowed shows in SuppressKeyPress on the same KeyEventArgs.
            Call(box, "OnKeyDown", new KeyEventArgs(key));
        }

        static ListBox Suggestions(ACRichTextBox box)
        {
            return (ListBox)Get(box, "acBox");
        }

        [Fact]
        public void SuggestionsOpenAndDigitOrEnterInsertsTheChosenWord()
        {
            ArticleEditor editor = Shown();
            ACRichTextBox box = WindowTests.Body(editor);
            Type(box, "I saw the ");
            // With "mat" first and "cat" second, the digit 2 picks the second entry and inserts it
            // after the space.
            Assert.True(Suggestions(box).Visible);
            Assert.Equal("mat", Suggestions(box).Items[0]);
            Key(box, Keys.D2);
            Assert.Equal("I saw the cat", box.Text);

            // The prefix "li" is completed, not appended to. Enter takes the first entry, "likes",
            // and the text reads "A dog likes" with no "li" left over.
            Type(box, "A dog li");
            Assert.Equal("likes", Suggestions(box).Items[0]);
            Key(box, Keys.Enter);
            Assert.Equal("A dog likes", box.Text);

            // Without number completion a keypad digit is typed, not swallowed.
            ApplicationSettings.GetInstance().CompleteNumber = false;
            ApplicationSettings.GetInstance().SuggestionsCount = 2;
            editor.UpdateEditorSettings();
            Type(box, "I saw the ");
            KeyEventArgs digit = new KeyEventArgs(Keys.NumPad2);
            Call(box, "OnKeyDown", digit);
            Assert.False(digit.SuppressKeyPress);

            // After that shorter list, a longer one is drawn whole.
            ApplicationSettings.GetInstance().SuggestionsCount = 5;
            editor.UpdateEditorSettings();
            Type(box, "A dog li");
            // tmpBitmap is the list's private drawing buffer. Going from 2 to 5 entries, it must
            // grow at least to the list's new height.
            Assert.True(((System.Drawing.Bitmap)Get(Suggestions(box), "tmpBitmap")).Height >= Suggestions(box).Height);

            // A count of 0 keeps the list hidden even after text that has suggestions.
            ApplicationSettings.GetInstance().SuggestionsCount = 0;
            editor.UpdateEditorSettings();
            Type(box, "I saw the ");
            Assert.False(Suggestions(box).Visible);

            // A first paragraph typed until it wraps, a character at a time.
            Type(box, "");
            string paragraph = "Every Sunday the children read a book at home. Every Sunday we read a book at home again.";
            // SelectedText inserts at the caret, and Select moves the caret back to the end, so
            // the box sees one insertion per character.
            foreach (char c in paragraph)
            {
                box.SelectedText = c.ToString();
                box.Select(box.TextLength, 0);
            }
            Assert.Equal(paragraph, box.Text);
            // A line index above 0 for the last character means the paragraph wrapped onto a
            // second line.
            Assert.True(box.GetLineFromCharIndex(box.TextLength) > 0);
            // The centering handler runs on the wrapped paragraph; the test fails only if it
            // throws.
            Call(editor, "centerBtn_Click_1", null, EventArgs.Empty);
        }

        [Fact]
        public void FinishedSentenceIsLearnedOnSpaceUnlessMostlyUnknown()
        {
            ACRichTextBox box = WindowTests.Body(Shown());
            // "zebras" is not in the corpus, so once learned it can only come from the user model.
            Type(box, "The cat likes zebras.");
            // Space after the closing period hands the finished sentence to learning.
            Key(box, Keys.Space);
            Type(box, "The cat likes z");
            // The learned pair "likes zebras" now completes the prefix "z".
            Assert.Equal("zebras", Suggestions(box).Items[0]);

            // None of these four words is in the corpus, so the sentence is mostly unknown and not
            // learned, and "Purple f" gets no list.
            Type(box, "Purple foxes jump quickly.");
            Key(box, Keys.Space);
            Type(box, "Purple f");
            Assert.False(Suggestions(box).Visible);
        }

        [Fact]
        public void SnippetsAreInsertedByTabEnterOrClick()
        {
            // GetInstance with a file picks the snippet store. The later call without a file adds
            // to the same store, and the box offers both snippets from it.
            string file = Path.Combine(ModelTests.TempFolder(), "snippets.snippet");
            Snippets.GetInstance(file).AddSnippet(new Snippet("br", "Best regards", false));
            Snippets.GetInstance().AddSnippet(new Snippet("bro", "Brother", false));
            ACRichTextBox box = WindowTests.Body(Shown());
            Type(box, "Thanks,\nbr");
            // "br" is a whole key even though "bro" begins with it, so InsertSnippet replaces it
            // at once with no list.
            box.InsertSnippet();
            Assert.Equal("Thanks,\nBest regards", box.Text);
            // Enter after the snippet at the end of the text.
            box.SelectedText = "\n";
            Assert.Equal("Thanks,\nBest regards\n", box.Text);

            // No key is "b": Tab opens the list of both, and Enter inserts the first one alone.
            Type(box, "Thanks, b");
            box.InsertSnippet();
            // While the list is open, Enter goes to the box's OnKeyDown. SuppressKeyPress being
            // true shows that no newline was typed as well.
            KeyEventArgs enter = new KeyEventArgs(Keys.Enter);
            Call(box, "OnKeyDown", enter);
            Assert.Equal("Thanks, Best regards", box.Text);
            Assert.True(enter.SuppressKeyPress);

            Type(box, "Thanks, b");
            box.InsertSnippet();
            ListBox list = (ListBox)Get(Get(box, "snippetPanel"), "list");
            // The click's y is 2 pixels below the top of the second row, so it hits "Brother", the
            // second entry.
            Call(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, list.GetItemRectangle(1).Top + 2, 0));
            Assert.Equal("Thanks, Brother", box.Text);
        }

        [Fact]
        public void FindReplaceAndCount()
        {
            ACRichTextBox box = WindowTests.Body(WindowTests.Editor());
            Type(box, "one Two one two");
            // Caret at 0, so the first search starts from the beginning.
            box.Select(0, 0);
            // The first flag searches forward and the second matches case, as the results show:
            // without case, "two" first meets "Two" at 4.
            box.FindNext("two", true, false);
            Assert.Equal(4, box.SelectionStart);
            // Matching case, the forward search from after "Two" skips to the lowercase "two" at
            // 12.
            box.FindNext("two", true, true);
            Assert.Equal(12, box.SelectionStart);
            // Searching backward from 12 finds "one" at 8, not the one at 0.
            box.FindNext("one", false, false);
            Assert.Equal(8, box.SelectionStart);
            // The selected "one" at 8 is replaced, and the first "one" stays.
            box.ReplaceNext("one", "1", true, false);
            Assert.Equal("one Two 1 two", box.Text);
            // Without matching case, both "Two" and "two" count.
            Assert.Equal(2, box.CountText("two", false));
            // Matching case, only the lowercase "two" is replaced, so the count returned is 1.
            Assert.Equal(1, box.ReplaceAll("two", "2", true, true));
            Assert.Equal("one Two 1 2", box.Text);
            // A search text that is no pattern leaves the editor updating again.
            Assert.ThrowsAny<ArgumentException>(() => box.ReplaceAll("(", "2", true, true));
            // updating is the box's private counter; 0 means the failed call left no update
            // suspended.
            Assert.Equal(0, (int)Get(box, "updating"));
        }

        [Fact]
        public void PrintReachesTheLastPage()
        {
            // A window without Shown's setup: no test model, only the text to print.
            ArticleEditor editor = WindowTests.Editor();
            WindowTests.Body(editor).Text = "A short document to print.";
            PrintDocument document = (PrintDocument)Get(editor, "printDocument1");
            // Print takes the page of Page setup, with no preview before it.
            PageSettings landscape = new PageSettings();
            landscape.Landscape = true;
            Set(editor, "papperSettings", landscape);
            // Reading Handle creates the window's handle without showing the form.
            IntPtr handle = editor.Handle;
            System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer();
            // Setting DialogResult on a modal form closes it. After the default 100 ms interval,
            // the last open form, the one PrintClick opened, is cancelled.
            cancel.Tick += delegate { Application.OpenForms.Cast<Form>().Last().DialogResult = DialogResult.Cancel; };
            cancel.Start();
            Call(editor, "PrintClick");
            cancel.Stop();
            // The same object, not a copy, must be on the document after PrintClick.
            Assert.Same(landscape, document.DefaultPageSettings);
            // A preview leaves the document's own print controller for the next print.
            PrintController own = document.PrintController;
            System.Windows.Forms.Timer close = new System.Windows.Forms.Timer();
            close.Interval = 1000;
            // Closes the preview after one second so that PrintPreviewClick returns.
            close.Tick += delegate { ((Form)Get(editor, "printPreviewDialog1")).Close(); };
            close.Start();
            Call(editor, "PrintPreviewClick");
            close.Stop();
            Assert.Same(own, document.PrintController);

            // PreviewPrintController keeps each printed page in memory instead of sending it to a
            // printer, so the pages can be counted.
            PreviewPrintController preview = new PreviewPrintController();
            document.PrintController = preview;
            // Stops a print that would never end.
            int pages = 0;
            // Added after the window's own PrintPage handler, so it runs after it and sees the
            // HasMorePages value that handler set.
            document.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                // If the window's handler always asked for more, pages would reach 10 and printing
                // would stop with ten pages. Single then fails instead of printing forever.
                e.HasMorePages = e.HasMorePages && ++pages < 10;
            };
            document.Print();
            Assert.Single(preview.GetPreviewPageInfo());
        }

        [Fact]
        public void WebSearchesHandTheEscapedWordToTheBrowser()
        {
            // Runs the stub browser once with --register; Process waits for it to exit.
            Process("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../bin/stubs/browser.exe") + "\" --register");
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "predictivetyper-browser", "browser.log");
            // The log starts absent, so each line in it comes from this test. File.Delete does
            // nothing if the file is not there.
            File.Delete(log);
            ACRichTextBox box = WindowTests.Body(Shown());
            string[] handlers = { "SearchWeb", "SearchWikipedia", "GoogleTranslate" };
            for (int h = 0; h < handlers.Length; h++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Tag = "big cat";
                // Each handler takes the text from the menu item's Tag.
                Call(box, handlers[h], item, EventArgs.Empty);
                // Waits up to 100 × 100 ms for the log to hold h + 1 lines, one per handler called
                // so far.
                for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length <= h); i++)
                {
                    Thread.Sleep(100);
                }
            }
            string[] urls = File.ReadAllLines(log);
            // Sorted because the three lines need not arrive in call order; the expected array is
            // in sorted order.
            Array.Sort(urls);
            // The space in "big cat" reaches each address escaped as %20.
            Assert.Equal(new string[] {
                "http://en.wikipedia.org/w/index.php?&search=big%20cat&fulltext=Search",
                "http://translate.google.com/?text=big%20cat",
                "http://www.google.com/search?q=big%20cat" }, urls);

            // 52 characters, more than forty.
            Type(box, "This selection is much longer than forty characters.");
            box.SelectAll();
            // A right click goes through the private MouseDownHandler, which fills the context
            // menu for the selection. The menu is closed at once, and its items are checked
            // afterwards.
            Call(box, "MouseDownHandler", box, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            box.ContextMenuStrip.Close();
            Assert.Contains(box.ContextMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text.StartsWith("Translate with Google"));
            Assert.DoesNotContain(box.ContextMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text.StartsWith("Search"));
            // Remove from dictionary takes the whole text, not the shortened label.
            Assert.Equal("This selection is much longer than forty characters.", box.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Remove from dictionary").Tag);
        }

        public static void Process(string file, string arguments)
        {
            // With UseShellExecute false the file runs directly. WaitForExit blocks until it ends,
            // with no time limit.
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, arguments) { UseShellExecute = false });
            process.WaitForExit();
        }
    }
}
