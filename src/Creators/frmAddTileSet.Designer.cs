using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PernEdit.WorldEntities;
using PernEdit;
namespace PernEditor.Creators
{
	partial class frmAddTileSet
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbFileName = new System.Windows.Forms.TextBox();
			this.btnBrows = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.btnCreate = new System.Windows.Forms.Button();
			this.updownWidth = new System.Windows.Forms.NumericUpDown();
			this.updownHeight = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.updownWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updownHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(6, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Width in pixels";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(6, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(78, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Height in pixels";
			// 
			// tbFileName
			// 
			this.tbFileName.BackColor = System.Drawing.SystemColors.ControlDark;
			this.tbFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFileName.Location = new System.Drawing.Point(44, 83);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.Size = new System.Drawing.Size(133, 20);
			this.tbFileName.TabIndex = 10;
			// 
			// btnBrows
			// 
			this.btnBrows.ForeColor = System.Drawing.Color.White;
			this.btnBrows.Location = new System.Drawing.Point(183, 83);
			this.btnBrows.Name = "btnBrows";
			this.btnBrows.Size = new System.Drawing.Size(24, 20);
			this.btnBrows.TabIndex = 4;
			this.btnBrows.Text = "...";
			this.btnBrows.UseVisualStyleBackColor = true;
			this.btnBrows.Click += new System.EventHandler(this.btnBrows_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(8, 90);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "File";
			// 
			// tbName
			// 
			this.tbName.BackColor = System.Drawing.SystemColors.ControlDark;
			this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbName.Location = new System.Drawing.Point(44, 57);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(163, 20);
			this.tbName.TabIndex = 3;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.ForeColor = System.Drawing.Color.White;
			this.lblName.Location = new System.Drawing.Point(8, 60);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 8;
			this.lblName.Text = "Name";
			// 
			// btnCreate
			// 
			this.btnCreate.ForeColor = System.Drawing.Color.White;
			this.btnCreate.Location = new System.Drawing.Point(9, 109);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(198, 23);
			this.btnCreate.TabIndex = 6;
			this.btnCreate.Text = "Create";
			this.btnCreate.UseVisualStyleBackColor = true;
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// updownWidth
			// 
			this.updownWidth.BackColor = System.Drawing.SystemColors.ControlDark;
			this.updownWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.updownWidth.Location = new System.Drawing.Point(119, 5);
			this.updownWidth.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
			this.updownWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.updownWidth.Name = "updownWidth";
			this.updownWidth.Size = new System.Drawing.Size(88, 20);
			this.updownWidth.TabIndex = 1;
			this.updownWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// updownHeight
			// 
			this.updownHeight.BackColor = System.Drawing.SystemColors.ControlDark;
			this.updownHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.updownHeight.Location = new System.Drawing.Point(119, 31);
			this.updownHeight.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
			this.updownHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.updownHeight.Name = "updownHeight";
			this.updownHeight.Size = new System.Drawing.Size(88, 20);
			this.updownHeight.TabIndex = 2;
			this.updownHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// frmAddTileSet
			// 
			this.AcceptButton = this.btnCreate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(213, 137);
			this.Controls.Add(this.updownHeight);
			this.Controls.Add(this.updownWidth);
			this.Controls.Add(this.btnCreate);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnBrows);
			this.Controls.Add(this.tbFileName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddTileSet";
			this.Text = "Add Tile Set";
			((System.ComponentModel.ISupportInitialize)(this.updownWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updownHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Label label1;
		private Label label2;
		private TextBox tbFileName;
		private Button btnBrows;
		private Label label3;
		private TextBox tbName;
		private Label lblName;
		private Button btnCreate;
		private NumericUpDown updownWidth;
		private NumericUpDown updownHeight;
	}
}
