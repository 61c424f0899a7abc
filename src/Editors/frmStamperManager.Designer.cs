namespace PernEditor.Editors {
    partial class frmStamperManager {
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
            this.m_syntaxButton = new System.Windows.Forms.Button();
            this.m_brushesDD = new System.Windows.Forms.ComboBox();
            this.m_newButton = new System.Windows.Forms.Button();
            this.m_saveButton = new System.Windows.Forms.Button();
            this.m_errorsTB = new System.Windows.Forms.TextBox();
            this.m_sourceTB = new PernEdit.CustomControl.SyntaxHighlighter();
            this.SuspendLayout();
            // 
            // m_syntaxButton
            // 
            this.m_syntaxButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_syntaxButton.Location = new System.Drawing.Point(410, 9);
            this.m_syntaxButton.Name = "m_syntaxButton";
            this.m_syntaxButton.Size = new System.Drawing.Size(111, 23);
            this.m_syntaxButton.TabIndex = 0;
            this.m_syntaxButton.Text = "Check Syntax";
            this.m_syntaxButton.UseVisualStyleBackColor = true;
            this.m_syntaxButton.Click += new System.EventHandler(this.m_syntaxButton_Click);
            // 
            // m_brushesDD
            // 
            this.m_brushesDD.FormattingEnabled = true;
            this.m_brushesDD.Location = new System.Drawing.Point(13, 11);
            this.m_brushesDD.Name = "m_brushesDD";
            this.m_brushesDD.Size = new System.Drawing.Size(176, 21);
            this.m_brushesDD.TabIndex = 1;
            this.m_brushesDD.SelectedIndexChanged += new System.EventHandler(this.m_brushesDD_SelectedIndexChanged);
            // 
            // m_newButton
            // 
            this.m_newButton.Location = new System.Drawing.Point(204, 9);
            this.m_newButton.Name = "m_newButton";
            this.m_newButton.Size = new System.Drawing.Size(75, 23);
            this.m_newButton.TabIndex = 2;
            this.m_newButton.Text = "New";
            this.m_newButton.UseVisualStyleBackColor = true;
            this.m_newButton.Click += new System.EventHandler(this.m_newButton_Click);
            // 
            // m_saveButton
            // 
            this.m_saveButton.Location = new System.Drawing.Point(285, 9);
            this.m_saveButton.Name = "m_saveButton";
            this.m_saveButton.Size = new System.Drawing.Size(75, 23);
            this.m_saveButton.TabIndex = 3;
            this.m_saveButton.Text = "Save";
            this.m_saveButton.UseVisualStyleBackColor = true;
            this.m_saveButton.Click += new System.EventHandler(this.m_saveButton_Click);
            // 
            // m_errorsTB
            // 
            this.m_errorsTB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_errorsTB.Location = new System.Drawing.Point(0, 385);
            this.m_errorsTB.Multiline = true;
            this.m_errorsTB.Name = "m_errorsTB";
            this.m_errorsTB.ReadOnly = true;
            this.m_errorsTB.Size = new System.Drawing.Size(533, 103);
            this.m_errorsTB.TabIndex = 5;
            this.m_errorsTB.WordWrap = false;
            // 
            // m_sourceTB
            // 
            this.m_sourceTB.AcceptsTab = true;
            this.m_sourceTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_sourceTB.AutoHilight = true;
            this.m_sourceTB.CaseSensitive = true;
            this.m_sourceTB.ClosedCommentEndMark = "*/";
            this.m_sourceTB.ClosedCommentStartMark = "/*";
            this.m_sourceTB.CommentColor = System.Drawing.Color.Green;
            this.m_sourceTB.DetectUrls = false;
            this.m_sourceTB.EndOfLineCommentMark = "//";
            this.m_sourceTB.ExpandTab = true;
            this.m_sourceTB.Font = new System.Drawing.Font("Courier New", 10F);
            this.m_sourceTB.KeywordColor = System.Drawing.Color.Blue;
            this.m_sourceTB.Location = new System.Drawing.Point(13, 38);
            this.m_sourceTB.MultiLineQuotes = true;
            this.m_sourceTB.Name = "m_sourceTB";
            this.m_sourceTB.QuoteChars = "\'\"";
            this.m_sourceTB.QuotedColor = System.Drawing.Color.Fuchsia;
            this.m_sourceTB.RefreshDelay = 1500;
            this.m_sourceTB.Size = new System.Drawing.Size(508, 341);
            this.m_sourceTB.TabIndex = 6;
            this.m_sourceTB.TabSize = 4;
            this.m_sourceTB.Text = "";
            this.m_sourceTB.WordWrap = false;
            // 
            // frmStamperManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 488);
            this.Controls.Add(this.m_sourceTB);
            this.Controls.Add(this.m_errorsTB);
            this.Controls.Add(this.m_saveButton);
            this.Controls.Add(this.m_newButton);
            this.Controls.Add(this.m_brushesDD);
            this.Controls.Add(this.m_syntaxButton);
            this.Name = "frmStamperManager";
            this.TabText = "Brush Stamp Manager";
            this.Text = "Brush Stamp Manager";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_syntaxButton;
        private System.Windows.Forms.ComboBox m_brushesDD;
        private System.Windows.Forms.Button m_newButton;
        private System.Windows.Forms.Button m_saveButton;
        private System.Windows.Forms.TextBox m_errorsTB;
        private PernEdit.CustomControl.SyntaxHighlighter m_sourceTB;
    }
}
