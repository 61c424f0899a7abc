/*
 * Colours C# text inside a RichTextBox. When AutoHilight is on, each text change restarts a timer,
 * and its tick calls RefreshHilight. That method scans the whole text once from left to right. At
 * each position it picks a line comment, a closed comment, quoted text, a word or a single
 * character, and colours each span by selecting it. The hilighting flag stops TextChanged events
 * raised while colouring from restarting the timer. The caret and selection are saved first and
 * restored at the end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PernEdit.CustomControl
{
    /// <summary>
    /// A text box for C# source that colours keywords, comments and quoted text.
    /// </summary>
    public class SyntaxHighlighter : RichTextBox
    {
        /// <summary>
        /// Matched only against whole words. The comparison is ordinal, and case is ignored unless
        /// CaseSensitive is set.
        /// </summary>
        private static readonly string[] Keywords = {
            "abstract", "as", "base", "bool", "break", "byte", "case", "catch", "char", "checked",
            "class", "const", "continue", "decimal", "default", "delegate", "do", "double", "else",
            "enum", "event", "explicit", "extern", "false", "finally", "fixed", "float", "for",
            "foreach", "get", "goto", "if", "implicit", "in", "int", "interface", "internal", "is",
            "lock", "long", "namespace", "new", "null", "object", "operator", "out", "override",
            "params", "private", "protected", "public", "readonly", "ref", "return", "sbyte",
            "sealed", "set", "short", "sizeof", "stackalloc", "static", "string", "struct",
            "switch", "this", "throw", "true", "try", "typeof", "uint", "ulong", "unchecked",
            "unsafe", "ushort", "using", "value", "var", "virtual", "void", "volatile", "while" };

        private bool autoHilight;
        private bool caseSensitive;
        private string closedCommentStartMark = "/*";
        private string closedCommentEndMark = "*/";
        private string endOfLineCommentMark = "//";
        private Color commentColor = Color.Green;
        private Color keywordColor = Color.Blue;
        private Color quotedColor = Color.Red;
        private bool expandTab;
        private bool multiLineQuotes;
        private string quoteChars = "\"";
        private int tabSize = 4;
        private bool hilighting;
        /// <summary>
        /// A Windows Forms timer, so RefreshHilight runs on the UI thread. The timer only starts
        /// after a text change.
        /// </summary>
        private Timer refreshTimer = new Timer();

        public SyntaxHighlighter()
        {
            refreshTimer.Interval = 1000;
            refreshTimer.Tick += new EventHandler(refreshTimer_Tick);
        }

        public bool AutoHilight
        {
            get { return autoHilight; }
            set { autoHilight = value; }
        }

        public bool CaseSensitive
        {
            get { return caseSensitive; }
            set { caseSensitive = value; }
        }

        public string ClosedCommentStartMark
        {
            get { return closedCommentStartMark; }
            set { closedCommentStartMark = value; }
        }

        public string ClosedCommentEndMark
        {
            get { return closedCommentEndMark; }
            set { closedCommentEndMark = value; }
        }

        public string EndOfLineCommentMark
        {
            get { return endOfLineCommentMark; }
            set { endOfLineCommentMark = value; }
        }

        public Color CommentColor
        {
            get { return commentColor; }
            set { commentColor = value; }
        }

        public Color KeywordColor
        {
            get { return keywordColor; }
            set { keywordColor = value; }
        }

        public Color QuotedColor
        {
            get { return quotedColor; }
            set { quotedColor = value; }
        }

        public bool ExpandTab
        {
            get { return expandTab; }
            set { expandTab = value; }
        }

        /// <summary>
        /// When false, quoted text ends at the end of its line.
        /// </summary>
        public bool MultiLineQuotes
        {
            get { return multiLineQuotes; }
            set { multiLineQuotes = value; }
        }

        /// <summary>
        /// Each character here opens quoted text that the same character closes.
        /// </summary>
        public string QuoteChars
        {
            get { return quoteChars; }
            set { quoteChars = value; }
        }

        /// <summary>
        /// Milliseconds after the last change before AutoHilight colours the text again.
        /// </summary>
        public int RefreshDelay
        {
            // Windows Forms Timer rejects an interval below 1.
            get { return refreshTimer.Interval; }
            set { refreshTimer.Interval = value; }
        }

        public int TabSize
        {
            get { return tabSize; }
            set { tabSize = value; }
        }

        /// <summary>
        /// Colours the whole text again, keeping the caret and selection where they are.
        /// </summary>
        public void RefreshHilight()
        {
            // Stopping the timer here keeps a pending tick from colouring again right after a
            // manual refresh.
            refreshTimer.Stop();
            hilighting = true;
            // Colour moves the selection for every span, so the user's selection is saved here and
            // restored at the end.
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            string text = Text;
            // Resetting everything to ForeColor first clears old colours from text that no longer
            // matches, such as a keyword that was edited.
            SelectAll();
            SelectionColor = ForeColor;

            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int i = 0;
            while (i < text.Length)
            {
                int end;
                // The order of these tests matters. A comment mark is tested before quotes, so in
                // // say "hi" the whole rest of the line is comment colour and the quotes are
                // never seen.
                if (At(text, i, endOfLineCommentMark, comparison))
                {
                    // The comment stops before the newline. On the last line, with no newline
                    // left, it runs to the end of the text.
                    end = text.IndexOf('\n', i);
                    Colour(i, (end < 0 ? text.Length : end) - i, commentColor);
                }
                else if (At(text, i, closedCommentStartMark, comparison))
                {
                    end = text.IndexOf(closedCommentEndMark, i + closedCommentStartMark.Length, comparison);
                    end = end < 0 ? text.Length : end + closedCommentEndMark.Length;
                    Colour(i, end - i, commentColor);
                }
                else if (quoteChars.IndexOf(text[i]) >= 0)
                {
                    end = QuoteEnd(text, i);
                    Colour(i, end - i, quotedColor);
                }
                else if (char.IsLetter(text[i]) || text[i] == '_')
                {
                    // A word is a letter or underscore followed by letters, digits or underscores.
                    // So "interface1" is taken whole and isn't a keyword, and in "2x" the digit is
                    // skipped as a single character.
                    end = i;
                    while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
                        end++;
                    string word = text.Substring(i, end - i);
                    if (Array.Exists(Keywords, delegate(string keyword) { return string.Equals(keyword, word, comparison); }))
                        Colour(i, end - i, keywordColor);
                }
                else
                    end = i + 1;
                // Makes sure the scan moves on by at least one character on every pass.
                i = Math.Max(end, i + 1);
            }

            Select(selectionStart, selectionLength);
            hilighting = false;
        }

        private static bool At(string text, int index, string mark, StringComparison comparison)
        {
            // A null or empty mark never matches, so clearing a mark turns that kind of comment
            // off. Near the end of the text a mark longer than what remains compares unequal.
            return !string.IsNullOrEmpty(mark) && string.Compare(text, index, mark, 0, mark.Length, comparison) == 0;
        }

        /// <summary>
        /// The index just past the closing quote; a backslash escapes the next character.
        /// </summary>
        private int QuoteEnd(string text, int start)
        {
            int i = start + 1;
            // Example: for "a\"b" starting at 0, i goes 1, 2, then jumps to 4 over the escaped
            // quote, then 5 stops on the closing quote. The result is 6.
            while (i < text.Length && text[i] != text[start])
            {
                // Without MultiLineQuotes, an unclosed quote stops at the newline, and the newline
                // itself is not coloured.
                if (text[i] == '\n' && !multiLineQuotes)
                    return i;
                i += text[i] == '\\' ? 2 : 1;
            }
            // A backslash at the very end can push i past the text, and an unclosed quote ends at
            // the text length, so the result is clamped.
            return Math.Min(i + 1, text.Length);
        }

        private void Colour(int start, int length, Color color)
        {
            // Colouring works through the selection. This is why RefreshHilight saves and restores
            // the selection.
            Select(start, length);
            SelectionColor = color;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoHilight && !hilighting)
            {
                // Stop then Start restarts the countdown. While the user keeps typing, colouring
                // waits until RefreshDelay after the last change.
                refreshTimer.Stop();
                refreshTimer.Start();
            }
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshHilight();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData must equal Keys.Tab exactly, so Shift+Tab and Ctrl+Tab go through to the
            // base class unchanged.
            if (expandTab && e.KeyData == Keys.Tab)
            {
                // Replaces any selected text with TabSize spaces. SuppressKeyPress keeps the tab
                // character itself from also being inserted.
                SelectedText = new string(' ', tabSize);
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                refreshTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
