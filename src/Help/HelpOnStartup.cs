/*
 * A startup help window that shows Docs/editor.htm in a browser control above a "Show Help On
 * Startup" checkbox. The checkbox is loaded from Editor.Instance.Config when the window is built
 * and written back when the window closes, so the choice takes effect on the next start.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PernEdit;
using System.IO;

namespace PernEditor.Help
{
    public class HelpOnStartup : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbShowHelpOnStartup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.WebBrowser wbHelpFile;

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
            this.cbShowHelpOnStartup = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.wbHelpFile = new System.Windows.Forms.WebBrowser();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbShowHelpOnStartup
            // 
            this.cbShowHelpOnStartup.AutoSize = true;
            this.cbShowHelpOnStartup.Location = new System.Drawing.Point(3, 253);
            this.cbShowHelpOnStartup.Name = "cbShowHelpOnStartup";
            this.cbShowHelpOnStartup.Size = new System.Drawing.Size(132, 17);
            this.cbShowHelpOnStartup.TabIndex = 2;
            this.cbShowHelpOnStartup.Text = "Show Help On Startup";
            this.cbShowHelpOnStartup.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 89.62656F));
            this.tableLayoutPanel1.Controls.Add(this.wbHelpFile, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbShowHelpOnStartup, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90.61372F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.386282F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(723, 277);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // wbHelpFile
            // 
            this.wbHelpFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.wbHelpFile.Location = new System.Drawing.Point(3, 3);
            this.wbHelpFile.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHelpFile.Name = "wbHelpFile";
            this.wbHelpFile.Size = new System.Drawing.Size(717, 237);
            this.wbHelpFile.TabIndex = 3;
            // 
            // HelpOnStartup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 277);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "HelpOnStartup";
            this.Text = "HelpOnStartup";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A relative path, turned into a full path from the application directory by
        /// Editor.GetPathFromRelative.
        /// </summary>
        private string helpFileName = "Docs/editor.htm";
        Editor editor;

        public HelpOnStartup(Editor editor)
        {
            this.editor = editor;
            InitializeComponent();
            // Shows the saved setting so that closing the window without touching the checkbox
            // keeps it unchanged.
            cbShowHelpOnStartup.Checked = Editor.Instance.Config.ShowHelpOnStartup;

            // The help page is resolved relative to the application directory, the executable's
            // folder. It is read whole, so no file stays open; ReadAllBytes throws if it is missing.
            Stream f = new MemoryStream(File.ReadAllBytes(Editor.GetPathFromRelative(helpFileName)));
            wbHelpFile.DocumentStream = f;
            // Replaces the designer's top docking so the page fills its table cell.
            wbHelpFile.Dock = DockStyle.Fill;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The setting is saved on every close, whether or not the checkbox was changed.
            Editor.Instance.Config.ShowHelpOnStartup = cbShowHelpOnStartup.Checked;
            base.OnClosing(e);
        }
    }
}
