using System;
using System.Windows.Forms;
using PernEdit;
using PernEdit.Plugin;
using PernEdit.WorldEntities;

namespace Brushes
{
    public class Default : IBrushStamperPlugin
    {
        public PluginType Type
        {
            get { return PluginType.BrushStamper; }
        }

        public string Name
        {
            get { return "Default"; }
        }

        public Guid ID
        {
            get { return new Guid("B3CAFE11-66E6-4c3b-B4B9-5F31E3E21A17"); }
        }

        public string Version
        {
            get { return "1.0.0.0"; }
        }

        public void OnLoad(Editor editor, Form parent)
        {
        }

        // Copies the brush's filled cells onto the layer, its top left cell at (x, y); cells
        // that fall outside the layer are left out.
        public void Stamp(TileBrush brush, Layer layer, int x, int y)
        {
            Layer tiles = brush.BrushLayer;
            for (int i = 0; i < tiles.Width; i++)
            {
                for (int j = 0; j < tiles.Height; j++)
                {
                    if (tiles[i, j] != null && x + i >= 0 && y + j >= 0 && x + i < layer.Width && y + j < layer.Height)
                        layer[x + i, y + j] = tiles[i, j];
                }
            }
        }
    }
}
