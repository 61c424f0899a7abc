/*
 * Tests brush stamping and brush source editing. BrushTests covers the default stamper that
 * PluginManager compiles from the Brushes folder, how it stamps, and how the stamper manager
 * saves, compiles and syntax-checks brush source in the shared editor. SyntaxHighlighterTests
 * works on a standalone control: xUnit builds a new instance per test, so each test gets a fresh
 * box with the constructor's colour settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PernEdit;
using PernEdit.CustomControl;
using PernEdit.WorldEntities;
using PernEditor.Editors;
using Xunit;

namespace PernEditor.Tests
{
    public class BrushTests
    {
        /// <summary>
        /// The ID the default stamper is expected to carry after plugins are refreshed.
        /// </summary>
        private static readonly Guid DefaultBrush = new Guid("B3CAFE11-66E6-4c3b-B4B9-5F31E3E21A17");

        public BrushTests()
        {
            App.Start();
        }

        /// <summary>
        /// Docks a new manager in the shared panel and picks a brush by its dropdown text. That
        /// choice is expected to load the brush's source.
        /// </summary>
        private static frmStamperManager Manager(string brush)
        {
            frmStamperManager manager = new frmStamperManager();
            manager.Show(App.DockPanel);
            App.Find<ComboBox>(manager, "m_brushesDD").SelectedItem = brush;
            return manager;
        }

        [Fact]
        public void TheDefaultBrushIsCompiledLoadedAndMadeDefault()
        {
            // Cleared first, so the assertion shows RefreshPlugins sets it again rather than
            // keeping a value from an earlier test.
            World.DefaultBrushStamper = null;

            PluginManager.RefreshPlugins();

            Assert.Equal(DefaultBrush, World.DefaultBrushStamper.ID);
            Assert.Contains(World.DefaultBrushStamper, PluginManager.BrushStampers);
        }

        [Fact]
        public void TheDefaultBrushCopiesFilledCellsThatFitTheLayer()
        {
            TileSet set = App.TileSet("Stone");
            Layer layer = new Layer("Ground", 2, 1, 16, 16);
            layer[1, 0] = new Tile(set, 7);

            // The brush cells 1, 5, empty, 4 are stamped from x = -1. Tile 1 falls off the left
            // edge. Tile 5 lands at 0. The empty cell leaves the 7 at 1 alone. Tile 4 at 2 falls
            // past the two-wide layer. The result is {5, 7}.
            PluginManager.BrushStampers.First(s => s.ID == DefaultBrush).Stamp(App.Brush(set, 1, 5, -1, 4), layer, -1, 0);

            Assert.Equal(new[] { 5, 7 }, new[] { layer[0, 0].Index, layer[1, 0].Index });
        }

        [Fact]
        public void ABrushMadeFromTheTemplateIsSavedCompiledAndLoaded()
        {
            // A unique name keeps this folder apart from every other brush folder.
            string name = "Test_" + Guid.NewGuid().ToString("N");
            string folder = Editor.GetPathFromRelative(@"Brushes\" + name);
            Directory.CreateDirectory(folder);
            // The template is a format string, filled with the new name and a fresh GUID as its
            // first two arguments.
            File.WriteAllText(Path.Combine(folder, name + ".cs"), string.Format(File.ReadAllText(Editor.GetPathFromRelative(@"Brushes\Base\Base.cst")), name, Guid.NewGuid()));
            try
            {
                frmStamperManager manager = Manager(name);
                SyntaxHighlighter source = App.Find<SyntaxHighlighter>(manager, "m_sourceTB");
                // Changes the name the source returns. A stamper named "Renamed" can only come
                // from compiling the edited text, not the file on disk.
                source.Text = source.Text.Replace("return \"" + name + "\";", "return \"Renamed\";");

                App.Find<Button>(manager, "m_saveButton").PerformClick();

                Assert.Contains(PluginManager.BrushStampers, s => s.Name == "Renamed");
                Assert.Equal("New Brushes Loaded Successfully!", App.Find<TextBox>(manager, "m_errorsTB").Text);
            }
            finally
            {
                // Deletes the folder and reloads, so later tests don't see the extra stamper.
                Directory.Delete(folder, true);
                PluginManager.RefreshPlugins();
            }
        }

        [Fact]
        public void CheckSyntaxListsErrorsWithTheirLines()
        {
            frmStamperManager manager = Manager("Default");
            TextBox errors = App.Find<TextBox>(manager, "m_errorsTB");
            Button check = App.Find<Button>(manager, "m_syntaxButton");

            // The first check runs on the unchanged default source and gives the success message
            // as a baseline.
            check.PerformClick();
            string clean = errors.Text;
            // The error sits on the third line, which the assertion expects in the report.
            App.Find<SyntaxHighlighter>(manager, "m_sourceTB").Text = "class Broken\n{\n    int x = ;\n}";
            check.PerformClick();

            // Messages are compared verbatim, spelling included.
            Assert.Equal("Compile successfull!", clean);
            Assert.Contains("ERROR (Line 3)", errors.Text);
        }
    }

    public class SyntaxHighlighterTests
    {
        private readonly SyntaxHighlighter box = new SyntaxHighlighter();

        public SyntaxHighlighterTests()
        {
            box.KeywordColor = Color.Blue;
            box.CommentColor = Color.Green;
            box.QuotedColor = Color.Fuchsia;
            box.QuoteChars = "'\"";
            box.CaseSensitive = true;
            // Creates the handle so Select and SelectionColor work without a parent form.
            box.CreateControl();
        }

        private Color At(string text)
        {
            box.Select(box.Text.IndexOf(text), 1);
            return box.SelectionColor;
        }

        /// <summary>
        /// Compares ARGB values, because Color equality also compares names: Color.Blue differs
        /// from an unnamed colour with the same value.
        /// </summary>
        private void Assert(Color expected, string text)
        {
            Xunit.Assert.Equal(expected.ToArgb(), At(text).ToArgb());
        }

        [Fact]
        public void KeywordsCommentsAndQuotedTextAreColoured()
        {
            // "internalCount" begins with the keywords "internal" and "int", so it checks that
            // only whole words are coloured. The escaped quote and the single-quoted char test
            // both quote characters.
            box.Text = "public int internalCount; // note\n/* one\ntwo */ string s = \"a\\\"b\"; char c = 'q';";
            box.RefreshHilight();

            Assert(Color.Blue, "public");
            Assert(Color.Blue, "int ");
            Assert(box.ForeColor, "internalCount");
            Assert(Color.Green, "note");
            Assert(Color.Green, "two");
            Assert(Color.Blue, "string");
            // The b after the escaped quote must still count as inside the string.
            Assert(Color.Fuchsia, "b\"");
            // After the closing quote the colour returns to the default.
            Assert(box.ForeColor, "; char");
            Assert(Color.Fuchsia, "q");
        }

        [Fact]
        public void CaseAndLineEndsFollowTheSettings()
        {
            // The quote is left open across a line break.
            box.Text = "PUBLIC \"open\nclass";
            box.RefreshHilight();
            Color caseSensitive = At("PUBLIC");
            // With single-line quotes the open quote ends at the line break, so "class" is
            // coloured as a keyword. With MultiLineQuotes set, it stays quoted.
            Color singleLine = At("class");
            box.CaseSensitive = false;
            box.MultiLineQuotes = true;
            box.RefreshHilight();

            // Upper-case PUBLIC is not a keyword while the match is case-sensitive.
            Xunit.Assert.Equal(box.ForeColor.ToArgb(), caseSensitive.ToArgb());
            Xunit.Assert.Equal(Color.Blue.ToArgb(), singleLine.ToArgb());
            Assert(Color.Blue, "PUBLIC");
            Assert(Color.Fuchsia, "class");
        }

        [Fact]
        public void TypingIsColouredAgainAfterTheDelay()
        {
            box.AutoHilight = true;
            box.RefreshDelay = 50;
            box.Text = "void";

            // Polls up to 100 times at 20 ms, about two seconds, pumping messages so the refresh
            // timer can tick.
            for (int i = 0; i < 100 && At("void").ToArgb() != Color.Blue.ToArgb(); i++)
            {
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();
            }

            Assert(Color.Blue, "void");
        }

        [Fact]
        public void TabPutsSpacesWhenExpandTabIsSet()
        {
            box.ExpandTab = true;
            box.TabSize = 3;

            // The box starts empty, so a tab with TabSize 3 should leave exactly three spaces.
            App.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Tab));

            Xunit.Assert.Equal("   ", box.Text);
        }
    }
}
