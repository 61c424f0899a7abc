/*
 * Collects a tile set's name, image file and tile width and height in a fixed dialog, and exposes
 * them through read-only properties that read the controls directly. Create checks the entries,
 * opens the chosen image to compare its size with one tile, and closes with OK only when every
 * check passes. Callers read the properties after the dialog has returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PernEdit.WorldEntities;
using PernEdit;
using PernEditor;
namespace PernEditor.Creators
{
	public partial class frmAddTileSet : Form
	{
		public string TileSetName {
			get {
				return tbName.Text;
			}
		}
		public string FileName {
			get {
				return tbFileName.Text;
			}
		}
		/// <summary>
		/// Convert.ToInt16 of the control's decimal value; the designer caps both controls at
		/// 32000, which fits in a short.
		/// </summary>
		public short TileHeight {
			get {
				return Convert.ToInt16(updownHeight.Value);
			}
		}
		public short TileWidth {
			get {
				return Convert.ToInt16(updownWidth.Value);
			}
		}
		public frmAddTileSet()
		{
			InitializeComponent();
			updownHeight.Value = new decimal(16);
			updownWidth.Value = new decimal(16);
			tbName.Text = "Tile Set";
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnCreate_Click(object sender, EventArgs e)
		{
			if (TileWidth < 0) {
				MessageBox.Show("Width must be greater than 0");
				return;
			}
			if (TileHeight < 0) {
				MessageBox.Show("Width must be less than 0");
				return;
			}
			if (TileSetName == string.Empty) {
				MessageBox.Show("Must specify a name");
				return;
			}
			if (FileName == string.Empty) {
				MessageBox.Show("Must specify a file containing the graphics");
				return;
			}

			Bitmap tilesetImage = null;
			// Any exception from loading the image is caught; the path is shown and the dialog
			// stays open for another choice.
			try {
				tilesetImage  = new Bitmap(FileName);
			} catch { 
				MessageBox.Show("Failed to open: " + FileName); return;
			}
			// The image must hold at least one tile: with 16x16 tiles, a 15x40 image is rejected.
			// It is disposed after the check, so the file is not kept locked.
			using (tilesetImage)
				if (tilesetImage.Width < TileWidth || tilesetImage.Height < TileHeight)
				{
					MessageBox.Show("Your bitmap must be at least as large as a single tile");
					return;  
				}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnBrows_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Multiselect = false;
			ofd.Filter = "All Supported|*.bmp;*.png|Bitmaps (.bmp)|*.bmp|Png (.png)|*.png";
			ofd.ShowDialog();
			// The dialog's result is not checked, so cancelling it writes ofd.FileName as it
			// stands into the box.
			tbFileName.Text = ofd.FileName;
		}
	}
}
