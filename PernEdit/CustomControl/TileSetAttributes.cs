using PernEdit.WorldEntities;

namespace PernEdit.CustomControl
{
    /// <summary>
    /// Shows and edits the tile set that the active brush was taken from.
    /// </summary>
    public class TileSetAttributes : AttributePanel
    {
        public TileSetAttributes()
        {
            World_BrushChanged();
            World.BrushChanged += new UpdateMap(World_BrushChanged);
        }

        protected override void Dispose(bool disposing)
        {
            World.BrushChanged -= new UpdateMap(World_BrushChanged);
            base.Dispose(disposing);
        }

        private void World_BrushChanged()
        {
            ShowItem(BrushTileSet(World.ActiveBrush));
        }

        /// <summary>
        /// The tile set of the brush's first filled cell, or null.
        /// </summary>
        private static TileSet BrushTileSet(TileBrush brush)
        {
            if (brush == null)
                return null;
            Layer layer = brush.BrushLayer;
            for (int y = 0; y < layer.Height; y++)
                for (int x = 0; x < layer.Width; x++)
                    if (layer[x, y] != null)
                        return layer[x, y].TileSet;
            return null;
        }
    }
}
