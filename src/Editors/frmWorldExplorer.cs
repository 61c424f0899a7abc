/*
 * A left-docked "World Explorer" panel that the user cannot close, move or undock. It wraps a
 * WorldExplorerController, built from the editor passed in, that fills the panel. Closing it only
 * hides it, and RefreshTree passes tree refreshes through to the controller.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using PernEditor.EditorControllers;
using PernEdit;
namespace PernEditor.Editors
{
    public class frmWorldExplorer : DockContent
    {
        private System.ComponentModel.IContainer components;
        PernEditor.EditorControllers.WorldExplorerController worldExplorer;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.SuspendLayout();
            // 
            // frmWorldExplorer
            // 
            this.AllowEndUserDocking = false;
            this.AutoHidePortion = 0.15;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(173, 493);
            this.CloseButton = false;
            this.ControlBox = false;
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HideOnClose = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWorldExplorer";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = "World Explorer";
            this.Text = "World Explorer";
            this.ResumeLayout(false);

        }
        #endregion

        public frmWorldExplorer(PernEdit.Editor editor)
        {
            this.InitializeComponent();
            // The controller needs the editor instance, so it is created here in code rather than
            // in the designer code, after the form's own setup.
            worldExplorer = new WorldExplorerController(editor);
            worldExplorer.Dock = DockStyle.Fill;
            worldExplorer.BorderStyle = BorderStyle.None;
            this.Controls.Add(worldExplorer);
        }

        public void RefreshTree()
        {
            // Refreshing the tree is left entirely to the controller.
            worldExplorer.RefreshTree();
        }
    }
}
