using System;
using System.IO;
using System.Windows.Forms;
using PernEdit;
using PernEdit.Plugin;
using PernEdit.WorldEntities;

namespace TextMapPlugin
{
    /// <summary>
    /// Writes a map as text, one line a record:
    /// Map name; Layer name width height tileWidth tileHeight; Tile x y tileSetName index,
    /// the fields apart by tabs and each Tile line belonging to the Layer line above it.
    /// </summary>
    public class TextMapExporter : IExportPlugin
    {
        public PluginType Type { get { return PluginType.Export; } }
        public string Name { get { return "Text Map"; } }
        public Guid ID { get { return new Guid("6F3C1E2A-9B47-4D85-A0C2-3E7B51D9F624"); } }
        public string Version { get { return "1.0.0.0"; } }
        public ExportType ExportType { get { return ExportType.Map; } }
        public EventHandler MenuHandler { get { return delegate { Export(World.ActiveMap); }; } }

        public void OnLoad(Editor editor, Form parent) { }

        /// <summary>
        /// Asks for the file and writes the map to it.
        /// </summary>
        public void Export(object item)
        {
            Map map = item as Map;
            if (map == null)
            {
                MessageBox.Show("Open a map to export first");
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Text map|*.txt";
            dialog.FileName = map.Name + ".txt";
            if (dialog.ShowDialog() == DialogResult.OK)
                Write(map, dialog.FileName);
        }

        public static void Write(Map map, string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine("Map\t{0}", map.Name);
                foreach (Layer layer in map.Layers)
                {
                    writer.WriteLine("Layer\t{0}\t{1}\t{2}\t{3}\t{4}", layer.Name, layer.Width, layer.Height, layer.TileWidth, layer.TileHeight);
                    for (int y = 0; y < layer.Height; y++)
                        for (int x = 0; x < layer.Width; x++)
                            if (layer[x, y] != null)
                                writer.WriteLine("Tile\t{0}\t{1}\t{2}\t{3}", x, y, layer[x, y].TileSet.Name, layer[x, y].Index);
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
