/*
 * Checks that FormEdit and FormSettings give back what was put into them, and drives their modal
 * dialogs from the main window to see what Apply then writes to the registry. Each answer is
 * queued with Config.WhenDialogOpens before the click that opens its dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using FSAutoStartup;

public class DialogTests
{
	[Fact]
	public void FormEditGivesBackWhatSetProgramPutInAndStartsANewProgramFromTheDefaults()
	{
		using (FormEdit form = new FormEdit())
		{
			// A fresh form yields FSLoading, 0x24 from the two boxes that start checked, and no
			// delay.
			Program fresh = form.GetProgram();
			Assert.Equal((int)Program._LaunchMode.FSLoading, fresh.LaunchMode);
			Assert.Equal(0x24, fresh.Options);
			Assert.Equal(0, fresh.DelayNext);

			Program program = new Program("radar");
			program.Path = "/opt/radar/radar.exe";
			program.Params = "-quiet";
			program.LaunchMode = (int)Program._LaunchMode.FlightLoaded;
			program.Options = 0x0b;
			program.DelayNext = 15;
			form.SetProgram(program);
			Program back = form.GetProgram();
			Assert.Equal(program.Name, back.Name);
			Assert.Equal(program.Path, back.Path);
			Assert.Equal(program.Params, back.Params);
			Assert.Equal(program.LaunchMode, back.LaunchMode);
			// The enabled bit is the list's checkbox, not the dialog's.
			Assert.Equal(0x0a, back.Options);
			Assert.Equal(program.DelayNext, back.DelayNext);
		}
	}

	[Fact]
	public void AddAndEditThroughTheMainWindowKeepTheEnabledBit()
	{
		Config.Reset();
		// 0x25 is saved as enabled; the edit below must not lose that bit.
		Config.SaveProgram("radar", 0x25);

		using (MainForm form = Config.Start())
		{
			ListView list = Config.List(form);
			// Queued before the click, since the click opens the dialog modally and returns only
			// after the answer has closed it.
			Config.WhenDialogOpens<FormEdit>(dialog =>
			{
				dialog.Controls["TextBoxName"].Text = "gps";
				dialog.Controls["TextBoxPath"].Text = "/opt/gps.exe";
				((Button)dialog.Controls["ButtonOk"]).PerformClick();
			});
			Config.Click(form, "ButtonAdd");
			// The new program shows its path in the second column.
			Assert.Equal("/opt/gps.exe", list.Items.Cast<ListViewItem>().Single(i => i.Text == "gps").SubItems[1].Text);

			// Edit works on the selected item.
			list.Items.Cast<ListViewItem>().Single(i => i.Text == "radar").Selected = true;
			Config.WhenDialogOpens<FormEdit>(dialog =>
			{
				dialog.Controls["TextBoxPath"].Text = "/opt/radar2.exe";
				((CheckBox)dialog.Controls["CheckBoxClose"]).Checked = false;
				((Button)dialog.Controls["ButtonOk"]).PerformClick();
			});
			Config.Click(form, "ButtonEdit");
			Config.Click(form, "ButtonApply");
		}
		// Read after the window is disposed, since Apply has already written the keys.
		Assert.Equal("/opt/radar2.exe", Config.Open(@"\Programs\radar").GetValue("Path"));
		// Unchecking Close takes 0x25 to 0x21, and the enabled bit 0x01 from the list survives.
		Assert.Equal(0x21, Config.Open(@"\Programs\radar").GetValue("Options"));
		// The added program is saved with the dialog's defaults and no enabled bit.
		Assert.Equal(0x24, Config.Open(@"\Programs\gps").GetValue("Options"));
	}

	[Fact]
	public void FormSettingsGivesBackWhatSetOptionsPutIn()
	{
		using (FormSettings form = new FormSettings())
		{
			Options options = new Options();
			options.BypassKey = (int)Options._BypassKey.Shift;
			options.FSExePath = "/games/fs9.exe";
			options.FSStartPaused = 1;
			form.SetOptions(options);
			Options back = form.GetOptions();
			Assert.Equal(options.BypassKey, back.BypassKey);
			Assert.Equal(options.FSExePath, back.FSExePath);
			Assert.Equal(options.FSStartPaused, back.FSStartPaused);
		}
	}

	[Fact]
	public void OptionsChosenWithOkAreSavedAndCancelledOnesAreNot()
	{
		Config.Reset();

		using (MainForm form = Config.Start())
		{
			// The first entry of the third top-level menu opens FormSettings.
			MenuItem prefs = form.Menu.MenuItems[2].MenuItems[0];
			Config.WhenDialogOpens<FormSettings>(dialog =>
			{
				((ComboBox)dialog.Controls["ComboBoxBypassKey"]).SelectedIndex = (int)Options._BypassKey.Alt;
				dialog.Controls["TextBoxFSExePath"].Text = "/games/fs9.exe";
				((CheckBox)dialog.Controls["CheckBoxFSStartPaused"]).Checked = true;
				((Button)dialog.Controls["ButtonOk"]).PerformClick();
			});
			prefs.PerformClick();
			// A second, cancelled visit changes the path only in the dialog, so the saved path
			// below stays /games/fs9.exe.
			Config.WhenDialogOpens<FormSettings>(dialog =>
			{
				dialog.Controls["TextBoxFSExePath"].Text = "/elsewhere/fs9.exe";
				((Button)dialog.Controls["ButtonCancel"]).PerformClick();
			});
			prefs.PerformClick();
			// Apply writes the options chosen with OK.
			Config.Click(form, "ButtonApply");
		}
		Options loaded = Config.LoadOptions();
		Assert.Equal((int)Options._BypassKey.Alt, loaded.BypassKey);
		Assert.Equal("/games/fs9.exe", loaded.FSExePath);
		Assert.Equal(1, loaded.FSStartPaused);
	}
}
