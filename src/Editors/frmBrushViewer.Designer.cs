namespace PernEditor.Editors {
    partial class frmBrushViewer {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            PernEdit.WorldEntities.World.BrushChanged -= new PernEdit.WorldEntities.UpdateMap(World_BrushChanged);
            PernEdit.WorldEntities.World.NewNamedBrush -= new PernEdit.WorldEntities.UpdateMap(World_NewNamedBrush);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.aeBrushAttributes = new PernEdit.CustomControl.AttributeEditor();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gbActiveBrush = new System.Windows.Forms.GroupBox();
            this.pbActiveBrush = new System.Windows.Forms.PictureBox();
            this.flpBrushes = new System.Windows.Forms.FlowLayoutPanel();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gbActiveBrush.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbActiveBrush)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.aeBrushAttributes);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.hScrollBar1);
            this.splitContainer1.Size = new System.Drawing.Size(757, 271);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 4;
            // 
            // aeBrushAttributes
            // 
            this.aeBrushAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aeBrushAttributes.Location = new System.Drawing.Point(0, 0);
            this.aeBrushAttributes.Name = "aeBrushAttributes";
            this.aeBrushAttributes.Size = new System.Drawing.Size(251, 271);
            this.aeBrushAttributes.TabIndex = 3;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.gbActiveBrush);
            this.flowLayoutPanel1.Controls.Add(this.flpBrushes);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(502, 255);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // gbActiveBrush
            // 
            this.gbActiveBrush.Controls.Add(this.pbActiveBrush);
            this.gbActiveBrush.Location = new System.Drawing.Point(3, 3);
            this.gbActiveBrush.Name = "gbActiveBrush";
            this.gbActiveBrush.Size = new System.Drawing.Size(222, 255);
            this.gbActiveBrush.TabIndex = 5;
            this.gbActiveBrush.TabStop = false;
            this.gbActiveBrush.Text = "Current Brush";
            // 
            // pbActiveBrush
            // 
            this.pbActiveBrush.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbActiveBrush.Location = new System.Drawing.Point(3, 16);
            this.pbActiveBrush.Name = "pbActiveBrush";
            this.pbActiveBrush.Size = new System.Drawing.Size(216, 236);
            this.pbActiveBrush.TabIndex = 0;
            this.pbActiveBrush.TabStop = false;
            // 
            // flpBrushes
            // 
            this.flpBrushes.AutoSize = true;
            this.flpBrushes.Location = new System.Drawing.Point(231, 3);
            this.flpBrushes.Name = "flpBrushes";
            this.flpBrushes.Size = new System.Drawing.Size(0, 0);
            this.flpBrushes.TabIndex = 6;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 255);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(502, 16);
            this.hScrollBar1.TabIndex = 4;
            // 
            // frmBrushViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 271);
            this.Controls.Add(this.splitContainer1);
            this.HideOnClose = true;
            this.Name = "frmBrushViewer";
            this.TabText = "Brush Viewer";
            this.Text = "Brush Viewer";
            this.Load += new System.EventHandler(this.frmBrushViewer_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.gbActiveBrush.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbActiveBrush)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PernEdit.CustomControl.AttributeEditor aeBrushAttributes;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.GroupBox gbActiveBrush;
        private System.Windows.Forms.PictureBox pbActiveBrush;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flpBrushes;
    }
}
