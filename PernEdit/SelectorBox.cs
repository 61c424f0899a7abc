/*
 * Draws a tile set image, a map's visible layers or a single layer, offset by Scroll, with an
 * optional grid, brush preview and selection outline. TileAt turns mouse positions into tile
 * coordinates. A left drag grows SelectionBox, and on release MakeBrush turns it into Brush. A
 * plain left click on an editable layer hands the stamping brush to a stamper plugin instead. The
 * box subscribes to PropertyChanged on the map, each of its layers, the layer and the tile set,
 * and repaints on any change. A tile set takes priority over the map and the layer when drawing,
 * and over the layer when making a brush.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PernEdit.Plugin;
using PernEdit.WorldEntities;

namespace PernEdit
{
    /// <summary>
    /// Shows a tile set, a map or a single layer, shifted by Scroll. A drag selects tiles and
    /// turns them into Brush; where stamping is allowed a click puts a brush on Layer instead, and
    /// Shift+drag selects.
    /// </summary>
    public class SelectorBox : Control
    {
        private bool allowBrushStamping;
        private bool allowLayerResizing;
        /// <summary>
        /// Stamping also needs AllowBrushStamping and a Layer; see CanStamp.
        /// </summary>
        private bool editableLayer = true;
        private bool renderBrush;
        private bool showGrid;
        private bool useActiveBrush;
        private TileBrush brush;
        private Bitmap currentBitmap;
        private Layer layer;
        private Map map;
        private TileSet tileSet;
        private Point scroll;
        private Rectangle selectionBox;
        /// <summary>
        /// Used until a Layer or TileSet is assigned. After that, whichever of the two was set last
        /// decides the grid size.
        /// </summary>
        private Size tileSize = new Size(16, 16);
        private List<IBrushStamperPlugin> stampers = new List<IBrushStamperPlugin>();
        /// <summary>
        /// Null except during a left drag that selects.
        /// </summary>
        private Point? dragStart;
        /// <summary>
        /// The tile under the pointer, or null once the pointer has left. The brush preview is
        /// drawn only while it has a value.
        /// </summary>
        private Point? mouseTile;

        public event EventHandler SelectionMade;

        public SelectorBox()
        {
            // Double buffering avoids flicker during the frequent Invalidate calls, and
            // ResizeRedraw repaints the whole control on resize.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public bool AllowBrushStamping
        {
            get { return allowBrushStamping; }
            set { allowBrushStamping = value; }
        }

        public bool AllowLayerResizing
        {
            get { return allowLayerResizing; }
            set { allowLayerResizing = value; }
        }

        public bool EditableLayer
        {
            get { return editableLayer; }
            set { editableLayer = value; }
        }

        public bool RenderBrush
        {
            get { return renderBrush; }
            set { renderBrush = value; }
        }

        public bool ShowGrid
        {
            get { return showGrid; }
            // Unlike RenderBrush or UseActiveBrush, this repaints at once.
            set { showGrid = value; Invalidate(); }
        }

        public bool UseActiveBrush
        {
            get { return useActiveBrush; }
            set { useActiveBrush = value; }
        }

        public TileBrush Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        public Bitmap CurrentBitmap
        {
            get { return currentBitmap; }
            set { currentBitmap = value; }
        }

        public Layer Layer
        {
            get { return layer; }
            set
            {
                // The old item is unsubscribed before the field changes, so its later changes no
                // longer repaint this box.
                Watch(layer, value);
                layer = value;
                if (layer != null)
                    tileSize = new Size(layer.TileWidth, layer.TileHeight);
                Invalidate();
            }
        }

        public Map Map
        {
            get { return map; }
            set
            {
                Watch(map, value);
                map = value;
                // Every layer of the new map is subscribed too, so a change to any single layer
                // repaints the box.
                WatchLayers();
                Invalidate();
            }
        }

        public TileSet TileSet
        {
            get { return tileSet; }
            set
            {
                Watch(tileSet, value);
                tileSet = value;
                if (tileSet != null)
                    tileSize = new Size(tileSet.TileWidth, tileSet.TileHeight);
                Invalidate();
            }
        }

        public Point Scroll
        {
            get { return scroll; }
            set { scroll = value; Invalidate(); }
        }

        /// <summary>
        /// The selection, in tiles.
        /// </summary>
        public Rectangle SelectionBox
        {
            get { return selectionBox; }
            set { selectionBox = value; Invalidate(); }
        }

        /// <summary>
        /// The size of a grid cell in pixels; it follows the layer or tile set shown.
        /// </summary>
        public Size TileSize
        {
            get { return tileSize; }
            set { tileSize = value; Invalidate(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IBrushStamperPlugin> Stampers
        {
            get { return stampers; }
            set { stampers = value; }
        }

        private bool CanStamp
        {
            // Stamping needs a target layer. Showing only a map or a tile set never stamps.
            get { return allowBrushStamping && editableLayer && layer != null; }
        }

        #region Watching the model
        private void Watch(INotifyPropertyChanged oldItem, INotifyPropertyChanged newItem)
        {
            if (oldItem != null)
                oldItem.PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
            if (newItem != null)
                newItem.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
        }

        private void WatchLayers()
        {
            if (map == null)
                return;
            // Removing and then adding the handler leaves exactly one subscription. A layer that
            // was already watched is not subscribed twice, because removing a handler that isn't
            // there does nothing.
            foreach (Layer mapLayer in map.Layers)
                Watch(mapLayer, mapLayer);
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A layer added to the map is watched from now on; any change is redrawn.
            if (sender == map)
                WatchLayers();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // The map, its layers and the tile set outlive the box, so they are no longer watched.
            if (disposing)
            {
                if (map != null)
                    foreach (Layer mapLayer in map.Layers)
                        Watch(mapLayer, null);
                Watch(map, null);
                Watch(layer, null);
                Watch(tileSet, null);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // All later drawing is in content coordinates, and the scroll offset is applied once
            // here.
            g.TranslateTransform(scroll.X, scroll.Y);
            // The drawn content's size in pixels, which the grid is limited to. With nothing
            // shown, it stays empty and only the origin lines are drawn.
            Size area = Size.Empty;
            if (tileSet != null)
            {
                area = tileSet.Image.Size;
                g.DrawImage(tileSet.Image, new Rectangle(Point.Empty, area));
            }
            else if (map != null)
            {
                // Layers are drawn in list order, so later ones cover earlier ones. Hidden layers
                // are skipped and don't widen the area.
                foreach (Layer mapLayer in map.Layers)
                    if (mapLayer.Visible)
                        area = DrawLayer(g, mapLayer, area);
            }
            else if (layer != null)
            {
                area = DrawLayer(g, layer, area);
            }

            if (showGrid)
            {
                // Alpha 96 makes the grid semi-transparent over the tiles.
                using (Pen pen = new Pen(Color.FromArgb(96, Color.Gray)))
                {
                    // Using <= draws the closing line on the far edge. For example, an area 64
                    // wide with 16-pixel tiles gives lines at 0, 16, 32, 48 and 64.
                    for (int x = 0; x <= area.Width; x += tileSize.Width)
                        g.DrawLine(pen, x, 0, x, area.Height);
                    for (int y = 0; y <= area.Height; y += tileSize.Height)
                        g.DrawLine(pen, 0, y, area.Width, y);
                }
            }

            TileBrush shown = StampingBrush;
            if (renderBrush && CanStamp && shown != null && mouseTile.HasValue)
            {
                // The preview's top left sits on the hovered tile, and the image is drawn at its
                // own size. The bitmap is disposed after drawing.
                using (Bitmap bitmap = shown.BrushBitmap)
                    g.DrawImage(bitmap, new Rectangle(ToPixels(new Rectangle(mouseTile.Value, new Size(1, 1))).Location, bitmap.Size));
            }

            if (selectionBox.Width > 0 && selectionBox.Height > 0)
                g.DrawRectangle(Pens.Yellow, ToPixels(selectionBox));
        }

        private Size DrawLayer(Graphics g, Layer drawn, Size area)
        {
            using (Bitmap bitmap = drawn.GetBitmap())
                g.DrawImage(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            // The area grows to the largest layer drawn so far. For example, a 10×5 layer of
            // 16-pixel tiles after an empty area gives 160×80.
            return new Size(Math.Max(area.Width, drawn.Width * drawn.TileWidth), Math.Max(area.Height, drawn.Height * drawn.TileHeight));
        }

        private Rectangle ToPixels(Rectangle tiles)
        {
            // Example: tiles (2, 1, 3, 2) with 16×16 tiles become pixels (32, 16, 48, 32).
            return new Rectangle(tiles.X * tileSize.Width, tiles.Y * tileSize.Height, tiles.Width * tileSize.Width, tiles.Height * tileSize.Height);
        }

        private Point TileAt(Point location)
        {
            // Math.Floor makes points left of or above the content fall on tile -1, not 0. For
            // example, x = -5 after scrolling with 16-pixel tiles gives -0.3125, which floors to
            // -1.
            return new Point((int)Math.Floor((location.X - scroll.X) / (double)tileSize.Width), (int)Math.Floor((location.Y - scroll.Y) / (double)tileSize.Height));
        }
        #endregion

        #region Mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus lets the box receive the wheel and key events that follow.
            Focus();
            Point tile = TileAt(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                // Holding Shift selects even where stamping is allowed.
                if (CanStamp && (ModifierKeys & Keys.Shift) != Keys.Shift)
                {
                    Stamp(tile);
                }
                else
                {
                    dragStart = tile;
                    SelectionBox = new Rectangle(tile, new Size(1, 1));
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A new menu is built on each right press, so it lists the current stampers and
                // checks the current default. Where stamping isn't possible, the menu is removed.
                ContextMenuStrip = CanStamp ? StamperMenu() : null;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            mouseTile = TileAt(e.Location);
            if (dragStart.HasValue)
            {
                Point start = dragStart.Value;
                Point end = mouseTile.Value;
                // The +1 takes in both end tiles. For example, start (5, 2) and end (3, 4) give
                // the rectangle (3, 2, 3, 3).
                SelectionBox = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X) + 1, Math.Max(start.Y, end.Y) + 1);
            }
            else if (renderBrush)
            {
                // Without a drag, repainting moves the brush preview along with the pointer.
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseTile = null;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && dragStart.HasValue)
            {
                // The drag is cleared before MakeBrush, so further moves no longer change the
                // selection.
                dragStart = null;
                MakeBrush();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One standard wheel notch (Delta 120) moves the view 30 pixels. Scrolling up raises
            // Scroll.Y and moves the content down. Scroll has no limit.
            Scroll = new Point(scroll.X, scroll.Y + e.Delta / 4);
        }
        #endregion

        #region Selecting and stamping
        /// <summary>
        /// Makes Brush from the selected tiles of the tile set, or else of the layer, and raises
        /// SelectionMade.
        /// </summary>
        private void MakeBrush()
        {
            // A copy, so clipping doesn't change the selection that is drawn.
            Rectangle selected = selectionBox;
            Layer brushLayer;
            if (tileSet != null)
            {
                // Clips the selection to the tile set's grid. For example, (6, 0, 4, 2) on an
                // 8-column set becomes (6, 0, 2, 2), and the brush is made 2×2.
                selected.Intersect(new Rectangle(0, 0, tileSet.Columns, tileSet.Rows));
                brushLayer = new Layer("Brush", selected.Width, selected.Height, tileSet.TileWidth, tileSet.TileHeight);
            }
            else if (layer != null)
            {
                selected.Intersect(new Rectangle(0, 0, layer.Width, layer.Height));
                brushLayer = new Layer("Brush", selected.Width, selected.Height, layer.TileWidth, layer.TileHeight);
            }
            else
                return;
            // A selection wholly outside the source makes no brush and raises no SelectionMade.
            if (selected.Width < 1 || selected.Height < 1)
                return;

            for (int x = 0; x < selected.Width; x++)
                for (int y = 0; y < selected.Height; y++)
                {
                    int sourceX = selected.X + x;
                    int sourceY = selected.Y + y;
                    // Tile set cells are numbered row by row. For example, column 3, row 2 of an
                    // 8-column set is 2 * 8 + 3 = 19. Layer cells are taken as they are, empty
                    // ones included.
                    brushLayer[x, y] = tileSet != null ? new Tile(tileSet, sourceY * tileSet.Columns + sourceX) : layer[sourceX, sourceY];
                }
            brush = new TileBrush(brushLayer);
            if (SelectionMade != null)
                SelectionMade(this, EventArgs.Empty);
        }

        private TileBrush StampingBrush
        {
            get { return useActiveBrush ? World.ActiveBrush : brush; }
        }

        private void Stamp(Point tile)
        {
            TileBrush stamped = StampingBrush;
            // The world's default stamper comes first, then the first stamper in the list. With no
            // brush or no stamper, a click does nothing.
            IBrushStamperPlugin stamper = World.DefaultBrushStamper;
            if (stamper == null && stampers.Count > 0)
                stamper = stampers[0];
            if (stamped == null || stamper == null)
                return;
            // The layer only grows. For example, a 10×8 layer stamped at (9, 7) with a 3×2 brush
            // becomes 12×9.
            if (allowLayerResizing)
                layer.Resize(Math.Max(layer.Width, tile.X + stamped.BrushLayer.Width), Math.Max(layer.Height, tile.Y + stamped.BrushLayer.Height));
            stamper.Stamp(stamped, layer, tile.X, tile.Y);
            Invalidate();
        }

        /// <summary>
        /// Lists the stampers by name; the one picked stamps from then on.
        /// </summary>
        private ContextMenuStrip StamperMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (IBrushStamperPlugin stamper in stampers)
            {
                // A local for each item, so each click handler sets the stamper of its own item.
                IBrushStamperPlugin picked = stamper;
                ToolStripMenuItem item = new ToolStripMenuItem(stamper.Name);
                item.Checked = stamper == World.DefaultBrushStamper;
                item.Click += delegate { World.DefaultBrushStamper = picked; };
                menu.Items.Add(item);
            }
            return menu;
        }
        #endregion
    }
}
