namespace Tekken7Toolkit.Forms
{
	partial class UpdateForm
	{
		private System.Windows.Forms.RichTextBox changelogRTB;
		private System.Windows.Forms.Label updateLabel;
		private System.Windows.Forms.Button closeBtn;
		private System.Windows.Forms.Button dlBtn;
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
			this.changelogRTB = new System.Windows.Forms.RichTextBox();
			this.updateLabel = new System.Windows.Forms.Label();
			this.closeBtn = new System.Windows.Forms.Button();
			this.dlBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// changelogRTB
			//
			this.changelogRTB.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.changelogRTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.changelogRTB.Location = new System.Drawing.Point(12, 68);
			this.changelogRTB.Name = "changelogRTB";
			this.changelogRTB.ReadOnly = true;
			this.changelogRTB.Size = new System.Drawing.Size(400, 243);
			this.changelogRTB.TabIndex = 0;
			this.changelogRTB.Text = "";
			//
			// updateLabel
			//
			this.updateLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.updateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.updateLabel.Location = new System.Drawing.Point(12, 9);
			this.updateLabel.Name = "updateLabel";
			this.updateLabel.Size = new System.Drawing.Size(400, 56);
			this.updateLabel.TabIndex = 1;
			this.updateLabel.Text = "A new version of Tekken 7 Toolkit is available (Version: {0}) Would you like to go to the website and download the new version?";
			//
			// closeBtn
			//
			this.closeBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.closeBtn.Location = new System.Drawing.Point(337, 326);
			this.closeBtn.Name = "closeBtn";
			this.closeBtn.Size = new System.Drawing.Size(75, 23);
			this.closeBtn.TabIndex = 2;
			this.closeBtn.Text = "Close";
			this.closeBtn.UseVisualStyleBackColor = true;
			this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
			//
			// dlBtn
			//
			this.dlBtn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.dlBtn.Location = new System.Drawing.Point(196, 326);
			this.dlBtn.Name = "dlBtn";
			this.dlBtn.Size = new System.Drawing.Size(135, 23);
			this.dlBtn.TabIndex = 2;
			this.dlBtn.Text = "Download new version";
			this.dlBtn.UseVisualStyleBackColor = true;
			this.dlBtn.Click += new System.EventHandler(this.dlBtn_Click);
			//
			// UpdateForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 361);
			this.Controls.Add(this.dlBtn);
			this.Controls.Add(this.closeBtn);
			this.Controls.Add(this.updateLabel);
			this.Controls.Add(this.changelogRTB);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(640, 480);
			this.MinimumSize = new System.Drawing.Size(440, 400);
			this.Name = "UpdateForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New update is available";
			this.Load += new System.EventHandler(this.UpdateForm_Load);
			this.ResumeLayout(false);
		}
	}
}
