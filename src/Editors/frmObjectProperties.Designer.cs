namespace PernEditor.Editors {
    partial class frmObjectProperties {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.itemAttributes1 = new PernEdit.CustomControl.ItemAttributes();
            this.SuspendLayout();
            // 
            // itemAttributes1
            // 
            this.itemAttributes1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemAttributes1.Location = new System.Drawing.Point(0, 0);
            this.itemAttributes1.Name = "itemAttributes1";
            this.itemAttributes1.Size = new System.Drawing.Size(354, 517);
            this.itemAttributes1.TabIndex = 0;
            // 
            // frmObjectProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 517);
            this.Controls.Add(this.itemAttributes1);
            this.Name = "frmObjectProperties";
            this.TabText = "Object Properties";
            this.Text = "Object Properties";
            this.ResumeLayout(false);

        }

        #endregion

        private PernEdit.CustomControl.ItemAttributes itemAttributes1;
    }
}
