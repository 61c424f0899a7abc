/*
 * A configuration dialog whose property grid edits Editor.Instance.Config directly. Edits change
 * the live settings object at once, with no separate apply or cancel step.
 */
using System.Windows.Forms;
using PernEdit;

namespace PernEditor
{
    public class frmConfiguration : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PropertyGrid propertyGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(292, 273);
            this.propertyGrid.TabIndex = 0;
            // 
            // frmConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.propertyGrid);
            this.Name = "frmConfiguration";
            this.Text = "Configuration";
            this.ResumeLayout(false);
        }

        public frmConfiguration()
        {
            InitializeComponent();
            // The grid is bound to the shared Config instance itself, so every edit made in the
            // grid is seen by every reader of that instance.
            this.propertyGrid.SelectedObject = Editor.Instance.Config;
        }
    }
}
