/*
 * Hosts a SelectorBox in a dockable window: a brush handed in through CurrentBrush is placed in
 * the box, and a selection made in the box becomes World.ActiveBrush. Closing hides the window
 * rather than disposing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PernEdit;
using PernEdit.WorldEntities;

namespace PernEditor.Editors
{
	public partial class frmScratchPad : WeifenLuo.WinFormsUI.Docking.DockContent
	{

		public frmScratchPad():base()
		{
			HideOnClose = true;
			InitializeComponent();
			DoubleBuffered = true;
			sbTileSelector.SelectionMade += new EventHandler(sbTileSelector_SelectionMade);
		}

		private void sbTileSelector_SelectionMade(object sender, EventArgs e)
		{
			World.ActiveBrush = sbTileSelector.Brush;
		}

		public TileBrush CurrentBrush {
			set {
				if (value != null) {
					sbTileSelector.Brush = value;
					// A layer sized from the brush's own layer is created only when the box has
					// none yet; later brushes keep that layer.
					if (sbTileSelector.Layer == null) {
						sbTileSelector.Layer = new Layer("Custom Brush", value.BrushLayer.Width, value.BrushLayer.Height, value.BrushLayer.TileWidth, value.BrushLayer.TileHeight);
					}
				}
			}
		}

		private void frmScratchPad_Load(object sender, EventArgs e)
		{

		}

		private void Save_Click(object sender, EventArgs e)
		{

		}

		private void Clear_Click(object sender, EventArgs e)
		{

		}
	}
}
