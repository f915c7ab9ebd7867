/*
 * Main editor window of the predictive typing program: it lays out a zoomable page view, loads
 * language models on a background worker, and handles files, printing, backups, update checks and
 * licence prompts. Control enters through LoadResources, which starts the model and startup
 * workers, then through the Load and Shown handlers, which set fonts, layout, window position, the
 * licence check and backup recovery. The editor's scroll, resize and selection events feed the
 * custom scroll bar, the page counter and the toolbar state. allSaved, editingFile and
 * papperSettings are the shared state that saving, opening, closing and printing all read and
 * change. Closing waits for a running model load, writes user data and may launch an updater.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Model;
using PredictiveTyper.Util;
using PredictiveTyper.Versioning;
using PredictiveTyper.View;
using System.Diagnostics;
using Ionic.Zip;

namespace PredictiveTyper.View
{
    public partial class ArticleEditor : Form, IMainForm, IArticleEditorForm
    {

        /// <summary>
        /// Delegate shapes for Invoke and BeginInvoke calls that move work onto the UI thread: a
        /// string action for the bottom panel's loading state, the print dialog, and update prompts
        /// with or without the silent flag.
        /// </summary>
        private delegate void StringMethod(string param);
        private delegate DialogResult ShowThePrintDialog();
        private delegate void callVoidMethod();
        private delegate void callVoidMetohdWithBool(bool parametar);

        /// <summary>
        /// True while the editor text matches what was last loaded or saved. TextChangedHandler
        /// clears it on any edit, and the save prompts in the closing, opening and new-document
        /// paths only appear when it is false.
        /// </summary>
        private bool allSaved = true;

        /// <summary>
        /// The rich text control that holds the document. It sits inside PapperPanel and receives
        /// the combined language model for suggestions.
        /// </summary>
        private ACRichTextBox bodyEditor;
        /// <summary>
        /// model is the shared language model for the current language and userModel is the
        /// per-user one. bwLoadModel_DoWork replaces both together, and SetModel combines them.
        /// </summary>
        private LangModel model;
        /// <summary>
        /// Loaded per language from the user data folder. It is only set by the model worker, which
        /// is also what gates saving user data on close.
        /// </summary>
        private ForbiddenWords forbiddenWords;
        private LangModel userModel;
        /// <summary>
        /// Set by ShowForm. InitializeEditor sets it back to null, so it only holds an article
        /// between ShowForm and the next reset.
        /// </summary>
        private Article editingArticle;
        private bool canEdit;
        /// <summary>
        /// File the document came from or was last saved to. It is null for an untitled document,
        /// which makes save go through the Save As dialog.
        /// </summary>
        private FileInfo editingFile;
        /// <summary>
        /// Height of the editor's content in pixels from the last ContentsResized event. Both the
        /// scroll range and the page count are derived from it.
        /// </summary>
        private int contentHeight;
        /// <summary>
        /// White page drawn inside the grey scrolling area. Its width is the zoomed paper width
        /// plus 40 pixels, and its horizontal margins center it.
        /// </summary>
        private Panel PapperPanel;
        /// <summary>
        /// originalPaper holds page size and margins at 100 percent, taken from papperSettings.
        /// editingPaper is a copy scaled by zoomFactor, and layout and page counting use the scaled
        /// copy.
        /// </summary>
        private PaperDimensions originalPaper;
        private PaperDimensions editingPaper;
        /// <summary>
        /// Screen resolution used to convert page measures. It stays 96 until ArticleEditor_Load
        /// reads the real values from a Graphics of the form.
        /// </summary>
        private float dpiX = 96;
        private float dpiY = 96;
        private float zoomFactor = 1; //Razmjer 100 posto
        /// <summary>
        /// Grey auto-scrolling area inside pnlCenter that holds the page. It provides horizontal
        /// scrolling when the page is wider than the window.
        /// </summary>
        private Panel scrollablePanel;
        /// <summary>
        /// Popup list of languages. It is non-null exactly while it is shown, so the several
        /// handlers that close it test for null and then clear it.
        /// </summary>
        private ListBox languageList;
        /// <summary>
        /// Set while DisplayArticle replaces the text, so the resulting selection changes do not
        /// run UpdateFonts.
        /// </summary>
        private bool supressDisplayRefresh;
        /// <summary>
        /// Font last reported for the selection. Starting at 150 points makes the first UpdateFonts
        /// call see a size difference and write the real size into the font size box.
        /// </summary>
        private Font selectionFont = new Font(new FontFamily("Arial"), 150);
        /// <summary>
        /// Page count from the last RecalculatePagesPosition, passed to the text statistics form.
        /// </summary>
        private int pageCount = 1;
        /// <summary>
        /// Length of the text right after a file was loaded. UpdateUserModel passes whether it is
        /// non-zero to the model generator.
        /// </summary>
        private int newTextStart;
        /// <summary>
        /// bulletedChecked and selectionAlignment cache the last state pushed to the bullet and
        /// alignment buttons, so UpdateFonts only touches them when the selection changes it.
        /// selectionAlignment starts at Left, which matches leftBtn starting checked.
        /// </summary>
        private bool bulletedChecked;
        private HorizontalAlignment selectionAlignment;
        /// <summary>
        /// Counts closes that were put off because the model loader was still busy.
        /// </summary>
        private int failedClosingAttempts;
        /// <summary>
        /// Set when a close was put off during a model load. The loader's completion handler then
        /// calls Close again, and FormClosing skips the save prompt that already ran.
        /// </summary>
        private bool shouldCloseForm;
        /// <summary>
        /// Character index where the next printed page starts. BeginPrint resets it and each
        /// PrintPage advances it.
        /// </summary>
        private int checkPrint = 0;
        /// <summary>
        /// Page size, orientation and margins used for layout, printing and the RTF page tags, in
        /// hundredths of an inch.
        /// </summary>
        private PageSettings papperSettings = new PageSettings();
        /// <summary>
        /// Blocks ZoomChangedHandler while true.
        /// </summary>
        private bool suspendScroll;
        /// <summary>
        /// Lets PrintPreviewClick give the preview window its starting size only the first time.
        /// </summary>
        private bool printPreviewFirstStart = true;

        /// <summary>
        /// Language to load next. bwLoadModel_DoWork reads it, so it must be set before the worker
        /// starts, and the completion handler copies it into the settings.
        /// </summary>
        ApplicationConfiguration.ModelDescriptor loadingDescriptor;

        /// <summary>
        /// Index into the update settings' list of version URLs. FinishWebRequest moves it to the
        /// next entry on failure, and back to 0 after a success or after the last URL fails.
        /// </summary>
        private int currentUrl = 0;

        /// <summary>
        /// Both are read from files in the program folder each time CheckUpdates runs.
        /// programVersion holds the installed program and updater versions that are compared with
        /// the server's.
        /// </summary>
        private UpdateSettings updaterSettings;
        private Versions programVersion;
        /// <summary>
        /// silentCheckUpdate suppresses result and error dialogs for automatic checks.
        /// startUpdateProcedure is set when the user agrees to update; it makes FormClosing start
        /// the updater and makes Load and Shown stop early.
        /// </summary>
        private bool silentCheckUpdate = false;
        private bool startUpdateProcedure = false;

        /// <summary>
        /// Kept so ShowTips and ShowFindForm can reuse an existing window instead of opening a
        /// second one.
        /// </summary>
        private TipForm tipForm;
        private FindForm findForm;
        /// <summary>
        /// Full path of the backup written by the last timer tick, or empty. The next tick and
        /// closing both delete that file.
        /// </summary>
        private string lastBackupName = "";
        /// <summary>
        /// Font size text last applied, so pressing Enter again in the size box with the same text
        /// does nothing.
        /// </summary>
        private string lastFontSize = "";

        /// <summary>
        /// Starts a new article owned by the current user with a fresh GUID id and shows its text.
        /// The document counts as saved because nothing has been typed yet.
        /// </summary>
        public void ShowForm()
        {
            canEdit = true;
            this.editingArticle = new Article(MainController.GetInstance().GetCurrentUser(),
            Guid.NewGuid().ToString());

            allSaved = true;
            DisplayArticle();
        }

        /// <summary>
        /// Loads an existing article by id from the repository and shows it for editing.
        /// </summary>
        public void ShowForm(String articleId)
        {
            canEdit = true;
            this.editingArticle = ArticleRepository.GetInstance().GetArticleById(articleId);

            allSaved = true;
            DisplayArticle();
        }

        /// <summary>
        /// Builds the page view on top of the designer controls. The nesting is pnlCenter, then the
        /// grey scrollablePanel, then the shadowed PapperPanel, then bodyEditor. Sizes set here are
        /// placeholders that DoLayout and updatePapperSize replace once the form loads.
        /// </summary>
        public ArticleEditor()
        {
            InitializeComponent();

            // The print, preview and page setup buttons get their working handlers here. The
            // preview and page setup handlers that the designer wires are empty.
            btnPrint.Click += new EventHandler(btnPrint_Click);
            btnPrintPreview.Click += new EventHandler(btnPrintPreview_Click);
            btnPageSetup.Click += new EventHandler(btnPageSetup_Click);

            scrollablePanel = new PapperPanelComponent();
            scrollablePanel.BorderStyle = BorderStyle.None;
            scrollablePanel.Dock = DockStyle.None;
            scrollablePanel.Top = 0;
            scrollablePanel.Left = 0;
            scrollablePanel.Parent = pnlCenter;

            scrollablePanel.BackColor = Color.FromArgb(184, 190, 202);
            scrollablePanel.AutoScroll = true;
            scrollablePanel.Click += new EventHandler(ScrollablePanelClicked);

            PapperPanel = new ShaddowPanel();
            PapperPanel.BackColor = Color.Transparent;
            PapperPanel.Parent = scrollablePanel;
            PapperPanel.BorderStyle = BorderStyle.None;
            PapperPanel.Dock = DockStyle.None;
            PapperPanel.Top = 20;
            PapperPanel.Margin = new Padding(20, 0, 20, 0);
            PapperPanel.Click += new EventHandler(PapperPanelClicked);

            // The editor is given the page panel as its parent and this form as its host. The 500
            // by 300 size only lasts until the first layout.
            bodyEditor = new ACRichTextBox(PapperPanel, this);
            bodyEditor.Top = 0;
            bodyEditor.Left = 10;
            bodyEditor.Width = 500;
            bodyEditor.Height = 300;

            PapperPanel.Height = bodyEditor.Height + bodyEditor.Top;

            // Edits mark the document unsaved, selection moves refresh the toolbar, and content
            // resizes drive the custom scroll bar and the page counter.
            bodyEditor.TextChanged += new EventHandler(TextChangedHandler);
            bodyEditor.SelectionChanged += new EventHandler(SelectionChangedHandler);
            bodyEditor.ContentsResized += new ContentsResizedEventHandler(ContentResizedHandler);
            // The editor's own scroll bars are off. Vertical scrolling goes through sbVertical and
            // the mouse wheel handler, and horizontal scrolling goes through scrollablePanel.
            bodyEditor.ScrollBars = RichTextBoxScrollBars.None;
            bodyEditor.MouseWheel += new MouseEventHandler(MouseWheelHandler);

            bodyEditor.BorderStyle = BorderStyle.None;

            editingFile = null;

            // The editor reports vertical and horizontal movement through its own events, which
            // keep sbVertical and the outer panel in step with it.
            bodyEditor.OnVerticalResized 
                += new ACRichTextBox.VerticalResized(BodyVerticalScrollHandler);

            bodyEditor.OnHorizontalPositionChanged
                += new ACRichTextBox.HorizontalPositionChanged(BodyHorizontalScrollHandler);

            if (pnlBottom != null)
            {
                // Turning suggestions on or off in the bottom panel is passed straight to the
                // editor.
                pnlBottom.OnSuggestionsStateChanged
                    += new BottomPanel.SuggestionsStateChanged(bodyEditor.ChangeSuggestionsState);
            }

            // Zoom changes from the bottom panel rescale the page and the editor.
            pnlBottom.OnZoomChanged += new BottomPanel.ZoomChanged(ZoomChangedHandler);

            // AutoSize is turned off so the fixed 35 pixel height holds.
            toolStrip1.AutoSize = false;
            toolStrip1.Height = 35;

            toolStrip1.Renderer = new MyToolStripRenderer();
            menuStrip1.BackColor = Color.FromArgb(218, 224, 229);

            // Derives the page geometry from the default PageSettings, so editingPaper exists
            // before the first layout call.
            UpdateOriginalPapper();
        }

        /// <summary>
        /// Sizes the panels to the client area and fits the page panel to the visible height.
        /// Example: a client height of 563 with a 24 pixel menu, a 35 pixel tool strip and a 22
        /// pixel bottom panel leaves 482 pixels for pnlCenter and the page.
        /// </summary>
        private void DoLayout()
        {
            try
            {
                scrollablePanel.SuspendLayout();

                int height = this.ClientRectangle.Height;
                int width = this.ClientRectangle.Width;

                menuStrip1.Width = width;
                toolStrip1.Width = width;

                pnlCenter.Width = width;
                pnlCenter.Height = height - this.menuStrip1.Height - this.toolStrip1.Height - this.pnlBottom.Height;

                pnlBottom.Width = width;

                // The scrolling area leaves room on the right for sbVertical, which is docked in
                // pnlCenter.
                scrollablePanel.Width = width - SystemInformation.VerticalScrollBarWidth;
                scrollablePanel.Height = pnlCenter.Height;

                // The page width has to be updated before the height check below, because that
                // check compares it with the visible width.
                updatePapperSize();

                // When the page is wider than the visible area, a horizontal scroll bar appears at
                // the bottom. The page is shortened by that bar's height so it stays fully
                // visible.
                if (scrollablePanel.ClientRectangle.Width < PapperPanel.Width)
                {
                    PapperPanel.Height = scrollablePanel.Height - SystemInformation.HorizontalScrollBarHeight;
                }
                else
                {
                    PapperPanel.Height = scrollablePanel.Height;
                }

                // The editor is 11 pixels shorter than the page. With its top at 10, this leaves a
                // 1 pixel strip below it.
                bodyEditor.Height = PapperPanel.Height - 11;
                scrollablePanel.ResumeLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads a recovered backup into the editor and marks it unsaved, so it must be saved under
        /// a real name. If the current document has changes, the user is asked first; Cancel there,
        /// or a failed save, keeps the current document and shows a message. Returns true only when
        /// the backup was loaded, and load errors return false.
        /// </summary>
        public bool OpenRecoverd(string fileName)
        {
            try
            {
                if (!allSaved)
                {
                    if (AskSave() != System.Windows.Forms.DialogResult.Cancel)
                    {
                        bodyEditor.LoadFile(fileName);
                        allSaved = false;
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("Can't open backup copy because other document is already loaded in editor. Plase save or discard your current document, and try again.");
                    }
                }
                else
                {
                    bodyEditor.LoadFile(fileName);
                    allSaved = false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Opens the snippet creation dialog with the given text and waits for it to close.
        /// </summary>
        public void CreateSnippet(string snippetText)
        {
            CreateSnippetForm cs = new CreateSnippetForm(snippetText);
            cs.ShowDialog();
        }

        /// <summary>
        /// Copies the lines with zero-based index 21000 to 24999 of a UTF-8 file into a new file
        /// whose name replaces .sql with .part008.txt. Every line before index 25000 is read, but
        /// only those from 21000 onward are kept, each followed by a newline.
        /// </summary>
        public void CleanText(string path)
        {
            StreamReader sr = new StreamReader(new BufferedStream(new FileStream(path, FileMode.Open)), System.Text.Encoding.UTF8);
            string content = "";
            string line = "";

            for (var i = 0; i < 25000; i++)
            {
                line = sr.ReadLine();
                if (i >= 21000)
                {
                    content += line + Environment.NewLine;
                }
            }

            sr.Close();

            StreamWriter sw = new StreamWriter(path.Replace(".sql", ".part008.txt"), false, System.Text.Encoding.UTF8);
            sw.Write(content);
            sw.Close();
        }

        /// <summary>
        /// Turns SQL insert statements from a message dump into one cleaned message body per output
        /// line. The output is written next to the input, with .sql replaced by .all.txt, and only
        /// lines that start with an insert into the message table are used.
        /// </summary>
        private void ExtractEnron(string path)
        {
            StreamReader sr
                = new StreamReader(new BufferedStream(new FileStream(path, FileMode.Open)), System.Text.Encoding.UTF8);

            StreamWriter sw
                = new StreamWriter(path.Replace(".sql", ".all.txt"), false, System.Text.Encoding.UTF8);

            string line;
            int index;
            string[] split;
            string piece;
            string prev = "";
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
                // Splitting on commas into at most six parts leaves the message text, and anything
                // after it, in the last part, even when the text itself holds commas.
                split = line.Split(new char[] { ',' }, 6, StringSplitOptions.RemoveEmptyEntries);

                if (split.Length > 0 && split[0].StartsWith("INSERT INTO message"))
                {
                    // Text after the last comma in that part is dropped. Surrounding quotes are
                    // then trimmed and escaped quotes restored.
                    piece = split[split.Length - 1].Trim();
                    index = piece.LastIndexOf(',');
                    if (index > -1)
                    {
                        piece = piece.Substring(0, index);
                    }
                    piece = piece.TrimStart(new char[] { '\'' });
                    piece = piece.TrimEnd(new char[] { '\'' });

                    piece = piece.Replace(@"\'", @"'");
                    piece = piece.Replace(@"\""", @"""");

                    // Text from a dashed line, or from the words Original message, onward is cut
                    // off before the filters below run.
                    index = piece.IndexOf("----");

                    if (index > -1)
                    {
                        piece = piece.Substring(0, index);
                    }

                    index = piece.IndexOf("Original message");

                    if (index > -1)
                    {
                        piece = piece.Substring(0, index);
                    }

                    piece = piece.Trim();

                    // Each nested check looks for one more marker string, and a message containing
                    // any of them is dropped whole rather than cut. Only a message that has none
                    // of the markers, is longer than 300 characters and differs from the
                    // previously written message is written.
                    index = piece.IndexOf("_______");

                    if (index < 0)
                    {
                        index = piece.IndexOf("=========");

                        if (index < 0)
                        {
                            index = piece.IndexOf("=========");

                            if (index < 0)
                            {
                                index = piece.IndexOf("******");

                                if (index < 0)
                                {
                                    index = piece.IndexOf("The report named:");

                                    if (index < 0)
                                    {
                                        index = piece.IndexOf(">>>>");

                                        if (index < 0)
                                        {
                                            index = piece.IndexOf("[IMAGE]");

                                            if (index < 0)
                                            {
                                                index = piece.IndexOf("<head>");

                                                if (index < 0)
                                                {
                                                    index = piece.IndexOf("<HEAD>");

                                                    if (index < 0)
                                                    {
                                                        index = piece.IndexOf("SYSTEM WARNING CANCELLATION");

                                                        if (index < 0)
                                                        {
                                                            index = piece.IndexOf("Market Participants:");

                                                            if (index < 0)
                                                            {
                                                                index = piece.IndexOf("ATTENTION All ISO");

                                                                if (index < 0)
                                                                {
                                                                    index = piece.IndexOf("~~~~~~~");

                                                                    if (index < 0)
                                                                    {
                                                                        index = piece.IndexOf("!DOCTYPE");

                                                                        if (index < 0)
                                                                        {
                                                                            index = piece.IndexOf("X-FileName:");

                                                                            if (index < 0)
                                                                            {
                                                                                index = piece.IndexOf("userName");

                                                                                if (index < 0)
                                                                                {
                                                                                    index = piece.IndexOf("Approval to review and act upon this request");

                                                                                    if (index < 0)
                                                                                    {
                                                                                        index = piece.IndexOf("Request Create Date");

                                                                                        if (index < 0)
                                                                                        {
                                                                                            index = piece.IndexOf("http");

                                                                                            if (index < 0)
                                                                                            {
                                                                                                index = piece.IndexOf(" _ _ _ ");

                                                                                                if (index < 0)
                                                                                                {
                                                                                                    index = piece.IndexOf("No ancillary schedules awarded.");

                                                                                                    if (index < 0)
                                                                                                    {
                                                                                                        index = piece.IndexOf("Type of Contract");

                                                                                                        if (index < 0 && piece.Length > 300 && piece != prev)
                                                                                                        {
                                                                                                            sw.WriteLine(piece);
                                                                                                            prev = piece;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Both streams are closed only after the whole input has been read.
            sr.Close();
            sw.Close();
        }

        /// <summary>
        /// Entry point called before the form is shown. It registers the form with the controller,
        /// loads application settings from the user data folder, and starts the model loader and
        /// the startup worker in parallel. The descriptor is built from the saved language before
        /// the worker starts, because DoWork reads it.
        /// </summary>
        public void LoadResources()
        {
            MainController.GetInstance().SetMainForm(this);

            ApplicationSettings.GetInstance(MainController.userDataFolder + "appSettings.settings");

            loadingDescriptor = new ApplicationConfiguration.ModelDescriptor(ApplicationSettings.GetInstance().CurrentLanguggeName, ApplicationSettings.GetInstance().CurrentLangugeFile, 1.0);
            bwLoadModel.RunWorkerAsync();

            StartupTasks.RunWorkerAsync();
        }

        /// <summary>
        /// Runs when the form first loads. If the model worker is still running, the bottom panel
        /// shows the loading state and the completion handler applies the model later; otherwise
        /// the model is applied here or a failure is reported. It then may prompt for updates,
        /// reads the screen DPI, sizes the page, resets the editor and fonts, and inserts menu
        /// separators.
        /// </summary>
        private void ArticleEditor_Load(object sender, EventArgs e)
        {
            //Prikaz latice za ucitavanje modela
            if (bwLoadModel.IsBusy)
            {
                // Invoke from the UI thread runs the call at once; it puts the language name into
                // the bottom panel's loading display.
                this.Invoke(new StringMethod(pnlBottom.StartModelLoading), loadingDescriptor.Name);
            }
            else
            {
                // Load can run after the worker has finished. The model is then checked here, and
                // a model without bigrams counts as a failed load.
                if (model.Bigrams == null)
                {
                    MessageBox.Show("Language loading failed. Program will not be able to offer predictions. Please go to Settings > Languages and update language models.", "Error");
                }
                else
                {
                    SetModel();
                    pnlBottom.ModelLoaded();

                    if (ApplicationSettings.GetInstance().AutoCheckUpdates)
                    {
                        DateTime lastCheck = ApplicationSettings.GetInstance().LastUpdateCheck;
                        // Automatic checks run at most once every two days. A check made at noon
                        // on one day allows the next one from noon two days later.
                        if (lastCheck.AddDays(2) < DateTime.Now)
                        {
                            CheckUpdates(true);
                            ApplicationSettings.GetInstance().LastUpdateCheck = DateTime.Now;
                        }
                    }
                }
            }

            //Omogucavanje dodavanja i brisanja promjenljivih u snippetima
            this.EnableSnippetEditing();

            // A pending update found by an earlier check is offered at most every three days,
            // counted from the last prompt.
            if (ApplicationSettings.GetInstance().AutoCheckUpdates)
            {
                if (ApplicationSettings.GetInstance().UpdateExists || ApplicationSettings.GetInstance().UpdateUpdaterExists)
                {
                    DateTime lastPrompt = ApplicationSettings.GetInstance().LastUpdatePrompt;

                    lastPrompt = lastPrompt.AddDays(3);

                    if (DateTime.Now > lastPrompt)
                    {
                        ApplicationSettings.GetInstance().LastUpdatePrompt = DateTime.Now;
                        AskUpdate();

                        // When the user accepts, AskUpdate has already called Close, so the rest
                        // of the setup is skipped.
                        if (startUpdateProcedure)
                        {
                            return;
                        }
                    }
                }
            }

            UpdateEditorSettings();

            // The real DPI replaces the 96 default. A temporary Graphics is created only to read
            // it and is disposed right away.
            Graphics g = this.CreateGraphics();

            dpiX = g.DpiX;
            dpiY = g.DpiY;
            g.Dispose();

            updatePapperSize();
            // ShowForm creates a blank article, InitializeFonts then resets the editor, and
            // DoLayout fits everything to the window.
            ShowForm();
            InitializeFonts();
            DoLayout();

            // KeyPreview lets ArticleEditor_KeyDown see Ctrl+F, Ctrl+S and Ctrl+N before the
            // editor does.
            this.KeyPreview = true;

            // Each insert shifts the later items, so the indices count earlier separators. In the
            // Edit menu the first separator lands after Redo and the second, at 7, after Delete.
            // In the File menu separators fall after Open, after Save as and after Page setup, and
            // in Help one falls after About.
            this.settingsToolStripMenuItem.DropDownItems.Insert(2, new ToolStripSeparator());
            this.settingsToolStripMenuItem.DropDownItems.Insert(7, new ToolStripSeparator());

            this.fIleToolStripMenuItem.DropDownItems.Insert(2, new ToolStripSeparator());
            this.fIleToolStripMenuItem.DropDownItems.Insert(5, new ToolStripSeparator());
            this.fIleToolStripMenuItem.DropDownItems.Insert(9, new ToolStripSeparator());

            this.helpToolStripMenuItem.DropDown.Items.Insert(3, new ToolStripSeparator());
        }

        /// <summary>
        /// Prepares the model folders. On the first run on the machine it creates the shared models
        /// folder, copies every .lm file from the program data folder into it with overwrite, and
        /// writes the configuration file. It then creates the per-user models folder if needed; it
        /// returns false in that case and true when the folder already existed.
        /// </summary>
        private bool ModelsInitialized()
        {
            DirectoryInfo di 
                = new DirectoryInfo(MainController.commonDataFolder + @"models\");

            // The shared folder is set up only when it does not exist yet, so later runs skip the
            // copy.
            if (!di.Exists)
            {
                Directory.CreateDirectory(di.FullName);

                DirectoryInfo programData = new DirectoryInfo(MainController.dataFolder);

                foreach (FileInfo fi in programData.GetFiles())
                {
                    if (fi.Extension == ".lm")
                    {
                        // TrimEnd removes the trailing backslash, so exactly one is placed between
                        // the folder and the file name.
                        fi.CopyTo(di.FullName.TrimEnd(new char[] { '\\' }) + "\\" + fi.Name, true);
                    }
                }

                ApplicationConfiguration config
                    = ApplicationConfiguration.GetInstance(MainController.commonDataFolder + "configuration.settings");

                config.Serialize(MainController.commonDataFolder + "configuration.settings");
            }

            // The per-user folder is where bwLoadModel_DoWork reads the user model and FormClosing
            // writes it.
            di = new DirectoryInfo(MainController.userDataFolder + @"models\");

            if (!di.Exists)
            {
                Directory.CreateDirectory(di.FullName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores the saved window state, position and size, then checks that the window still
        /// overlaps the working area of a connected screen.
        /// </summary>
        private void InitializeFormLocation()
        {
            if (ApplicationSettings.GetInstance().IsMaximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
            }

            this.Location = ApplicationSettings.GetInstance().FormLocation;
            this.Width = ApplicationSettings.GetInstance().FormSize.X;
            this.Height = ApplicationSettings.GetInstance().FormSize.Y;

            bool exist = false;

            //Utvrdi da li se forma sa koordinatama iz postavki nalazi na nekom od dostupnih ekrana
            foreach (Screen scr in Screen.AllScreens)
            {
                if (scr.WorkingArea.IntersectsWith(DesktopBounds))
                {
                    exist = true;
                    break;
                }
            }

            // If no screen shows any part of the window, for example after a monitor was removed,
            // the window is moved to the top left corner and that position is saved.
            if (!exist)
            {
                this.Location = new Point(0, 0);
                ApplicationSettings.GetInstance().FormLocation = Location;
            }
        }

        /// <summary>
        /// Reads the licence state from the dictionary file and shows the dialog that matches it;
        /// the file is written back right after it is read. State -1 shows the trial form and
        /// closes the editor unless it returns OK. State -2 asks to activate and closes on No.
        /// State 1 shows the trial form, and state 2 offers activation. The state is read again to
        /// set the Help menu, and the method calls itself while the state is still -1 or -2, so
        /// those prompts repeat until the state changes or the form closes.
        /// </summary>
        private void InitializeWordDict()
        {
            WordDictBase wordDict
                = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");

            wordDict.Serialize(MainController.commonDataFolder + "dictionary.bin");

            int state = wordDict.isReadyToUse();

            if (state == -1)
            {

                TrialForm trialForm = new TrialForm();

                if (trialForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    this.Close();
                    return;
                }
            }
            else if (state == -2)
            {
                if (MessageBox.Show("Your activation period has been expired. Please activate application to continue." + Environment.NewLine
                                    + Environment.NewLine +
                                    "Activate now?",
                                     "Activation needed",
                                     MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    ActivateForm af = new ActivateForm();

                    if (af.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                    }
                }
                else
                {
                    Close();
                    return;
                }
            }
            else if (state == 1)
            {
                TrialForm trialForm = new TrialForm();

                if (trialForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                }
            }
            else if (state == 2)
            {
                if (MessageBox.Show("Your product is not activated. Activate now?",
                                     "PredictiveTyper activation",
                                     MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    ActivateForm af = new ActivateForm();
                    af.ShowDialog();
                }
            }

            // The state is read from a new instance after the dialogs.
            wordDict
                = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");
            state = wordDict.isReadyToUse();

            InitializeMainMenu(state);

            wordDict
                = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");
            int st = wordDict.isReadyToUse();

            if (st == -2 || st == -1)
            {
                InitializeWordDict();
            }
        }

        /// <summary>
        /// Shows the product key item for states 1 and -1 and the activation item for states 2 and
        /// -2. Any other state, such as 0, hides both.
        /// </summary>
        private void InitializeMainMenu(int state)
        {
            if (state == 1 || state == -1)
            {
                enterProductKeyToolStripMenuItem.Visible = true;
            }
            else
            {
                enterProductKeyToolStripMenuItem.Visible = false;
            }

            if (state == 2 || state == -2)
            {
                activateProductToolStripMenuItem.Visible = true;
            }
            else
            {
                activateProductToolStripMenuItem.Visible = false;
            }

        }

        /// <summary>
        /// Keeps the custom scroll bar in step with the editor's content. Example: content 1500
        /// pixels high in a 600 pixel editor gives a maximum of 950, with the extra 50 leaving room
        /// past the last line; a 720 pixel page gives small steps of 60 and large steps of 180.
        /// Vertical scrolling in the editor is only allowed when the content is at least as tall as
        /// the editor.
        /// </summary>
        private void ContentResizedHandler(object sender, ContentsResizedEventArgs e)
        {
            contentHeight = e.NewRectangle.Height;
            sbVertical.Maximum = Math.Max(0, contentHeight - bodyEditor.Height + 50);
            sbVertical.SmallChange = PapperPanel.Height / 12;
            sbVertical.LargeChange = PapperPanel.Height / 4;

            bodyEditor.CanScrollVertical = contentHeight >= bodyEditor.Height;

            RecalculatePagesPosition();
        }

        /// <summary>
        /// Toggles a popup list of available languages just above the bottom panel, at the given x
        /// position. Calling it while the list is open only closes it.
        /// </summary>
        public void ShowLanguageSelector(int leftPosition)
        {
            if (languageList != null)
            {
                languageList.Visible = false;
                languageList = null;
                return;
            }

            ListBox listBox = new ListBox();
            listBox.Parent = this;
            listBox.Left = leftPosition;
            listBox.BackColor = menuStrip1.BackColor;

            ApplicationConfiguration config
                = ApplicationConfiguration.GetInstance(MainController.commonDataFolder + "configuration.settings");

            foreach (KeyValuePair<string, ApplicationConfiguration.ModelDescriptor> pair in config.AvailableModels)
            {
                listBox.Items.Add(pair.Key);
            }

            // The font is set before the height is computed, because ItemHeight follows the font.
            listBox.Font = new Font(listBox.Font.FontFamily, 10, listBox.Font.Style);

            // Shows at most five rows plus 5 pixels. Example: with 8 languages and 16 pixel rows
            // the height is min(85, 133) = 85, so the list scrolls; with 2 languages it is 37.
            listBox.Height = Math.Min(5 * listBox.ItemHeight + 5, listBox.Items.Count * listBox.ItemHeight + 5);
            listBox.Top = pnlBottom.Top - listBox.Height;

            listBox.Refresh();

            listBox.Show();
            listBox.BringToFront();
            // Clicking an entry switches the language, and losing focus closes the list.
            listBox.Click += new EventHandler(ChangeLanguage);
            listBox.Leave += new EventHandler(LanguageSelectorLostFocus);
            listBox.Focus();

            languageList = listBox;
        }

        /// <summary>
        /// Shows statistics for the selection, or for the whole text when nothing is selected,
        /// together with the page count from the last recalculation.
        /// </summary>
        public void ShowTextStats()
        {
            TextStatsForm stats = new TextStatsForm();

            stats.SetData((bodyEditor.SelectionLength == 0 ? bodyEditor.Text : bodyEditor.SelectedText),
                          pageCount, (bodyEditor.SelectionLength > 0));

            stats.ShowDialog();
        }

        /// <summary>
        /// Closes the language popup when it loses focus.
        /// </summary>
        private void LanguageSelectorLostFocus(object senedr, EventArgs args)
        {
            if (languageList != null)
            {
                languageList.Visible = false;
                languageList = null;
            }
        }

        /// <summary>
        /// Starts loading the clicked language on the model worker. While a load is running, the
        /// click is ignored and the list stays open, since a busy BackgroundWorker cannot be
        /// started again. The settings switch to the new language only in the completion handler.
        /// </summary>
        private void ChangeLanguage(object senedr, EventArgs args)
        {
            if (bwLoadModel.IsBusy)
            {
                return;
            }

            if (languageList.SelectedIndex > -1)
            {
                string newLang = (string)languageList.SelectedItem;

                ApplicationConfiguration config
                    = ApplicationConfiguration.GetInstance(MainController.commonDataFolder + "configuration.settings");

                if (config.AvailableModels.ContainsKey(newLang))
                {
                    loadingDescriptor = config.AvailableModels[newLang];

                    bwLoadModel.RunWorkerAsync();
                }
            }

            languageList.Visible = false;
            languageList = null;
        }

        /// <summary>
        /// A click on the grey area closes the language popup.
        /// </summary>
        private void ScrollablePanelClicked(object sender, EventArgs args)
        {
            if (languageList != null)
            {
                languageList.Visible = false;
                languageList = null;
            }
        }

        /// <summary>
        /// A click on the page margin moves focus into the editor.
        /// </summary>
        private void PapperPanelClicked(object sender, EventArgs args)
        {
            bodyEditor.Focus();
        }

        /// <summary>
        /// Applies a zoom percentage from the bottom panel: 150 becomes a factor of 1.5, the zoomed
        /// paper is rebuilt from the unzoomed one, and the page and layout are redone. DoEvents
        /// handles pending messages first.
        /// </summary>
        private void ZoomChangedHandler(int newZoom)
        {
            if (suspendScroll) return;

            Application.DoEvents();

            scrollablePanel.SuspendLayout();

            zoomFactor = (float)(newZoom / 100.0);

            UpdateEditingPapper();
            updatePapperSize();
            DoLayout();
            scrollablePanel.ResumeLayout();
        }

        /// <summary>
        /// Ctrl with the wheel zooms one step per notch. Any other wheel use scrolls by the scroll
        /// bar's small step.
        /// </summary>
        private void MouseWheelHandler(object sender, MouseEventArgs e)
        {
            // Only Control on its own counts, so with Ctrl+Shift held the wheel scrolls instead.
            if (ModifierKeys == Keys.Control)
            {
                pnlBottom.Zoom(e.Delta > 0 ? 1 : -1);
            }
            else
            {
                // Wheel up has a positive delta and moves toward the top. Example: with value 100
                // and a small step of 60, one notch up gives 40 and another gives -20, which is
                // clamped to 0. Scrolling down past the maximum stops at the maximum.
                int newScrollValue = sbVertical.Value + sbVertical.SmallChange * (e.Delta > 0 ? -1 : 1);

                if (newScrollValue < sbVertical.Minimum)
                {
                    newScrollValue = 0;
                }

                if (newScrollValue > sbVertical.Maximum)
                {
                    newScrollValue = sbVertical.Maximum;
                }

                bodyEditor.ScrollTo(newScrollValue);
            }
        }

        /// <summary>
        /// Any text change, including one made by code, marks the document unsaved. Paths that load
        /// or reset text set allSaved back to true afterwards.
        /// </summary>
        private void TextChangedHandler(object sender, EventArgs args)
        {
            allSaved = false;
        }

        /// <summary>
        /// Refreshes the toolbar for the new selection, unless DisplayArticle is replacing the
        /// text.
        /// </summary>
        private void SelectionChangedHandler(object sender, EventArgs args)
        {
            if(!supressDisplayRefresh)
            {
                UpdateFonts();
            }
        }


        //Nastaje svaki put kad se tekst u tekst boksu pomjeri po Y osi,
        //tako da je ova metoda dobar okidac za azuriranje pozicije pageindicatora
        private void BodyVerticalScrollHandler(int newValue)
        {
            // The maximum is raised first because a ScrollBar throws when Value is set beyond
            // Maximum.
            if(newValue > sbVertical.Maximum)
            {
                sbVertical.Maximum = newValue;
            }

            sbVertical.Value = newValue;

            RecalculatePagesPosition();
        }

        /// <summary>
        /// Keeps the caret's horizontal position visible by moving the outer panel.
        /// AutoScrollPosition reads as negative offsets and is set with positive ones, so the
        /// current left offset is its negated X. Example: at offset 0 with an 800 pixel pnlCenter,
        /// a caret at 790 after adding the editor's left passes 783, so the panel scrolls to 17,
        /// which puts the caret 10 pixels inside the right edge.
        /// </summary>
        private void BodyHorizontalScrollHandler(int newValue)
        {
            Point autoScrollOffset =  scrollablePanel.AutoScrollPosition;
            int currentOffset = - autoScrollOffset.X;

            newValue += bodyEditor.Left;

            if (newValue > currentOffset + pnlCenter.Width - SystemInformation.VerticalScrollBarWidth)
            {
                scrollablePanel.AutoScrollPosition = new Point(newValue - scrollablePanel.Width + 10, scrollablePanel.AutoScrollPosition.Y); 
            }
            else if (newValue < currentOffset)
            {
                // When the caret is left of the visible area, it is placed 10 pixels from the left
                // edge.
                scrollablePanel.AutoScrollPosition = new Point(newValue - 10, scrollablePanel.AutoScrollPosition.Y); 
            }
            
        }


        /// <summary>
        /// Derives the page count and the page being viewed from the content height and the usable
        /// page height, which is the zoomed paper height minus the top and bottom margins. Example:
        /// usable height 900 and content 2000 give ceil(2.22) = 3 pages; with scroll value 1000 and
        /// a 600 pixel editor, the current page is ceil(1600 / 900) = 2. The current page is capped
        /// at the page count, so empty content shows 0 of 0.
        /// </summary>
        private void RecalculatePagesPosition()
        {
            int pageCount = (int)Math.Ceiling(contentHeight / (float)(editingPaper.Height - editingPaper.MarginTop - editingPaper.MarginBottom));
            int currentPage = (int)Math.Ceiling((sbVertical.Value + bodyEditor.Height) / (float)(editingPaper.Height - editingPaper.MarginTop - editingPaper.MarginBottom));

            if (currentPage > pageCount)
            {
                currentPage = pageCount;
            }

            pnlBottom.UpdatePages(pageCount, currentPage);
            this.pageCount = pageCount;
        }

        /// <summary>
        /// Puts the article text into the editor and restores the previous selection when it still
        /// fits in the new text. Otherwise the selection stays where setting the text put it.
        /// </summary>
        private void DisplayArticle()
        {
            supressDisplayRefresh = true;

            int selectionStart = bodyEditor.SelectionStart;
            int selectionLen = bodyEditor.SelectionLength;
            bodyEditor.Text = editingArticle.Text;

            // Example: a selection starting at 10 with length 5 survives only if the new text is
            // at least 15 characters long.
            if (selectionStart >= 0 && selectionStart + selectionLen <= bodyEditor.Text.Length)
            {
                bodyEditor.Select(selectionStart, selectionLen);
            }

            // canEdit is set true by both ShowForm overloads before this runs.
            if (!canEdit)
            {
                bodyEditor.ReadOnly = true;
            }

            supressDisplayRefresh = false;
        }

        private void RefreshCategories()
        {
        }

        /// <summary>
        /// Replaces the user model with a new empty one, named from the current language file with
        /// a usr prefix.
        /// </summary>
        public void ClearUserModel()
        {
            userModel = new LangModel(new BigramRoot(), 2, 0, "usr" + ApplicationSettings.GetInstance().CurrentLangugeFile);
        }

        /// <summary>
        /// Gives the editor a combinator over the base and user models, so suggestions draw on
        /// both.
        /// </summary>
        public void SetModel()
        {
            bodyEditor.SetModel(new LangModelCombinator(model, userModel, 2));
        }


        /// <summary>
        /// Fills the font family box and resets the editor. Index 11 of the size list is 12, since
        /// the list runs from 1 to 12 and then goes up in steps of two.
        /// </summary>
        public void InitializeFonts()
        {
            fontSize.SelectedIndex = 11;
            fontFamily.Items.Clear();
            List<string> list = new List<string>();

            // Every installed family is listed once. A few common ones, found by case-insensitive
            // name, are also collected to go at the top.
            foreach (FontFamily family in FontFamily.Families)
            {
                fontFamily.Items.Add(family.Name);

                if (family.Name.ToLower() == "arial") list.Add(family.Name);
                if (family.Name.ToLower() == "arial black") list.Add(family.Name);
                if (family.Name.ToLower() == "times new roman") list.Add(family.Name);
                if (family.Name.ToLower() == "calibri") list.Add(family.Name);
                if (family.Name.ToLower() == "courier") list.Add(family.Name);
                if (family.Name.ToLower() == "cambria") list.Add(family.Name);
            }

            list.Sort();

            // Inserting at 0 from the end keeps the sorted order. Example: sorted Arial, Calibri,
            // Times New Roman are inserted as Times New Roman, Calibri, Arial, which leaves them
            // in alphabetical order above the full list, where they appear a second time.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                fontFamily.Items.Insert(0, list[i]);
            }

            InitializeEditor();
        }

        /// <summary>
        /// Resets the window to an untitled, empty document in 12 point Arial, or in the first
        /// listed family when Arial is not installed.
        /// </summary>
        private void InitializeEditor()
        {
            Text = "PredictiveTyper - Untitled document";
            editingFile = null;

            bodyEditor.CancelSnippetSearch();
            // Clearing can raise TextChanged, which marks the document unsaved; that is why
            // allSaved is set back to true below.
            bodyEditor.Clear();
            fontSize.SelectedIndex = 11;

            if (fontFamily.Items.Contains("Arial"))
            {
                bodyEditor.Font = new Font(new FontFamily("Arial"), 12);
            }
            else
            {
                fontFamily.SelectedItem = fontFamily.Items[0];
                bodyEditor.Font = new Font(new FontFamily(fontFamily.Items[0].ToString()), 12);
            }
            
            allSaved = true;
            // The article is dropped, so after a reset editingArticle stays null until ShowForm is
            // called again.
            editingArticle = null;
            // Refreshes the toolbar from the new font.
            UpdateFonts();
        }

        /// <summary>
        /// Pushes the selection's formatting onto the toolbar, comparing each property with the
        /// cached values so that controls change only on a real difference. SelectionFont is null
        /// when the selection mixes fonts; the size, family and style controls then keep their last
        /// state.
        /// </summary>
        public void UpdateFonts()
        {
          if (bodyEditor.SelectionFont != null)
          {
                if (selectionFont.Size != bodyEditor.SelectionFont.Size)
                {
                    // The format drops trailing zeros: 12 shows as 12 and 10.5 as 10.5.
                    fontSize.Text = string.Format("{0:0.##}", bodyEditor.SelectionFont.Size, System.Globalization.CultureInfo.CurrentCulture);
                }

                if (selectionFont.FontFamily.Name != bodyEditor.SelectionFont.FontFamily.Name)
                {
                    // A family missing from the list, such as one used in a loaded file that is
                    // not installed, leaves the family box unchanged.
                    if (fontFamily.Items.Contains(bodyEditor.SelectionFont.FontFamily.Name))
                    {
                        fontFamily.SelectedItem = fontFamily.Items[fontFamily.Items.IndexOf(bodyEditor.SelectionFont.FontFamily.Name)];
                    }
                }

                if (selectionFont.Bold != bodyEditor.SelectionFont.Bold)
                {
                    if (!bodyEditor.SelectionFont.Bold)
                    {
                        boldBtn.Checked = false;
                    }
                    else
                    {
                        boldBtn.Checked = true;
                    }
                }

                if (selectionFont.Italic != bodyEditor.SelectionFont.Italic)
                {
                    if (!bodyEditor.SelectionFont.Italic)
                    {
                        italicBtn.Checked = false;
                    }
                    else
                    {
                        italicBtn.Checked = true;
                    }
                }

                if (selectionFont.Underline != bodyEditor.SelectionFont.Underline)
                {
                    if (!bodyEditor.SelectionFont.Underline)
                    {
                        underlineBtn.Checked = false;
                    }
                    else
                    {
                        underlineBtn.Checked = true;
                    }
                }

                // The selection's font becomes the new baseline for comparison.
                selectionFont = bodyEditor.SelectionFont;
            }
          
          if (bulletedChecked != bodyEditor.SelectionBullet)
          {
              if (!bodyEditor.SelectionBullet)
              {
                  bulletBtn.Checked = false;
              }
              else
              {
                  bulletBtn.Checked = true;
              }
          }

          bulletedChecked = bodyEditor.SelectionBullet;

          // Exactly one of the three alignment buttons ends up checked.
          if (selectionAlignment != bodyEditor.SelectionAlignment)
          {
              switch (bodyEditor.SelectionAlignment)
              {
                  case HorizontalAlignment.Left:
                      leftBtn.Checked = true;
                      centerBtn.Checked = false;
                      rightBtn.Checked = false;
                      break;

                  case HorizontalAlignment.Center:
                      leftBtn.Checked = false;
                      centerBtn.Checked = true;
                      rightBtn.Checked = false;
                      break;

                  case HorizontalAlignment.Right:
                      leftBtn.Checked = false;
                      centerBtn.Checked = false;
                      rightBtn.Checked = true;
                      break;
              }

              selectionAlignment = bodyEditor.SelectionAlignment;
          }
        }

        /// <summary>
        /// Passes the configured suggestion count to the editor.
        /// </summary>
        public void UpdateEditorSettings()
        {
            bodyEditor.UpdateSettings(ApplicationSettings.GetInstance().SuggestionsCount, true);
        }

        /// <summary>
        /// Closes the window, which runs the same checks as any other close.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the current article through the controller and marks the document saved.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            MainController.GetInstance().SaveArticle(editingArticle);
            allSaved = true;
        }

        /// <summary>
        /// Runs on every close attempt. Unsaved changes are offered for saving, except for the
        /// tutorial file, and a close during a model load is put off. Otherwise the user's words,
        /// model, settings and snippets are saved, the last backup is deleted, a pending update may
        /// start, and the application is shut down.
        /// </summary>
        private void ArticleEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Provjera da li je projekat sacuvan
            if (!allSaved && !shouldCloseForm)
            {
                // The bundled tutorial is never offered for saving.
                if (editingFile == null || editingFile.FullName != MainController.programFolder + "PredictiveTyper Tutorial.rtf")
                {
                    // Cancel, or a save that failed, keeps the window open.
                    DialogResult result = AskSave();
                    if (result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // The form is hidden and the close is cancelled. bwLoadModel_RunWorkerCompleted sees
            // shouldCloseForm and calls Close again, which skips the save prompt that was already
            // answered.
            if (bwLoadModel.IsBusy)
            {
                failedClosingAttempts++;
                e.Cancel = true;
                shouldCloseForm = true;
                this.Hide();
                return;
            }

            // User data is written only after a language has finished loading at least once, since
            // forbiddenWords is only set by the model worker.
            if (forbiddenWords != null)
            {
                if (MainController.userDataFolder != null)
                {
                    forbiddenWords.Save(MainController.userDataFolder + ApplicationSettings.GetInstance().CurrentLangugeFile + ".wd");
                }

                if (MainController.userDataFolder != null)
                {
                    userModel.Serialize(MainController.userDataFolder + @"models\" + ApplicationSettings.GetInstance().CurrentLangugeFile + ".lm");
                }

                if (MainController.userDataFolder != null && ApplicationSettings.GetInstance() != null)
                {
                    ApplicationSettings.GetInstance().Serialize(MainController.userDataFolder + "appSettings.settings");
                    Snippets.GetInstance().Serialize(MainController.userDataFolder + "snippets.snippet");
                }
            }

            // A normal close removes this session's backup, so the next start does not offer to
            // recover it.
            if (lastBackupName != "")
            {
                try
                {
                    FileInfo lastBackupInfo = new FileInfo(lastBackupName);

                    if (lastBackupInfo.Exists)
                    {
                        lastBackupInfo.Delete();
                    }
                }
                catch (Exception ex)
                {
                }
            }

            //Provjera da li je potrebno izvrsiti neki update
            if (!e.Cancel && startUpdateProcedure)
            {
                // An updater update takes precedence over a program update, and only one updater
                // starts. The "runas" verb requests elevation. Both flags are cleared and saved
                // once the updater has started, so the next start does not prompt again; when it
                // does not start (elevation declined), the update stays pending.
                if (ApplicationSettings.GetInstance().UpdateUpdaterExists)
                {
                    string updaterExe = MainController.programFolder + "updateupdate.exe";

                    ProcessStartInfo updater = new ProcessStartInfo();
                    updater.FileName = updaterExe;
                    updater.Verb = "runas";
                    updater.WindowStyle = ProcessWindowStyle.Normal;

                    try
                    {
                        Process.Start(updater);

                        ApplicationSettings.GetInstance().UpdateUpdaterExists = false;
                        ApplicationSettings.GetInstance().UpdateExists = false;

                        if (MainController.userDataFolder != null && ApplicationSettings.GetInstance() != null)
                        {
                            ApplicationSettings.GetInstance().Serialize(MainController.userDataFolder + "appSettings.settings");
                        }
                    }
                    catch (Win32Exception)
                    {
                    }
                }
                else if (ApplicationSettings.GetInstance().UpdateExists)
                {
                    string updaterExe = MainController.programFolder + "update.exe";

                    ProcessStartInfo updater = new ProcessStartInfo();
                    updater.FileName = updaterExe;
                    updater.Verb = "runas";

                    try
                    {
                        Process.Start(updater);

                        ApplicationSettings.GetInstance().UpdateUpdaterExists = false;
                        ApplicationSettings.GetInstance().UpdateExists = false;

                        if (MainController.userDataFolder != null && ApplicationSettings.GetInstance() != null)
                        {
                            ApplicationSettings.GetInstance().Serialize(MainController.userDataFolder + "appSettings.settings");
                        }
                    }
                    catch (Win32Exception)
                    {
                    }
                }
            }
            
            
            //Zatvaranje aplikacije
            MainController.GetInstance().CloseApplication();
        }

        /// <summary>
        /// Feeds the whole editor text into the user model, passing the base model as well. The
        /// last argument says whether a file with text in it was loaded.
        /// </summary>
        private void UpdateUserModel()
        {
            LangModelGenerator modelGenerator = new LangModelGenerator();

            modelGenerator.FillFromText(userModel, model, bodyEditor.Text, (newTextStart != 0));
        }

        /// <summary>
        /// Explicit IMainForm implementation that forwards to the form's own Close.
        /// </summary>
        void IMainForm.Close()
        {
            Close();
        }

        private void tblLayout_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ArticleEditor_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a language model from a fixed folder of text files and writes it into the program
        /// data folder.
        /// </summary>
        private void abourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LangModelGenerator lm = new LangModelGenerator();

            LangModel mdl = lm.GenerateFromFile(@"C:\Users\sampleuser\Desktop\datasets\", "Engleski", 2);

            mdl.Serialize(MainController.dataFolder + "EngleskiNew.lm");
        }

        /// <summary>
        /// Writes papperSettings into RTF page tags. Every existing landscape, paper size and
        /// margin tag is removed first, then new tags are inserted just before the \viewkind
        /// control word. RTF measures in twips, so each value goes through Inch100ToTwips. If the
        /// text has no \viewkind, the old tags are still removed but no new ones are added.
        /// </summary>
        private string SetRtfMarginS(string rtf, PageSettings papper)
        {
            string pattern = @"(?<landscape>(\\landscape))|(?<paperw>(\\paperw([0123456789]+)))|(?<paperh>(\\paperh([0123456789]+)))|(?<margl>(\\margl([0123456789]+)))|(?<margr>(\\margr([0123456789]+)))|(?<margt>(\\margt([0123456789]+)))|(?<margb>(\\margb([0123456789]+)))";

            Regex regexObj = new Regex(pattern);

            MatchCollection matchResults = regexObj.Matches(rtf);

            // Replace removes every occurrence of the matched text, not only this match.
            foreach (Match matchItem in matchResults)
            {
                if (matchItem.Groups["landscape"].Success)
                {
                    rtf = rtf.Replace(matchItem.Value, "");
                }

                if (matchItem.Groups["margl"].Success)
                {
                    rtf = rtf.Replace(matchItem.Value, "");
                }

                if (matchItem.Groups["margr"].Success)
                {
                    rtf = rtf.Replace(matchItem.Value, "");
                }

                if (matchItem.Groups["margt"].Success)
                {
                    rtf = rtf.Replace(matchItem.Value, "");
                }

                if (matchItem.Groups["margb"].Success)
                {
                    rtf = rtf.Replace(matchItem.Value, "");
                }

                if (matchItem.Groups["paperw"].Success)
                {
                    rtf = rtf.Replace(matchItem.Value, "");
                }

                if (matchItem.Groups["paperh"].Success)
                {
                    rtf = rtf.Replace(matchItem.Value, "");
                }
            }

            int position = rtf.IndexOf(@"\viewkind");

            if (position < 0) return rtf;

            string s;

            // Each tag is inserted at position and position then moves past it, so the tags appear
            // in the order written here.
            if (papper.Landscape)
            {
                s = @"\landscape";
                rtf = rtf.Insert(position, s);
                position += s.Length;
            }

            // Example: a width of 850 hundredths of an inch becomes \paperw12240.
            s = @"\paperw" + Inch100ToTwips(papper.PaperSize.Width);
            rtf = rtf.Insert(position, s);
            position += s.Length;

            s = @"\paperh" + Inch100ToTwips(papper.PaperSize.Height);
            rtf = rtf.Insert(position, s);
            position += s.Length;


            s = @"\margl" + Inch100ToTwips(papper.Margins.Left);
            rtf = rtf.Insert(position, s);
            position += s.Length;


            s = @"\margr" + Inch100ToTwips(papper.Margins.Right);
            rtf = rtf.Insert(position, s);
            position += s.Length;


            s = @"\margt" + Inch100ToTwips(papper.Margins.Top);
            rtf = rtf.Insert(position, s);
            position += s.Length;

            s = @"\margb" + Inch100ToTwips(papper.Margins.Bottom);
            rtf = rtf.Insert(position, s);
            position += s.Length;

            return rtf;
        }

        /// <summary>
        /// Reads page settings back from an RTF file's page tags and applies them. Each value is
        /// twips divided by 14.4, which gives hundredths of an inch, so \margl1440 becomes 100. The
        /// paper size is set only when both width and height are present and non-zero.
        /// </summary>
        private void LoadPaperSettingsFromRtf(string fileName)
        {
            try
            {
                // The file is read as text in the system's default encoding, since only the tag
                // values matter here.
                StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open), Encoding.Default);
                string rtf = sr.ReadToEnd();
                sr.Close();

                string pattern = @"(?<landscape>(\\landscape))|(?<paperw>(\\paperw([0123456789]+)))|(?<paperh>(\\paperh([0123456789]+)))|(?<margl>(\\margl([0123456789]+)))|(?<margr>(\\margr([0123456789]+)))|(?<margt>(\\margt([0123456789]+)))|(?<margb>(\\margb([0123456789]+)))";

                PageSettings ps = new PageSettings();

                Regex regexObj = new Regex(pattern);

                MatchCollection matchResults = regexObj.Matches(rtf);

                int width = 0;
                int height = 0;

                foreach (Match matchItem in matchResults)
                {
                    if (matchItem.Groups["landscape"].Success)
                    {
                        ps.Landscape = true;
                    }

                    if (matchItem.Groups["margl"].Success)
                    {
                        ps.Margins.Left = (int)(Convert.ToInt32(matchItem.Value.Replace(@"\margl", "")) / 14.4);
                    }

                    if (matchItem.Groups["margr"].Success)
                    {
                        ps.Margins.Right = (int)(Convert.ToInt32(matchItem.Value.Replace(@"\margr", "")) / 14.4);
                    }

                    if (matchItem.Groups["margt"].Success)
                    {
                        ps.Margins.Top = (int)(Convert.ToInt32(matchItem.Value.Replace(@"\margt", "")) / 14.4);
                    }

                    if (matchItem.Groups["margb"].Success)
                    {
                        ps.Margins.Bottom = (int)(Convert.ToInt32(matchItem.Value.Replace(@"\margb", "")) / 14.4);
                    }

                    if (matchItem.Groups["paperw"].Success)
                    {
                        width = (int)(Convert.ToInt32(matchItem.Value.Replace(@"\paperw", "")) / 14.4);
                    }

                    if (matchItem.Groups["paperh"].Success)
                    {
                        height = (int)(Convert.ToInt32(matchItem.Value.Replace(@"\paperh", "")) / 14.4);
                    }

                }

                if (width != 0 && height != 0)
                {
                    // Example: \paperw12240 and \paperh15840 give a custom size of 850 by 1100.
                    ps.PaperSize = new PaperSize("custom", width, height);
                }

                // The new settings replace the old ones, and the page is rebuilt at the current
                // zoom.
                papperSettings = ps;
                UpdateOriginalPapper();
                DoLayout();
            }
            catch (Exception)
            {
                // On any error the default settings are applied and the page resized, without a
                // full layout.
                papperSettings = new PageSettings();
                UpdateOriginalPapper();
                updatePapperSize();
            }
        }


        /// <summary>
        /// Converts hundredths of an inch to twips, at 1440 per inch, truncating the result.
        /// Example: 100 gives 1440 and 254 gives 3657.
        /// </summary>
        private string Inch100ToTwips(int nr)
        {
            return ((int)((nr / 100.0) * 1440)).ToString();
        }

        /// <summary>
        /// Writes the RTF text in the default encoding. FileMode.Create replaces any existing file.
        /// </summary>
        private void SaveRTF(string fileName, string rtf)
        {
            StreamWriter sw = new StreamWriter(new FileStream(fileName, FileMode.Create), Encoding.Default);
            sw.Write(rtf);
            sw.Close();
        }

        /// <summary>
        /// Saves to editingFile, which must already be set. The tutorial is never written but
        /// counts as saved. An .rtf file gets the page settings embedded; any other extension is
        /// saved as plain text after a warning, and only Yes saves it. Returns true when saved; No,
        /// Cancel and errors return false, so callers treat the document as still unsaved.
        /// </summary>
        private bool SaveFile()
        {
            try
            {
                if (editingFile.FullName == MainController.programFolder + "PredictiveTyper Tutorial.rtf")
                {
                    return true;
                }

                if (editingFile.Extension == ".rtf")
                {
                    string rtf = SetRtfMarginS(bodyEditor.Rtf, papperSettings);

                    SaveRTF(editingFile.FullName, rtf);
                    allSaved = true;
                    Text = "PredictiveTyper - " + editingFile.Name;

                    // A saved file joins the recent list, and the menu is rebuilt.
                    if (ApplicationSettings.GetInstance().EnableHistory)
                    {
                        ApplicationSettings.GetInstance().AddRecent(editingFile.FullName);
                        EnableHistory(true);
                    }

                    return true;
                }
                else
                {
                    if (MessageBox.Show("Editing file may contain Rich Text elements which cannot be saved in plain text format, and will be lost if you save file." + Environment.NewLine
                                      + Environment.NewLine +
                                      "To save file as Rich text document go to File -> Save as and select \".rtf\" format" + Environment.NewLine
                                      + Environment.NewLine +
                                      " Save anyway?"
                                      + Environment.NewLine
                                      + Environment.NewLine,
                                      "Incompatible file format", MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                    {
                        bodyEditor.SaveFile(editingFile.FullName, RichTextBoxStreamType.PlainText);
                        allSaved = true;
                        Text = "PredictiveTyper - " + editingFile.Name;

                        if (ApplicationSettings.GetInstance().EnableHistory)
                        {
                            ApplicationSettings.GetInstance().AddRecent(editingFile.FullName);
                            EnableHistory(true);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any error, such as the file being locked by another program, ends here.
                MessageBox.Show("The file is not saved. Please check if it is opened in another program.", "Error occurred.");
                return false;
            }
        }

        /// <summary>
        /// Asks for a file name and saves there, with the extension of the chosen name deciding
        /// between RTF and plain text. editingFile is set to the chosen file before saving, so it
        /// stays set even when the save then fails or is declined.
        /// </summary>
        private bool SaveNewFile()
        {
            if (sfdSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                editingFile = new FileInfo(sfdSave.FileName);
                return SaveFile();
            }

            return false;
        }

        /// <summary>
        /// Asks for a file and loads it after offering to save the current changes. Cancel at that
        /// prompt keeps the current document.
        /// </summary>
        private void OpenFile()
        {
            DialogResult result = System.Windows.Forms.DialogResult.Yes;

            if (opfOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(opfOpen.FileName);

                // A name typed for a file that does not exist is reported instead of loaded.
                if (fileInfo.Exists)
                {
                    if (!allSaved)
                    {
                        result = AskSave();
                    }

                    if (result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }

                    LoadFileInEditor(fileInfo.FullName);
                }
                else
                {
                    MessageBox.Show("This file does not exists.", "Error");
                }
            }
        }

        /// <summary>
        /// Loads a file into the editor by extension: .rtf as rich text with its page settings, and
        /// anything else as plain text in the default encoding. On success the file becomes
        /// editingFile, the title shows its name, it joins the recent list when history is on, and
        /// the document counts as saved. Returns false after showing an error, which OpenRecentFile
        /// uses to drop the entry.
        /// </summary>
        private bool LoadFileInEditor(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);

            try
            {
                if (fileInfo.Extension == ".rtf")
                {
                    bodyEditor.LoadFile(fileInfo.FullName);
                    // Page settings are read from the same file after the content, which resizes
                    // the page to match.
                    LoadPaperSettingsFromRtf(fileInfo.FullName);
                    editingFile = fileInfo;
                    allSaved = true;
                    Text = "PredictiveTyper - " + fileInfo.Name;
                }
                else
                {
                    StreamReader sr = new StreamReader(fileInfo.FullName, Encoding.Default);
                    bodyEditor.Text = sr.ReadToEnd();
                    editingFile = fileInfo;
                    allSaved = true;
                    sr.Close();
                    Text = "PredictiveTyper - " + fileInfo.Name;
                }

                if (ApplicationSettings.GetInstance().EnableHistory)
                {
                    ApplicationSettings.GetInstance().AddRecent(fileInfo.FullName);
                    EnableHistory(true);
                }

                // Remembers how much text came from the file.
                newTextStart = bodyEditor.Text.Length;
                allSaved = true;
                return true;
            }
            catch
            {
                MessageBox.Show("The file cannot be loaded. Check if the file exists and has correct format.", "Error");
                return false;
            }
        }

        /// <summary>
        /// Asks whether to save changes and returns what the caller should do. Yes saves to the
        /// current file or through Save As, and returns Yes only if saving worked, otherwise
        /// Cancel. No discards the document at once by resetting the editor. Cancel is returned
        /// unchanged, and callers stop on Cancel.
        /// </summary>
        private DialogResult AskSave()
        {
            var result = MessageBox.Show("Do you want to save changes in current file?", "Save file", MessageBoxButtons.YesNoCancel);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                if (editingFile != null)
                {
                    if (SaveFile())
                    {
                        return System.Windows.Forms.DialogResult.Yes;
                    }

                    return System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    if (SaveNewFile())
                    {
                        return System.Windows.Forms.DialogResult.Yes;
                    }

                    return System.Windows.Forms.DialogResult.Cancel;
                }
            }
            else if (result == System.Windows.Forms.DialogResult.No)
            {
                InitializeEditor();
            }

            return result;
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These three handlers forward the toolbar buttons to the same routines the File menu
        /// uses.
        /// </summary>
        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            PageSetupClick();
        }

        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreviewClick();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintClick();
        }

        /// <summary>
        /// Each print job starts at the first character.
        /// </summary>
        private void printDocument1_BeginPrint(Object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            checkPrint = 0;  
        }

        /// <summary>
        /// Prints one page starting at checkPrint, and the editor returns the index after the last
        /// character that fit. Example: for 5000 characters, pages ending at 2100 and 4300 set
        /// HasMorePages, and a page ending at 5000 finishes the job.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            checkPrint = bodyEditor.Print(checkPrint, bodyEditor.TextLength, e);

            if (checkPrint < bodyEditor.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Applies the current page settings, shows the print dialog, and prints when the user
        /// confirms.
        /// </summary>
        private void PrintClick()
        {
            printDocument1.DefaultPageSettings = papperSettings;
            // The dialog edits the document's printer settings. Given the document itself, mono's
            // dialog would also wrap its print controller, which mono's preview then prints with.
            printDialog1.PrinterSettings = printDocument1.PrinterSettings;

            ShowThePrintDialog dp = delegate() {
                return printDialog1.ShowDialog();
            };

            // Invoke runs the dialog on the form's UI thread and returns its result.
            if ((DialogResult)this.Invoke(dp) == System.Windows.Forms.DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Edits papperSettings in the page setup dialog with metric units allowed. On OK the
        /// unzoomed and zoomed paper are rebuilt, the page is laid out again, and the page count is
        /// recomputed.
        /// </summary>
        private void PageSetupClick()
        {
            pageSetupDialog1.EnableMetric = true;
            pageSetupDialog1.PageSettings = papperSettings;

            if (pageSetupDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                papperSettings = pageSetupDialog1.PageSettings;
                UpdateOriginalPapper();
                editingPaper = new PaperDimensions(originalPaper);
                editingPaper.ZoomPapper(zoomFactor);
                DoLayout();
                RecalculatePagesPosition();
            }
        }

        /// <summary>
        /// Shows the print preview with the current page settings. The first preview gets a 500 by
        /// 600 window, and later ones are not resized.
        /// </summary>
        private void PrintPreviewClick()
        {
            printDocument1.DefaultPageSettings = papperSettings;

            if (printPreviewFirstStart)
            {
                printPreviewDialog1.Width = 500;
                printPreviewDialog1.Height = 600;
                printPreviewFirstStart = false;
            }

            // The preview is given the document each time, so it renders the current text.
            printPreviewDialog1.Document = printDocument1;
            // Mono's preview leaves its own controller on the document, which the next print would
            // use; Windows puts the previous one back itself.
            PrintController controller = printDocument1.PrintController;
            printPreviewDialog1.ShowDialog();
            printDocument1.PrintController = controller;
        }

        /// <summary>
        /// Rebuilds the zoomed paper from the unzoomed one, so repeated zooms do not compound.
        /// Example: at factor 1.5, each call starts from the 100 percent size, not from the last
        /// zoomed size.
        /// </summary>
        private void UpdateEditingPapper()
        {
            editingPaper = new PaperDimensions(originalPaper);
            editingPaper.ZoomPapper(zoomFactor);
        }

        /// <summary>
        /// Takes paper size, margins and orientation from papperSettings together with the current
        /// DPI, then refreshes the zoomed copy.
        /// </summary>
        private void UpdateOriginalPapper()
        {
            originalPaper = new PaperDimensions(papperSettings.PaperSize.Width,
                                                        papperSettings.PaperSize.Height,
                                                        papperSettings.Margins.Left,
                                                        papperSettings.Margins.Top,
                                                        papperSettings.Margins.Right,
                                                        papperSettings.Margins.Bottom,
                                                        papperSettings.Landscape,
                                                        dpiX, dpiY);

            UpdateEditingPapper();
        }

        /// <summary>
        /// Sets the page panel width to the zoomed paper width plus 40 pixels and fits the editor
        /// between the zoomed margins, offset by 20 pixels. The order depends on direction: when
        /// the page grows, the panel widens before the editor, and when it shrinks, the editor is
        /// resized before the panel narrows. That way the editor's right edge, at margin left plus
        /// width plus 20, stays inside the panel at each step. Painting is held off between
        /// BeginUpdate and EndUpdate.
        /// </summary>
        private void updatePapperSize()
        {
            bodyEditor.BeginUpdate();

            int oldWidth = PapperPanel.Width;
            int newWidth;

            // Example: a zoomed paper width of 800 gives a page panel 840 pixels wide.
            newWidth = (int)Math.Round(editingPaper.Width) + 40;

            if(newWidth > oldWidth)
            {
                PapperPanel.Width = newWidth;
                // Centers the page. Example: a 1000 pixel scrolling area less a 17 pixel scroll
                // bar, with an 840 pixel page, gives margins of 71. When the page is wider, the
                // margin is 0 and the editor may scroll sideways.
                int horizMargin = Math.Max(0, (scrollablePanel.Width - SystemInformation.VerticalScrollBarWidth - PapperPanel.Width) / 2);
                PapperPanel.Margin = new Padding(horizMargin, PapperPanel.Margin.Top, horizMargin, PapperPanel.Margin.Bottom);
                PapperPanel.Refresh();

                bodyEditor.CanScrollHorizontal = horizMargin <= 0;

                bodyEditor.Width = (int)Math.Round(editingPaper.Width
                                        - editingPaper.MarginLeft
                                        - editingPaper.MarginRight);

                bodyEditor.Left = (int)Math.Round(editingPaper.MarginLeft) + 20;
                bodyEditor.Top = 10;

                // The editor's zoom follows zoomFactor.
                bodyEditor.Zoom(zoomFactor);
                bodyEditor.Refresh();
            }
            else
            {
                bodyEditor.Zoom(zoomFactor);

                bodyEditor.Width = (int)Math.Round(editingPaper.Width
                                            - editingPaper.MarginLeft
                                            - editingPaper.MarginRight);

                bodyEditor.Left = (int)Math.Round(editingPaper.MarginLeft) + 20;
                bodyEditor.Top = 10;

                bodyEditor.Refresh();



                PapperPanel.Width = newWidth;
                
                int horizMargin = Math.Max(0, (scrollablePanel.Width - SystemInformation.VerticalScrollBarWidth - PapperPanel.Width) / 2);
                PapperPanel.Margin = new Padding(horizMargin, PapperPanel.Margin.Top, horizMargin, PapperPanel.Margin.Bottom);
                
                bodyEditor.CanScrollHorizontal = horizMargin <= 0;

                PapperPanel.Refresh();
            }

            bodyEditor.EndUpdate();
        }        

        private void btnPrintPreview_Click_1(object sender, EventArgs e)
        {

        }

        private void printPreviewDialog1_Load(object sender, EventArgs e)
        {

        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Redoes the layout on every resize and saves the window size only in the normal state, so
        /// a maximized size never replaces the size to restore. A minimize leaves the saved values
        /// alone.
        /// </summary>
        private void ArticleEditor_Resize(object sender, EventArgs e)
        {
            DoLayout();

            if (this.WindowState != FormWindowState.Minimized)
            {
                if(this.WindowState == FormWindowState.Normal)
                {
                    ApplicationSettings.GetInstance().FormSize = new Point(Width, Height);
                }

                ApplicationSettings.GetInstance().IsMaximized = (this.WindowState == FormWindowState.Maximized);
            }

        }

        private void tblLayout_Paint_1(object sender, PaintEventArgs e)
        {

        }

        private void trackBar1_Scroll_1(object sender, EventArgs e)
        {

        }

        private void tbZoom_Scroll(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Scrolls the editor to the bar's value. Values beyond the content height also move the
        /// outer panel by the excess.
        /// </summary>
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue > contentHeight)
            {
                
                scrollablePanel.VerticalScroll.Value = e.NewValue - contentHeight;
            }

            bodyEditor.ScrollTo(e.NewValue);
        }

        /// <summary>
        /// Dragging the custom scroll bar scrolls the editor to the bar's value.
        /// </summary>
        private void sbVertical_Scroll_1(object sender, ScrollEventArgs e)
        {
            bodyEditor.ScrollTo(e.NewValue);
        }

        private void tbZoom_Scroll_4(object sender, EventArgs e)
        {
        
        }

        private void tbZoomText_TextChanged_1(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Each style button applies its style to the selection, then re-reads the selection so the
        /// toggle shows the result.
        /// </summary>
        private void boldBtn_Click_1(object sender, EventArgs e)
        {
            bodyEditor.BoldSelection();
            UpdateFonts();
        }

        private void italicBtn_Click_1(object sender, EventArgs e)
        {
            bodyEditor.ItalicSelection();
            UpdateFonts();
        }

        private void underlineBtn_Click_1(object sender, EventArgs e)
        {
            bodyEditor.UnderlineSelection();
            UpdateFonts();
        }

        /// <summary>
        /// Applies the size chosen from the list. The items are whole numbers, so parsing does not
        /// depend on the decimal separator.
        /// </summary>
        private void fontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            bodyEditor.ChangeFontSizeSelection(Convert.ToSingle(fontSize.SelectedItem.ToString()));
            lastFontSize = fontSize.Text;
        }

        /// <summary>
        /// Applies the chosen family. A name that FontFamily cannot resolve throws, and the change
        /// is then skipped.
        /// </summary>
        private void fontFamily_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            FontFamily newFamily = null;

            try
            {
                newFamily = new FontFamily(fontFamily.SelectedItem.ToString());
            }
            catch
            {
                return;
            }
            bodyEditor.ChangeFontFamilySelection(newFamily);
        }

        /// <summary>
        /// Each alignment button sets the paragraph alignment and syncs the three buttons. It also
        /// moves the suggestion popup, because the caret's screen position changes with alignment.
        /// </summary>
        private void leftBtn_Click_1(object sender, EventArgs e)
        {
            bodyEditor.SelectionAlignment = HorizontalAlignment.Left;
            UpdateFonts();

            bodyEditor.UpdateSuggestionsPosition();
        }

        
        private void centerBtn_Click_1(object sender, EventArgs e)
        {
            bodyEditor.SelectionAlignment = HorizontalAlignment.Center;
            UpdateFonts();

            bodyEditor.UpdateSuggestionsPosition();
        }

        private void rightBtn_Click_1(object sender, EventArgs e)
        {
            bodyEditor.SelectionAlignment = HorizontalAlignment.Right;
            UpdateFonts();
            bodyEditor.UpdateSuggestionsPosition();
        }

        private void newToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            CreateNewFile();
        }

        /// <summary>
        /// Starts an empty document after offering to save changes. The tutorial is never offered
        /// for saving, and Cancel keeps the current document.
        /// </summary>
        private void CreateNewFile()
        {
            DialogResult result = System.Windows.Forms.DialogResult.Yes;

            if (!allSaved)
            {
                if (editingFile == null || editingFile.FullName != MainController.programFolder + "PredictiveTyper Tutorial.rtf")
                {
                    result = AskSave();
                }
            }

            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
            }
            else
            {
                InitializeEditor();
            }
        }

        private void openToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// Saves to the current file, or asks for a name when the document is untitled; the Save
        /// menu item and Ctrl+S both use it.
        /// </summary>
        public void StartSavingProcess()
        {
            int selStart = -1;

            if (bodyEditor.Focused)
            {
                selStart = bodyEditor.SelectionStart;
                int selLen = bodyEditor.SelectionLength;
            }

            if (editingFile != null)
            {
                SaveFile();
            }
            else
            {
                SaveNewFile();
            }

            if (selStart > -1)
            {
            }
        }

        private void saveToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            StartSavingProcess();
        }

        /// <summary>
        /// Save as always asks for a new name, even when editingFile is set.
        /// </summary>
        private void saveAsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            SaveNewFile();
        }

        private void closeToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Close();
        }




        /// <summary>
        /// Enables the snippets menu item.
        /// </summary>
        private void EnableSnippetEditing()
        {
            snippetsToolStripMenuItem1.Enabled = true;
        }

        /// <summary>
        /// Runs on the worker thread. It loads snippets from the user's file, falling back to the
        /// program's default, prepares the model folders, and writes out the previous language's
        /// user data when one was loaded. It then loads the base model, the user model and the
        /// forbidden words for loadingDescriptor.
        /// </summary>
        private void bwLoadModel_DoWork(object sender, DoWorkEventArgs e)
        {
            FileInfo fi = new FileInfo(MainController.userDataFolder + "snippets.snippet");

            if (!fi.Exists)
            {
                fi = new FileInfo(MainController.dataFolder + "snippets.snippet");
            }

            Snippets.GetInstance(fi.FullName);

            ModelsInitialized();

            // When switching language, the old language's words and user model are saved under the
            // file name still in the settings, before the new ones replace them.
            if (userModel != null)
            {
                if (MainController.userDataFolder != null)
                {
                    forbiddenWords.Save(MainController.userDataFolder + ApplicationSettings.GetInstance().CurrentLangugeFile + ".wd");
                }

                if (MainController.userDataFolder != null)
                {
                    userModel.Serialize(MainController.userDataFolder + @"models\" + ApplicationSettings.GetInstance().CurrentLangugeFile + ".lm");
                }
            }

            if (loadingDescriptor != null)
            {
                if (Visible)
                {
                    // BeginInvoke queues the loading display on the UI thread without waiting,
                    // since a worker thread cannot touch controls directly.
                    this.BeginInvoke(new StringMethod(pnlBottom.StartModelLoading), loadingDescriptor.Name);
                }

                // The base model comes from the shared models folder and the user model from the
                // per-user one, both named by the descriptor's file.
                model = new LangModel(MainController.commonDataFolder + @"models\" + loadingDescriptor.File + ".lm");
                userModel = new LangModel(MainController.userDataFolder + @"models\" + loadingDescriptor.File + ".lm");

                // A user without a saved model for this language starts with an empty one.
                if (userModel.Bigrams == null)
                {
                    userModel = new LangModel(new BigramRoot(), 2, 0, "usr" + loadingDescriptor.Name);
                }

                forbiddenWords = ForbiddenWords.GetInstance(MainController.userDataFolder + loadingDescriptor.File + ".wd");
            }
        }

        /// <summary>
        /// Runs on the UI thread. Before the form is created (its Load applies the model then) and
        /// during a deferred close, it skips the message, model setup and update check. Visible is
        /// not asked: under mono it was seen false here after Load had shown the loading state.
        /// The splash screen is hidden in every case.
        /// </summary>
        private void bwLoadModel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // The language setting is updated only after DoWork has written the previous language's
            // user data under the old file name, and not when the worker failed: the previous
            // language stays in use then.
            if (e.Error == null)
            {
                ApplicationSettings.GetInstance().CurrentLangugeFile = loadingDescriptor.File;
                ApplicationSettings.GetInstance().CurrentLanguggeName = loadingDescriptor.Name;
            }

            if (e.Error != null || model.Bigrams == null)
            {
                if (IsHandleCreated && !shouldCloseForm)
                {
                    MessageBox.Show("Language loading failed. Program will not be able to offer predictions. Please go to Settings > Languages and update language models.", "Error");
                }
            }
            else
            {
                if (IsHandleCreated && !shouldCloseForm)
                {
                    SetModel();
                    pnlBottom.ModelLoaded();

                    if (ApplicationSettings.GetInstance().AutoCheckUpdates)
                    {
                        CheckUpdates(true);
                    }
                }
            }
            MainController.GetInstance().HideSplash();

            // A close put off in FormClosing is completed now.
            if (shouldCloseForm)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Starts an asynchronous version request to the URL at currentUrl, and FinishWebRequest
        /// receives the answer. Silent checks show no messages. Errors raised before the request is
        /// sent are handled here.
        /// </summary>
        private void CheckUpdates(bool silent)
        {
            silentCheckUpdate = silent;

            updaterSettings =
                new UpdateSettings(MainController.programFolder + "updatesettings.settings");

            programVersion =
                new Versions(MainController.programFolder + "version.settings");

            try
            {
                NetUtil.GetUrlContent(updaterSettings.CheckVersionUrls[currentUrl], FinishWebRequest);
            }
            catch (Exception)
            {
                if (!silent)
                {
                    MessageBox.Show("Cannot reach the remote server. Please check your Internet connection and firewall settings, or try again later.", "Connection problem");
                }
            }
        }

        /// <summary>
        /// Callback for the version request, running off the UI thread. The answer is two numbers
        /// separated by '#', the program version and then the updater version, parsed with the
        /// invariant culture, for example 2.1#1.3. Newer values set the matching update flags in
        /// the settings. A visible check then asks to update or reports that none exist, through
        /// Invoke.
        /// </summary>
        void FinishWebRequest(IAsyncResult result)
        {
            try
            {
                String details;
                using (HttpWebResponse response = (result.AsyncState as HttpWebRequest).EndGetResponse(result) as HttpWebResponse)
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.Default))
                {
                    details = sr.ReadToEnd();
                }

                string[] parts = details.Split('#');

                double programVersion = Convert.ToDouble(parts[0], CultureInfo.InvariantCulture);
                double updaterVersion = Convert.ToDouble(parts[1], CultureInfo.InvariantCulture);

                // A check that got an answer starts the next one at the first URL again.
                currentUrl = 0;


                if (programVersion > this.programVersion.ProgramVersion || updaterVersion> this.programVersion.UpdaterVersion)
                {
                    if (programVersion > this.programVersion.ProgramVersion)
                    {
                        ApplicationSettings.GetInstance().UpdateExists = true;
                    }

                    if (updaterVersion > this.programVersion.UpdaterVersion)
                    {
                        ApplicationSettings.GetInstance().UpdateUpdaterExists = true;
                    }

                    if (!silentCheckUpdate)
                    {
                        this.Invoke(new callVoidMethod(AskUpdate));
                    }
                }
                else
                {
                    if(!silentCheckUpdate)
                    {
                        this.Invoke(new callVoidMethod(NoUpdatesUpdate));
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the next URL is tried through Invoke with the same silent flag. After
                // the last URL fails, the index goes back to 0 and a visible check reports the
                // error.
                if (currentUrl < updaterSettings.CheckVersionUrls.Count - 1)
                {
                    currentUrl++;
                    this.Invoke(new callVoidMetohdWithBool(CheckUpdates), silentCheckUpdate);
                }
                else
                {
                    currentUrl = 0;
                    if (!silentCheckUpdate)
                    {
                        MessageBox.Show("Cannot reach the remote server. Please check your Internet connection and firewall settings, or try again later.", "Connection problem");
                    }
                }
             
            }
        }

        /// <summary>
        /// Asks whether to update now. Yes sets startUpdateProcedure and closes the window, and
        /// FormClosing then starts the updater.
        /// </summary>
        private void AskUpdate()
        {
            try
            {
                if (MessageBox.Show("An update for PredictiveTyper is available. Do you want to update now?",
                    "Update available", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    startUpdateProcedure = true;
                    this.Close();
                }
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Tells the user that a manual check found nothing newer.
        /// </summary>
        private void NoUpdatesUpdate()
        {
            MessageBox.Show("You have the most recent version.", "No updates are available", MessageBoxButtons.OK);
        }

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The Help menu check is not silent, so its result or failure is shown to the user.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            CheckUpdates(false);
        }

        /// <summary>
        /// Runs the same model generation as abourToolStripMenuItem_Click.
        /// </summary>
        private void abourToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            LangModelGenerator lm = new LangModelGenerator();

            LangModel mdl = lm.GenerateFromFile(@"C:\Users\sampleuser\Desktop\datasets\", "Engleski", 2);

            mdl.Serialize(MainController.dataFolder + "EngleskiNew.lm");
        }

        /// <summary>
        /// Opens the settings form through the controller.
        /// </summary>
        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MainController.GetInstance().ShowSettingsForm(new SettingsForm());
        }

        /// <summary>
        /// After the product key dialog closes, the licence state is read again and the Help menu
        /// items are updated to match.
        /// </summary>
        private void enterProductKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnterProductKeyForm epkf = new EnterProductKeyForm();
            epkf.ShowDialog();

            WordDictBase wordDict
                = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");
            int state = wordDict.isReadyToUse();

            InitializeMainMenu(state);
        }

        /// <summary>
        /// After the activation dialog closes, the state is read again so the Help menu matches it.
        /// </summary>
        private void activateProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivateForm af = new ActivateForm();
            af.ShowDialog();

            WordDictBase wordDict
                = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");
            int state = wordDict.isReadyToUse();

            InitializeMainMenu(state);
        }

        /// <summary>
        /// Runs once the form is first shown. It restores the window position, runs the licence
        /// check, offers backup recovery, opens a file given at startup, counts runs and schedules
        /// the tip window.
        /// </summary>
        private void ArticleEditor_Shown(object sender, EventArgs e)
        {
            // Under mono a form that its Load closed is still shown: after Yes to the update
            // prompt there, the program closes before any check or dialog of its own.
            if (startUpdateProcedure)
            {
                return;
            }

            InitializeFormLocation();
            InitializeWordDict();

            // A return of true means a backup was loaded at the final recovery prompt, and the
            // startup file is then not opened. Only .txt and .rtf startup files are accepted.
            if (!CheckForDeamonBackups())
            {
                if (MainController.StartupFile != null)
                {
                    FileInfo fi = new FileInfo(MainController.StartupFile);

                    if (fi.Extension != ".txt" && fi.Extension != ".rtf")
                    {
                        MessageBox.Show("PredictiveTyper cannot open this type of files.", "Error.");
                    }
                    else
                    {
                        LoadFileInEditor(fi.FullName);
                    }
                }
            }

            // Tips are turned off once, on the sixth run. A later run count never matches again,
            // so a user who turns tips back on keeps them.
            ApplicationSettings.GetInstance().RunCount++;

            if (ApplicationSettings.GetInstance().RunCount == 6)
            {
                ApplicationSettings.GetInstance().ShowTips = false;
            }

            // The tip timer fires once, after 5 to just under 25 seconds. The tutorial does not
            // get automatic tips.
            if (ApplicationSettings.GetInstance().ShowTips)
            {
                if (editingFile == null || editingFile.FullName != MainController.programFolder + "PredictiveTyper Tutorial.rtf")
                {
                    Random rnd = new Random(DateTime.Now.Millisecond);
                    timShowTips.Interval = 5000 + rnd.Next(20000);
                    timShowTips.Enabled = true;
                }
                else
                {
                    timShowTips.Enabled = false;
                }
            }
            else
            {
                timShowTips.Enabled = false;
            }
         }

        /// <summary>
        /// Opens a tip window near the top right of the editor unless one is already visible.
        /// Example: an editor at left 100 and 800 pixels wide, with a 300 pixel tip, gives the tip
        /// a left of 585. Focus then returns to the editor window, so typing is not interrupted.
        /// </summary>
        private void ShowTips()
        {
            if (tipForm != null)
            {
                if (tipForm.Visible)
                {
                    return;
                }
            }

            // A new window replaces a closed or hidden one.
            tipForm = new TipForm();
            tipForm.ShowInTaskbar = false;

            tipForm.Show();

            tipForm.Left = this.Left + this.Width - tipForm.Width - 15;
            tipForm.Top = this.Top + 40;

            // The owner is set after Show, and an owned window stays above the editor.
            tipForm.Owner = this;

            this.Focus();
        }

        /// <summary>
        /// Looks in the user data folder for backups left by sessions that are no longer running.
        /// Backup names are backup_copy_&lt;process id&gt;_&lt;ticks&gt;.backup, so after removing
        /// the extension and splitting on '_', the third part is the process id. One orphaned
        /// backup is offered for recovery, and several are listed through Edit &gt; File recovery.
        /// Returns true only when the user declined and then chose to open it at the final prompt.
        /// </summary>
        private bool CheckForDeamonBackups()
        {
            this.fileRecoveryToolStripMenuItem1.Visible = false;

            try
            {
                DirectoryInfo di = new DirectoryInfo(MainController.userDataFolder);
                List<FileInfo> files = new List<FileInfo>();
                List<string> processIds = new List<string>();
                string processName = Process.GetCurrentProcess().ProcessName;

                if (processName == "")
                {
                    return false;
                }

                // The ids of all running processes of this program are collected first, so backups
                // of other running instances are left alone.
                foreach (Process process in Process.GetProcesses())
                {
                    if (process.ProcessName == processName)
                    {
                        processIds.Add(process.Id.ToString());
                    }
                }


                foreach (FileInfo fi in di.GetFiles())
                {
                    if (fi.Extension == ".backup")
                    {
                        string[] split = fi.Name.Replace(".backup", "").Split('_');

                        if (!processIds.Contains(split[2]))
                        {
                            files.Add(fi);
                        }
                    }
                }

                if (files.Count == 1)
                {
                    string message = "It seems that PredictiveTyper last time is not correctly closed. ";

                    message += "Do you want to open backup copy from last PredictiveTyper session, so you can save any possible lost work from last session?";

                    if (MessageBox.Show(message, "Backup recovery", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The backup is deleted once its content is in the editor. The document is
                        // marked unsaved so it must be saved to a real file.
                        bodyEditor.LoadFile(files[0].FullName);
                        allSaved = false;
                        files[0].Delete();
                        return false;
                    }
                    else
                    {
                        if (MessageBox.Show("File recovery would not be possible later, click Yes to confirm deletion of backup copy, or No to open recovered file", "Last recovery prompt.", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            files[0].Delete();
                        }
                        else
                        {
                            bodyEditor.LoadFile(files[0].FullName);
                            allSaved = false;
                            files[0].Delete();
                            return true;
                        }
                    }
                }
                else if (files.Count > 1)
                {
                    MessageBox.Show("PredicitiveTyper found " + files.Count + " unresolved backup copies that were created when PredictiveTyper is not correctly closed. To open and resolve these copies go to Edit -> File Recovery", "File recovery", MessageBoxButtons.OK);
                    this.fileRecoveryToolStripMenuItem1.Visible = true;
                }
                else
                {
                    this.fileRecoveryToolStripMenuItem1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return false;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void btnPageSetup_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reuses one find window for the editor, creating a new one when none exists or the last
        /// one was disposed, and shows it modally.
        /// </summary>
        private void ShowFindForm()
        {
            if (findForm == null)
            {
                findForm = new FindForm(bodyEditor);
            }

            if (findForm.IsDisposed)
            {
                findForm = new FindForm(bodyEditor);
            }

            findForm.ShowDialog();
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFindForm();
        }

        /// <summary>
        /// Shortcuts handled at form level; each needs Control with no other modifier.
        /// </summary>
        private void ArticleEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                ShowFindForm();
            }
            
            if (e.KeyCode == Keys.S && e.Modifiers == Keys.Control)
            {
                StartSavingProcess();
            }

            if (e.KeyCode == Keys.N && e.Modifiers == Keys.Control)
            {
                CreateNewFile();
            }
        }

        /// <summary>
        /// The edit menu items pass straight to the editor's clipboard and undo operations.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bodyEditor.Paste();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bodyEditor.Copy();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bodyEditor.Cut();
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bodyEditor.Undo();
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bodyEditor.Redo();
        }

        /// <summary>
        /// Opens a color dialog and applies the chosen color to the selected text. Cancelling
        /// changes nothing.
        /// </summary>
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();

            if(cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bodyEditor.ColorSelection(cd.Color);
            }
        }

        /// <summary>
        /// Does the same for the selection's background color.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();

            if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bodyEditor.ColorSelectionBack(cd.Color);
            }

        }

        /// <summary>
        /// Each timer tick, once a minute by its designer interval, writes an RTF backup of unsaved
        /// work. The previous backup is deleted first, so each process keeps at most one, named
        /// like backup_copy_4242_638000000000000000.backup in the user data folder. The delete
        /// comes before the saved check, so saving a document also removes its last backup at the
        /// next tick. The tutorial, saved documents and a missing process id are skipped, and
        /// errors are ignored.
        /// </summary>
        private void timBackup_Tick(object sender, EventArgs e)
        {
            try
            {
                if (editingFile != null && editingFile.FullName == MainController.programFolder + "PredictiveTyper Tutorial.rtf")
                {
                    return;
                }

                if (lastBackupName != "")
                {
                    FileInfo lastBackupInfo = new FileInfo(lastBackupName);

                    if (lastBackupInfo.Exists)
                    {
                        lastBackupInfo.Delete();
                    }
                }

                if (MainController.processId == "" || MainController.processId == null || allSaved)
                {
                    return;
                }

                string newName = MainController.userDataFolder + "backup_copy_" +
                                 MainController.processId + "_" +
                                 DateTime.Now.Ticks.ToString()
                                 + ".backup";

                // The type is named: mono saves a file whose name does not end in .rtf as plain
                // text, which recovery would then read as rich text.
                bodyEditor.SaveFile(newName, RichTextBoxStreamType.RichText);
                lastBackupName = newName;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Turns the backup timer on or off.
        /// </summary>
        public void EnableBackup(bool enabled)
        {
            timBackup.Enabled = enabled;
        }

        /// <summary>
        /// Rebuilds the Open recent submenu from the saved list, capped at five entries, each
        /// holding its FileInfo in Tag for OpenRecentFile. An empty list shows a disabled Empty
        /// item. When history is off, the submenu is hidden.
        /// </summary>
        public void EnableHistory(bool enabled)
        {
            try
            {
                if (enabled)
                {
                    this.openRecentToolStripMenuItem.Visible = true;
                    this.openRecentToolStripMenuItem.DropDownItems.Clear();

                    foreach (string file in ApplicationSettings.GetInstance().RecentDocuments)
                    {
                        FileInfo fi = new FileInfo(file);

                        ToolStripMenuItem item = new ToolStripMenuItem(fi.Name);
                        item.Click += new EventHandler(OpenRecentFile);
                        item.Tag = fi;

                        this.openRecentToolStripMenuItem.DropDownItems.Add(item);

                        if (this.openRecentToolStripMenuItem.DropDownItems.Count == 5)
                        {
                            break;
                        }
                    }

                    if (this.openRecentToolStripMenuItem.DropDownItems.Count == 0)
                    {
                        this.openRecentToolStripMenuItem.DropDownItems.Add("Empty");
                        this.openRecentToolStripMenuItem.DropDownItems[0].Enabled = false;
                    }

                }
                else
                {
                    this.openRecentToolStripMenuItem.Visible = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens a recent file after offering to save changes. If loading fails, the entry is
        /// removed from the recent list and the menu is rebuilt.
        /// </summary>
        private void OpenRecentFile(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                FileInfo file = (FileInfo)item.Tag;

                if (!allSaved)
                {
                    if (AskSave() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                if (!LoadFileInEditor(file.FullName))
                {
                    ApplicationSettings.GetInstance().RecentDocuments.Remove(file.FullName);
                    EnableHistory(true);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the file recovery dialog, which is given this form.
        /// </summary>
        private void fileRecoveryItem_Click(object sender, EventArgs e)
        {
            FileRecoveryForm frf = new FileRecoveryForm(this);
            frf.ShowDialog();
        }

        /// <summary>
        /// Filters the recent list on the worker thread. The completion handler then applies the
        /// history and backup settings on the UI thread.
        /// </summary>
        private void StartupTasks_DoWork(object sender, DoWorkEventArgs e)
        {
            ApplicationSettings.GetInstance().FilterRecent();
        }

        private void StartupTasks_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableHistory(ApplicationSettings.GetInstance().EnableHistory);
            EnableBackup(ApplicationSettings.GetInstance().EnableBackup);
        }

        /// <summary>
        /// Only a normal-state position is saved, so maximizing does not overwrite where the window
        /// is restored.
        /// </summary>
        private void ArticleEditor_LocationChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                ApplicationSettings.GetInstance().FormLocation = this.Location;
            }
        }

        /// <summary>
        /// The New toolbar button follows the same path as File &gt; New.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            CreateNewFile();
        }

        /// <summary>
        /// Starts the same save as File &gt; Save.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            StartSavingProcess();
        }

        /// <summary>
        /// Shows the About box modally.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();
        }

        private void snippetsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void fontSize_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies a typed size when Enter is pressed and the text differs from the last applied
        /// size. A comma is read as a decimal point, so 10,5 and 10.5 both give 10.5. Sizes over
        /// 1000 are refused, and text that does not parse shows an error. lastFontSize is updated
        /// before parsing, so pressing Enter again on the same bad text shows nothing.
        /// </summary>
        private void fontSize_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && lastFontSize != fontSize.Text)
            {
                try
                {
                    lastFontSize = fontSize.Text;
                    float fs = Convert.ToSingle(fontSize.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

                    if (fs > 1000)
                    {
                        MessageBox.Show("Font size can't be greater than 1000.", "Invalid font size");
                    }
                    else
                    {
                        bodyEditor.ChangeFontSizeSelection(fs);
                    }
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Font size must be valid number.", "Invalid font size");
                }
            }
        }

        /// <summary>
        /// Any click in the main menu or the tool strip closes the language popup.
        /// </summary>
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (languageList != null)
            {
                languageList.Visible = false;
                languageList = null;
            }
        }

        private void updateLanguagesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Settings &gt; General opens the same form as settingsToolStripMenuItem1_Click.
        /// </summary>
        private void generalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainController.GetInstance().ShowSettingsForm(new SettingsForm());
        }

        /// <summary>
        /// Opens the snippet editor modally.
        /// </summary>
        private void snippetsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            EditSnippetsForm esf = new EditSnippetsForm();
            esf.ShowDialog();
        }

        /// <summary>
        /// The File menu's print items reuse the toolbar routines.
        /// </summary>
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintPreviewClick();
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PageSetupClick();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintClick();
        }

        /// <summary>
        /// After the language download dialog closes, the language in loadingDescriptor is
        /// reloaded, so new or updated model files take effect. A load that is already running is
        /// left alone.
        /// </summary>
        private void languagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DownloadModelsForm downloadModelsForm =
                new DownloadModelsForm();


            downloadModelsForm.ShowDialog();

            if (!bwLoadModel.IsBusy)
            {
                bwLoadModel.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Deletes the selection by replacing it with empty text.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bodyEditor.SelectedText = "";
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (languageList != null)
            {
                languageList.Visible = false;
                languageList = null;
            }
        }

        /// <summary>
        /// Inserts a chosen image, passing the screen DPI to the editor's insert.
        /// </summary>
        private void toolStripButton4_Click_1(object sender, EventArgs e)
        {
            if (opfImage.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bodyEditor.InsertImage(opfImage.FileName, dpiX, dpiY);
            }
        }

        /// <summary>
        /// Builds a spell checker from every word in the base model on the worker thread.
        /// GenerateRoot runs once after all words are added, and the finished checker is handed
        /// over as the result.
        /// </summary>
        private void bwInitializeSpellCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, int> allWords = model.Bigrams.GetAllWord();

            SpellChecker spellChecker = new SpellChecker();

            foreach (string key in allWords.Keys)
            {
                spellChecker.AddWord(key);
            }

            spellChecker.GenerateRoot();

            e.Result = spellChecker;
        }

        /// <summary>
        /// Back on the UI thread, the checker is given to the editor.
        /// </summary>
        private void bwInitializeSpellCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bodyEditor.SetSpellChecker((SpellChecker)e.Result);
        }

        /// <summary>
        /// Toggles bullets for the selected paragraphs and syncs the bullet button.
        /// </summary>
        private void bulletBtn_Click(object sender, EventArgs e)
        {
            bodyEditor.BulletSelection();
            UpdateFonts();
        }

        /// <summary>
        /// Opens the tutorial in a new instance of the program. The path is quoted so that spaces
        /// in it stay within one argument.
        /// </summary>
        private void tutorialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo updater = new ProcessStartInfo();
            updater.FileName = MainController.programFolder + "PredictiveTyper.exe";
            updater.Arguments = "\"" + MainController.programFolder + "PredictiveTyper Tutorial.rtf" + "\"";
            updater.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(updater);
         
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shows a tip on request, even when automatic tips are off.
        /// </summary>
        private void tipsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowTips();
        }

        /// <summary>
        /// The tip timer is one-shot: it turns itself off before showing the tip.
        /// </summary>
        private void timShowTips_Tick(object sender, EventArgs e)
        {
            timShowTips.Enabled = false;
            ShowTips();
        }

        /// <summary>
        /// Shows the share dialog modally.
        /// </summary>
        private void sharePredictiveTyperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShareForm sf = new ShareForm();
            sf.ShowDialog();
        }

        /// <summary>
        /// Opens file recovery for the backups that CheckForDeamonBackups found.
        /// </summary>
        private void fileRecoveryToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FileRecoveryForm frf = new FileRecoveryForm(this);
            frf.ShowDialog();
        }

        private void btnPrintPreview_Click_2(object sender, EventArgs e)
        {

        }
    }
}
