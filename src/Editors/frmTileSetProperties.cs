/*
 * A dockable "Tile Set Properties" panel that opens docked on the right and fills its whole area
 * with a TileSetAttributes control. Closing it only hides it, so the same instance and its control
 * state are kept for the next time it is shown. All of its behavior lives in the hosted control;
 * this class only creates and lays it out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PernEdit.WorldEntities;
using PernEdit.CustomControl;
using WeifenLuo.WinFormsUI.Docking;

namespace PernEditor.Editors
{
    public class frmTileSetProperties : DockContent
    {
        private System.ComponentModel.IContainer components;
        private PernEdit.CustomControl.TileSetAttributes tileSetAttributes1;

        public frmTileSetProperties()
        {
            this.InitializeComponent();
        }

        private void World_NewTileSet()
        {
        }

        private void tileSetAttributes1_Load(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The hosted attributes control is a child control, so the base form's Dispose
            // disposes it.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tileSetAttributes1 = new PernEdit.CustomControl.TileSetAttributes();
            this.SuspendLayout();
            // 
            // tileSetAttributes1
            // 
            this.tileSetAttributes1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tileSetAttributes1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tileSetAttributes1.ForeColor = System.Drawing.Color.White;
            this.tileSetAttributes1.Location = new System.Drawing.Point(0, 0);
            this.tileSetAttributes1.Margin = new System.Windows.Forms.Padding(0);
            this.tileSetAttributes1.Name = "tileSetAttributes1";
            this.tileSetAttributes1.Size = new System.Drawing.Size(232, 293);
            this.tileSetAttributes1.TabIndex = 0;
            // 
            // frmTileSetProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(232, 293);
            this.Controls.Add(this.tileSetAttributes1);
            this.HideOnClose = true;
            this.Name = "frmTileSetProperties";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            this.TabText = "Tile Set Properties";
            this.Text = "frmTileSetProperties";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
