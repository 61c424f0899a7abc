/*
 * Tests plugin loading from the Plugins and Brushes folders. It checks that the example Text Map
 * plugin appears in every export and import list, that its export and import round-trip a map,
 * that a broken assembly and a failing brush are each reported while the rest still load, and the
 * View menu after a reload. The constructor refreshes plugins so each test starts from lists
 * rebuilt from the folders as they are.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PernEdit;
using PernEdit.Plugin;
using PernEdit.WorldEntities;
using PernEditor.Editors;
using Xunit;

namespace PernEditor.Tests
{
    public class PluginTests
    {
        public PluginTests()
        {
            App.Start();
            PluginManager.RefreshPlugins();
        }

        [Fact]
        public void TheExamplePluginInPluginsLandsInTheExportAndImportLists()
        {
            Assert.Contains(PluginManager.Exporters, p => p.Name == "Text Map");
            Assert.Contains(PluginManager.MapExporters, p => p.Name == "Text Map");
            Assert.Equal("Text Map", PluginManager.DefaultMapExporter.Name);
            Assert.Contains(PluginManager.Importers, p => p.Name == "Text Map");
            Assert.Contains(PluginManager.ExportMenu(Editor.Instance), i => i.Text == "Text Map");
            Assert.Contains(PluginManager.ImportMenu(Editor.Instance), i => i.Text == "Text Map");
        }

        [Fact]
        public void AnExportedMapImportsBackWithItsLayersAndCells()
        {
            TileSet set = App.TileSet("Stone");
            World world = new World("Isle");
            world.AddTileset(set);
            Map map = new Map("Town");
            map.AddLayer(new Layer("Ground", 3, 2, 16, 16));
            map.AddLayer(new Layer("Trees", 1, 1, 8, 8));
            map.Layers[0][2, 1] = new Tile(set, 6);
            string file = Path.GetTempFileName();

            // Write and Read are looked up on the plugin's runtime type and invoked with a null
            // target, as static methods.
            PluginManager.DefaultMapExporter.GetType().GetMethod("Write").Invoke(null, new object[] { map, file });
            MethodInfo read = PluginManager.Importers.First(p => p.Name == "Text Map").GetType().GetMethod("Read");
            Map back = (Map)read.Invoke(null, new object[] { file, world });
            // A world without the Stone set cannot resolve the tile, so that cell is expected to
            // read back empty.
            Map elsewhere = (Map)read.Invoke(null, new object[] { file, new World("Empty") });

            Assert.Equal("Town", back.Name);
            Assert.Equal(new[] { "Ground 3 2 16 16", "Trees 1 1 8 8" }, back.Layers.Select(l => string.Join(" ", l.Name, l.Width, l.Height, l.TileWidth, l.TileHeight)));
            Assert.Same(set, back.Layers[0][2, 1].TileSet);
            Assert.Equal(6, back.Layers[0][2, 1].Index);
            Assert.Null(back.Layers[0][0, 0]);
            Assert.Null(elsewhere.Layers[0][2, 1]);
        }

        [Fact]
        public void ABrokenPluginOrBrushIsReportedAndTheOthersStillLoad()
        {
            string dll = Editor.GetPathFromRelative(@"Plugins\Broken.dll");
            string name = "Broken_" + System.Guid.NewGuid().ToString("N");
            string folder = Editor.GetPathFromRelative(@"Brushes\" + name);
            // Text that is not an assembly, so loading this file fails.
            File.WriteAllText(dll, "not an assembly");
            Directory.CreateDirectory(folder);
            string source = string.Format(File.ReadAllText(Editor.GetPathFromRelative(@"Brushes\Base\Base.cst")), name, System.Guid.NewGuid());
            // Inserts a throwing constructor before the Type member. The brush still compiles, but
            // making an instance fails.
            File.WriteAllText(Path.Combine(folder, name + ".cs"), source.Replace("public PluginType Type", "public " + name + "() { throw new InvalidOperationException(); }\n        public PluginType Type"));
            int reported = 0;
            bool othersLoaded;
            // Load errors appear as modal boxes that would block RefreshPlugins. The WinForms
            // timer still ticks inside the modal loop, closes each modal form and counts it.
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    reported++;
                    box.Close();
                }
            };
            closer.Start();
            try
            {
                PluginManager.RefreshPlugins();
                othersLoaded = PluginManager.Importers.Any(p => p.Name == "Text Map") && PluginManager.BrushStampers.Any(s => s.Name == "Default");
            }
            finally
            {
                closer.Dispose();
                File.Delete(dll);
                Directory.Delete(folder, true);
                // Reloads after the broken files are removed, so later tests see the normal plugin
                // set.
                PluginManager.RefreshPlugins();
            }

            // One report for the bad assembly and one for the brush.
            Assert.Equal(2, reported);
            Assert.True(othersLoaded);
        }

        [Fact]
        public void TheViewMenuStillShowsPluginWindowsAfterTheBrushesAreReloaded()
        {
            frmWorldExplorer explorer = App.DockPanel.Contents.OfType<frmWorldExplorer>().First();
            explorer.Hide();
            ToolStripMenuItem view = (ToolStripMenuItem)App.Main.MainMenuStrip.Items[1];

            // After the constructor's reload, the menu entry must still bring the hidden explorer
            // back.
            view.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "World Explorer").PerformClick();

            Assert.False(explorer.IsHidden);
        }
    }
}
