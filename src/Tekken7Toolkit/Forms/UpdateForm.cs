/*
 * Shows the server version and changelog from VersionControl, and offers to open the download
 * page, which also exits the application.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using Tekken7Toolkit.Management;


namespace Tekken7Toolkit.Forms
{
	public partial class UpdateForm : Form
	{
		public UpdateForm()
		{
			InitializeComponent();
		}

		private void UpdateForm_Load(object sender, EventArgs e)
		{
			// Relies on the designer text containing a {0} placeholder for the version.
			this.updateLabel.Text = string.Format(this.updateLabel.Text, VersionControl.ServerVersion);
			this.changelogRTB.Text = VersionControl.Changelog;
		}

		private void dlBtn_Click(object sender, EventArgs e)
		{
			Process.Start("http://toolkit-home.example/#tekken7toolkit");
			Application.Exit();
		}

		private void closeBtn_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
