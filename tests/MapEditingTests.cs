/*
 * Tests map editing through SelectorBox: stamping brushes by mouse, choosing layers by tab,
 * building a brush by dragging over a tile set, toggling layers with number keys, picking a
 * stamper from the context menu, growing the scratch pad, scrolling with the wheel, copying a
 * selection and drawing a layer. Each test gets a new tile set and a map with two 8 by 8 layers,
 * Ground and Trees, shown in a MapEditor docked in the shared panel. Mouse input goes straight to
 * the protected handlers through App.Mouse.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PernEdit;
using PernEdit.Plugin;
using PernEdit.WorldEntities;
using PernEditor.Editors;
using Xunit;

namespace PernEditor.Tests
{
    public class MapEditingTests
    {
        private readonly TileSet set = App.TileSet("Stone");
        private readonly Map map = new Map("Town");
        private readonly MapEditor editor;
        private readonly SelectorBox box;

        public MapEditingTests()
        {
            App.Start();
            // Fixes the stamper, since other tests change or clear DefaultBrushStamper.
            World.DefaultBrushStamper = PluginManager.BrushStampers.First(s => s.Name == "Default");
            map.AddLayer(new Layer("Ground", 8, 8, 16, 16));
            map.AddLayer(new Layer("Trees", 8, 8, 16, 16));
            editor = new MapEditor(map);
            editor.Show(App.DockPanel);
            box = App.Find<SelectorBox>(editor, "selectorBox");
        }

        [Fact]
        public void AClickStampsTheActiveBrushOnTheActiveLayer()
        {
            World.ActiveBrush = App.Brush(set, 3, 4);

            // The designer scrolls the view 23 pixels up, so (40, 10) is tile (2, 2).
            App.Mouse(box, "Down", MouseButtons.Left, 40, 10);

            // Trees, added last, is expected to be active without any tab being chosen.
            Layer active = map.ActiveLayer;
            Assert.Same(map.Layers[1], active);
            // The brush's first tile lands on the clicked cell and the second one to its right.
            Assert.Equal(3, active[2, 2].Index);
            Assert.Equal(4, active[3, 2].Index);
            Assert.Null(map.Layers[0][2, 2]);
        }

        [Fact]
        public void ChoosingATabMakesItsLayerActive()
        {
            // Tab 0 belongs to the Ground layer.
            App.Find<TabControl>(editor, "tabcntLayers").SelectedIndex = 0;
            World.ActiveBrush = App.Brush(set, 6);

            App.Mouse(box, "Down", MouseButtons.Left, 0, 0);

            Assert.Same(map.Layers[0], map.ActiveLayer);
            // With the view scrolled 23 pixels, y = 0 maps to row 23 / 16 = 1, so the tile lands
            // at (0, 1).
            Assert.Equal(6, map.Layers[0][0, 1].Index);
        }

        [Fact]
        public void DraggingOverTheTileSetMakesTheActiveBrushAndTheBrushViewerShowsIt()
        {
            frmBrushViewer viewer = new frmBrushViewer();
            // The viewer's first control is expected to be its SelectorBox.
            SelectorBox tiles = (SelectorBox)new frmDefaultTileSetViewer(set).Controls[0];

            // Dragging from (20, 5) to (40, 20) with 16-pixel tiles spans columns 1 and 2 and rows
            // 0 and 1. In the four-wide set that gives tiles 1 and 2 above 5 and 6.
            App.Mouse(tiles, "Down", MouseButtons.Left, 20, 5);
            App.Mouse(tiles, "Move", MouseButtons.Left, 40, 20);
            App.Mouse(tiles, "Up", MouseButtons.Left, 40, 20);

            Layer brush = World.ActiveBrush.BrushLayer;
            Assert.Equal(new[] { 1, 2, 5, 6 }, new[] { brush[0, 0].Index, brush[1, 0].Index, brush[0, 1].Index, brush[1, 1].Index });
            // The viewer is built before the drag so it is listening for the brush change. A 2 by
            // 2 brush of 16-pixel tiles gives a 32 by 32 image.
            Assert.Equal(new Size(32, 32), App.Find<PictureBox>(viewer, "pbActiveBrush").Image.Size);
        }

        [Fact]
        public void NumberKeysToggleLayersWhileTheViewHasFocus()
        {
            // A Win32 key-down message (0x100) for the 2 key, sent twice: the first hides the
            // second layer and the second shows it again.
            Message key = Message.Create(box.Handle, 0x100, (IntPtr)Keys.D2, IntPtr.Zero);

            App.Call(box, "ProcessKeyMessage", key);
            bool hidden = !map.Layers[1].Visible;
            App.Call(box, "ProcessKeyMessage", key);

            Assert.True(hidden);
            Assert.True(map.Layers[1].Visible);
            Assert.True(map.Layers[0].Visible);
        }

        [Fact]
        public void ARightClickListsTheStampersAndThePickedOneStamps()
        {
            // A right press is expected to fill the context menu with one item per loaded stamper,
            // in order.
            App.Mouse(box, "Down", MouseButtons.Right, 5, 5);
            ToolStripItem[] items = box.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
            items.Last().PerformClick();

            Assert.Equal(PluginManager.BrushStampers.Select(s => s.Name), items.Select(i => i.Text));
            Assert.Same(PluginManager.BrushStampers.Last(), World.DefaultBrushStamper);
        }

        [Fact]
        public void TheScratchPadTakesTheBrushAndGrowsWhenStampedPastItsEdge()
        {
            // The tiles are 16 by 8, not square.
            TileSet tall = App.TileSet("Tall", 8);
            TileBrush brush = App.Brush(tall, 1, 2);
            World.ActiveBrush = brush;
            frmScratchPad pad = new frmScratchPad();
            pad.CurrentBrush = brush;
            SelectorBox padBox = App.Find<SelectorBox>(pad, "sbTileSelector");

            // With no scroll, (65, 25) is tile (4, 3). The two-wide brush also covers (5, 3), past
            // the pad's edge, so the pad is expected to grow to 6 by 4.
            App.Mouse(padBox, "Down", MouseButtons.Left, 4 * 16 + 1, 3 * 8 + 1);

            Layer layer = padBox.Layer;
            Assert.Equal(8, layer.TileHeight);
            Assert.Equal(new[] { 6, 4 }, new[] { layer.Width, layer.Height });
            Assert.Equal(2, layer[5, 3].Index);
        }

        [Fact]
        public void TheWheelScrollsTheView()
        {
            Point before = box.Scroll;
            // A negative delta is one notch toward the user, which is expected to lower Scroll.Y.
            App.Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));

            Assert.True(box.Scroll.Y < before.Y);
        }

        [Fact]
        public void ASelectionOfALayerCopiesItsCellsClippedToTheLayer()
        {
            Layer layer = new Layer("Ground", 4, 4, 16, 16);
            layer[3, 3] = new Tile(set, 7);
            SelectorBox selector = new SelectorBox();
            selector.Layer = layer;
            int made = 0;
            selector.SelectionMade += delegate { made++; };

            // The drag runs from tile (2, 2) to (6, 6) on a 4 by 4 layer. Clipping leaves (2, 2)
            // to (3, 3): a 2 by 2 brush whose cell (1, 1) is the layer's (3, 3).
            App.Mouse(selector, "Down", MouseButtons.Left, 2 * 16, 2 * 16);
            App.Mouse(selector, "Move", MouseButtons.Left, 6 * 16, 6 * 16);
            App.Mouse(selector, "Up", MouseButtons.Left, 6 * 16, 6 * 16);

            // The event fires once, on release.
            Assert.Equal(1, made);
            Assert.Equal(new[] { 2, 2 }, new[] { selector.Brush.BrushLayer.Width, selector.Brush.BrushLayer.Height });
            Assert.Equal(7, selector.Brush.BrushLayer[1, 1].Index);
            Assert.Null(selector.Brush.BrushLayer[0, 0]);
        }

        [Fact]
        public void WithoutADefaultStamperTheFirstOfStampersStampsTheBoxsOwnBrush()
        {
            Layer layer = new Layer("Ground", 4, 4, 16, 16);
            SelectorBox selector = new SelectorBox();
            selector.AllowBrushStamping = true;
            selector.Layer = layer;
            selector.Brush = App.Brush(set, 5);
            selector.Stampers = PluginManager.BrushStampers;
            // Cleared after Stampers is set, so the box must fall back on the first entry of its
            // own list.
            World.DefaultBrushStamper = null;

            // x = 16 is column 1 of row 0.
            App.Mouse(selector, "Down", MouseButtons.Left, 16, 0);

            Assert.Equal(5, layer[1, 0].Index);
        }

        [Fact]
        public void ALayerDrawsItsTilesAndKeepsThemWhenResized()
        {
            Layer layer = new Layer("Ground", 2, 2, 16, 16);
            layer[1, 1] = new Tile(set, 6);
            // Shrinking to one row drops the tile at (1, 1), and it stays empty after growing
            // back. The transparent pixel at (24, 24) checks this.
            layer.Resize(3, 1);
            layer.Resize(3, 3);
            layer[2, 0] = new Tile(set, 2);

            using (Bitmap bitmap = layer.GetBitmap())
            {
                Assert.Equal(new Size(48, 48), bitmap.Size);
                // (40, 8) lies in column 2, row 0, where tile 2 was placed.
                Assert.Equal(App.TileColor(2).ToArgb(), bitmap.GetPixel(40, 8).ToArgb());
                Assert.Equal(0, bitmap.GetPixel(24, 24).A);
            }
        }
    }
}
