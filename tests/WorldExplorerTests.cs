/*
 * Tests the World Explorer tree. It checks that the tree rebuilds for a new world, that each node
 * kind has its own context menu, and that new maps and tile sets get nodes. It also covers the
 * menu actions, renaming by label edit and opening editors by double-click. The constructor gives
 * Editor.Instance a fresh world named "Isle" for each test, so the tree starts as the root with
 * Maps and Tile Sets. Menus are read from the ContextMenu of the tree's parent.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PernEdit;
using PernEdit.WorldEntities;
using PernEditor.Creators;
using PernEditor.Editors;
using Xunit;

namespace PernEditor.Tests
{
    public class WorldExplorerTests
    {
        private readonly World world;

        public WorldExplorerTests()
        {
            App.Start();
            world = new World("Isle");
            Editor.Instance.World = world;
        }

        private string[] MenuOf(string node)
        {
            // A right press just inside the node's top-left corner is expected to pick that node
            // and fill the menu for it.
            System.Drawing.Rectangle bounds = App.Node(node).Bounds;
            App.Mouse(App.Tree, "Down", MouseButtons.Right, bounds.X + 2, bounds.Y + 2);
            return App.Tree.Parent.ContextMenu.MenuItems.Cast<MenuItem>().Select(i => i.Text).ToArray();
        }

        private void Click(string node, string item)
        {
            // Selects the node directly, then clicks the menu item with that text.
            App.Tree.SelectedNode = App.Node(node);
            App.Tree.Parent.ContextMenu.MenuItems.Cast<MenuItem>().First(i => i.Text == item).PerformClick();
        }

        [Fact]
        public void NewWorldRebuildsTheTree()
        {
            Editor.Instance.World = new World("Archipelago");

            Assert.Equal("Archipelago", App.Tree.Nodes[0].Text);
            Assert.Equal(new[] { "Maps", "Tile Sets" }, App.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void EachNodeShowsItsOwnMenu()
        {
            world.AddMap(new Map("Town"));
            world.AddTileset(App.TileSet("Stone"));

            Assert.Equal(new[] { "New Map", "Export" }, MenuOf("Maps"));
            Assert.Equal(new[] { "New Layer", "Export", "Delete" }, MenuOf("Town"));
            Assert.Equal(new[] { "New Tileset", "Export" }, MenuOf("Tile Sets"));
            Assert.Equal(new[] { "Export", "Delete", "Reload", "Edit Tileset" }, MenuOf("Stone"));
            Assert.Equal(new[] { "New Map", "New Tileset", "Export" }, MenuOf("Isle"));
        }

        [Fact]
        public void NewMapsAndTileSetsAppearInTheTree()
        {
            world.AddMap(new Map("Town"));
            world.AddTileset(App.TileSet("Stone"));

            Assert.Equal("Maps", App.Node("Town").Parent.Text);
            Assert.Equal("Tile Sets", App.Node("Stone").Parent.Text);
        }

        [Fact]
        public void AMenuItemThatRebuildsTheTreeBeforeTheRightButtonIsReleasedKeepsTheEditorRunning()
        {
            Rectangle maps = App.Node("Maps").Bounds;
            // A left click on Maps selects it before the right press on the root. The map is added
            // while the right button is still held, which rebuilds the tree. The release then has
            // to cope with nodes that no longer exist.
            App.Mouse(App.Tree, "Down", MouseButtons.Left, maps.X + 2, maps.Y + 2);
            App.Mouse(App.Tree, "Up", MouseButtons.Left, maps.X + 2, maps.Y + 2);
            Rectangle root = App.Node("Isle").Bounds;
            App.Mouse(App.Tree, "Down", MouseButtons.Right, root.X + 2, root.Y + 2);

            world.AddMap(new Map("Town"));
            App.Mouse(App.Tree, "Up", MouseButtons.Right, root.X + 2, root.Y + 2);

            Assert.Equal("Maps", App.Node("Town").Parent.Text);
        }

        [Fact]
        public void NewLayersAreSizedLikeTheActiveMapsLayers()
        {
            CreateWorld creator = new CreateWorld();
            // With no active map, a new layer takes the defaults: 32 by 32 with 16-pixel tiles.
            World.ActiveMap = null;
            Layer plain = creator.CreateNewLayer();
            Map map = new Map("Town");
            map.AddLayer(new Layer("Ground", 10, 6, 8, 8));
            World.ActiveMap = map;
            Layer like = creator.CreateNewLayer();

            Assert.Equal(new[] { 32, 32, 16, 16 }, new[] { plain.Width, plain.Height, plain.TileWidth, plain.TileHeight });
            Assert.Equal(new[] { 10, 6, 8, 8 }, new[] { like.Width, like.Height, like.TileWidth, like.TileHeight });
        }

        [Fact]
        public void NewLayerAddsATabToTheOpenEditor()
        {
            Map map = new Map("Town");
            map.AddLayer(new Layer("Ground", 4, 4, 16, 16));
            world.AddMap(map);
            // The editor is open before the menu click, so the new tab must come from the layer
            // being added.
            MapEditor editor = new MapEditor(map);

            Click("Town", "New Layer");

            Assert.Equal(2, map.Layers.Count);
            Assert.Equal(2, App.Find<TabControl>(editor, "tabcntLayers").TabPages.Count);
        }

        [Fact]
        public void DeletingAMapClosesItsEditorAndNode()
        {
            Map map = new Map("Town");
            world.AddMap(map);
            MapEditor editor = new MapEditor(map);

            // Deleting through the world, not the tree, must still dispose the editor and drop the
            // node.
            world.DeleteMap(map);

            Assert.True(editor.IsDisposed);
            Assert.Empty(App.Node("Maps").Nodes);
        }

        [Fact]
        public void ReloadReadsTheChangedFile()
        {
            TileSet set = App.TileSet("Stone");
            world.AddTileset(set);
            // Overwrites the set's file with one flat colour, tile 5's. Pixel (0, 0) held tile 0's
            // colour before, so it can only change by reloading.
            using (Bitmap changed = new Bitmap(64, 32))
            {
                using (Graphics g = Graphics.FromImage(changed))
                    g.Clear(App.TileColor(5));
                changed.Save(set.FileName);
            }

            Click("Stone", "Reload");

            Assert.Equal(App.TileColor(5).ToArgb(), set.Image.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void EditTilesetStartsTheConfiguredProgramWithTheFile()
        {
            TileSet stone = App.TileSet("Stone");
            // A name with spaces checks that the path reaches the program as one argument.
            string spaced = Path.Combine(Path.GetTempPath(), "sand tiles " + Guid.NewGuid() + ".png");
            File.Copy(stone.FileName, spaced);
            TileSet[] sets = { stone, new TileSet("Sand", spaced, 16, 16) };
            // The configured program is expected to update the file's write time. Each file is set
            // to an old time before the click, and the loop waits up to about five seconds for it
            // to change.
            Editor.Instance.Config.TileEditApplication = "/usr/bin/touch";
            try
            {
                foreach (TileSet set in sets)
                {
                    world.AddTileset(set);
                    File.SetLastWriteTime(set.FileName, new DateTime(2000, 1, 1));
                    Click(set.Name, "Edit Tileset");
                    for (int i = 0; i < 50 && File.GetLastWriteTime(set.FileName).Year == 2000; i++)
                        Thread.Sleep(100);
                }
            }
            finally
            {
                // Cleared so no later test starts the program.
                Editor.Instance.Config.TileEditApplication = "";
            }

            Assert.All(sets, set => Assert.NotEqual(2000, File.GetLastWriteTime(set.FileName).Year));
        }

        [Fact]
        public void EditingALabelRenamesTheMapAndItsEditor()
        {
            Map map = new Map("Town");
            world.AddMap(map);
            MapEditor editor = new MapEditor(map);
            TreeNode node = App.Node("Town");

            // The label editor's text box is filled while the edit is open. EndEdit(false) commits
            // it rather than cancelling.
            node.BeginEdit();
            App.Tree.Controls.OfType<TextBox>().First().Text = "Harbour";
            node.EndEdit(false);

            Assert.Equal("Harbour", map.Name);
            Assert.Equal("Harbour", editor.TabText);
            Assert.Equal("Harbour", node.Text);
        }

        [Fact]
        public void DoubleClickOpensTheMapEditorOrTheTileSetViewer()
        {
            Map map = new Map("Town");
            map.AddLayer(new Layer("Ground", 4, 4, 16, 16));
            world.AddMap(map);
            world.AddTileset(App.TileSet("Stone"));

            // Calls the protected handler directly with a two-click event for each node.
            App.Call(App.Tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(App.Node("Town"), MouseButtons.Left, 2, 0, 0));
            App.Call(App.Tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(App.Node("Stone"), MouseButtons.Left, 2, 0, 0));

            Assert.Same(map, World.ActiveMap);
            Assert.Contains(App.DockPanel.Contents, c => c is MapEditor && c.DockHandler.TabText == "Town");
            Assert.Contains(App.DockPanel.Contents, c => c is frmDefaultTileSetViewer && c.DockHandler.TabText == "Stone");
        }
    }
}
