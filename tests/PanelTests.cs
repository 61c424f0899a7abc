/*
 * Tests that the configuration survives a save and reload, that the startup help writes its
 * checkbox back, and that the property panels follow World's active brush and map.
 */
using System.Linq;
using System.Windows.Forms;
using PernEdit;
using PernEdit.CustomControl;
using PernEdit.WorldEntities;
using PernEditor.Help;
using Xunit;

namespace PernEditor.Tests
{
    public class PanelTests
    {
        public PanelTests()
        {
            App.Start();
        }

        private static object Shown(Control panel)
        {
            return ((PropertyGrid)panel.Controls[0]).SelectedObject;
        }

        [Fact]
        public void TheConfigurationSurvivesASaveAndALoad()
        {
            // Expected to be the same file SaveConfig writes.
            string file = Editor.GetPathFromRelative("Config.xml");
            Editor.Instance.Config.TileEditApplication = "/usr/bin/gimp";
            Editor.Instance.SaveConfig();
            // Cleared in memory, so the loaded value can only come from the file.
            Editor.Instance.Config.TileEditApplication = "";

            Assert.Equal("/usr/bin/gimp", Configuration.Load(file).TileEditApplication);
            // Loading a file that doesn't exist is expected to give defaults, with startup help
            // on.
            Assert.True(Configuration.Load(file + ".missing").ShowHelpOnStartup);
        }

        [Fact]
        public void ClosingTheHelpWritesItsCheckbox()
        {
            Editor.Instance.Config.ShowHelpOnStartup = true;
            HelpOnStartup help = new HelpOnStartup(Editor.Instance);
            help.Show();
            App.Find<CheckBox>(help, "cbShowHelpOnStartup").Checked = false;

            help.Close();

            Assert.False(Editor.Instance.Config.ShowHelpOnStartup);
        }

        [Fact]
        public void EachPanelFollowsTheEventItRestsOn()
        {
            AttributeEditor brushPanel = new AttributeEditor();
            TileSetAttributes tileSetPanel = new TileSetAttributes();
            ItemAttributes mapPanel = new ItemAttributes();
            TileSet set = App.TileSet("Stone");
            TileBrush brush = App.Brush(set, -1, 3);
            Map map = new Map("Town");

            // The panels are built before these are set, so they only see the change through
            // events. The tile set panel is expected to get the set through the brush's one filled
            // cell.
            World.ActiveBrush = brush;
            World.ActiveMap = map;

            Assert.Same(brush, Shown(brushPanel));
            Assert.Same(set, Shown(tileSetPanel));
            Assert.Same(map, Shown(mapPanel));
        }
    }
}
