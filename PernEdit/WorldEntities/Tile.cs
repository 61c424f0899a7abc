namespace PernEdit.WorldEntities
{
    /// <summary>
    /// One filled cell of a layer: tile number Index of a tile set, counted row by row.
    /// </summary>
    public class Tile
    {
        private TileSet tileSet;
        private int index;

        public Tile(TileSet tileSet, int index)
        {
            this.tileSet = tileSet;
            this.index = index;
        }

        public TileSet TileSet
        {
            get { return tileSet; }
        }

        public int Index
        {
            get { return index; }
        }
    }
}
