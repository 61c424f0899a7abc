using System;

namespace PernEditor.Editors
{
	partial class frmScratchPad
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblMouseState = new System.Windows.Forms.Label();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Save = new System.Windows.Forms.ToolStripMenuItem();
			this.Clear = new System.Windows.Forms.ToolStripMenuItem();
			this.sbTileSelector = new PernEdit.SelectorBox();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMouseState
			// 
			this.lblMouseState.AutoSize = true;
			this.lblMouseState.Location = new System.Drawing.Point(0, 259);
			this.lblMouseState.Name = "lblMouseState";
			this.lblMouseState.Size = new System.Drawing.Size(0, 13);
			this.lblMouseState.TabIndex = 1;
			// 
			// contextMenu
			// 
			this.contextMenu.AllowMerge = false;
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Save,
            this.Clear});
			this.contextMenu.Name = "contextMenuStrip1";
			this.contextMenu.ShowImageMargin = false;
			this.contextMenu.Size = new System.Drawing.Size(86, 48);
			// 
			// Save
			// 
			this.Save.Name = "Save";
			this.Save.Size = new System.Drawing.Size(85, 22);
			this.Save.Text = "Save";
			this.Save.Click += new System.EventHandler(this.Save_Click);
			// 
			// Clear
			// 
			this.Clear.Name = "Clear";
			this.Clear.Size = new System.Drawing.Size(85, 22);
			this.Clear.Text = "Clear";
			this.Clear.Click += new System.EventHandler(this.Clear_Click);
			// 
			// sbTileSelector
			// 
			this.sbTileSelector.AllowBrushStamping = true;
			this.sbTileSelector.AllowLayerResizing = true;
			this.sbTileSelector.BackColor = System.Drawing.Color.Black;
			this.sbTileSelector.Brush = null;
			this.sbTileSelector.CurrentBitmap = null;
			this.sbTileSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sbTileSelector.Layer = null;
			this.sbTileSelector.Location = new System.Drawing.Point(0, 0);
			this.sbTileSelector.Map = null;
			this.sbTileSelector.Name = "sbTileSelector";
			this.sbTileSelector.RenderBrush = true;
			this.sbTileSelector.Scroll = new System.Drawing.Point(0, 0);
			this.sbTileSelector.SelectionBox = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.sbTileSelector.ShowGrid = true;
			this.sbTileSelector.Size = new System.Drawing.Size(292, 273);
			this.sbTileSelector.TabIndex = 0;
			this.sbTileSelector.TileSet = null;
			this.sbTileSelector.TileSize = new System.Drawing.Size(8, 8);
			this.sbTileSelector.UseActiveBrush = true;
			// 
			// frmScratchPad
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.lblMouseState);
			this.Controls.Add(this.sbTileSelector);
			this.KeyPreview = true;
			this.Name = "frmScratchPad";
			this.Text = "Scratch Pad";
			this.Load += new System.EventHandler(this.frmScratchPad_Load);
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private PernEdit.SelectorBox sbTileSelector;
		private System.Windows.Forms.Label lblMouseState;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem Save;
		private System.Windows.Forms.ToolStripMenuItem Clear;
	}
}
