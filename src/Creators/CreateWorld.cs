using System;
using System.Windows.Forms;
using PernEdit;
using PernEdit.Plugin;
using PernEdit.WorldEntities;
using PernEditor.Creators.Exporters;

namespace PernEditor.Creators
{
    /// <summary>
    /// The editor's own creator: asks the user for new maps and tile sets.
    /// </summary>
    public class CreateWorld : ICreatePlugin
    {
        public Map CreateNewMap()
        {
            frmInput input = new frmInput();
            input.Text = "New Map";
            input.FormName = "Map";
            if (input.ShowDialog() != DialogResult.OK)
                return null;
            Map map = new Map(input.FormName);
            map.AddLayer(CreateNewLayer());
            return map;
        }

        public TileSet CreateNewTileSet()
        {
            frmAddTileSet addTileSet = new frmAddTileSet();
            if (addTileSet.ShowDialog() != DialogResult.OK)
                return null;
            return new TileSet(addTileSet.TileSetName, addTileSet.FileName, addTileSet.TileWidth, addTileSet.TileHeight);
        }

        /// <summary>
        /// Sized like the active map's layers, else 32x32 tiles of 16x16 pixels.
        /// </summary>
        public Layer CreateNewLayer()
        {
            Map map = World.ActiveMap;
            if (map != null && map.Layers.Count > 0)
            {
                Layer like = map.Layers[0];
                return new Layer("New Layer", like.Width, like.Height, like.TileWidth, like.TileHeight);
            }
            return new Layer("New Layer", 32, 32, 16, 16);
        }

        public PluginType Type
        {
            get { return PluginType.Creator; }
        }

        public string Name
        {
            get { return "Create World"; }
        }

        public Guid ID
        {
            get { return new Guid("4B0D2E57-1A6C-4F0E-9C3D-6E2A51B7C813"); }
        }

        public string Version
        {
            get { return "1.0.0.0"; }
        }

        public void OnLoad(Editor editor, Form parent)
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
