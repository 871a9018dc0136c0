using System.Windows.Forms;
using System.Drawing;

namespace NMRObjective.Entities
{
	partial class VMFEntity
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.typeLabel = new System.Windows.Forms.Label();
			this.entityNameLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// typeLabel
			// 
			this.typeLabel.AutoSize = true;
			this.typeLabel.Enabled = false;
			this.typeLabel.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.typeLabel.Location = new System.Drawing.Point(7, 6);
			this.typeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(76, 19);
			this.typeLabel.TabIndex = 0;
			this.typeLabel.Text = "Extraction";
			this.typeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.typeLabel.Visible = false;
			// 
			// entityNameLabel
			// 
			this.entityNameLabel.Enabled = false;
			this.entityNameLabel.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.entityNameLabel.Location = new System.Drawing.Point(4, 33);
			this.entityNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.entityNameLabel.Name = "entityNameLabel";
			this.entityNameLabel.Size = new System.Drawing.Size(88, 53);
			this.entityNameLabel.TabIndex = 1;
			this.entityNameLabel.Text = "label1";
			this.entityNameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// VMFEntity
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.entityNameLabel);
			this.Controls.Add(this.typeLabel);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "VMFEntity";
			this.Size = new System.Drawing.Size(97, 90);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Objective_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Objective_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Objective_MouseUp);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		protected System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.Label entityNameLabel;
	}
}
