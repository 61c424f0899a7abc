using System;
using System.IO;
using System.Windows.Forms;
using PernEdit;
using PernEdit.Plugin;
using PernEdit.WorldEntities;

namespace TextMapPlugin
{
    /// <summary>
    /// Reads a map written by TextMapExporter into the current world. Tiles are joined to the
    /// world's tile sets by name; a tile of a tile set the world lacks stays empty.
    /// </summary>
    public class TextMapImporter : IImportPlugin
    {
        public PluginType Type { get { return PluginType.Import; } }
        public string Name { get { return "Text Map"; } }
        public Guid ID { get { return new Guid("0D8E4B61-27F3-4A9C-B5E0-8C1F36A2D975"); } }
        public string Version { get { return "1.0.0.0"; } }
        public EventHandler MenuHandler { get { return new EventHandler(Import); } }

        public void OnLoad(Editor editor, Form parent) { }

        private void Import(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Text map|*.txt";
            if (dialog.ShowDialog() == DialogResult.OK)
                Editor.Instance.World.AddMap(Read(dialog.FileName, Editor.Instance.World));
        }

        public static Map Read(string fileName, World world)
        {
            Map map = null;
            Layer layer = null;
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] fields = line.Split('\t');
                if (fields[0] == "Map")
                    map = new Map(fields[1]);
                else if (fields[0] == "Layer")
                {
                    layer = new Layer(fields[1], int.Parse(fields[2]), int.Parse(fields[3]), int.Parse(fields[4]), int.Parse(fields[5]));
                    map.AddLayer(layer);
                }
                else if (fields[0] == "Tile")
                {
                    TileSet tileSet = world.TileSets.Find(delegate(TileSet set) { return set.Name == fields[3]; });
                    if (tileSet != null)
                        layer[int.Parse(fields[1]), int.Parse(fields[2])] = new Tile(tileSet, int.Parse(fields[4]));
                }
            }
            return map;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
