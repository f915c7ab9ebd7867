using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using PredictiveTyper.Model;
using System.Text;
using PredictiveTyper.Util;
using Microsoft.Win32;
using System.Linq;
using System.Diagnostics;
using PredictiveTyper.Controller;
using PredictiveTyper.Versioning;



namespace PredictiveTyper.View
{
    public class ACRichTextBox : RichTextBox
    {
        const int MM_ISOTROPIC = 7;
        /// <summary>
        /// MM_ANISOTROPIC is the mapping mode handed to GdipEmfToWmfBits in GetRtfImage.
        /// </summary>
        const int MM_ANISOTROPIC = 8;
        /// <summary>
        /// PrintPageEventArgs bounds come in hundredths of an inch and FORMATRANGE wants twips,
        /// 1440 per inch, so each unit is multiplied by 14.4; a margin of 100 becomes 1440.
        /// </summary>
        private const double anInch = 14.4;
        /// <summary>
        /// The EM_ values are rich edit messages numbered from WM_USER; EM_FORMATRANGE, for
        /// example, is 0x400 + 57 = 0x439.
        /// </summary>
        const int WM_USER = 0x400;
        const int EM_FORMATRANGE = WM_USER + 57;

        const int SB_VERT = 1;
        const int EM_SETSCROLLPOS = WM_USER + 222;
        const int EM_GETSCROLLPOS = WM_USER + 221;
        const int EM_SETEVENTMASK = WM_USER + 69;
        const int EM_GETPARAFORMAT = WM_USER + 61;
        const int EM_SETPARAFORMAT = WM_USER + 71;
        const int EM_SETTYPOGRAPHYOPTIONS = WM_USER + 202;

        /// <summary>
        /// WM_SETREDRAW with 0 stops the window from repainting and with 1 lets it paint again;
        /// BeginUpdate and EndUpdate send these.
        /// </summary>
        const int WM_SETREDRAW = 11;
        const int TO_ADVANCEDTYPOGRAPHY = 1;
        const int PFM_ALIGNMENT = 0x00000008;
        const int SCF_SELECTION = 0x0001;

        /// <summary>
        /// Flags for GdipEmfToWmfBits; GetRtfImage passes only the default.
        /// </summary>
        enum EmfToWmfBitsFlags
        {
            EmfToWmfBitsFlagsDefault = 0x00000000,
            EmfToWmfBitsFlagsEmbedEmf = 0x00000001,
            EmfToWmfBitsFlagsIncludePlaceable = 0x00000002,
            EmfToWmfBitsFlagsNoXORClip = 0x00000004
        };

        /// <summary>
        /// Converts an enhanced metafile handle to Windows metafile bytes; called with a null
        /// buffer it returns the size needed, which GetRtfImage uses to allocate before the second
        /// call.
        /// </summary>
        [DllImport("gdiplus.dll")]
        private static extern uint GdipEmfToWmfBits(IntPtr _hEmf, uint _bufferSize, byte[] _buffer, int _mappingMode, EmfToWmfBitsFlags _flags);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteEnhMetaFile(IntPtr hemf);

        /// <summary>
        /// POINT is a class rather than a struct so the SendMessage overload taking it passes a
        /// pointer as lParam, which EM_SETSCROLLPOS expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POINT
        {
            public int x;
            public int y;
            public POINT() { }
            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [DllImport("USER32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern bool GetScrollRange(IntPtr hWnd, int nBar, out
        int lpMinPos, out int lpMaxPos);
        /// <summary>
        /// Overload used by ScrollTo to pass a POINT.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private extern static IntPtr SendMessage(
            IntPtr hWnd, int msg, int wParam, POINT lParam);
        /// <summary>
        /// Overload with plain int arguments and result, used by BeginUpdate and EndUpdate for the
        /// event mask and the redraw flag.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private extern static int SendMessage(
            HandleRef hWnd, int msg, int wParam, int lParam);

        private struct CHARRANGE
        {
            public int cpMin;         //First character of range (0 for start of doc)
            public int cpMax;           //Last character of range (-1 for end of doc)
        }

        /// <summary>
        /// Field order mirrors the native FORMATRANGE, since Print copies this struct into
        /// unmanaged memory for EM_FORMATRANGE.
        /// </summary>
        private struct FORMATRANGE
        {
            public IntPtr hdc;             //Actual DC to draw on
            public IntPtr hdcTarget;       //Target DC for determining text formatting
            public RECT rc;                //Region of the DC to draw to (in twips)
            public RECT rcPage;            //Region of the whole DC (page size) (in twips)
            public CHARRANGE chrg;         //Range of text to draw (see earlier declaration)
        }

        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        public Keys SuspendKey
        {
            get { return suspendKey; }
            set { suspendKey = value; }
        }

        /// <summary>
        /// acBox lists the completion options and snippetPanel the snippets; SetPopUpBoxesParents
        /// moves both onto the parent control, so their Top and Left are in the parent's
        /// coordinates.
        /// </summary>
        ACListBox acBox;
        SnippetPanel snippetPanel;

        /// <summary>
        /// Raised by GetScrollPosition with the new vertical offset whenever it changes; the
        /// constructor subscribes OnVerticalScroll so the popups follow the text.
        /// </summary>
        public delegate void VerticalResized(int newWalue);
        public VerticalResized OnVerticalResized;

        /// <summary>
        /// Latest options returned by the model in ProcessSuggestions.
        /// </summary>
        List<string> sugesstions;
        LangModelCombinator lm;
        Tokenizer tokenizer;

        /// <summary>
        /// leftScrollOffset is set from horizontal scroll events and subtracted when a popup's Left
        /// is computed; topScrollOffset is subtracted likewise from Top.
        /// </summary>
        int leftScrollOffset;
        int topScrollOffset;
        /// <summary>
        /// suggestionsCount caps how many options the model is asked for and sets the list's
        /// height; showSuggestions is the on/off switch; supressSuggestions is raised while the
        /// code itself edits or selects text, making ProcessSuggestions hide the list instead of
        /// recomputing it.
        /// </summary>
        int suggestionsCount;
        bool showSuggestions;
        bool supressSuggestions;
        int suggestionOffset;

        Keys suspendKey;

        public Tokenizer Tokenizer
        {
            get { return tokenizer; }
            set { tokenizer = value; }
        }

        LangModelGenerator generator;

        DateTime lastCompletion;
        Keys lastCompletionKey;

        ArticleEditor editor;

        int lastCompletionLength;

        bool canUndo;


        bool complete;

        /// <summary>
        /// Scratch state of ProcessKeyDownEvent: the list's item count at the key press, and
        /// whether the key should insert the highlighted option.
        /// </summary>
        int itemCnt;


        internal LangModelCombinator LM
        {
            get { return lm; }
            set { lm = value; }
        }

        /// <summary>
        /// Sizes the list for count items and rebuilds the keys that accept a completion from the
        /// application settings; completionKeys exists only after the first call, which
        /// ProcessKeyDownEvent relies on once the list shows. With a font height of 13 and count 5,
        /// each item is 17 pixels and the list 5 × 17 + 4 = 89. A count of 0 turns suggestions off.
        /// </summary>
        public void UpdateSettings(int count, bool show)
        {
            this.suggestionsCount = count;
            acBox.ItemHeight = acBox.Font.Height + 4;
            acBox.Height = suggestionsCount * acBox.ItemHeight + 4;
            if (suggestionsCount == 0)
            {
                showSuggestions = false;
            }
            else
            {
                showSuggestions = true;
            }

            completionKeys = new HashSet<Keys>();

            ApplicationSettings appSettings = ApplicationSettings.GetInstance();
            if (appSettings.CompleteSpace)
            {
                completionKeys.Add(Keys.Space);
            }
            if (appSettings.CompletePeriod)
            {
                completionKeys.Add(Keys.OemPeriod);
            }
            if (appSettings.CompleteComma)
            {
                completionKeys.Add(Keys.Oemcomma);
            }
            if (appSettings.CompleteEnter)
            {
                completionKeys.Add(Keys.Enter);
            }

            if (appSettings.CompleteNumber)
            {
                // With number completion on, the top-row and keypad digits from 1 up to the count
                // are added: with 3 options, D1 to D3 and NumPad1 to NumPad3 accept.
                for (int i = 0; i < suggestionsCount; i++)
                {
                    completionKeys.Add((Keys)((int)Keys.D1 + i));
                    completionKeys.Add((Keys)((int)Keys.NumPad1 + i));
                }
            }

            acBox.UpdateShowNumbers(appSettings.CompleteNumber);
        }

        public void SetModel(LangModelCombinator model)
        {
            this.lm = model;
        }

        public void SetSpellChecker(SpellChecker checker)
        {
            this.checker = checker;
        }

        /// <summary>
        /// Read by GenerateCorrectionCandidates; while it is null that method gives no candidates.
        /// </summary>
        public SpellChecker checker;

        /// <summary>
        /// Null when the selection has no single font. Mono's RichTextBox throws instead at times
        /// (after a snippet at the end of the text), so that case also gives null.
        /// </summary>
        public new Font SelectionFont
        {
            get
            {
                try
                {
                    return base.SelectionFont;
                }
                catch (NullReferenceException)
                {
                    return null;
                }
            }
            set { base.SelectionFont = value; }
        }

        /// <summary>
        /// Presence of the Mono.Runtime type tells that the program runs on Mono; the flag selects
        /// the workarounds in SaveFile, MeasureContent, OnVScroll and ScrollTo.
        /// </summary>
        static readonly bool runsOnMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Mono's plain-text SaveFile writes each wrapped screen line as a line: there the text's
        /// own lines are written, as on Windows.
        /// </summary>
        public new void SaveFile(string path, RichTextBoxStreamType fileType)
        {
            if (fileType == RichTextBoxStreamType.PlainText && runsOnMono)
            {
                File.WriteAllText(path, Text);
            }
            else
            {
                base.SaveFile(path, fileType);
            }
        }

        HorizontalAlignment lastAlignment;

        /// <summary>
        /// Mono's RichTextBox throws on the second and later lines of a first paragraph that
        /// wraps: the alignment read last is given then, and a new one is not applied there.
        /// </summary>
        public new HorizontalAlignment SelectionAlignment
        {
            get
            {
                try
                {
                    lastAlignment = base.SelectionAlignment;
                }
                catch (NullReferenceException)
                {
                }
                return lastAlignment;
            }
            set
            {
                try
                {
                    base.SelectionAlignment = value;
                }
                catch (NullReferenceException)
                {
                }
            }
        }

        int lastCompletionStart = -1;

        /// <summary>
        /// The parent is set before InitializeComponent and SetPopUpBoxesParents so the popups
        /// created in InitializeComponent can be moved onto it.
        /// </summary>
        public ACRichTextBox(Control parent, ArticleEditor parentEditor)
        {
            sugesstions = new List<string>();
            Parent = parent;
            editor = parentEditor;

            OnVerticalResized += OnVerticalScroll;

            InitializeComponent();

            SetPopUpBoxesParents(Parent);

            this.Invalidated += new InvalidateEventHandler(ControlInvalidated);
            redUnderlineBrush = new TextureBrush(PredictiveTyper.View.Properties.Resources.redUnderline);


        }

        TextureBrush redUnderlineBrush;

        List<string> cand = new List<string>();
        StringBuilder builder = new StringBuilder();

        string letters = "abcdefghijklmnoprsštuvzžxyčćžšđ";
        /// <summary>
        /// Keys that accept the highlighted completion, filled by UpdateSettings.
        /// </summary>
        private HashSet<Keys> completionKeys;
        private HashSet<Keys> snippetKeys;

        /// <summary>
        /// GetScrollPosition reports a direction only while its flag is set.
        /// </summary>
        public bool CanScrollVertical;

        public bool CanScrollHorizontal;

        /// <summary>
        /// Counts key-down events since the last key-up; a held key raises repeated key-downs, and
        /// ProcessSuggestions hides the list once the count passes 3.
        /// </summary>
        int fromLastKeyUp;

        /// <summary>
        /// The popup is placed again from the caret's position, so the offset passed in is not
        /// needed here.
        /// </summary>
        void OnVerticalScroll(int newValue)
        {
            UpdateSuggestionsPosition();
        }

        void OnHorizontalScroll(ScrollEventArgs arg)
        {
            leftScrollOffset = arg.NewValue;
            UpdateSuggestionsPosition();
        }

        public delegate void HorizontalPositionChanged(int pos);
        public HorizontalPositionChanged OnHorizontalPositionChanged;

        /// <summary>
        /// Places whichever popup shows, the list before the panel, under the caret or, for the
        /// snippet panel, under the search start. Top is the character's Y plus its baseline offset
        /// times the zoom, plus the box's Top and 3; a baseline offset of 0 falls back to the font
        /// height. A popup that would pass the parent's right edge goes left of the character: at X
        /// 500 in a 600-wide parent, a 150-wide list gives 503 + 150 &gt; 600, so Left is 353.
        /// </summary>
        public void UpdateSuggestionsPosition()
        {
            if (!acBox.Visible && !snippetPanel.Visible)
            {
                return;
            }
            Control current = null;
            if (acBox.Visible)
            {
                current = acBox;
            }
            else
            {
                current = snippetPanel;
            }

            int c = SelectionStart;
            if (snippetPanel.Visible)
            {
                c = snippetSearchStart;
            }

            Point p = TextBoxAPIHelper.PosFromChar(this, c);
            int baseline = TextBoxAPIHelper.GetBaselineOffsetAtCharIndex(this, c);
            if (baseline == 0) { baseline = (SelectionFont ?? Font).Height; }

            current.Top = p.Y + (int)(baseline * ZoomFactor) + this.Top + 3 - topScrollOffset;

            if (p.X + this.Left + 3 - leftScrollOffset + current.Width > Parent.Width)
            {
                current.Left = p.X + this.Left + 3 - leftScrollOffset - current.Width;
            }
            else
            {
                current.Left = p.X + this.Left + 3 - leftScrollOffset;
            }
        }

        int lastScrollPos;
        int newScrollPos;

        /// <summary>
        /// Moving the popups onto the parent lets them overlap the edges of the text box;
        /// SendToBack puts the text box behind its siblings so the popups draw over it.
        /// </summary>
        void SetPopUpBoxesParents(Control parent)
        {
            acBox.Parent = parent;
            snippetPanel.Parent = parent;
            snippetPanel.SetParentAcBox(this);
            this.SendToBack();
        }

        /// <summary>
        /// Builds the list hidden, adds both popups as children and wires Leave, Click and
        /// MouseDown; the constructor then re-parents the popups. HideSelection false keeps the
        /// selection visible while focus is in a popup.
        /// </summary>
        void InitializeComponent()
        {
            this.SuspendLayout();
            this.acBox = new ACListBox();
            this.HideSelection = false;
            this.acBox.FormattingEnabled = true;
            this.acBox.Location = new System.Drawing.Point(30, 30);
            this.acBox.Name = "acBox";
            this.acBox.Size = new System.Drawing.Size(90, 95);
            this.acBox.TabIndex = 0;
            this.acBox.Visible = false;
            this.acBox.Click += new EventHandler(ProcessListBoxClick);


            this.snippetPanel = new SnippetPanel();


            this.Controls.Add(acBox);
            this.Controls.Add(snippetPanel);
            this.Leave += new EventHandler(ACRichTextBox_Leave);
            this.Click += new EventHandler(TextClicked);
            this.MouseDown += new MouseEventHandler(MouseDownHandler);

            this.ResumeLayout(false);

            generator = new LangModelGenerator();

        }

        /// <summary>
        /// Text and size changes both feed MeasureContent, which acts only on Mono.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            MeasureContent();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            MeasureContent();
        }

        /// <summary>
        /// Mono's RichTextBox never raises ContentsResized: there the content's height is measured
        /// from the position of the end of the text whenever the text, the selection or the width
        /// changes (mono's LoadFile of rich text changes only the selection; Page setup changes the
        /// width).
        /// </summary>
        private void MeasureContent()
        {
            if (runsOnMono)
            {
                // With the first character at Y 0, the end of the text at Y 300 and a 15-pixel
                // font, the reported height is 315.
                OnContentsResized(new ContentsResizedEventArgs(new Rectangle(0, 0, Width,
                    GetPositionFromCharIndex(TextLength).Y - GetPositionFromCharIndex(0).Y + Font.Height)));
            }
        }

        /// <summary>
        /// Mono scrolls the caret into view after SelectionChanged, so the scroll position is read
        /// again once the content has scrolled. Mono also scrolls while it empties its document
        /// for a new text, when the caret has no line yet, so there it is read after that change.
        /// </summary>
        protected override void OnVScroll(EventArgs e)
        {
            base.OnVScroll(e);
            if (runsOnMono && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(GetScrollPosition));
            }
            else
            {
                GetScrollPosition();
            }
        }

        /// <summary>
        /// Turning suggestions on queries the model at once for the current caret; turning them off
        /// only hides the list.
        /// </summary>
        public void ChangeSuggestionsState(bool enabled)
        {
            showSuggestions = enabled;
            if (showSuggestions)
            {
                ProcessSuggestions();
            }
            else
            {
                acBox.Visible = false;
            }
        }

        /// <summary>
        /// Remembered by GetScrollPosition to tell whether a selection is growing to the right.
        /// </summary>
        int lastSelectionStart;

        int lastHorizontalScroll;

        /// <summary>
        /// During an update only the base event runs, so selections made between BeginUpdate and
        /// EndUpdate neither refresh suggestions nor report scrolling. In snippet search, selecting
        /// a range ends the search; a plain caret move refilters the panel with the text from
        /// snippetSearchStart to snippetSearchEnds and places it again. The check snippetSearchEnds
        /// &gt;= snippetSearchStart - 1 admits the empty range, where the end sits one before the
        /// start.
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            MeasureContent();
            if (updating > 0)
            {
                base.OnSelectionChanged(e);
                return;
            }
            if (snippetSearchMode)
            {
                if (SelectionLength > 0)
                {
                    CancelSnippetSearch();
                }
                else
                {
                    if (snippetSearchEnds >= snippetSearchStart - 1)
                    {
                        snippetPanel.ShowSnippets(Text.Substring(snippetSearchStart, snippetSearchEnds - snippetSearchStart + 1));
                    }
                    UpdateSuggestionsPosition();
                }
            }

            // Called in snippet search too, but ProcessSuggestions returns at once there.
            ProcessSuggestions();

            GetScrollPosition();
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Asks the model for options from at most the 50 characters before the caret, fills the
        /// list and shows it under the caret with the first option highlighted. Without a model or
        /// in snippet search nothing happens; the list is hidden when suggestions are off or
        /// suppressed, text is selected, or more than three key-downs came without a key-up. With
        /// the caret at 120 the model sees characters 70 to 119; at 30 it sees 0 to 29.
        /// </summary>
        public void ProcessSuggestions()
        {
            if (snippetSearchMode)
            {
                return;
            }

            if (lm == null)
            {
                return;
            }

            if (!showSuggestions || supressSuggestions || this.SelectionLength != 0 || fromLastKeyUp > 3)
            {
                acBox.Hide();
                return;
            }

            if (SelectionStart >= 50)
            {
                sugesstions = LM.GetMostProbbableOptions(Text.Substring(SelectionStart - 50, 50), suggestionsCount, out suggestionOffset);
            }
            else
            {
                sugesstions = LM.GetMostProbbableOptions(Text.Substring(0, SelectionStart), suggestionsCount, out suggestionOffset);
            }

            acBox.Items.Clear();


            // The sentence-start marker is not a word to offer, so it is removed before the
            // list is filled.
            if (sugesstions.Contains(Token.SentenceBegin))
            {
                sugesstions.Remove(Token.SentenceBegin);
            }

            int max = 0;
            foreach (var item in sugesstions)
            {
                acBox.Items.Add(item);
                max = Math.Max(max, item.Length);
            }

            if (acBox.Items.Count > 0)
            {
                // The list is widened to fit the longest option, given as a character count.
                acBox.UpdateWidth(max);

                // Same placement as UpdateSuggestionsPosition, for the list alone.
                int c = SelectionStart;
                Point p = TextBoxAPIHelper.PosFromChar(this, c);
                int baseline = TextBoxAPIHelper.GetBaselineOffsetAtCharIndex(this, c);
                if (baseline == 0) { baseline = (SelectionFont ?? Font).Height; }

                acBox.Top = p.Y + (int)(baseline * ZoomFactor) + this.Top + 3 - topScrollOffset;

                if (p.X + this.Left + 3 - leftScrollOffset + acBox.Width > Parent.Width)
                {
                    acBox.Left = p.X + this.Left + 3 - leftScrollOffset - acBox.Width;
                }
                else
                {
                    acBox.Left = p.X + this.Left + 3 - leftScrollOffset;
                }
                acBox.Visible = true;
                acBox.SelectedIndex = 0;
                acBox.BringToFront();
            }
            else
            {
                acBox.Visible = false;
            }

            // A list reaching past the box's bottom scrolls the text by the overflow plus 10: with
            // newScrollPos 200, list bottom 460 and height 400, the target is 270. If the text is
            // too short to scroll that far, four line breaks are appended, the caret put back and
            // the scroll retried. Suggestions stay suppressed meanwhile; afterwards
            // ProcessSuggestions runs again to place the list at the new offset.
            if (acBox.Visible && acBox.Top + acBox.Height > this.Height)
            {

                supressSuggestions = true;

                int selection = SelectionStart;
                int scrollPosition = newScrollPos;

                int target = scrollPosition + (acBox.Top + acBox.Height - this.Height + 10);
                ScrollTo(target);

                if (newScrollPos < target)
                {
                    Select(Text.Length, 0);
                    SelectedText = Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                    Select(selection, 0);
                    ScrollTo(target);
                }
                supressSuggestions = false;
                ProcessSuggestions();
            }
            // Pending window messages, such as queued keys and paint requests, are processed
            // before returning.
            Application.DoEvents();
        }

        /// <summary>
        /// A click on an option replaces the whole word touching the caret and puts the caret after
        /// it. For "the hel" with the caret at 7, startIndex walks back to 4 and endIndex stays 6,
        /// so characters 4 to 6 become, say, "hello" and the caret lands at 9. With no letters
        /// around the caret, endIndex ends below startIndex and InsertPrediction adds the option at
        /// the caret instead.
        /// </summary>
        private void ProcessListBoxClick(object sener, EventArgs e)
        {
            int start = this.SelectionStart;

            int startIndex, endIndex;

            endIndex = startIndex = start;
            endIndex--;
            while (startIndex > 0 && char.IsLetter(Text[startIndex - 1]))
            {
                startIndex--;
            }

            while (endIndex < Text.Length - 1 && char.IsLetter(Text[endIndex + 1]))
            {
                endIndex++;
            }

            if (endIndex - startIndex >= 0)
            {
                supressSuggestions = true;

                acBox.Visible = false;
                Select(startIndex, endIndex - startIndex + 1);
                string words = (string)acBox.Items[acBox.SelectedIndex];

                SelectedText = (string)acBox.Items[acBox.SelectedIndex];
                Select(startIndex + words.Length, 0);
                supressSuggestions = false;
                return;
            }
            InsertPrediction();
        }

        /// <summary>
        /// Handles a key-down before the base control sees it. Space first offers the finished
        /// sentence to learning. While the list shows, a completion key without Ctrl or Shift
        /// inserts the highlighted option; a digit 1 to 5 first moves the highlight to that item
        /// and inserts nothing if the list is shorter. Enter and digits that are completion keys
        /// are kept from typing into the text.
        /// </summary>
        private void ProcessKeyDownEvent(KeyEventArgs e)
        {
            fromLastKeyUp++;
            if (e.KeyCode == Keys.Space)
            {
                CheckLearn(SelectionStart);
            }

            itemCnt = acBox.Items.Count;

            if (acBox.Visible && itemCnt > 0)
            {
                if (completionKeys.Contains(e.KeyCode) && !e.Control && !e.Shift)
                {
                    complete = true;

                    if (e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D5)
                    {
                        // D3 gives index 2, used only when at least 3 items are listed.
                        if (itemCnt > e.KeyCode - Keys.D1)
                        {
                            acBox.SelectedIndex = e.KeyCode - Keys.D1;
                        }
                        else
                        {
                            complete = false;
                        }
                    }

                    if (e.KeyCode >= Keys.NumPad1 && e.KeyCode <= Keys.NumPad5)
                    {
                        if (itemCnt > e.KeyCode - Keys.NumPad1)
                        {
                            acBox.SelectedIndex = e.KeyCode - Keys.NumPad1;
                        }
                        else
                        {
                            complete = false;
                        }
                    }

                    if (complete)
                    {
                        InsertPrediction();
                    }
                }

                
                if (completionKeys.Contains(Keys.Oemcomma) && e.Control && e.KeyCode == Keys.Oemcomma)
                {
                    SelectedText = ", ";
                }

                if (completionKeys.Contains(Keys.OemPeriod) && e.Control && e.KeyCode == Keys.OemPeriod)
                {
                    SelectedText = ". ";
                }

                if (completionKeys.Contains(Keys.Enter) && !e.Control && e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                }

                if (!e.Shift && completionKeys.Contains(e.KeyCode) && ((e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D5) || (e.KeyCode >= Keys.NumPad1 && e.KeyCode <= Keys.NumPad5)))
                {
                    e.SuppressKeyPress = true;
                }
            }

            // Ctrl with a digit types it literally, so digits stay usable while they accept
            // completions: Ctrl+D0 gives 48 - 49 + 1 = 0, Ctrl+D7 gives 7; keypad digits work the
            // same from NumPad1.
            if (e.Control && (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
            {
                this.SelectedText = ((int)e.KeyCode - (int)Keys.D1 + 1).ToString();
            }

            if (e.Control && (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
            {
                this.SelectedText = ((int)e.KeyCode - (int)Keys.NumPad1 + 1).ToString();
            }

            if (e.Control && e.KeyCode == Keys.NumPad5)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            // Ctrl+I, B and U toggle the style over the selection, drop the key press so no letter
            // is typed, and let the editor refresh its font controls; Ctrl+R colors the selection
            // black.
            if (e.Control && e.KeyCode == Keys.I)
            {
                ItalicSelection();
                e.SuppressKeyPress = true;
                editor.UpdateFonts();

            }

            if (e.Control && e.KeyCode == Keys.B)
            {
                BoldSelection();
                e.SuppressKeyPress = true;
                editor.UpdateFonts();
            }

            if (e.Control && e.KeyCode == Keys.U)
            {
                UnderlineSelection();
                e.SuppressKeyPress = true;
                editor.UpdateFonts();
            }

            if (e.Control && e.KeyCode == Keys.R)
            {
                this.ColorSelection(Color.Black);
                e.SuppressKeyPress = true;
            }

            // In snippet search, Space, period, comma or Enter without Ctrl accepts the
            // highlighted snippet, and Ctrl with comma, period or question mark types the mark and
            // a space. Other keys without Ctrl keep the range in step with typing: a letter or
            // digit extends snippetSearchEnds by one, Backspace shrinks it, and anything else is
            // marked handled. Backspace at the search start ends the search and removes the typed
            // text.
            if (snippetSearchMode)
            {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Oemcomma || e.KeyCode == Keys.Enter)
                {
                    if (!e.Control)
                    {
                        this.InsertSelectedSnippet();

                        // As with a completion, Enter adds no line break of its own.
                        if (e.KeyCode == Keys.Enter)
                        {
                            e.SuppressKeyPress = true;
                        }
                    }
                }
                if (e.Control && e.KeyCode == Keys.Oemcomma)
                {
                    SelectedText = ", ";
                }

                if (e.Control && e.KeyCode == Keys.OemPeriod)
                {
                    SelectedText = ". ";
                }

                if (e.Control && e.KeyCode == Keys.OemQuestion)
                {
                    SelectedText = "? ";
                }

                if (!e.Control)
                {
                    // The key code is read as a character: keys A to Z carry the codes of 'A' to
                    // 'Z', and D0 to D9 those of '0' to '9'.
                    if (!char.IsDigit((char)e.KeyCode) && !char.IsLetter((char)e.KeyCode) && e.KeyCode != Keys.Back)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        if (e.KeyCode != Keys.Back)
                        {
                            snippetSearchEnds++;
                        }
                        else
                        {
                            snippetSearchEnds--;
                        }
                    }
                }

                if (e.KeyCode == Keys.Back && this.SelectionStart == snippetSearchStart)
                {
                    this.CancelSnippetSearch();
                    e.Handled = true;

                }
            }

        }

        /// <summary>
        /// Collapses any selection so nothing is overwritten, then types the highlighted option
        /// minus its first suggestionOffset characters with suggestions suppressed, so this edit
        /// does not reopen the list. With "hello" highlighted and an offset of 3, "lo" is typed.
        /// </summary>
        private void InsertPrediction()
        {
            acBox.Visible = false;
            supressSuggestions = true;
            SelectionLength = 0;
            SelectedText = acBox.SelectedItem.ToString().Substring(suggestionOffset);

            supressSuggestions = false;


        }


        protected override void OnKeyUp(KeyEventArgs e)
        {
            // The reset lets the next key-down show suggestions again after a held key.
            fromLastKeyUp = 0;
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Space is handled here but not passed to base.OnKeyDown, so KeyDown subscribers of this
        /// box never see it; its key press still types the space.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            ProcessKeyDownEvent(e);

            if (e.KeyCode != Keys.Space)
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// A click ends snippet search, removing the typed search text, and refreshes suggestions
        /// for the new caret.
        /// </summary>
        private void TextClicked(object sender, EventArgs e)
        {
            if (snippetSearchMode)
            {
                CancelSnippetSearch();
            }
            ProcessSuggestions();
        }

        /// <summary>
        /// With a model and learning enabled, takes up to 200 characters before end, trimmed, and
        /// if they close with '.', '?' or '!' hands the last sentence in them, with the user and
        /// main models, to the generator. For "Hi there. How are you?" the split gives "Hi there"
        /// and " How are you", and the latter is used. Under two characters, or another last
        /// character, nothing is learned.
        /// </summary>
        private void CheckLearn(int end)
        {
            if (lm == null)
            {
                return;
            }

            ApplicationSettings appSettings = ApplicationSettings.GetInstance();

            if (!appSettings.EnableLearning)
            {
                return;
            }

            string last = Text.Substring(Math.Max(0, end - 200), Math.Min(200, end)).Trim();

            if (last.Length < 2)
            {
                return;
            }

            switch (last[last.Length - 1])
            {
                case '.':
                case '?':
                case '!':
                    {
                        break;
                    }
                default:
                    {
                        return;
                    }
            }



            string[] sentences = last.Split(new char[] { '.', '!', '?' }, StringSplitOptions.RemoveEmptyEntries);

            if (sentences.Length > 0)
            {
                generator.FillFromText(lm.UserModel, lm.MainModel, sentences[sentences.Length - 1], false);
            }

        }

        /// <summary>
        /// Selects the next occurrence of text. Going down, the search starts at the caret, one
        /// further when the selection already is the text so the same match is not found again, and
        /// wraps to the start with no hit. Going up, it looks back from the caret and then over the
        /// whole text from the end. Without any occurrence the selection stays. Suggestions are
        /// suppressed throughout.
        /// </summary>
        public void FindNext(string text, bool downDirection, bool matchCase)
        {
            supressSuggestions = true;
            StringComparison comparison = matchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

            if (downDirection)
            {
                int start = SelectionStart;
                if (matchCase && SelectedText == text || !matchCase && SelectedText.ToLower() == text.ToLower())
                {
                    start++;
                }

                int found = Text.IndexOf(text, start, comparison);
                if (found > -1)
                {
                    Select(found, text.Length);
                }
                else
                {
                    start = 0;
                    if (SelectedText == text)
                    {
                        start++;
                    }
                    found = Text.IndexOf(text, start, comparison);
                    if (found > -1)
                    {
                        Select(found, text.Length);
                    }
                }
            }
            else
            {
                int found = Text.LastIndexOf(text, SelectionStart, comparison);
                if (found > -1)
                {
                    Select(found, text.Length);
                }
                else
                {
                    found = Text.LastIndexOf(text, Text.Length, comparison);
                    if (found > -1)
                    {
                        Select(found, text.Length);
                    }
                }
            }
            supressSuggestions = false;
        }

        /// <summary>
        /// Replaces the selection only when it equals text, ignoring case unless matchCase, then
        /// moves to the next match, so a call with the selection elsewhere only finds.
        /// </summary>
        public void ReplaceNext(string text, string replacement, bool downDirection, bool matchCase)
        {
            supressSuggestions = true;
            if (matchCase && SelectedText == text || !matchCase && SelectedText.ToLower() == text.ToLower())
            {
                SelectedText = replacement;
            }
            FindNext(text, downDirection, matchCase);
            supressSuggestions = false;
        }

        /// <summary>
        /// Replaces regex matches from the last one back, so earlier match indices stay valid while
        /// replacements change the text's length. Only patterns without capture groups get
        /// replacements; the count of all matches is returned either way. The replacement goes in
        /// as plain text, so "$1" stays literal. Nothing repaints until EndUpdate.
        /// </summary>
        public int ReplaceAll(string text, string replacement, bool downDirection, bool matchCase)
        {
            RegexOptions options = RegexOptions.Multiline;
            if (!matchCase)
            {
                options |= RegexOptions.IgnoreCase;
            }

            // The search text is used as a regular expression, so characters like '.' or '(' act
            // as regex syntax here and in CountText. A text that is no regex throws before the
            // update starts.
            Regex regex = new Regex(text, options);

            supressSuggestions = true;
            this.SuspendLayout();
            BeginUpdate();

            MatchCollection matches = regex.Matches(Text);

            for (int index = matches.Count - 1; index >= 0; index--)
            {
                Match match = matches[index];
                if (match.Groups.Count == 1)
                {
                    Select(match.Groups[0].Index, match.Groups[0].Length);
                    SelectedText = replacement;
                }
            }

            EndUpdate();
            supressSuggestions = false;
            this.ResumeLayout();
            return matches.Count;
        }

        /// <summary>
        /// Counts regex matches over the whole text with the same options as ReplaceAll; Multiline
        /// makes ^ and $ match at each line.
        /// </summary>
        public int CountText(string text, bool matchCase)
        {
            RegexOptions options = RegexOptions.Multiline;
            if (!matchCase)
            {
                options |= RegexOptions.IgnoreCase;
            }

            Regex regex = new Regex(text, options);
            MatchCollection matches = regex.Matches(Text);
            return matches.Count;
        }

        /// <summary>
        /// Loads an image, fits it within 1024 by 1024 pixels on white, turns it into metafile hex
        /// via GetRtfImage and inserts it as an RTF picture at the selection, replacing any
        /// selected text. A 2000 by 1500 image becomes 1024 by 768; 800 by 3000 becomes 273 by
        /// 1024. Exceptions are swallowed, so a file that cannot be loaded inserts nothing.
        /// </summary>
        public void InsertImage(string path, float dpiX, float dpiY)
        {
            try
            {
                Image image = Image.FromFile(path);
                int width = image.Width;
                int height = image.Height;

                if (width > 1024)
                {
                    width = 1024;
                    height = (int)(height * ((double)width / image.Width));
                }

                if (height > 1024)
                {
                    width = (int)(width * (1024d / height));
                    height = 1024;
                }

                Bitmap bitmap = new Bitmap(width, height);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.FillRectangle(Brushes.White, 0, 0, width, height);
                graphics.DrawImage(image, new Rectangle(0, 0, width, height));
                graphics.Dispose();

                string hexImage = GetRtfImage(bitmap);

                int goalWidth, goalHeight;
                int displayWidth = image.Width;
                int displayHeight = image.Height;

                // The shown size is limited separately by the box's width: 1200 pixels in an
                // 800-wide box shows 800 wide, height scaled by 2/3. Goal sizes are in twips, 1440
                // per inch, from the shown size; picw and pich are in hundredths of a millimetre,
                // 2540 per inch, from the original size: 960 pixels at 96 DPI give picw 25400.
                if (displayWidth > this.Width)
                {
                    displayWidth = this.Width;
                    displayHeight = (int)(image.Height * ((double)displayWidth / image.Width));
                }

                goalWidth = (int)Math.Floor((double)displayWidth / dpiX * 1440d);
                goalHeight = (int)Math.Floor((double)displayHeight / dpiY * 1440d);

                int pictureWidth = (int)(image.Width / dpiX * 2540f);
                int pictureHeight = (int)(image.Height / dpiY * 2540f);
                image.Dispose();
                bitmap.Dispose();

                string pictureRtf = "{\\pict\\wmetafile8\\picw" + pictureWidth + "\\pich" + pictureHeight + "\\picwgoal" + goalWidth + "\\pichgoal" + goalHeight + " " + hexImage + "}";

                BeginUpdate();
                if (SelectionLength > 0)
                {
                    SelectedText = "";
                }

                // When the selection already carries RTF, the picture text and a closing brace are
                // inserted before its last '}'; otherwise the picture text alone becomes the
                // selected RTF.
                if (SelectedRtf.Length > 0 && SelectedRtf.LastIndexOf("}") > -1)
                {
                    SelectedRtf = SelectedRtf.Insert(SelectedRtf.LastIndexOf("}"), pictureRtf + "}");
                }
                else
                {
                    SelectedRtf = pictureRtf;
                }
                EndUpdate();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws the image into an enhanced metafile matching the control's device context,
        /// converts it to Windows metafile bytes with GDI+, and returns two uppercase hex digits
        /// per byte, the form \wmetafile8 picture data takes in RTF. The conversion runs twice,
        /// first with no buffer to learn the size, then to fill it. Graphics, metafile and stream
        /// are disposed in the finally block even when a step throws.
        /// </summary>
        private string GetRtfImage(Image _image)
        {
            StringBuilder rtf = null;
            MemoryStream stream = null;
            Graphics graphics = null;
            Metafile metaFile = null;
            IntPtr hdc;
            string result;

            try
            {
                rtf = new StringBuilder();
                stream = new MemoryStream();

                using (graphics = this.CreateGraphics())
                {
                    hdc = graphics.GetHdc();
                    metaFile = new Metafile(stream, hdc);
                    graphics.ReleaseHdc(hdc);
                }

                using (graphics = Graphics.FromImage(metaFile))
                {
                    graphics.DrawImage(_image, new Rectangle(0, 0, _image.Width, _image.Height));
                }

                IntPtr hEmf = metaFile.GetHenhmetafile();

                uint bufferSize = GdipEmfToWmfBits(hEmf, 0, null, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
                byte[] buffer = new byte[bufferSize];
                GdipEmfToWmfBits(hEmf, bufferSize, buffer, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
                DeleteEnhMetaFile(hEmf);

                for (int i = 0; i < buffer.Length; i++)
                {
                    // A byte of 10 becomes "0A".
                    rtf.Append(string.Format("{0:X2}", buffer[i]));
                }

                result = rtf.ToString();
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                if (metaFile != null)
                {
                    metaFile.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// On a right-click, builds a fresh context menu and shows it at the click. Without a
        /// selection the caret first moves to the clicked character, one further when that is the
        /// last one, and Copy, Cut and Delete are disabled. When a subject text is found, the menu
        /// adds web searches, translation, snippet creation and one of Remove or Allow, each
        /// carrying the full text in its Tag.
        /// </summary>
        private void MouseDownHandler(object sender, EventArgs e)
        {
            MouseEventArgs args = (MouseEventArgs)e;
            if (args.Button == MouseButtons.Right)
            {
                // Under mono the suggestion refresh below pumps the button's release, which would
                // show the menu of the previous right-click as well. Each click makes a new menu.
                if (ContextMenuStrip != null)
                {
                    ContextMenuStrip.Dispose();
                }
                ContextMenuStrip = null;

                if (this.SelectionLength == 0)
                {
                    RichTextBox box = (RichTextBox)sender;
                    box.SelectionStart = TextBoxAPIHelper.CharFromPos(box, args.Location);
                    box.SelectionLength = 0;
                    if (box.SelectionStart == box.Text.Length - 1)
                    {
                        box.SelectionStart += 1;
                    }
                }
                ContextMenuStrip cms = new ContextMenuStrip();

                ToolStripMenuItem copyOption = new ToolStripMenuItem("Copy");
                copyOption.Click += new EventHandler(CopyClick);
                copyOption.Image = PredictiveTyper.View.Properties.Resources.copy;

                ToolStripMenuItem cutOption = new ToolStripMenuItem("Cut");
                cutOption.Click += new EventHandler(CutClick);
                cutOption.Image = PredictiveTyper.View.Properties.Resources.cut;

                ToolStripMenuItem pasteOption = new ToolStripMenuItem("Paste");
                pasteOption.Click += new EventHandler(PasteClick);
                pasteOption.Image = PredictiveTyper.View.Properties.Resources.paste;

                ToolStripMenuItem deleteOption = new ToolStripMenuItem("Delete");
                deleteOption.Click += new EventHandler(DeleteClick);
                deleteOption.Image = PredictiveTyper.View.Properties.Resources.close;

                if (this.SelectionLength == 0)
                {
                    copyOption.Enabled = false;
                    cutOption.Enabled = false;
                    deleteOption.Enabled = false;
                }

                string toShow = "";

                int start;

                int stop;

                if (this.SelectedText != "")
                {
                    toShow = this.SelectedText.Trim();
                }
                else
                {
                    // Without a selection, start skips forward past characters that are neither
                    // letters nor apostrophes, then back to the start of that word; stop runs from
                    // there to the word's end. In "it's ok" with the caret at 4, start and stop
                    // become 5 and 6, giving "ok"; a caret at 2 gives "it's".
                    if (this.Text.Length > 0)
                    {
                        start = stop = this.SelectionStart;

                        while (start < Text.Length && !char.IsLetter(Text[start]) && Text[start] != '\'')
                        {
                            start++;
                        }
                        while (start - 1 >= 0 && (char.IsLetter(Text[start - 1]) || Text[start - 1] == '\''))
                        {
                            start--;
                        }

                        if (start < Text.Length)
                        {
                            stop = start;

                            while (stop >= 0 && !char.IsLetter(Text[stop]) && Text[stop] != '\'')
                            {
                                stop--;
                            }
                            while (stop + 1 < Text.Length && (char.IsLetter(Text[stop + 1]) || Text[stop + 1] == '\''))
                            {
                                stop++;
                            }

                            toShow = this.Text.Substring(start, stop - start + 1);
                        }


                    }
                }

                if (toShow.Length > 0)
                {
                    string copy = toShow;

                    // Labels show texts over 18 characters as their first 15 plus "...", with line
                    // breaks as spaces; the Tag keeps the full text.
                    if (toShow.Length > 18)
                    {
                        toShow = toShow.Substring(0, 15) + "...";
                    }

                    toShow = toShow.Replace(Environment.NewLine, " ");
                    toShow = toShow.Replace('\n', ' ');



                    ToolStripMenuItem removeOption = null;
                    ToolStripMenuItem allowOption = null;

                    ToolStripMenuItem snippetOprion = null;
                    // Exactly one of "Remove" and "Allow" is offered, depending on whether the
                    // full text is forbidden.
                    if (!ForbiddenWords.GetInstance().IsForbidden(copy))
                    {
                        removeOption = new ToolStripMenuItem("Remove from dictionary");
                        removeOption.Tag = copy;
                        removeOption.Click += new EventHandler(RemoveWord);
                    }

                    if (ForbiddenWords.GetInstance().IsForbidden(copy))
                    {
                        allowOption = new ToolStripMenuItem("Allow this word");
                        allowOption.Tag = copy;
                        allowOption.Click += new EventHandler(AllowWord);

                    }

                    snippetOprion = new ToolStripMenuItem("Create snippet");
                    snippetOprion.Tag = copy;
                    snippetOprion.Click += new EventHandler(CreateSnippet);
                    snippetOprion.Image = PredictiveTyper.View.Properties.Resources.snippet;

                    ToolStripMenuItem searchOption = new ToolStripMenuItem("Search Google: \"" + toShow + "\"");
                    searchOption.Tag = copy;
                    searchOption.Image = PredictiveTyper.View.Properties.Resources.google;
                    searchOption.Click += new EventHandler(SearchWeb);

                    ToolStripMenuItem searchWikiOption = new ToolStripMenuItem("Search Wikipedia: \"" + toShow + "\"");
                    searchWikiOption.Tag = copy;
                    searchWikiOption.Image = PredictiveTyper.View.Properties.Resources.wikipedia;
                    searchWikiOption.Click += new EventHandler(SearchWikipedia);

                    ToolStripMenuItem googleTranslationOption = new ToolStripMenuItem("Translate with Google: \"" + toShow + "\"");
                    googleTranslationOption.Tag = copy;
                    googleTranslationOption.Click += new EventHandler(GoogleTranslate);
                    googleTranslationOption.Image = PredictiveTyper.View.Properties.Resources.google;

                    cms.Items.Add(copyOption);
                    cms.Items.Add(cutOption);
                    cms.Items.Add(pasteOption);
                    cms.Items.Add(deleteOption);

                    cms.Items.Add(new ToolStripSeparator());

                    // Web and encyclopedia searches are offered only for texts under 40
                    // characters; translation always.
                    if (copy.Length < 40)
                    {
                        cms.Items.Add(searchOption);
                        cms.Items.Add(searchWikiOption);
                    }
                    cms.Items.Add(googleTranslationOption);

                    cms.Items.Add(new ToolStripSeparator());
                    cms.Items.Add(snippetOprion);

                    if (removeOption != null)
                    {
                        cms.Items.Add(removeOption);
                    }
                    if (allowOption != null)
                    {
                        cms.Items.Add(allowOption);
                    }
                    ContextMenuStrip = cms;

                }
                else
                {
                    cms.Items.Add(copyOption);
                    cms.Items.Add(cutOption);
                    cms.Items.Add(pasteOption);
                    cms.Items.Add(deleteOption);
                    ContextMenuStrip = cms;

                }
                ContextMenuStrip.Show(this, new Point(args.X, args.Y));
            }
        }

        void GenerateCands(char[] word, int currIndex, StringBuilder builder)
        {
            if (currIndex < word.Length)
            {
                GenerateCands(word, currIndex + 1, builder);
            }
        }

        /// <summary>
        /// Ranks the spell checker's candidates, grouped under an integer key, by (2 - key) ×
        /// 1,000,000 plus the word's count in the main model, so a lower key outranks a higher one
        /// unless counts reach a million. Up to seven words are kept, stopping at the first rank
        /// under 5: a key-1 word counted 3 ranks 1,000,003, above a key-2 word counted 500,000, and
        /// a key-2 word counted 4 is left out.
        /// </summary>
        List<string> GenerateCorrectionCandidates(string word, int level)
        {
            if (checker == null)
            {
                return new List<string>();
            }

            Dictionary<int, List<string>> candidates = checker.GenerateCands(word, 2);
            Dictionary<string, int> rankedCanditates = new Dictionary<string, int>();
            foreach (var item in candidates)
            {
                foreach (var i in item.Value)
                {
                    rankedCanditates.Add(i, (2 - item.Key) * 1000000 + lm.MainModel.WordCount(i));
                }
            }
            List<string> toShow = new List<string>();
            foreach (var item in rankedCanditates.OrderByDescending(key => key.Value))
            {
                if (toShow.Count > 6 || item.Value < 5)
                {
                    break;
                }
                toShow.Add(item.Key);
            }

            return toShow;

        }

        /// <summary>
        /// Parallel lists filled by CalcErrors: starts[i] and ends[i] are the left and right points
        /// of the wave under the i-th unknown word.
        /// </summary>
        List<Point> starts = new List<Point>();
        List<Point> ends = new List<Point>();

        /// <summary>
        /// Draws a zigzag on bufferGraphics, which UnderlineErrors sets first, alternating start's
        /// Y and 2 pixels lower every 2 pixels; spans of 4 pixels or less get a straight line. From
        /// X 10 to 20 the points are (10,y), (12,y+2), (14,y), (16,y+2), (18,y), (20,y+2).
        /// </summary>
        void DrawWave(Point start, Point end)
        {
            Pen pen = Pens.Red;

            if (end.X - start.X > 4)
            {
                List<Point> points = new List<Point>();
                for (int i = start.X; i <= end.X - 2; i += 4)
                {
                    points.Add(new Point(i, start.Y));
                    points.Add(new Point(i + 2, start.Y + 2));
                }
                Point[] toDraw = points.ToArray();

                bufferGraphics.DrawLines(pen, toDraw);
            }
            else
            {
                bufferGraphics.DrawLine(pen, start, end);
            }
        }

        private void ControlInvalidated(object sender, EventArgs e)
        {
        }

        bool supressErrorUnderline;

        /// <summary>
        /// Records where waves go under words in the update region that the main model lacks. The
        /// region's corners map to character indices and every run of word characters between them
        /// is tested. Each wave runs from the word's first character to after its last, 3 pixels
        /// above the last character's baseline offset scaled by zoom. supressErrorUnderline stops a
        /// nested call while a pass runs; an exception ends the pass with what was found.
        /// </summary>
        void CalcErrors(Rectangle updateRegion)
        {
            starts = new List<Point>();
            ends = new List<Point>();

            if (supressErrorUnderline)
            {
                return;
            }

            supressErrorUnderline = true;
            try
            {
                int startIndex = TextBoxAPIHelper.CharFromPos(this, new Point(updateRegion.X, updateRegion.Y));
                int stopIndex = TextBoxAPIHelper.CharFromPos(this, new Point(updateRegion.X + updateRegion.Width, updateRegion.Y + updateRegion.Height));

                // A bottom-right corner past the end of the text maps to the last character
                // instead.
                if (stopIndex == Text.Length)
                {
                    stopIndex--;
                }

                if (stopIndex <= startIndex)
                {
                    supressErrorUnderline = false;
                    return;
                }

                // Both ends move back to the nearest space or index 0, so a word cut by the
                // region's left edge is tested whole while one cut by the right edge is left out.
                while (startIndex > 0 && Text[startIndex] != ' ')
                {
                    startIndex--;
                }

                while (stopIndex > 0 && Text[stopIndex] != ' ')
                {
                    stopIndex--;
                }

                string test = Text.Substring(startIndex, stopIndex - startIndex);

                Regex r = new Regex("[\\w]+");
                MatchCollection matches = r.Matches(test);

                foreach (Match m in matches)
                {
                    if (!lm.MainModel.HasWord(m.Value))
                    {
                        Point start = TextBoxAPIHelper.PosFromChar(this, startIndex + m.Index);
                        Point end = TextBoxAPIHelper.PosFromChar(this, startIndex + m.Index + m.Length);
                        int baseline = TextBoxAPIHelper.GetBaselineOffsetAtCharIndex(this, startIndex + m.Index + m.Length - 1);

                        start.Y += (int)(baseline * ZoomFactor - 3);
                        end.Y = start.Y;

                        starts.Add(start);
                        ends.Add(end);
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                supressErrorUnderline = false;
            }

        }

        /// <summary>
        /// Finds the largest font height on the line holding charIndex by selecting each character
        /// in turn inside an update, then restores the selection. The line's last character is not
        /// checked, so a line of one character or none gives -1. EndUpdate runs on both the normal
        /// and the failing path.
        /// </summary>
        private int GetLineHeight(int charIndex)
        {
            this.BeginUpdate();
            int height = -1;
            try
            {
                int lineIndex = GetLineFromCharIndex(charIndex);
                int firstCharIndex = NativeMethods.SendMessageInt(
                    Handle, NativeMethods.EM_LINEINDEX, new IntPtr(lineIndex),
                    IntPtr.Zero).ToInt32();

                int lineLength = NativeMethods.SendMessageInt(
                    Handle, NativeMethods.EM_LINELENGTH, new IntPtr(firstCharIndex),
                    IntPtr.Zero).ToInt32();

                int start = SelectionStart;
                int oldLength = SelectionLength;

                for (int c = firstCharIndex; c < firstCharIndex + lineLength - 1; c++)
                {
                    this.Select(c, 1);
                    if (SelectionFont.Height > height)
                    {
                        height = SelectionFont.Height;
                    }
                }

                this.Select(start, oldLength);
                this.EndUpdate();

            }
            catch
            {
                this.EndUpdate();
            }
            return height;
        }

        Graphics bufferGraphics;

        /// <summary>
        /// Draws the recorded waves straight onto the control's window through a Graphics made from
        /// its handle and disposed afterwards.
        /// </summary>
        void UnderlineErrors()
        {
            if (starts == null && ends == null)
            {
                return;
            }

            bufferGraphics = Graphics.FromHwnd(this.Handle);
            for (int i = starts.Count - 1; i >= 0; i--)
            {
                DrawWave(starts[i], ends[i]);
            }
            bufferGraphics.Dispose();
        }

        //Printing Code

        // Render the contents of the RichTextBox for printing
        //	Return the last character printed + 1 (printing start from this point for next page)
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            //Calculate the area to render and print
            RECT rectToPrint;
            rectToPrint.Top = (int)(e.MarginBounds.Top * anInch);
            rectToPrint.Bottom = (int)(e.MarginBounds.Bottom * anInch);
            rectToPrint.Left = (int)(e.MarginBounds.Left * anInch);
            rectToPrint.Right = (int)(e.MarginBounds.Right * anInch);

            //Calculate the size of the page
            RECT rectPage;
            rectPage.Top = (int)(e.PageBounds.Top * anInch);
            rectPage.Bottom = (int)(e.PageBounds.Bottom * anInch);
            rectPage.Left = (int)(e.PageBounds.Left * anInch);
            rectPage.Right = (int)(e.PageBounds.Right * anInch);

            IntPtr hdc = e.Graphics.GetHdc();

            FORMATRANGE fmtRange;
            fmtRange.chrg.cpMax = charTo;				//Indicate character from to character to 
            fmtRange.chrg.cpMin = charFrom;
            fmtRange.hdc = hdc;							//Use the same DC for measuring and rendering
            fmtRange.hdcTarget = hdc;					//Point at printer hDC
            fmtRange.rc = rectToPrint;					//Indicate the area on page to print
            fmtRange.rcPage = rectPage;					//Indicate size of page

            IntPtr res = IntPtr.Zero;

            IntPtr wparam = IntPtr.Zero;
            // A wparam of 1 makes EM_FORMATRANGE render the range, not only measure it.
            wparam = new IntPtr(1);

            //Get the pointer to the FORMATRANGE structure in memory
            IntPtr lparam = IntPtr.Zero;
            // The struct is copied into unmanaged memory because this SendMessage overload takes
            // lParam as a pointer; the block is freed right after the call.
            lparam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
            Marshal.StructureToPtr(fmtRange, lparam, false);

            //Send the rendered data for printing 
            res = SendMessage(Handle, EM_FORMATRANGE, wparam, lparam);

            //Free the block of memory allocated
            Marshal.FreeCoTaskMem(lparam);

            //Release the device context handle obtained by a previous call
            e.Graphics.ReleaseHdc(hdc);

            //Return last + 1 character printer
            return res.ToInt32();


        }

        /// <summary>
        /// Sets the vertical scroll offset in pixels, ignored during an update, then rereads it
        /// through GetScrollPosition so newScrollPos shows where scrolling stopped; callers compare
        /// it with their target to tell whether the text was long enough.
        /// </summary>
        public void ScrollTo(int value)
        {
            if (updating > 0)
            {
                return;
            }
            SendMessage(Handle, EM_SETSCROLLPOS, 0, new POINT(0, value));

            // Mono's text box takes no such message: the value of its own hidden vertical
            // scrollbar is the offset there, up to the last page of the content.
            if (runsOnMono)
            {
                ScrollBar bar = (ScrollBar)typeof(TextBoxBase).GetField("vscroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(this);
                // With Minimum 0, Maximum 1000 and LargeChange 300, a value of 900 becomes 701,
                // the top of the last page.
                bar.Value = Math.Max(bar.Minimum, Math.Min(value, bar.Maximum - bar.LargeChange + 1));
            }
            GetScrollPosition();
        }

        /// <summary>
        /// Does nothing during an update. The vertical offset is minus the Y of the first
        /// character: with character 0 drawn at -240 the text is scrolled by 240, and a change is
        /// passed to OnVerticalResized.
        /// </summary>
        public void GetScrollPosition()
        {
            if (updating > 0)
            {
                return;
            }
            if (CanScrollVertical)
            {
                newScrollPos = -TextBoxAPIHelper.PosFromChar(this, 0).Y;

                if (newScrollPos != lastScrollPos)
                {
                    lastScrollPos = newScrollPos;

                    if (OnVerticalResized != null)
                    {
                        OnVerticalResized(lastScrollPos);
                    }
                }
            }

            // While a selection is extended from the same or a later start, the X of its end is
            // reported if it grew, otherwise the box's width; with no selection the caret's X is
            // reported and a visible list repainted.
            if (CanScrollHorizontal)
            {
                if (this.SelectionLength > 0 && SelectionStart >= lastSelectionStart)
                {
                    Point p = TextBoxAPIHelper.PosFromChar(this, SelectionStart + SelectionLength);
                    int value = p.X;
                    if (value > lastHorizontalScroll)
                    {
                        OnHorizontalPositionChanged(value);
                        lastHorizontalScroll = value;
                    }
                    else
                    {
                        OnHorizontalPositionChanged(this.Width);
                        lastHorizontalScroll = this.Width;
                    }

                }
                else
                {
                    int value = TextBoxAPIHelper.PosFromChar(this, SelectionStart).X;

                    OnHorizontalPositionChanged(value);
                    lastHorizontalScroll = value;

                    if (acBox.Visible)
                    {
                        acBox.Refresh();
                    }
                }
                lastSelectionStart = SelectionStart;
            }
        }

        int updating;
        int oldEventMask;

        /// <summary>
        /// Calls nest; only the outermost one saves the event mask while setting it to 0, which
        /// turns off change notifications, stops redrawing and suppresses suggestions. Every
        /// BeginUpdate needs one EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            updating++;
            if (updating > 1)
            {
                return;
            }

            supressSuggestions = true;
            oldEventMask = SendMessage(new HandleRef(this, this.Handle), EM_SETEVENTMASK, 0, 0);


            SendMessage(new HandleRef(this, this.Handle), WM_SETREDRAW, 0, 0);
        }

        /// <summary>
        /// Inner calls only lower the counter; the outermost restores redraw and the saved event
        /// mask, allows suggestions again and repaints.
        /// </summary>
        public void EndUpdate()
        {
            updating--;
            if (updating > 0)
            {
                return;
            }

            supressSuggestions = false;

            SendMessage(new HandleRef(this, this.Handle), WM_SETREDRAW, 1, 0);
            SendMessage(new HandleRef(this, this.Handle), EM_SETEVENTMASK, 0, oldEventMask);

            this.Refresh();
        }

        /// <summary>
        /// editingColor, updatingFontSize and updatingFontFamily carry a formatting call's argument
        /// to the matching formatter, since ApplyFontFormat takes no arguments.
        /// </summary>
        private Color editingColor;

        private float updatingFontSize;

        /// <summary>
        /// Reads the command registered for opening HTTP links, lowercased with quotes removed, and
        /// cuts it after ".exe" when arguments follow: "c:\apps\browser.exe" -- "%1" gives
        /// c:\apps\browser.exe. A missing key or value makes it throw.
        /// </summary>
        static string GetDefaultBrowserPath()
        {
            string p_result = string.Empty;
            RegistryKey X_key = null;

            try
            {
                X_key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);
                p_result = X_key.GetValue(null).ToString().ToLower().Replace("\"", "");
                if (!p_result.EndsWith("exe"))
                {
                    p_result = p_result.Substring(0, p_result.LastIndexOf(".exe") + 4);
                }
            }
            finally
            {
                if (X_key != null)
                {
                    X_key.Close();
                }
            }
            return p_result;
        }

        private delegate void ApplyFontFormat();

        /// <summary>
        /// Applies formater to the inclusive range start..stop by halving it until each piece has
        /// one font, since SelectionFont is null over mixed fonts and the formatters build from a
        /// single font. A mixed 10..17 splits into 10..13 and 14..17, down to single characters at
        /// worst. The last piece stays selected, so callers restore their selection.
        /// </summary>
        private void ApplyFormatBinary(int start, int stop, ApplyFontFormat formater)
        {
            if (start > stop)
            {
                return;
            }

            this.Select(start, stop - start + 1);
            if (this.SelectionFont != null)
            {
                formater();
                return;
            }

            ApplyFormatBinary(start, start + (stop - start) / 2, formater);
            ApplyFormatBinary(start + (stop - start) / 2 + 1, stop, formater);
        }

        private void ColorIt()
        {
            try
            {
                SelectionColor = editingColor;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// A color applies to the whole selection in one step, whatever fonts it spans; failures
        /// are ignored in ColorIt.
        /// </summary>
        public void ColorSelection(Color newColor)
        {
            editingColor = newColor;
            ColorIt();


        }


        private void ColorBackIt()
        {
            try
            {
                SelectionBackColor = editingColor;
            }
            catch (Exception)
            {

            }
        }

        public void ColorSelectionBack(Color newColor)
        {
            editingColor = newColor;
            ColorBackIt();

        }

        /// <summary>
        /// Toggles bold on the selection's single font, keeping its other style flags. Through
        /// ApplyFormatBinary each uniform piece toggles on its own, so "ab" bold followed by "cd"
        /// plain becomes "ab" plain and "cd" bold.
        /// </summary>
        private void BoldIt()
        {
            try
            {
                if (!SelectionFont.Bold)
                {
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style | FontStyle.Bold);
                }
                else
                {
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style & ~FontStyle.Bold);
                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// With one font across the selection, the toggle happens at once; otherwise it runs piece
        /// by piece inside an update and the selection is restored.
        /// </summary>
        public void BoldSelection()
        {
            int currStart = SelectionStart;
            int currLength = SelectionLength;
            Font font = SelectionFont;
            if (font != null)
            {
                BoldIt();
                return;
            }
            BeginUpdate();

            ApplyFormatBinary(SelectionStart, SelectionStart + SelectionLength - 1, new ApplyFontFormat(BoldIt));
            Select(currStart, currLength);
            EndUpdate();
        }



        private void ItalicIt()
        {
            try
            {
                if (!SelectionFont.Italic)
                {
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style | FontStyle.Italic);
                }
                else
                {
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style & ~FontStyle.Italic);

                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Same shape as BoldSelection, with italic.
        /// </summary>
        public void ItalicSelection()
        {
            int currStart = SelectionStart;
            int currLength = SelectionLength;
            Font font = SelectionFont;
            if (font != null)
            {
                ItalicIt();
                return;
            }

            BeginUpdate();

            ApplyFormatBinary(SelectionStart, SelectionStart + SelectionLength - 1, new ApplyFontFormat(ItalicIt));
            Select(currStart, currLength);
            EndUpdate();
        }

        private void UnderlineIt()
        {
            try
            {
                if (!SelectionFont.Underline)
                {
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style | FontStyle.Underline);
                }
                else
                {
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style & ~FontStyle.Underline);

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When the selection has one font, UnderlineIt toggles underline at once.
        /// </summary>
        public void UnderlineSelection()
        {
            int currStart = SelectionStart;
            int currLength = SelectionLength;
            Font font = SelectionFont;
            if (font != null)
            {
                UnderlineIt();
                return;
            }

            BeginUpdate();

            ApplyFormatBinary(SelectionStart, SelectionStart + SelectionLength - 1, new ApplyFontFormat(UnderlineSelection));

            Select(currStart, currLength);
            EndUpdate();
        }

        public void BulletSelection()
        {
            this.SelectionBullet = !this.SelectionBullet;
        }

        /// <summary>
        /// The new font keeps the family and style and takes updatingFontSize.
        /// </summary>
        private void ChangeFontSizeIt()
        {
            try
            {
                SelectionFont = new Font(SelectionFont.FontFamily, updatingFontSize, SelectionFont.Style);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For a mixed selection each uniform piece keeps its own family and style and only its
        /// size changes.
        /// </summary>
        public void ChangeFontSizeSelection(float newSize)
        {
            updatingFontSize = newSize;
            int currStart = SelectionStart;
            int currLength = SelectionLength;
            Font font = SelectionFont;
            if (font != null)
            {
                ChangeFontSizeIt();
                return;
            }

            BeginUpdate();

            ApplyFormatBinary(SelectionStart, SelectionStart + SelectionLength - 1, new ApplyFontFormat(ChangeFontSizeIt));
            Select(currStart, currLength);
            EndUpdate();
        }

        private FontFamily updatingFontFamily;

        private void ChangeFontFamilyIt()
        {
            try
            {
                SelectionFont = new Font(updatingFontFamily, SelectionFont.Size, SelectionFont.Style);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For a mixed selection each uniform piece keeps its own size and style and only its
        /// family changes.
        /// </summary>
        public void ChangeFontFamilySelection(FontFamily newFamily)
        {
            updatingFontFamily = newFamily;
            int currStart = SelectionStart;
            int currLength = SelectionLength;
            Font font = SelectionFont;
            if (font != null)
            {
                ChangeFontFamilyIt();
                return;
            }

            BeginUpdate();

            ApplyFormatBinary(SelectionStart, SelectionStart + SelectionLength - 1, ChangeFontFamilyIt);
            Select(currStart, currLength);

            EndUpdate();
        }

        /// <summary>
        /// Opens a web search for the item's Tag, escaped as URI data, in the registered browser; a
        /// failing start shows its message in a box. The browser path is read outside the try.
        /// </summary>
        void SearchWeb(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            string browserPath = GetDefaultBrowserPath();
            try
            {
                Process.Start(browserPath, "http://www.google.com/search?q=" + Uri.EscapeDataString((string)clicked.Tag));
            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.Message);
            }
        }

        /// <summary>
        /// Same as SearchWeb, for an encyclopedia search.
        /// </summary>
        void SearchWikipedia(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            string browserPath = GetDefaultBrowserPath();
            try
            {
                Process.Start(browserPath, "http://en.wikipedia.org/w/index.php?&search=" + Uri.EscapeDataString((string)clicked.Tag) + "&fulltext=Search");
            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.Message);
            }
        }



        /// <summary>
        /// Same as SearchWeb, for a translation page.
        /// </summary>
        void GoogleTranslate(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            string browserPath = GetDefaultBrowserPath();
            try
            {
                Process.Start(browserPath, "http://translate.google.com/?text=" + Uri.EscapeDataString((string)clicked.Tag));
            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.Message);
            }
        }

        /// <summary>
        /// RemoveWord, AllowWord and CreateSnippet hand the text held in the menu item's Tag to the
        /// main controller.
        /// </summary>
        void RemoveWord(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            string toRemove = (string)clicked.Tag;
            MainController.GetInstance().RemoveWord(toRemove);
        }

        void AllowWord(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            string toAllow = (string)clicked.Tag;
            MainController.GetInstance().AllowWord(toAllow);
        }

        void CreateSnippet(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            string snippetText = (string)clicked.Tag;
            MainController.GetInstance().CreateSnippet(snippetText);
        }

        void CopyClick(object sender, EventArgs e)
        {
            Copy();
        }

        void DeleteClick(object sender, EventArgs e)
        {
            SelectedText = "";
        }

        void CutClick(object sender, EventArgs e)
        {
            Cut();
        }

        void PasteClick(object sender, EventArgs e)
        {
            Paste();
        }

        /// <summary>
        /// The Tag holds the start index, the inclusive stop index and the replacement, in that
        /// order.
        /// </summary>
        void CorrectWord(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            object[] data = (object[])clicked.Tag;

            int start = (int)data[0];

            int stop = (int)data[1];

            string correction = (string)data[2];

            Select(start, stop - start + 1);
            SelectedText = correction;
        }

        /// <summary>
        /// Focus moving into the list keeps it open so a click can pick; focus moving anywhere but
        /// the snippet panel ends snippet search.
        /// </summary>
        private void ACRichTextBox_Leave(object sender, EventArgs e)
        {
            if (!acBox.Focused)
            {
                acBox.Hide();
            }

            if (!snippetPanel.HasFocus() && snippetSearchMode)
            {
                CancelSnippetSearch();
            }
        }

        /// <summary>
        /// Tab never reaches the text: in snippet search it accepts the highlighted snippet,
        /// otherwise it tries to expand the word before the caret. Escape hides the list and ends
        /// snippet search, then still goes to the base handling. While a popup shows, Up and Down
        /// move its highlight instead of the caret; the list wraps, so Up from item 0 of 5 gives
        /// (-1 + 5) % 5 = 4.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                if (snippetSearchMode)
                {
                    InsertSelectedSnippet();
                }
                else
                {
                    InsertSnippet();
                }
                return true;
            }
            if (keyData == Keys.Escape)
            {
                acBox.Hide();
                if (snippetSearchMode)
                {
                    this.CancelSnippetSearch();
                }
            }

            if (snippetPanel.Visible || acBox.Visible)
            {
                if (keyData == Keys.Down || keyData == Keys.Up)
                {
                    if (acBox.Visible)
                    {
                        int currSelected = acBox.SelectedIndex;
                        if (keyData == Keys.Down)
                        {
                            currSelected++;
                            currSelected %= acBox.Items.Count;
                            acBox.SelectedIndex = currSelected;
                        }
                        if (keyData == Keys.Up)
                        {
                            currSelected--;
                            currSelected = (currSelected + acBox.Items.Count) % acBox.Items.Count;
                            acBox.SelectedIndex = currSelected;
                        }
                    }
                    else
                    {
                        snippetPanel.MoveSelection(keyData == Keys.Down ? 1 : -1);
                    }
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);

        }

        /// <summary>
        /// Placement scales baseline offsets by ZoomFactor, so popups are placed again after a zoom
        /// change.
        /// </summary>
        public void Zoom(float zoomFactor)
        {
            this.ZoomFactor = zoomFactor;
            UpdateSuggestionsPosition();
        }

        /// <summary>
        /// Expands the letters before the caret into a snippet. Nothing happens with a selection,
        /// without snippets, or when the preceding character is neither a letter nor whitespace.
        /// After a space or line break beyond the first character, or at the very start, an empty
        /// search opens. Otherwise the word is looked up: exactly one snippet replaces it at once,
        /// while none or several open a search seeded with it.
        /// </summary>
        public void InsertSnippet()
        {
            Snippets snippets = Snippets.GetInstance();

            if (snippets == null)
            {
                return;
            }

            string searchString = "";

            int to = SelectionStart - 1;
            int from = to;

            if (SelectionLength > 0)
            {
                return;
            }

            lasSelectionColor = SelectionBackColor;

            if (from > 0 && (Text[from] == ' ' || Text[from].ToString() == Environment.NewLine || Text[from] == '\r' || Text[from] == '\n') || from == -1)
            {
                InitializeSnippetSearch(-1,-1);
                return;
            }

            if (!char.IsLetter(Text[from]))
            {
                return;
            }

            while (from - 1 >= 0 && char.IsLetter(Text[from - 1]))
            {
                from--;
            }

            searchString = Text.Substring(from, to - from + 1);

            List<Snippet> snippetsToShow = snippets.GetSnippet(searchString);

            if (snippetsToShow.Count == 1)
            {
                Select(from, to - from + 1);
                SelectedText = snippetsToShow[0].Text;

                acBox.Hide();
                return;
            }


            InitializeSnippetSearch(from,to);
        }


        /// <summary>
        /// Ends snippet search by replacing the search range with the chosen snippet's text under
        /// the saved back color, then hides the panel. With no snippet chosen the range starts one
        /// character earlier and is replaced by nothing.
        /// </summary>
        public void InsertSelectedSnippet()
        {
            string snippetText = snippetPanel.GetSelectedSnippetText();
            snippetSearchMode = false;


            if (snippetText == "" && snippetSearchStart > 0)
            {
                snippetSearchStart--;
            }

            
            // As in InsertPrediction, suggestions are suppressed while the text is replaced:
            // their message pump would type the pressed key before the snippet.
            supressSuggestions = true;
            Select(snippetSearchStart, snippetSearchEnds - snippetSearchStart +1);
            SelectionBackColor = lasSelectionColor;
            SelectedText = snippetText;
            supressSuggestions = false;



            snippetPanel.Visible = false;
        }

        /// <summary>
        /// Ends the search and deletes the typed search text: the range is clamped so its length is
        /// never below 0, then selected, its back color restored and replaced by nothing. Escape, a
        /// click, leaving the box, a selection during search and Backspace at the search start all
        /// lead here.
        /// </summary>
        public void CancelSnippetSearch()
        {
            snippetSearchMode = false;

            if (snippetSearchEnds < snippetSearchStart - 1)
            {
                snippetSearchEnds = snippetSearchStart - 1;

            }

            Select(snippetSearchStart,snippetSearchEnds - snippetSearchStart + 1);

            SelectionBackColor = lasSelectionColor;
            SelectedText = "";
            snippetPanel.Visible = false;
            snippetSearchMode = false;

        }

        /// <summary>
        /// Back color saved before the search highlight and restored when the search ends.
        /// </summary>
        Color lasSelectionColor;

        /// <summary>
        /// Inclusive range of the search text, empty when snippetSearchEnds is snippetSearchStart -
        /// 1; snippetSearchMode is true while the snippet panel takes the keys.
        /// </summary>
        int snippetSearchStart;
        int snippetSearchEnds = -1;
        bool snippetSearchMode;
        /// <summary>
        /// With a negative start the range is empty at the caret; otherwise start..end turns yellow
        /// and the caret moves after it. The panel is placed under the range's start, and the text
        /// scrolled or padded when the panel would fall below the box, as in ProcessSuggestions.
        /// Yellow is then set at the caret so typed search text shows highlighted.
        /// snippetSearchMode is set after these selections so they are not taken as search edits,
        /// and the completion list is hidden last.
        /// </summary>
        public void InitializeSnippetSearch(int start, int end)
        {

            lasSelectionColor = SelectionBackColor;

            if (start < 0)
            {
                snippetSearchStart = SelectionStart;
                snippetSearchEnds = SelectionStart - 1;

            }
            else
            {
                snippetSearchStart = start;
                snippetSearchEnds = end;

                Select(snippetSearchStart, snippetSearchEnds - snippetSearchStart + 1);
                SelectionBackColor = Color.Yellow;
                Select(snippetSearchEnds + 1, 0);
            }

            int snippetStart = snippetSearchStart;
            Point p = TextBoxAPIHelper.PosFromChar(this, snippetStart);
            int baseline = TextBoxAPIHelper.GetBaselineOffsetAtCharIndex(this, snippetStart);
            if (baseline == 0) { baseline = (SelectionFont ?? Font).Height; }


            snippetPanel.Top = p.Y + (int)(baseline * ZoomFactor) + this.Top + 3 - topScrollOffset;

            if (p.X + this.Left + 3 - leftScrollOffset + snippetPanel.Width > Parent.Width)
            {
                snippetPanel.Left = p.X + this.Left + 3 - leftScrollOffset - snippetPanel.Width;
            }
            else
            {
                snippetPanel.Left = p.X + this.Left + 3 - leftScrollOffset;
            }

            if (snippetPanel.Top + snippetPanel.Height > this.Height)
            {

                supressSuggestions = true;

                int selection = SelectionStart;
                int scrollPosition = newScrollPos;

                int target = scrollPosition + (snippetPanel.Top + snippetPanel.Height - this.Height + 10);
                ScrollTo(target);

                if (newScrollPos < target)
                {
                    Select(Text.Length, 0);
                    SelectedText = Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                    ScrollTo(target);
                    Select(selection, 0);

                }
                supressSuggestions = false;
            }
            SelectionBackColor = Color.Yellow;
            snippetPanel.Visible = true;
            UpdateSuggestionsPosition();
            snippetSearchMode = true;
            snippetPanel.ShowSnippets(Text.Substring(snippetSearchStart, snippetSearchEnds - snippetSearchStart + 1));
            acBox.Visible = false;
        }
    }
}
