/*
 * Tests for the main editor window. They drive it through the reflection helpers in EditorTests,
 * which read and write private fields and call private handlers by name, so each test runs without
 * real mouse or keyboard input. Editor() connects the MainController and ApplicationSettings
 * singletons to a new window and points the settings at a path in a temporary folder. The tests
 * then check that saving, loading, backups, settings, paging, languages and articles reach both
 * the window and those singletons.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Model;
using PredictiveTyper.Util;
using PredictiveTyper.View;
using Xunit;

namespace PredictiveTyper.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// The main window as Program makes it, with the settings of a fresh machine.
        /// </summary>
        public static ArticleEditor Editor()
        {
            MainController.GetInstance();
            ApplicationSettings.GetInstance(Path.Combine(ModelTests.TempFolder(), "none.settings"));
            ArticleEditor editor = new ArticleEditor();
            // Registering the window lets controller calls such as ShowSettingsForm and
            // ShowEditArticleFrom act on this window.
            MainController.GetInstance().SetMainForm(editor);
            return editor;
        }

        public static ACRichTextBox Body(ArticleEditor editor)
        {
            // The body is reached through its private field name, so renaming bodyEditor breaks
            // every test here.
            return (ACRichTextBox)EditorTests.Get(editor, "bodyEditor");
        }

        [Fact]
        public void RichTextIsSavedAndPlainTextIsOpened()
        {
            ArticleEditor editor = EditorTests.Shown();
            string folder = ModelTests.TempFolder();
            Body(editor).Text = "Bold words";
            // Selecting characters 0 to 4 covers "Bold", so only that word is bolded.
            Body(editor).Select(0, 4);
            Body(editor).BoldSelection();
            EditorTests.Set(editor, "editingFile", new FileInfo(Path.Combine(folder, "doc.rtf")));
            // SaveFile writes to the FileInfo placed in editingFile and returns true when it
            // succeeds.
            Assert.True((bool)EditorTests.Call(editor, "SaveFile"));
            string rtf = File.ReadAllText(Path.Combine(folder, "doc.rtf"));
            // \b is the RTF bold control word, so its presence shows that the formatting was
            // written as RTF.
            Assert.Contains(@"\b", rtf);
            Assert.True((bool)EditorTests.Get(editor, "allSaved"));

            // A paragraph that wraps keeps its own lines in a plain text file.
            string text = "Every Sunday the children read a book at home. Every Sunday we read a book at home again.\nPlain text";
            Body(editor).Text = text;
            Body(editor).SaveFile(Path.Combine(folder, "plain.txt"), RichTextBoxStreamType.PlainText);
            // The text is replaced while the suggestion list shows in a scrolled page.
            Body(editor).Text = new string('\n', 120);
            Body(editor).Select(40, 0);
            // The insertion goes into the middle of 120 empty lines, so the suggestion box appears
            // in a page that is then scrolled 600 pixels down.
            Body(editor).SelectedText = "I saw the ";
            Body(editor).ScrollTo(600);
            Assert.True(((Control)EditorTests.Get(Body(editor), "acBox")).Visible);
            // Clearing the text while acBox is visible must not throw.
            Body(editor).Text = "";
            Assert.True((bool)EditorTests.Call(editor, "LoadFileInEditor", Path.Combine(folder, "plain.txt")));
            // An exact match shows that wrapping added no line breaks to the saved file. Index 0
            // of RecentDocuments shows that the opened file goes to the front of the list.
            Assert.Equal(text, Body(editor).Text);
            Assert.Equal(Path.Combine(folder, "plain.txt"), ApplicationSettings.GetInstance().RecentDocuments[0]);
            editor.Dispose();
        }

        [Fact]
        public void StartupAppliesTheHistoryAndBackupSettings()
        {
            ArticleEditor editor = Editor();
            string file = Path.Combine(ModelTests.TempFolder(), "recent.txt");
            File.WriteAllText(file, "text");
            ApplicationSettings.GetInstance().AddRecent(file);
            ApplicationSettings.GetInstance().EnableBackup = false;
            // The completion handler is called directly with null sender and arguments, so it must
            // not depend on either.
            EditorTests.Call(editor, "StartupTasks_RunWorkerCompleted", null, null);
            Assert.False(((Timer)EditorTests.Get(editor, "timBackup")).Enabled);
            ToolStripMenuItem recent = (ToolStripMenuItem)EditorTests.Get(editor, "openRecentToolStripMenuItem");
            Assert.True(recent.Available);
            // The menu entry shows only the file name, not the full path.
            Assert.Equal("recent.txt", recent.DropDownItems[0].Text);

            ApplicationSettings.GetInstance().EnableHistory = false;
            // A second call reads the settings again, so turning history off hides the menu.
            EditorTests.Call(editor, "StartupTasks_RunWorkerCompleted", null, null);
            Assert.False(recent.Available);
        }

        [Fact]
        public void UnsavedTextIsBackedUpAndRecovered()
        {
            ArticleEditor editor = Editor();
            Body(editor).Text = "Unsaved\nwork";
            EditorTests.Call(editor, "timBackup_Tick", null, EventArgs.Empty);
            string backup = (string)EditorTests.Get(editor, "lastBackupName");
            // A backup name is the user data folder, "backup_copy_", this process id and a suffix.
            Assert.StartsWith(MainController.userDataFolder + "backup_copy_" + MainController.processId + "_", backup);
            Assert.True(File.Exists(backup));

            // This copy carries a different process id, so the recovery list should offer it.
            string orphan = MainController.userDataFolder + "backup_copy_999999_1.backup";
            File.Copy(backup, orphan, true);
            File.Delete(backup);
            FileRecoveryForm recovery = new FileRecoveryForm(editor);
            ListBox list = (ListBox)EditorTests.Get(recovery, "lstBackups");
            int index = list.FindString("backup_copy_999999_1.backup");
            Assert.True(index > -1);
            // The current process's own backups are left out of the list.
            Assert.DoesNotContain(list.Items.Cast<string>(), i => i.Contains("_" + MainController.processId + "_"));

            Body(editor).Text = "";
            // Marking the window as saved first shows that the recovery itself clears allSaved.
            EditorTests.Set(editor, "allSaved", true);
            list.SelectedIndex = index;
            EditorTests.Call(recovery, "btnOpen_Click", null, EventArgs.Empty);
            Assert.StartsWith("Unsaved\nwork", Body(editor).Text);
            // Opening a backup deletes its file.
            Assert.False(File.Exists(orphan));
            Assert.False((bool)EditorTests.Get(editor, "allSaved"));
        }

        [Fact]
        public void SettingsTakeEffectAtOnce()
        {
            ArticleEditor editor = Editor();
            MainController.GetInstance().ShowSettingsForm(new SettingsAnswers());
            Assert.Equal(3, ApplicationSettings.GetInstance().SuggestionsCount);
            // Both the stored setting and the body's private copy change before ShowSettingsForm
            // returns, so no restart is needed.
            Assert.Equal(3, (int)EditorTests.Get(Body(editor), "suggestionsCount"));
            Assert.False(((Timer)EditorTests.Get(editor, "timBackup")).Enabled);
        }

        [Fact]
        public void ZoomStatisticsAndLanguagesFromTheBottomPanel()
        {
            ArticleEditor editor = EditorTests.Shown();
            BottomPanel panel = (BottomPanel)EditorTests.Get(editor, "pnlBottom");
            panel.Zoom(1);
            // One zoom step up from the default gives 1.25, and Zoom(-1) then undoes it.
            Assert.Equal(1.25f, Body(editor).ZoomFactor);
            panel.Zoom(-1);
            // Joining 70 empty strings with "\n" gives 69 newlines, which makes 70 lines and two
            // pages.
            Body(editor).Text = string.Join("\n", new string[70]);
            Assert.Equal(2, (int)EditorTests.Get(editor, "pageCount"));
            Body(editor).ScrollTo(600);
            // ScrollTo takes pixels: after ScrollTo(600), the first character sits 600 pixels
            // above the top.
            Assert.Equal(-600, Body(editor).GetPositionFromCharIndex(0).Y);
            Assert.Equal("Page 2 of 2", ((Label)EditorTests.Get(panel, "lblPages")).Text);
            // A narrower page, as after Page setup, wraps the text into more pages at once.
            Body(editor).Text = string.Join(" ", Enumerable.Repeat("words", 1500));
            int pages = (int)EditorTests.Get(editor, "pageCount");
            int width = Body(editor).Width;
            Body(editor).Width /= 2;
            Assert.True((int)EditorTests.Get(editor, "pageCount") > pages);
            // The width is restored so that the later comparison with pages uses the original
            // width.
            Body(editor).Width = width;
            // A5 landscape keeps A4's width: Page setup counts the lower pages again.
            PageSettings a5 = new PageSettings();
            // PaperSize takes hundredths of an inch. In landscape the 827 side becomes the width
            // and the page height drops to 583.
            a5.PaperSize = new PaperSize("A5", 583, 827);
            a5.Landscape = true;
            EditorTests.Set(editor, "papperSettings", a5);
            Timer ok = new Timer();
            // PageSetupClick opens a modal dialog, so this timer closes the last open form with OK
            // to let the call return.
            ok.Tick += delegate { Application.OpenForms.Cast<Form>().Last().DialogResult = DialogResult.OK; };
            ok.Start();
            EditorTests.Call(editor, "PageSetupClick");
            ok.Stop();
            Assert.True((int)EditorTests.Get(editor, "pageCount") > pages);

            // A language load that fails keeps the language in use.
            EditorTests.Set(editor, "loadingDescriptor", new ApplicationConfiguration.ModelDescriptor("Hrvatski", "hrvatski", 1.0));
            MainController.GetInstance().SetSplashForm(new SplashForm());
            ok.Start();
            // The event arguments carry a null result, an IOException as the error, and not
            // cancelled, as a failed background load would. The running timer answers any modal
            // window the handler opens.
            EditorTests.Call(editor, "bwLoadModel_RunWorkerCompleted", null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, new IOException("locked"), false));
            ok.Stop();
            Assert.Equal("English", ApplicationSettings.GetInstance().CurrentLanguggeName);

            TextStatsForm stats = new TextStatsForm();
            // "Two words" has 9 characters, so the trailing \r\n is not counted.
            stats.SetData("Two words\r\n", 1, false);
            Assert.Equal("Words: 2", ((Label)EditorTests.Get(stats, "lblWords")).Text);
            Assert.Equal("Characters: 9", ((Label)EditorTests.Get(stats, "lblCharacters")).Text);

            editor.ShowLanguageSelector(0);
            ListBox languages = (ListBox)EditorTests.Get(editor, "languageList");
            Assert.Contains("English", languages.Items.Cast<string>());
            // Mono raises the list's Leave after the click that chose a language has closed it.
            languages.SelectedIndex = -1;
            // With no item selected, ChangeLanguage followed by LanguageSelectorLostFocus, in the
            // order Mono raises them, must not throw.
            EditorTests.Call(editor, "ChangeLanguage", languages, EventArgs.Empty);
            EditorTests.Call(editor, "LanguageSelectorLostFocus", languages, EventArgs.Empty);
            editor.Dispose();
        }

        [Fact]
        public void AnArticleIsShownById()
        {
            ArticleEditor editor = Editor();
            // A new Guid gives the article an id that no other article in the shared repository
            // singleton uses.
            Article article = new Article(null, Guid.NewGuid().ToString());
            article.Text = "Article body";
            ArticleRepository.GetInstance().AddArticle(article);
            MainController.GetInstance().ShowEditArticleFrom(editor, article);
            Assert.Equal("Article body", Body(editor).Text);
        }
    }
}
