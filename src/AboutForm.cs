/*
 * Shows a fixed dialog with a title label and one button, which is both the accept and the cancel
 * button, so Enter, Escape and a click all close it with DialogResult.OK.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace FSAutoStartup
{
	/// <summary>
	/// Help > About: the program's name and version.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		#region Variables Declaration

		private System.Windows.Forms.Label LabelTitle;
		private System.Windows.Forms.Button ButtonOk;

		#endregion
		#region Construction

		public AboutForm()
		{
			InitializeComponent();
		}

		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.LabelTitle = new System.Windows.Forms.Label();
			this.ButtonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LabelTitle
			// 
			this.LabelTitle.Location = new System.Drawing.Point(8, 16);
			this.LabelTitle.Name = "LabelTitle";
			this.LabelTitle.Size = new System.Drawing.Size(224, 16);
			this.LabelTitle.TabIndex = 0;
			this.LabelTitle.Text = "FS AutoStartup 1.4";
			this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ButtonOk
			// 
			this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonOk.Location = new System.Drawing.Point(84, 48);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Size = new System.Drawing.Size(72, 24);
			this.ButtonOk.TabIndex = 1;
			this.ButtonOk.Text = "&Ok";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.ButtonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonOk;
			this.ClientSize = new System.Drawing.Size(240, 80);
			this.Controls.Add(this.LabelTitle);
			this.Controls.Add(this.ButtonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About FS AutoStartup";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
