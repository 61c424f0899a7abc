using System;
using System.Windows.Forms;
using PernEdit;
using PernEdit.WorldEntities;
using WeifenLuo.WinFormsUI.Docking;

namespace PernEditor.Editors
{
    /// <summary>
    /// Shows a tile set with its grid; the tiles dragged over become the active brush.
    /// </summary>
    public class frmDefaultTileSetViewer : DockContent
    {
        private SelectorBox selectorBox;

        public frmDefaultTileSetViewer(TileSet tileSet)
        {
            selectorBox = new SelectorBox();
            selectorBox.BackColor = System.Drawing.Color.Black;
            selectorBox.Dock = DockStyle.Fill;
            selectorBox.ShowGrid = true;
            selectorBox.TileSet = tileSet;
            selectorBox.SelectionMade += new EventHandler(selectorBox_SelectionMade);
            Controls.Add(selectorBox);
            Text = tileSet.Name;
            TabText = tileSet.Name;
        }

        private void selectorBox_SelectionMade(object sender, EventArgs e)
        {
            World.ActiveBrush = selectorBox.Brush;
        }
    }
}
