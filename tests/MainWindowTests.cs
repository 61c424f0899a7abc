/*
 * Checks the main window's starting layout and that the View and Help menu entries open their
 * windows. All tests work on the shared form from App.Main, so windows opened or closed in one
 * test stay that way for the next.
 */
using System.Linq;
using System.Windows.Forms;
using PernEdit;
using PernEditor.Editors;
using PernEditor.Help;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace PernEditor.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithTheWorldExplorerDockedLeftAndTheMenus()
        {
            MenuStrip menu = App.Main.MainMenuStrip;

            // Menu texts keep their & mnemonic markers.
            Assert.Equal(new[] { "&File", "&View", "&Tools", "&Help" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(DockState.DockLeft, App.DockPanel.Contents.OfType<frmWorldExplorer>().Single().DockState);
            TreeNode root = App.Tree.Nodes[0];
            Assert.Equal(Editor.Instance.World.Name, root.Text);
            Assert.Equal(new[] { "Maps", "Tile Sets" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void TheBrushStampManagerOpenedAloneShowsItsResultsBelowItsSource()
        {
            // Closes every document first, so the manager opened next is the only one and Single()
            // holds.
            foreach (IDockContent document in App.DockPanel.Documents.ToArray())
                document.DockHandler.Close();
            // Items[1] is View, by the menu order checked in the first test.
            ToolStripMenuItem view = (ToolStripMenuItem)App.Main.MainMenuStrip.Items[1];
            view.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Brush Stamp Manager").PerformClick();

            frmStamperManager manager = App.DockPanel.Contents.OfType<frmStamperManager>().Single();
            // The source box must end at or above the top of the results box.
            Assert.True(App.Find<Control>(manager, "m_sourceTB").Bottom <= App.Find<Control>(manager, "m_errorsTB").Top);
        }

        [Fact]
        public void ViewAndHelpEntriesOpenTheirWindows()
        {
            ToolStripMenuItem view = (ToolStripMenuItem)App.Main.MainMenuStrip.Items[1];
            // Clicks every View entry, whatever it is, then checks that each known window type is
            // among the dock contents.
            foreach (ToolStripItem item in view.DropDownItems)
                item.PerformClick();

            var shown = App.DockPanel.Contents.Select(c => c.GetType()).ToList();
            Assert.Contains(typeof(frmBrushViewer), shown);
            Assert.Contains(typeof(frmScratchPad), shown);
            Assert.Contains(typeof(frmStamperManager), shown);
            Assert.Contains(typeof(frmTileSetProperties), shown);
            Assert.Contains(typeof(frmObjectProperties), shown);

            ToolStripMenuItem help = (ToolStripMenuItem)App.Main.MainMenuStrip.Items[3];
            // The first Help entry is expected to open HelpOnStartup as a form owned by the main
            // window. It is closed so it doesn't linger.
            help.DropDownItems[0].PerformClick();
            Form helpWindow = App.Main.OwnedForms.OfType<HelpOnStartup>().Last();
            helpWindow.Close();
        }
    }
}
