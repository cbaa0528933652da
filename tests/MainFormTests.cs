/*
 * Exercises the main window against the registry: what it shows on start, what Apply writes back,
 * moving and enabling items, and starting the simulator. Each test first resets or deletes the
 * configuration key, then reads the registry to see what the window saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using FSAutoStartup;

public class MainFormTests
{
	[Fact]
	public void StartShowsTheSavedProgramsAndKeepsTheSavedOptions()
	{
		Options saved = new Options();
		saved.BypassKey = (int)Options._BypassKey.Shift;
		saved.FSExePath = "/games/fs/fs9.exe";
		saved.FSStartPaused = 1;
		// Reset returns the new configuration key, so the options are written at its root, where
		// LoadOptions reads them.
		saved.Save(Config.Reset());
		Config.SaveProgram("radar", 0x25);
		Config.SaveProgram("weather", 0x24);

		using (MainForm form = Config.Start())
		{
			// Sorted by name so the checks do not depend on the order the list was filled in.
			ListViewItem[] items = Config.List(form).Items.Cast<ListViewItem>().OrderBy(i => i.Text).ToArray();
			Assert.Equal(new[] { "radar", "weather" }, items.Select(i => i.Text));
			Assert.Equal(new[] { "/opt/radar/radar.exe", "/opt/weather/weather.exe" }, items.Select(i => i.SubItems[1].Text));
			// Of the two, only radar, saved with 0x25, has the enabled bit and so a checked box.
			Assert.Equal(new[] { true, false }, items.Select(i => i.Checked));

			// Apply writes the options again; they must come back unchanged.
			Config.Click(form, "ButtonApply");
		}
		Options loaded = Config.LoadOptions();
		Assert.Equal(saved.BypassKey, loaded.BypassKey);
		Assert.Equal(saved.FSExePath, loaded.FSExePath);
		Assert.Equal(saved.FSStartPaused, loaded.FSStartPaused);
	}

	[Fact]
	public void StartWithoutConfigurationShowsNothingAndSavesTheDefaultOptions()
	{
		// Unlike Config.Reset, this leaves no configuration key at all.
		Registry.LocalMachine.DeleteSubKeyTree(Config.KeyName, false);

		using (MainForm form = Config.Start())
		{
			Assert.Empty(Config.List(form).Items);
			Config.Click(form, "ButtonApply");
		}
		RegistryKey key = Config.Open("");
		// With nothing stored, Apply writes the defaults: Ctrl, an empty path and not paused.
		Assert.Equal((int)Options._BypassKey.Ctrl, key.GetValue("BypassKey"));
		Assert.Equal("", key.GetValue("FSExePath"));
		Assert.Equal(0, key.GetValue("FSStartPaused"));
	}

	[Fact]
	public void ApplyWritesEveryListedProgramBackAndDropsRemovedOnes()
	{
		Config.Reset();
		Program radar = Config.SaveProgram("radar", 0x2f);
		Config.SaveProgram("weather", 0x25);

		using (MainForm form = Config.Start())
		{
			ListView list = Config.List(form);
			// What ButtonRemove_Click does once its question is answered Yes.
			list.Items.Remove(list.Items.Cast<ListViewItem>().Single(i => i.Text == "weather"));
			Config.Click(form, "ButtonApply");
		}
		// Apply deleted the weather key along with the removed item.
		Assert.Equal(new[] { "radar" }, Config.Open(@"\Programs").GetSubKeyNames());
		RegistryKey key = Config.Open(@"\Programs\radar");
		Assert.Equal(radar.Path, key.GetValue("Path"));
		// Params is stored under the value name Parameters.
		Assert.Equal(radar.Params, key.GetValue("Parameters"));
		Assert.Equal(radar.LaunchMode, key.GetValue("LaunchMode"));
		Assert.Equal(radar.Options, key.GetValue("Options"));
		Assert.Equal(radar.DelayNext, key.GetValue("DelayNext"));
	}

	[Fact]
	public void MoveUpAndDownKeepTheItemSelectedAndStopAtTheEdges()
	{
		Config.Reset();
		foreach (string name in new[] { "atc", "gps", "radar" })
			Config.SaveProgram(name, 0x25);

		using (MainForm form = Config.Start())
		{
			ListView list = Config.List(form);
			ListViewItem item = list.Items[1];
			item.Selected = true;

			Config.Click(form, "ButtonMoveUp");
			Assert.Equal(0, item.Index);
			Assert.True(item.Selected);
			// Already first, so another MoveUp leaves it in place.
			Config.Click(form, "ButtonMoveUp");
			Assert.Equal(0, item.Index);

			Config.Click(form, "ButtonMoveDown");
			Config.Click(form, "ButtonMoveDown");
			Assert.Equal(2, item.Index);
			Assert.True(item.Selected);
			// At the last index MoveDown does nothing, and no item is lost or doubled.
			Config.Click(form, "ButtonMoveDown");
			Assert.Equal(2, item.Index);
			Assert.Equal(3, list.Items.Count);

			// The order that Apply saves is the order that the next start shows.
			string[] order = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
			Config.Click(form, "ButtonApply");
			// A second window loads from the registry that Apply just wrote.
			using (MainForm next = Config.Start())
				Assert.Equal(order, Config.List(next).Items.Cast<ListViewItem>().Select(i => i.Text));
		}
	}

	[Fact]
	public void EnableAllDisableAllAndTheCheckboxSetTheEnabledBit()
	{
		Config.Reset();
		Config.SaveProgram("radar", 0x25);
		Config.SaveProgram("weather", 0x24);

		using (MainForm form = Config.Start())
		{
			ListView list = Config.List(form);
			Config.Click(form, "ButtonEnableAll");
			Config.Click(form, "ButtonApply");
			// EnableAll sets the enabled bit on both programs: 0x24 becomes 0x25.
			Assert.Equal(new object[] { 0x25, 0x25 }, SavedOptions());

			Config.Click(form, "ButtonDisableAll");
			Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.False(i.Checked));
			Config.Click(form, "ButtonApply");
			Assert.Equal(new object[] { 0x24, 0x24 }, SavedOptions());

			// Checking one box enables just that program.
			list.Items.Cast<ListViewItem>().Single(i => i.Text == "weather").Checked = true;
			Config.Click(form, "ButtonApply");
			Assert.Equal(new object[] { 0x24, 0x25 }, SavedOptions());
		}
	}

	/// <summary>
	/// Options values of radar and weather, in that order, as the boxed objects that GetValue
	/// returns.
	/// </summary>
	static object[] SavedOptions()
	{
		return new[] { "radar", "weather" }.Select(n => Config.Open(@"\Programs\" + n).GetValue("Options")).ToArray();
	}

	[Fact]
	public void StartFlightSimulatorSavesAndStartsTheSimulatorInItsFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		string stub = AppDomain.CurrentDomain.BaseDirectory;
		// Walks up from the test binary's folder until a stubs folder holding fs9.exe turns up.
		while (!File.Exists(Path.Combine(stub, "stubs", "fs9.exe")))
			stub = Path.GetDirectoryName(stub);
		File.Copy(Path.Combine(stub, "stubs", "fs9.exe"), Path.Combine(folder, "fs9.exe"));

		Options options = new Options();
		options.FSExePath = Path.Combine(folder, "fs9.exe");
		options.Save(Config.Reset());
		Config.SaveProgram("radar", 0x25);

		using (MainForm form = Config.Start())
		{
			// With the list emptied, the empty Programs key asserted below shows that starting the
			// simulator first saves the list.
			Config.List(form).Items.Clear();
			Config.Click(form, "ButtonStartFS");
			// Takes up the quit that Application.Exit posts, which would end the next test's dialog.
			Application.DoEvents();
		}
		Assert.Empty(Config.Open(@"\Programs").GetSubKeyNames());
		string log = Path.Combine(folder, "fs9.log");
		// The simulator runs as its own process, so its log is polled up to 100 times at 100 ms,
		// about ten seconds.
		for (int i = 0; i < 100 && !File.Exists(log); i++)
			Thread.Sleep(100);
		// The log must name the copied simulator's folder as the place where it started.
		Assert.Contains("started in " + folder, File.ReadAllText(log));
	}
}
