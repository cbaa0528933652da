/*
 * Shows the tool-wide options in a modal form whose OK and Cancel buttons close it by their
 * DialogResult; SetOptions fills the controls beforehand and GetOptions builds a fresh Options
 * from them afterwards.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace FSAutoStartup
{
	/// <summary>
	/// Edits the tool-wide options; the main window saves them with Apply or OK.
	/// </summary>
	public class FormSettings : System.Windows.Forms.Form
	{
		#region Variables Declaration

		private System.Windows.Forms.Label LabelBypassKey;
		private System.Windows.Forms.Label LabelFSExePath;
		private System.Windows.Forms.ComboBox ComboBoxBypassKey;
		private System.Windows.Forms.TextBox TextBoxFSExePath;
		private System.Windows.Forms.CheckBox CheckBoxFSStartPaused;
		private System.Windows.Forms.Button ButtonOk;
		private System.Windows.Forms.Button ButtonCancel;

		#endregion
		#region Construction

		public FormSettings()
		{
			InitializeComponent();
		}

		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.LabelBypassKey = new System.Windows.Forms.Label();
			this.LabelFSExePath = new System.Windows.Forms.Label();
			this.ComboBoxBypassKey = new System.Windows.Forms.ComboBox();
			this.TextBoxFSExePath = new System.Windows.Forms.TextBox();
			this.CheckBoxFSStartPaused = new System.Windows.Forms.CheckBox();
			this.ButtonOk = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LabelBypassKey
			// 
			this.LabelBypassKey.Location = new System.Drawing.Point(8, 11);
			this.LabelBypassKey.Name = "LabelBypassKey";
			this.LabelBypassKey.Size = new System.Drawing.Size(112, 16);
			this.LabelBypassKey.TabIndex = 0;
			this.LabelBypassKey.Text = "&Bypass key:";
			// 
			// ComboBoxBypassKey
			// 
			this.ComboBoxBypassKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBypassKey.Items.AddRange(new object[] {
																   "Alt",
																   "Ctrl",
																   "Shift"});
			this.ComboBoxBypassKey.Location = new System.Drawing.Point(128, 8);
			this.ComboBoxBypassKey.Name = "ComboBoxBypassKey";
			this.ComboBoxBypassKey.Size = new System.Drawing.Size(80, 21);
			this.ComboBoxBypassKey.TabIndex = 1;
			// 
			// LabelFSExePath
			// 
			this.LabelFSExePath.Location = new System.Drawing.Point(8, 39);
			this.LabelFSExePath.Name = "LabelFSExePath";
			this.LabelFSExePath.Size = new System.Drawing.Size(112, 16);
			this.LabelFSExePath.TabIndex = 2;
			this.LabelFSExePath.Text = "&Flight Simulator path:";
			// 
			// TextBoxFSExePath
			// 
			this.TextBoxFSExePath.Location = new System.Drawing.Point(128, 36);
			this.TextBoxFSExePath.Name = "TextBoxFSExePath";
			this.TextBoxFSExePath.Size = new System.Drawing.Size(304, 20);
			this.TextBoxFSExePath.TabIndex = 3;
			// 
			// CheckBoxFSStartPaused
			// 
			this.CheckBoxFSStartPaused.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckBoxFSStartPaused.Location = new System.Drawing.Point(128, 64);
			this.CheckBoxFSStartPaused.Name = "CheckBoxFSStartPaused";
			this.CheckBoxFSStartPaused.Size = new System.Drawing.Size(304, 20);
			this.CheckBoxFSStartPaused.TabIndex = 4;
			this.CheckBoxFSStartPaused.Text = "Start Flight Simulator &paused";
			// 
			// ButtonOk
			// 
			this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonOk.Location = new System.Drawing.Point(280, 96);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Size = new System.Drawing.Size(72, 24);
			this.ButtonOk.TabIndex = 5;
			this.ButtonOk.Text = "&Ok";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonCancel.Location = new System.Drawing.Point(360, 96);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(72, 24);
			this.ButtonCancel.TabIndex = 6;
			this.ButtonCancel.Text = "&Cancel";
			// 
			// FormSettings
			// 
			this.AcceptButton = this.ButtonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(440, 128);
			this.Controls.Add(this.LabelBypassKey);
			this.Controls.Add(this.ComboBoxBypassKey);
			this.Controls.Add(this.LabelFSExePath);
			this.Controls.Add(this.TextBoxFSExePath);
			this.Controls.Add(this.CheckBoxFSStartPaused);
			this.Controls.Add(this.ButtonOk);
			this.Controls.Add(this.ButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);

		}
		#endregion
		#region Options Exchange

		public void SetOptions(Options options)
		{
			// The items Alt, Ctrl, Shift follow the order of Options._BypassKey, since the key is
			// exchanged as an index.
			this.ComboBoxBypassKey.SelectedIndex = options.BypassKey;
			this.TextBoxFSExePath.Text = options.FSExePath;
			this.CheckBoxFSStartPaused.Checked = (options.FSStartPaused != 0);
		}

		public Options GetOptions()
		{
			Options options = new Options();
			options.BypassKey = this.ComboBoxBypassKey.SelectedIndex;
			options.FSExePath = this.TextBoxFSExePath.Text;
			// Kept as an int: any nonzero value shows as checked and is written back as 1.
			options.FSStartPaused = this.CheckBoxFSStartPaused.Checked ? 1 : 0;
			return options;
		}

		#endregion
	}
}
