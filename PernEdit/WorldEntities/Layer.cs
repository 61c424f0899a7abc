/*
 * Holds a grid of tiles indexed [x, y], with its size read from the array itself. It raises
 * PropertyChanged for the name, visibility and size, so watching views repaint. Setting a cell
 * through the indexer raises no event. GetBitmap draws the grid by copying each tile's rectangle
 * out of its tile set's image.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace PernEdit.WorldEntities
{
    /// <summary>
    /// A grid of cells, each empty (null) or a tile of a tile set. Width and Height count tiles;
    /// TileWidth and TileHeight are pixels.
    /// </summary>
    public class Layer : INotifyPropertyChanged
    {
        private string name;
        private bool visible = true;
        private int tileWidth;
        private int tileHeight;
        private Tile[,] tiles;

        public event PropertyChangedEventHandler PropertyChanged;

        public Layer(string name, int width, int height, int tileWidth, int tileHeight)
        {
            this.name = name;
            this.tileWidth = tileWidth;
            this.tileHeight = tileHeight;
            // Width and Height are read back from this array, so Resize only has to replace it.
            tiles = new Tile[width, height];
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                OnPropertyChanged("Visible");
            }
        }

        public int Width
        {
            get { return tiles.GetLength(0); }
        }

        public int Height
        {
            get { return tiles.GetLength(1); }
        }

        public int TileWidth
        {
            get { return tileWidth; }
        }

        public int TileHeight
        {
            get { return tileHeight; }
        }

        public Tile this[int x, int y]
        {
            // A coordinate outside the grid throws IndexOutOfRangeException.
            get { return tiles[x, y]; }
            set { tiles[x, y] = value; }
        }

        /// <summary>
        /// Changes the size in tiles, keeping the cells that still fit.
        /// </summary>
        public void Resize(int width, int height)
        {
            Tile[,] resized = new Tile[width, height];
            // Only the overlap is copied. For example, going from 10×8 to 6×12 keeps columns 0–5
            // and rows 0–7, and rows 8–11 start empty.
            for (int x = 0; x < Math.Min(width, Width); x++)
                for (int y = 0; y < Math.Min(height, Height); y++)
                    resized[x, y] = tiles[x, y];
            tiles = resized;
            // The size has no property of its own, so "Size" here signals that Width and Height
            // both changed.
            OnPropertyChanged("Size");
        }

        /// <summary>
        /// Draws the layer's tiles from their tile sets; empty cells stay transparent.
        /// </summary>
        public Bitmap GetBitmap()
        {
            // Bitmap rejects a zero width or height, so an empty layer still gives a 1×1 image.
            Bitmap bitmap = new Bitmap(Math.Max(1, Width * tileWidth), Math.Max(1, Height * tileHeight));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                for (int x = 0; x < Width; x++)
                    for (int y = 0; y < Height; y++)
                    {
                        Tile tile = tiles[x, y];
                        // The tile's rectangle in its set is drawn into this layer's cell size,
                        // measured in pixels.
                        if (tile != null)
                            g.DrawImage(tile.TileSet.Image, new Rectangle(x * tileWidth, y * tileHeight, tileWidth, tileHeight), tile.TileSet.GetTileBounds(tile.Index), GraphicsUnit.Pixel);
                    }
            }
            // The caller owns the bitmap and disposes it, as SelectorBox does with using.
            return bitmap;
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString()
        {
            // Lists and grids that show layers display the name.
            return Name;
        }
    }
}
