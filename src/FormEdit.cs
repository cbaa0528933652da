/*
 * Lets the user fill in one startup program. The caller loads an existing Program into the
 * controls with SetProgram, shows the form modally, and after OK reads a new Program back with
 * GetProgram. The Ok button closes the form only once a name is entered, while Cancel closes it
 * through its DialogResult. Launch mode travels as the combo box index and the options as bit
 * flags.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace FSAutoStartup
{
	/// <summary>
	/// Adds or edits one program of the startup sequence. The enabled bit is not shown here: the
	/// list's checkbox holds it.
	/// </summary>
	public class FormEdit : System.Windows.Forms.Form
	{
		#region Variables Declaration

		private System.Windows.Forms.Label LabelName;
		private System.Windows.Forms.Label LabelPath;
		private System.Windows.Forms.Label LabelParams;
		private System.Windows.Forms.Label LabelLaunchMode;
		private System.Windows.Forms.Label LabelDelayNext;
		private System.Windows.Forms.TextBox TextBoxName;
		private System.Windows.Forms.TextBox TextBoxPath;
		private System.Windows.Forms.TextBox TextBoxParams;
		private System.Windows.Forms.ComboBox ComboBoxLaunchMode;
		private System.Windows.Forms.CheckBox CheckBoxHide;
		private System.Windows.Forms.CheckBox CheckBoxClose;
		private System.Windows.Forms.CheckBox CheckBoxForceClose;
		private System.Windows.Forms.CheckBox CheckBoxCheckStarted;
		private System.Windows.Forms.NumericUpDown NumericUpDownDelayNext;
		private System.Windows.Forms.Button ButtonOk;
		private System.Windows.Forms.Button ButtonCancel;

		#endregion
		#region Construction

		public FormEdit()
		{
			InitializeComponent();
			// A new program starts as Program.Load leaves one with nothing stored.
			this.ComboBoxLaunchMode.SelectedIndex = (int)Program._LaunchMode.FSLoading;
		}

		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// The launch items follow the order of Program._LaunchMode, because the mode is exchanged
		/// as SelectedIndex; Close and Check-if-started start checked, which gives a new program
		/// options 0x24.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelName = new System.Windows.Forms.Label();
			this.LabelPath = new System.Windows.Forms.Label();
			this.LabelParams = new System.Windows.Forms.Label();
			this.LabelLaunchMode = new System.Windows.Forms.Label();
			this.LabelDelayNext = new System.Windows.Forms.Label();
			this.TextBoxName = new System.Windows.Forms.TextBox();
			this.TextBoxPath = new System.Windows.Forms.TextBox();
			this.TextBoxParams = new System.Windows.Forms.TextBox();
			this.ComboBoxLaunchMode = new System.Windows.Forms.ComboBox();
			this.CheckBoxHide = new System.Windows.Forms.CheckBox();
			this.CheckBoxClose = new System.Windows.Forms.CheckBox();
			this.CheckBoxForceClose = new System.Windows.Forms.CheckBox();
			this.CheckBoxCheckStarted = new System.Windows.Forms.CheckBox();
			this.NumericUpDownDelayNext = new System.Windows.Forms.NumericUpDown();
			this.ButtonOk = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDelayNext)).BeginInit();
			this.SuspendLayout();
			// 
			// LabelName
			// 
			this.LabelName.Location = new System.Drawing.Point(8, 11);
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(80, 16);
			this.LabelName.TabIndex = 0;
			this.LabelName.Text = "&Name:";
			// 
			// TextBoxName
			// 
			this.TextBoxName.Location = new System.Drawing.Point(96, 8);
			this.TextBoxName.Name = "TextBoxName";
			this.TextBoxName.Size = new System.Drawing.Size(256, 20);
			this.TextBoxName.TabIndex = 1;
			// 
			// LabelPath
			// 
			this.LabelPath.Location = new System.Drawing.Point(8, 39);
			this.LabelPath.Name = "LabelPath";
			this.LabelPath.Size = new System.Drawing.Size(80, 16);
			this.LabelPath.TabIndex = 2;
			this.LabelPath.Text = "&Path:";
			// 
			// TextBoxPath
			// 
			this.TextBoxPath.Location = new System.Drawing.Point(96, 36);
			this.TextBoxPath.Name = "TextBoxPath";
			this.TextBoxPath.Size = new System.Drawing.Size(256, 20);
			this.TextBoxPath.TabIndex = 3;
			// 
			// LabelParams
			// 
			this.LabelParams.Location = new System.Drawing.Point(8, 67);
			this.LabelParams.Name = "LabelParams";
			this.LabelParams.Size = new System.Drawing.Size(80, 16);
			this.LabelParams.TabIndex = 4;
			this.LabelParams.Text = "P&arameters:";
			// 
			// TextBoxParams
			// 
			this.TextBoxParams.Location = new System.Drawing.Point(96, 64);
			this.TextBoxParams.Name = "TextBoxParams";
			this.TextBoxParams.Size = new System.Drawing.Size(256, 20);
			this.TextBoxParams.TabIndex = 5;
			// 
			// LabelLaunchMode
			// 
			this.LabelLaunchMode.Location = new System.Drawing.Point(8, 95);
			this.LabelLaunchMode.Name = "LabelLaunchMode";
			this.LabelLaunchMode.Size = new System.Drawing.Size(80, 16);
			this.LabelLaunchMode.TabIndex = 6;
			this.LabelLaunchMode.Text = "&Launch:";
			// 
			// ComboBoxLaunchMode
			// 
			this.ComboBoxLaunchMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxLaunchMode.Items.AddRange(new object[] {
																	"While Flight Simulator is loading",
																	"When Flight Simulator is loaded",
																	"When a flight is loaded"});
			this.ComboBoxLaunchMode.Location = new System.Drawing.Point(96, 92);
			this.ComboBoxLaunchMode.Name = "ComboBoxLaunchMode";
			this.ComboBoxLaunchMode.Size = new System.Drawing.Size(256, 21);
			this.ComboBoxLaunchMode.TabIndex = 7;
			// 
			// CheckBoxHide
			// 
			this.CheckBoxHide.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckBoxHide.Location = new System.Drawing.Point(96, 120);
			this.CheckBoxHide.Name = "CheckBoxHide";
			this.CheckBoxHide.Size = new System.Drawing.Size(256, 20);
			this.CheckBoxHide.TabIndex = 8;
			this.CheckBoxHide.Text = "&Hide";
			// 
			// CheckBoxClose
			// 
			this.CheckBoxClose.Checked = true;
			this.CheckBoxClose.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckBoxClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckBoxClose.Location = new System.Drawing.Point(96, 144);
			this.CheckBoxClose.Name = "CheckBoxClose";
			this.CheckBoxClose.Size = new System.Drawing.Size(256, 20);
			this.CheckBoxClose.TabIndex = 9;
			this.CheckBoxClose.Text = "&Close with Flight Simulator";
			// 
			// CheckBoxForceClose
			// 
			this.CheckBoxForceClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckBoxForceClose.Location = new System.Drawing.Point(96, 168);
			this.CheckBoxForceClose.Name = "CheckBoxForceClose";
			this.CheckBoxForceClose.Size = new System.Drawing.Size(256, 20);
			this.CheckBoxForceClose.TabIndex = 10;
			this.CheckBoxForceClose.Text = "&Force close";
			// 
			// CheckBoxCheckStarted
			// 
			this.CheckBoxCheckStarted.Checked = true;
			this.CheckBoxCheckStarted.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckBoxCheckStarted.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckBoxCheckStarted.Location = new System.Drawing.Point(96, 192);
			this.CheckBoxCheckStarted.Name = "CheckBoxCheckStarted";
			this.CheckBoxCheckStarted.Size = new System.Drawing.Size(256, 20);
			this.CheckBoxCheckStarted.TabIndex = 11;
			this.CheckBoxCheckStarted.Text = "Check if already &started";
			// 
			// LabelDelayNext
			// 
			this.LabelDelayNext.Location = new System.Drawing.Point(8, 223);
			this.LabelDelayNext.Name = "LabelDelayNext";
			this.LabelDelayNext.Size = new System.Drawing.Size(80, 16);
			this.LabelDelayNext.TabIndex = 12;
			this.LabelDelayNext.Text = "&Delay next:";
			// 
			// NumericUpDownDelayNext
			// 
			this.NumericUpDownDelayNext.Location = new System.Drawing.Point(96, 220);
			this.NumericUpDownDelayNext.Maximum = new decimal(int.MaxValue);
			this.NumericUpDownDelayNext.Name = "NumericUpDownDelayNext";
			this.NumericUpDownDelayNext.Size = new System.Drawing.Size(80, 20);
			this.NumericUpDownDelayNext.TabIndex = 13;
			// 
			// ButtonOk
			// 
			this.ButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonOk.Location = new System.Drawing.Point(200, 252);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Size = new System.Drawing.Size(72, 24);
			this.ButtonOk.TabIndex = 14;
			this.ButtonOk.Text = "&Ok";
			this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonCancel.Location = new System.Drawing.Point(280, 252);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(72, 24);
			this.ButtonCancel.TabIndex = 15;
			this.ButtonCancel.Text = "&Cancel";
			// 
			// FormEdit
			// 
			this.AcceptButton = this.ButtonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(360, 284);
			this.Controls.Add(this.LabelName);
			this.Controls.Add(this.TextBoxName);
			this.Controls.Add(this.LabelPath);
			this.Controls.Add(this.TextBoxPath);
			this.Controls.Add(this.LabelParams);
			this.Controls.Add(this.TextBoxParams);
			this.Controls.Add(this.LabelLaunchMode);
			this.Controls.Add(this.ComboBoxLaunchMode);
			this.Controls.Add(this.CheckBoxHide);
			this.Controls.Add(this.CheckBoxClose);
			this.Controls.Add(this.CheckBoxForceClose);
			this.Controls.Add(this.CheckBoxCheckStarted);
			this.Controls.Add(this.LabelDelayNext);
			this.Controls.Add(this.NumericUpDownDelayNext);
			this.Controls.Add(this.ButtonOk);
			this.Controls.Add(this.ButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Program";
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDelayNext)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region UI Controls Event Handlers

		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			// Each program is saved under a key named after it, so a name is needed.
			if (this.TextBoxName.Text.Length == 0)
			{
				// Without a name the dialog stays open: the Ok button has no DialogResult of its
				// own, so nothing else closes it.
				MessageBox.Show
					(
					"Please enter the program's name.",
					"Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error
					);
				return;
			}
			// Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
			this.DialogResult = DialogResult.OK;
		}

		#endregion
		#region Program Exchange

		/// <summary>
		/// A LaunchMode outside the three combo items, or a negative DelayNext, makes the control
		/// setters throw ArgumentOutOfRangeException.
		/// </summary>
		public void SetProgram(Program program)
		{
			this.TextBoxName.Text = program.Name;
			this.TextBoxPath.Text = program.Path;
			this.TextBoxParams.Text = program.Params;
			this.ComboBoxLaunchMode.SelectedIndex = program.LaunchMode;
			this.CheckBoxHide.Checked = (program.Options & (int)Program._Options.Hide) > 0;
			this.CheckBoxClose.Checked = (program.Options & (int)Program._Options.Close) > 0;
			this.CheckBoxForceClose.Checked = (program.Options & (int)Program._Options.ForceClose) > 0;
			this.CheckBoxCheckStarted.Checked = (program.Options & (int)Program._Options.CheckStarted) > 0;
			this.NumericUpDownDelayNext.Value = program.DelayNext;
		}

		/// <summary>
		/// Builds a new Program and ORs in one flag per checked box, so bits without a checkbox are
		/// lost: 0x0b comes back as 0x0a, and the enabled bit has to come from the list.
		/// </summary>
		public Program GetProgram()
		{
			Program program = new Program(this.TextBoxName.Text);
			program.Path = this.TextBoxPath.Text;
			program.Params = this.TextBoxParams.Text;
			program.LaunchMode = this.ComboBoxLaunchMode.SelectedIndex;
			if (this.CheckBoxHide.Checked)
				program.Options |= (int)Program._Options.Hide;
			if (this.CheckBoxClose.Checked)
				program.Options |= (int)Program._Options.Close;
			if (this.CheckBoxForceClose.Checked)
				program.Options |= (int)Program._Options.ForceClose;
			if (this.CheckBoxCheckStarted.Checked)
				program.Options |= (int)Program._Options.CheckStarted;
			// Maximum is int.MaxValue and Minimum is 0 by default, so the value fits an int.
			program.DelayNext = (int)this.NumericUpDownDelayNext.Value;
			return program;
		}

		#endregion
	}
}
