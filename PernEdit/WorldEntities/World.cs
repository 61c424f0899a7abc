using System.Collections.Generic;
using PernEdit.Plugin;

namespace PernEdit.WorldEntities
{
    public delegate void UpdateMap();

    /// <summary>
    /// A world holds the maps and the tile sets they are drawn from. The active map, the active
    /// brush and the stamper that puts brushes down are shared by the whole editor.
    /// </summary>
    public class World
    {
        private static Map activeMap;
        private static TileBrush activeBrush;
        private static IBrushStamperPlugin defaultBrushStamper;

        public static event UpdateMap BrushChanged;
        public static event UpdateMap NewNamedBrush;
        public static event UpdateMap NewMap;
        public static event UpdateMap NewTileSet;
        public static event UpdateMap ActiveMapChanged;

        private string name;
        private List<Map> maps = new List<Map>();
        private List<TileSet> tileSets = new List<TileSet>();

        public World(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<Map> Maps
        {
            get { return maps; }
        }

        public List<TileSet> TileSets
        {
            get { return tileSets; }
        }

        public static Map ActiveMap
        {
            get { return activeMap; }
            set
            {
                if (activeMap == value)
                    return;
                activeMap = value;
                if (ActiveMapChanged != null)
                    ActiveMapChanged();
            }
        }

        public static TileBrush ActiveBrush
        {
            get { return activeBrush; }
            set
            {
                activeBrush = value;
                if (BrushChanged != null)
                    BrushChanged();
            }
        }

        public static IBrushStamperPlugin DefaultBrushStamper
        {
            get { return defaultBrushStamper; }
            set { defaultBrushStamper = value; }
        }

        public void AddMap(Map map)
        {
            maps.Add(map);
            if (NewMap != null)
                NewMap();
        }

        /// <summary>
        /// Removes the map and disposes it, so its editor closes.
        /// </summary>
        public void DeleteMap(Map map)
        {
            maps.Remove(map);
            if (ActiveMap == map)
                ActiveMap = null;
            map.Dispose();
        }

        public void AddTileset(TileSet tileSet)
        {
            tileSets.Add(tileSet);
            if (NewTileSet != null)
                NewTileSet();
        }

        public void DeleteTileset(TileSet tileSet)
        {
            tileSets.Remove(tileSet);
        }
    }
}
