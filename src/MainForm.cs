/*
 * Keeps an ordered list of programs, each with an enabled flag, and stores the list and an Options
 * object under one HKLM registry key. The constructor creates the options, builds the controls,
 * then LoadConfig fills the list from the registry. Each list row carries its Program in Tag, and
 * the check boxes and Enable/Disable All keep the Enabled bit of Program.Options matched to the
 * check state. SaveConfig rewrites the whole key with each program's list index, which LoadConfig
 * sorts by. The start button saves, launches the executable at options.FSExePath and exits.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

#endregion

namespace FSAutoStartup
{
	public class MainForm : System.Windows.Forms.Form
	{
		#region Variables Declaration

		/// <summary>
		/// SaveConfig deletes this whole tree before rewriting it, so any value under it that
		/// SaveConfig does not write again is lost on every save.
		/// </summary>
		const	string configKeyName = @"SOFTWARE\FS AutoStartup";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu MainMenu;
		private System.Windows.Forms.MenuItem MenuItemSeparator1;
		private System.Windows.Forms.MenuItem MenuItemSeparator2;
		private System.Windows.Forms.ToolTip ToolTip;
		private System.Windows.Forms.ColumnHeader ColumnName;
		private System.Windows.Forms.ColumnHeader ColumnPath;
		private System.Windows.Forms.ListView ListViewPrograms;
		private System.Windows.Forms.Button ButtonRemove;
		private System.Windows.Forms.Button ButtonEdit;
		private System.Windows.Forms.Button ButtonAdd;
		private System.Windows.Forms.Button ButtonMoveDown;
		private System.Windows.Forms.Button ButtonMoveUp;
		private System.Windows.Forms.Button ButtonEnableAll;
		private System.Windows.Forms.Button ButtonDisableAll;
		private System.Windows.Forms.Button ButtonStartFS;
		private System.Windows.Forms.Button ButtonApply;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOk;
		private System.Windows.Forms.MenuItem MenuItemFile;
		private System.Windows.Forms.MenuItem MenuItemExit;
		private System.Windows.Forms.MenuItem MenuItemPrograms;
		private System.Windows.Forms.MenuItem MenuItemAdd;
		private System.Windows.Forms.MenuItem MenuItemEdit;
		private System.Windows.Forms.MenuItem MenuItemRemove;
		private System.Windows.Forms.MenuItem MenuItemMoveUp;
		private System.Windows.Forms.MenuItem MenuItemMoveDown;
		private System.Windows.Forms.MenuItem MenuItemEnableAll;
		private System.Windows.Forms.MenuItem MenuItemDisableAll;
		private System.Windows.Forms.MenuItem MenuItemHelp;
		private System.Windows.Forms.MenuItem MenuItemAbout;
		private Mad.Windows.Forms.HRuler HRuler;
		private System.Windows.Forms.MenuItem MenuItemPrefs;
		private System.Windows.Forms.MenuItem MenuItemTools;

		/// <summary>
		/// Read by SaveConfig and ButtonStartFS_Click, filled by LoadConfig, and replaced when the
		/// options dialog closes with OK.
		/// </summary>
		Options	options;
		#endregion
		#region Construction and Destruction

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}

		public MainForm()
		{
			// Must exist before LoadConfig, which calls options.Load even when the registry key is
			// missing.
			options	= new Options();
			InitializeComponent();
			// Runs after InitializeComponent because it fills ListViewPrograms.
			LoadConfig();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			// Set Icon
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
		
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.MenuItemFile = new System.Windows.Forms.MenuItem();
			this.MenuItemExit = new System.Windows.Forms.MenuItem();
			this.MenuItemPrograms = new System.Windows.Forms.MenuItem();
			this.MenuItemAdd = new System.Windows.Forms.MenuItem();
			this.MenuItemEdit = new System.Windows.Forms.MenuItem();
			this.MenuItemRemove = new System.Windows.Forms.MenuItem();
			this.MenuItemSeparator1 = new System.Windows.Forms.MenuItem();
			this.MenuItemMoveUp = new System.Windows.Forms.MenuItem();
			this.MenuItemMoveDown = new System.Windows.Forms.MenuItem();
			this.MenuItemSeparator2 = new System.Windows.Forms.MenuItem();
			this.MenuItemEnableAll = new System.Windows.Forms.MenuItem();
			this.MenuItemDisableAll = new System.Windows.Forms.MenuItem();
			this.MenuItemHelp = new System.Windows.Forms.MenuItem();
			this.MenuItemAbout = new System.Windows.Forms.MenuItem();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOk = new System.Windows.Forms.Button();
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.ButtonStartFS = new System.Windows.Forms.Button();
			this.ButtonEnableAll = new System.Windows.Forms.Button();
			this.ButtonDisableAll = new System.Windows.Forms.Button();
			this.ButtonMoveDown = new System.Windows.Forms.Button();
			this.ButtonMoveUp = new System.Windows.Forms.Button();
			this.ButtonRemove = new System.Windows.Forms.Button();
			this.ButtonEdit = new System.Windows.Forms.Button();
			this.ButtonAdd = new System.Windows.Forms.Button();
			this.ListViewPrograms = new System.Windows.Forms.ListView();
			this.ColumnName = new System.Windows.Forms.ColumnHeader();
			this.ColumnPath = new System.Windows.Forms.ColumnHeader();
			this.HRuler = new Mad.Windows.Forms.HRuler();
			this.MenuItemTools = new System.Windows.Forms.MenuItem();
			this.MenuItemPrefs = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.MenuItemFile,
																					 this.MenuItemPrograms,
																					 this.MenuItemTools,
																					 this.MenuItemHelp});
			// 
			// MenuItemFile
			// 
			this.MenuItemFile.Index = 0;
			this.MenuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.MenuItemExit});
			this.MenuItemFile.Text = "&File";
			// 
			// MenuItemExit
			// 
			this.MenuItemExit.Index = 0;
			this.MenuItemExit.Text = "&Exit";
			this.MenuItemExit.Click += new System.EventHandler(this.MenuItemExit_Click);
			// 
			// MenuItemPrograms
			// 
			this.MenuItemPrograms.Index = 1;
			this.MenuItemPrograms.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.MenuItemAdd,
																							 this.MenuItemEdit,
																							 this.MenuItemRemove,
																							 this.MenuItemSeparator1,
																							 this.MenuItemMoveUp,
																							 this.MenuItemMoveDown,
																							 this.MenuItemSeparator2,
																							 this.MenuItemEnableAll,
																							 this.MenuItemDisableAll});
			this.MenuItemPrograms.Text = "&Programs";
			// 
			// MenuItemAdd
			// 
			this.MenuItemAdd.Index = 0;
			this.MenuItemAdd.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.MenuItemAdd.Text = "&Add...";
			this.MenuItemAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
			// 
			// MenuItemEdit
			// 
			this.MenuItemEdit.Enabled = false;
			this.MenuItemEdit.Index = 1;
			this.MenuItemEdit.Text = "&Edit...";
			this.MenuItemEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
			// 
			// MenuItemRemove
			// 
			this.MenuItemRemove.Enabled = false;
			this.MenuItemRemove.Index = 2;
			this.MenuItemRemove.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.MenuItemRemove.Text = "&Remove";
			this.MenuItemRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
			// 
			// MenuItemSeparator1
			// 
			this.MenuItemSeparator1.Enabled = false;
			this.MenuItemSeparator1.Index = 3;
			this.MenuItemSeparator1.Text = "-";
			// 
			// MenuItemMoveUp
			// 
			this.MenuItemMoveUp.Enabled = false;
			this.MenuItemMoveUp.Index = 4;
			this.MenuItemMoveUp.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			this.MenuItemMoveUp.Text = "Move &Up";
			this.MenuItemMoveUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
			// 
			// MenuItemMoveDown
			// 
			this.MenuItemMoveDown.Enabled = false;
			this.MenuItemMoveDown.Index = 5;
			this.MenuItemMoveDown.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.MenuItemMoveDown.Text = "Move &Down";
			this.MenuItemMoveDown.Click += new System.EventHandler(this.ButtonMoveDown_Click);
			// 
			// MenuItemSeparator2
			// 
			this.MenuItemSeparator2.Enabled = false;
			this.MenuItemSeparator2.Index = 6;
			this.MenuItemSeparator2.Text = "-";
			// 
			// MenuItemEnableAll
			// 
			this.MenuItemEnableAll.Index = 7;
			this.MenuItemEnableAll.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.MenuItemEnableAll.Text = "E&nable All";
			this.MenuItemEnableAll.Click += new System.EventHandler(this.ButtonEnableAll_Click);
			// 
			// MenuItemDisableAll
			// 
			this.MenuItemDisableAll.Index = 8;
			this.MenuItemDisableAll.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			this.MenuItemDisableAll.Text = "&Disable All";
			this.MenuItemDisableAll.Click += new System.EventHandler(this.ButtonDisableAll_Click);
			// 
			// MenuItemHelp
			// 
			this.MenuItemHelp.Index = 3;
			this.MenuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.MenuItemAbout});
			this.MenuItemHelp.Text = "&Help";
			// 
			// MenuItemAbout
			// 
			this.MenuItemAbout.Index = 0;
			this.MenuItemAbout.Text = "&About...";
			this.MenuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
			// 
			// ButtonApply
			// 
			this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonApply.Location = new System.Drawing.Point(360, 251);
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.Size = new System.Drawing.Size(72, 24);
			this.ButtonApply.TabIndex = 1;
			this.ButtonApply.Text = "&Apply";
			this.ToolTip.SetToolTip(this.ButtonApply, "Save changes");
			this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonCancel.Location = new System.Drawing.Point(280, 251);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(72, 24);
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "&Cancel";
			this.ToolTip.SetToolTip(this.ButtonCancel, "Exit without saving changes");
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonOk
			// 
			this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonOk.Location = new System.Drawing.Point(200, 251);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Size = new System.Drawing.Size(72, 24);
			this.ButtonOk.TabIndex = 3;
			this.ButtonOk.Text = "&Ok";
			this.ToolTip.SetToolTip(this.ButtonOk, "Save changes and exit");
			this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// ButtonStartFS
			// 
			this.ButtonStartFS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ButtonStartFS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonStartFS.Location = new System.Drawing.Point(8, 251);
			this.ButtonStartFS.Name = "ButtonStartFS";
			this.ButtonStartFS.Size = new System.Drawing.Size(128, 24);
			this.ButtonStartFS.TabIndex = 4;
			this.ButtonStartFS.Text = "&Start Flight Simulator";
			this.ToolTip.SetToolTip(this.ButtonStartFS, "Save changes and launch Flight Simulator");
			this.ButtonStartFS.Click += new System.EventHandler(this.ButtonStartFS_Click);
			// 
			// ButtonEnableAll
			// 
			this.ButtonEnableAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.ButtonEnableAll.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonEnableAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonEnableAll.Location = new System.Drawing.Point(8, 211);
			this.ButtonEnableAll.Name = "ButtonEnableAll";
			this.ButtonEnableAll.Size = new System.Drawing.Size(72, 24);
			this.ButtonEnableAll.TabIndex = 15;
			this.ButtonEnableAll.Text = "E&nable All";
			this.ToolTip.SetToolTip(this.ButtonEnableAll, "Enable all programs in startup sequence");
			this.ButtonEnableAll.Click += new System.EventHandler(this.ButtonEnableAll_Click);
			// 
			// ButtonDisableAll
			// 
			this.ButtonDisableAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.ButtonDisableAll.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonDisableAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonDisableAll.Location = new System.Drawing.Point(88, 211);
			this.ButtonDisableAll.Name = "ButtonDisableAll";
			this.ButtonDisableAll.Size = new System.Drawing.Size(72, 24);
			this.ButtonDisableAll.TabIndex = 14;
			this.ButtonDisableAll.Text = "&Disable All";
			this.ToolTip.SetToolTip(this.ButtonDisableAll, "Disable all programs in startup sequence");
			this.ButtonDisableAll.Click += new System.EventHandler(this.ButtonDisableAll_Click);
			// 
			// ButtonMoveDown
			// 
			this.ButtonMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonMoveDown.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonMoveDown.Enabled = false;
			this.ButtonMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonMoveDown.Location = new System.Drawing.Point(360, 144);
			this.ButtonMoveDown.Name = "ButtonMoveDown";
			this.ButtonMoveDown.Size = new System.Drawing.Size(72, 24);
			this.ButtonMoveDown.TabIndex = 12;
			this.ButtonMoveDown.Text = "Move &Down";
			this.ToolTip.SetToolTip(this.ButtonMoveDown, "Move program down in startup sequence");
			this.ButtonMoveDown.Click += new System.EventHandler(this.ButtonMoveDown_Click);
			// 
			// ButtonMoveUp
			// 
			this.ButtonMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonMoveUp.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonMoveUp.Enabled = false;
			this.ButtonMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonMoveUp.Location = new System.Drawing.Point(360, 112);
			this.ButtonMoveUp.Name = "ButtonMoveUp";
			this.ButtonMoveUp.Size = new System.Drawing.Size(72, 24);
			this.ButtonMoveUp.TabIndex = 11;
			this.ButtonMoveUp.Text = "Move &Up";
			this.ToolTip.SetToolTip(this.ButtonMoveUp, "Move program up in startup sequence");
			this.ButtonMoveUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
			// 
			// ButtonRemove
			// 
			this.ButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonRemove.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonRemove.Enabled = false;
			this.ButtonRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonRemove.Location = new System.Drawing.Point(360, 72);
			this.ButtonRemove.Name = "ButtonRemove";
			this.ButtonRemove.Size = new System.Drawing.Size(72, 24);
			this.ButtonRemove.TabIndex = 10;
			this.ButtonRemove.Text = "&Remove";
			this.ToolTip.SetToolTip(this.ButtonRemove, "Remove selected program from startup sequence");
			this.ButtonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
			// 
			// ButtonEdit
			// 
			this.ButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonEdit.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonEdit.Enabled = false;
			this.ButtonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonEdit.Location = new System.Drawing.Point(360, 40);
			this.ButtonEdit.Name = "ButtonEdit";
			this.ButtonEdit.Size = new System.Drawing.Size(72, 24);
			this.ButtonEdit.TabIndex = 9;
			this.ButtonEdit.Text = "&Edit...";
			this.ToolTip.SetToolTip(this.ButtonEdit, "Edit selected program in startup sequence");
			this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
			// 
			// ButtonAdd
			// 
			this.ButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonAdd.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonAdd.Location = new System.Drawing.Point(360, 8);
			this.ButtonAdd.Name = "ButtonAdd";
			this.ButtonAdd.Size = new System.Drawing.Size(72, 24);
			this.ButtonAdd.TabIndex = 8;
			this.ButtonAdd.Text = "&Add...";
			this.ToolTip.SetToolTip(this.ButtonAdd, "Add new program to startup sequnce");
			this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
			// 
			// ListViewPrograms
			// 
			this.ListViewPrograms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ListViewPrograms.CheckBoxes = true;
			this.ListViewPrograms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.ColumnName,
																								this.ColumnPath});
			this.ListViewPrograms.FullRowSelect = true;
			this.ListViewPrograms.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ListViewPrograms.HideSelection = false;
			this.ListViewPrograms.Location = new System.Drawing.Point(8, 8);
			this.ListViewPrograms.Name = "ListViewPrograms";
			this.ListViewPrograms.Size = new System.Drawing.Size(344, 192);
			this.ListViewPrograms.TabIndex = 13;
			this.ListViewPrograms.View = System.Windows.Forms.View.Details;
			this.ListViewPrograms.SelectedIndexChanged += new System.EventHandler(this.ListViewPrograms_SelectedIndexChanged);
			this.ListViewPrograms.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListViewPrograms_ItemCheck);
			// 
			// ColumnName
			// 
			this.ColumnName.Text = "Name";
			this.ColumnName.Width = 100;
			// 
			// ColumnPath
			// 
			this.ColumnPath.Text = "Path";
			this.ColumnPath.Width = 240;
			// 
			// HRuler
			// 
			this.HRuler.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Bottom)));
			this.HRuler.Location = new System.Drawing.Point(8, 243);
			this.HRuler.Name = "HRuler";
			this.HRuler.Size = new System.Drawing.Size(420, 2);
			this.HRuler.TabIndex = 17;
			// 
			// MenuItemTools
			// 
			this.MenuItemTools.Index = 2;
			this.MenuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.MenuItemPrefs});
			this.MenuItemTools.Text = "&Tools";
			// 
			// MenuItemPrefs
			// 
			this.MenuItemPrefs.Index = 0;
			this.MenuItemPrefs.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.MenuItemPrefs.Text = "&Options...";
			this.MenuItemPrefs.Click += new System.EventHandler(this.MenuItemPrefs_Click);
			// 
			// MainForm
			// 
			this.AcceptButton = this.ButtonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(440, 281);
			this.Controls.Add(this.HRuler);
			this.Controls.Add(this.ButtonEnableAll);
			this.Controls.Add(this.ButtonDisableAll);
			this.Controls.Add(this.ListViewPrograms);
			this.Controls.Add(this.ButtonMoveDown);
			this.Controls.Add(this.ButtonMoveUp);
			this.Controls.Add(this.ButtonRemove);
			this.Controls.Add(this.ButtonEdit);
			this.Controls.Add(this.ButtonAdd);
			this.Controls.Add(this.ButtonStartFS);
			this.Controls.Add(this.ButtonOk);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonApply);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.MainMenu;
			this.MinimumSize = new System.Drawing.Size(392, 300);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FS AutoStartup 1.4 Control Panel";
			this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion
		#region UI Controls Event Handlers

		void MainForm_SizeChanged(object sender, System.EventArgs e)
		{
			// Centres the two buttons as a pair under the list, which starts at x=8. With width
			// 344 and 72-pixel buttons, EnableAll goes to (344-72-72+8)/2 = 104 and DisableAll to
			// 104+72+8 = 184. This runs only on resize, so until then the designer positions
			// apply.
			this.ButtonEnableAll.Left	= (this.ListViewPrograms.Width - this.ButtonEnableAll.Width - this.ButtonDisableAll.Width + 8) / 2;
			this.ButtonDisableAll.Left	= this.ButtonEnableAll.Right + 8;
		}
		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			this.SaveConfig();
			Application.Exit();
		}
		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		private void ButtonApply_Click(object sender, System.EventArgs e)
		{
			this.SaveConfig();
		}
		private void ButtonAdd_Click(object sender, System.EventArgs e)
		{
			// The new row is appended at the end of the list, and its Checked state is not set
			// here.
			FormEdit form = new FormEdit();

			form.ShowDialog();
			if (form.DialogResult == DialogResult.OK)
			{
				Program program = form.GetProgram();
				ListViewItem item = new ListViewItem(program.Name);
				item.Tag = program;
				item.SubItems.Add(program.Path);
				this.ListViewPrograms.Items.Add(item);

			}
			form.Dispose();
		}

		private void ButtonEdit_Click(object sender, System.EventArgs e)
		{
			// Acts only when exactly one row is selected.
			if (this.ListViewPrograms.SelectedItems.Count == 1)
			{
				FormEdit form = new FormEdit();
				ListViewItem item	= this.ListViewPrograms.SelectedItems[0];
				Program program		= (Program)item.Tag;
				form.SetProgram(program);
				form.ShowDialog();
				if (form.DialogResult == DialogResult.OK)
				{
					Program newProgram	= form.GetProgram();
					// The edit form's result is given the Enabled bit when the old entry had it.
					// The row's check box is not changed here.
					if ((program.Options & (int)Program._Options.Enabled) > 0)
					{
						newProgram.Options |= (int)Program._Options.Enabled;
					}
					item.Text = newProgram.Name;
					item.SubItems[1].Text = newProgram.Path;
					item.Tag = newProgram;
				}
				form.Dispose();
			}
		}

		private void ButtonRemove_Click(object sender, System.EventArgs e)
		{
			// Removes the row only after the user answers Yes. Nothing reaches the registry until
			// SaveConfig.
			if (this.ListViewPrograms.SelectedItems.Count == 1)
			{
				ListViewItem item = this.ListViewPrograms.SelectedItems[0];
				if (MessageBox.Show
					(
					"Do you really want to delete this program from startup sequence?",
					"Question",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question
					) == DialogResult.Yes)
				{
					this.ListViewPrograms.Items.Remove(item);
				}
			}
		}

		private void ButtonMoveUp_Click(object sender, System.EventArgs e)
		{
			// Relies on a selection existing, which the enabling in
			// ListViewPrograms_SelectedIndexChanged provides. For example, index 2 is removed and
			// reinserted at 1, and the row is then reselected. At index 0 nothing happens.
			int index=this.ListViewPrograms.Items.IndexOf(this.ListViewPrograms.SelectedItems[0]);
			if (index > 0)
			{
				ListViewItem item = this.ListViewPrograms.SelectedItems[0];
				this.ListViewPrograms.Items.RemoveAt(index);
				this.ListViewPrograms.Items.Insert(index - 1, item);
				item.Selected = true;
			}		
		}

		private void ButtonMoveDown_Click(object sender, System.EventArgs e)
		{
			int index=this.ListViewPrograms.Items.IndexOf(this.ListViewPrograms.SelectedItems[0]);
			// At the last index nothing happens; otherwise the row is moved one place down, as in
			// move up.
			if (index < this.ListViewPrograms.Items.Count - 1)
			{
				ListViewItem item = this.ListViewPrograms.SelectedItems[0];
				this.ListViewPrograms.Items.RemoveAt(index);
				this.ListViewPrograms.Items.Insert(index + 1, item);
				item.Selected = true;
			}		
		}

		private void ButtonEnableAll_Click(object sender, System.EventArgs e)
		{
			// Setting Checked on a row already in the list raises ItemCheck, which also sets the
			// bit. The direct OR sets it here as well.
			for (int i=0; i < this.ListViewPrograms.Items.Count; i++)
			{
				Program program		= (Program)this.ListViewPrograms.Items[i].Tag;
				this.ListViewPrograms.Items[i].Checked = true;
				program.Options |= (int)Program._Options.Enabled;
			}
		}

		private void ButtonDisableAll_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i < this.ListViewPrograms.Items.Count; i++)
			{
				Program program		= (Program)this.ListViewPrograms.Items[i].Tag;
				this.ListViewPrograms.Items[i].Checked = false;
				program.Options &= ~(int)Program._Options.Enabled;
			}
		}

		private void ButtonStartFS_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Checked before saving, so a missing executable leaves the configuration unsaved
				// and the form open.
				if (!File.Exists(options.FSExePath))
				{
					MessageBox.Show
						(
						"Can't find Flight Simulator exeutable!",
						"Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error
						);
					return;
				}
				
				this.SaveConfig();

				// The working directory is the executable's own folder.
				ProcessStartInfo psi = new ProcessStartInfo(options.FSExePath);
				psi.WorkingDirectory = Path.GetDirectoryName(options.FSExePath);
				Process.Start(psi);
				Application.Exit();
			}
			catch
			{
				// Catches failures from SaveConfig as well as from Process.Start, so the
				// configuration may already be saved when this shows.
				MessageBox.Show
					(
					"Error while executing Flight Simulator",
					"Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error
					);
			}
		}

		/// <summary>
		/// ItemCheck is raised before the check state changes, so e.NewValue is read rather than
		/// the row's Checked property.
		/// </summary>
		private void ListViewPrograms_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			Program program		= (Program)this.ListViewPrograms.Items[e.Index].Tag;
			if (e.NewValue == CheckState.Checked)
			{
				program.Options |= (int)Program._Options.Enabled;
			}
			else
			{
				program.Options &= ~(int)Program._Options.Enabled;
			}
			this.ListViewPrograms.Items[e.Index].Tag = program;
		}

		private void ListViewPrograms_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The move buttons depend on the first selected row. Up needs an index above 0, and
			// down needs one below the last.
			if (this.ListViewPrograms.SelectedItems.Count > 0)
			{
				this.ButtonEdit.Enabled		= true;
				this.ButtonRemove.Enabled	= true;
				this.MenuItemEdit.Enabled		= true;
				this.MenuItemRemove.Enabled	= true;
				if (this.ListViewPrograms.SelectedItems[0].Index > 0)
				{
					this.ButtonMoveUp.Enabled = true;
					this.MenuItemMoveUp.Enabled = true;
				}
				if (this.ListViewPrograms.SelectedItems[0].Index <
					this.ListViewPrograms.Items.Count - 1
					)
				{
					this.ButtonMoveDown.Enabled = true;
					this.MenuItemMoveDown.Enabled = true;
				}
			}
			else
			{
				this.ButtonEdit.Enabled			= false;
				this.ButtonRemove.Enabled		= false;
				this.ButtonMoveUp.Enabled		= false;
				this.ButtonMoveDown.Enabled		= false;
				this.MenuItemEdit.Enabled		= false;
				this.MenuItemRemove.Enabled		= false;
				this.MenuItemMoveUp.Enabled		= false;
				this.MenuItemMoveDown.Enabled	= false;
			}
		}

		private void MenuItemExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();		
		}

		private void MenuItemAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm aboutForm	= new AboutForm();
			aboutForm.ShowDialog();
			aboutForm.Dispose();
		}

		private void MenuItemPrefs_Click(object sender, System.EventArgs e)
		{
			// The dialog works from the current options. They are replaced only on OK and reach
			// the registry only at the next SaveConfig.
			FormSettings formSettings = new FormSettings();
			formSettings.SetOptions(this.options);
			formSettings.ShowDialog();
			if (formSettings.DialogResult	== DialogResult.OK)
			{
				this.options			= formSettings.GetOptions();
			}
			formSettings.Dispose();		
		}

		#endregion
		#region Registry Functions

		void SaveConfig()
		{
			// The false argument means no exception is thrown if the key is absent. Recreating the
			// key drops programs that were removed from the list.
			Registry.LocalMachine.DeleteSubKeyTree(configKeyName, false);
			RegistryKey confKey	= Registry.LocalMachine.CreateSubKey(configKeyName);
			this.options.Save(confKey);
			RegistryKey progsKey	= confKey.CreateSubKey("Programs");
			for(int i=0; i < this.ListViewPrograms.Items.Count; i++)
			{
				Program		program	= (Program)this.ListViewPrograms.Items[i].Tag;
				// The subkey is named by program.Name, so two programs with one name write to the
				// same key and only one comes back on load.
				RegistryKey pKey	= progsKey.CreateSubKey(program.Name);
				program.Save(pKey);
				// The place in the list is kept with each program, for LoadConfig to restore.
				pKey.SetValue("Order", i);
				pKey.Close();
			}
			progsKey.Close();
			confKey.Close();
		}

		void LoadConfig()
		{
			// OpenSubKey returns null when the key is absent, and options.Load receives that null
			// before the check below.
			RegistryKey confKey	= Registry.LocalMachine.OpenSubKey(configKeyName);
			this.options.Load(confKey);
			if (confKey == null)
			{
				return;
			}
			RegistryKey progsKey	= confKey.OpenSubKey("Programs");
			if (progsKey != null)
			{
				// On load, the list follows the order that SaveConfig stored, since GetSubKeyNames
				// need not return the keys in the order in which they were saved. A program
				// without a stored place keeps its place in GetSubKeyNames' order.
				string[] keys = progsKey.GetSubKeyNames();
				int[] places = new int[keys.Length];
				for(int i=0; i < keys.Length; i++)
				{
					using (RegistryKey pKey=progsKey.OpenSubKey(keys[i]))
						places[i] = (pKey != null) ? (int) pKey.GetValue("Order", i) : i;
				}
				// Sorts keys by their stored places. For example, keys [b, a] with Order 1 and 0
				// give places [1, 0] and keys [a, b].
				Array.Sort(places, keys);
				this.ListViewPrograms.Items.Clear();
				// SubKeyCount is read again here and is expected to equal keys.Length.
				for(int i=0; i < progsKey.SubKeyCount; i++)
				{
					RegistryKey pKey=progsKey.OpenSubKey(keys[i]);
					if (pKey !=null)
					{
						Program program	= new Program(keys[i]);
						program.Load(pKey);
						pKey.Close();
						ListViewItem item	= new ListViewItem(program.Name);
						item.Tag = program;
						// The check box state comes from the stored Enabled bit.
						item.Checked = ((program.Options & (int)Program._Options.Enabled) > 0);
						item.SubItems.Add(program.Path);
						this.ListViewPrograms.Items.Add(item);
					}
				}
				progsKey.Close();
			}
			confKey.Close();
		}
		#endregion
	}
}
