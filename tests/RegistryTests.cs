/*
 * Checks how Program and Options load from the registry when values are missing, and where the
 * simulator path comes from.
 */
using System;
using Microsoft.Win32;
using Xunit;
using FSAutoStartup;

public class RegistryTests
{
	const string SimulatorKeyName = @"SOFTWARE\Microsoft\Microsoft Games\Flight Simulator";

	[Fact]
	public void MissingValuesLoadAsTheDefaults()
	{
		RegistryKey key = Config.Reset();

		Program program = new Program("radar");
		program.Load(key);
		Assert.Equal("", program.Path);
		Assert.Equal("", program.Params);
		Assert.Equal((int)Program._LaunchMode.FSLoading, program.LaunchMode);
		Assert.Equal(0x25, program.Options);
		Assert.Equal(0, program.DelayNext);

		Options options = new Options();
		options.BypassKey = (int)Options._BypassKey.Alt;
		options.Load(key);
		// Load overwrites the preset Alt, so a missing value resets a field to its default instead
		// of keeping it.
		Assert.Equal((int)Options._BypassKey.Ctrl, options.BypassKey);
		Assert.Equal(0, options.FSStartPaused);
		Assert.Equal("", options.FSExePath);
	}

	[Fact]
	public void AnEmptyPathFallsBackToTheInstalledSimulatorAndAStoredOneIsKept()
	{
		Registry.LocalMachine.DeleteSubKeyTree(SimulatorKeyName, false);
		Config.Reset();
		try
		{
			Registry.LocalMachine.CreateSubKey(SimulatorKeyName + @"\9.0").SetValue("Exe Path", @"C:\FS9");
			Assert.Equal(@"C:\FS9\fs9.exe", Config.LoadOptions().FSExePath);

			Registry.LocalMachine.CreateSubKey(SimulatorKeyName + @"\8.0").SetValue("Exe Path", @"C:\FS2002");
			// With both version keys present the 8.0 one wins, giving fs2002.exe.
			Assert.Equal(@"C:\FS2002\fs2002.exe", Config.LoadOptions().FSExePath);

			// A stored FSExePath beats both installed versions.
			Config.Reset().SetValue("FSExePath", "/games/fs9.exe");
			Assert.Equal("/games/fs9.exe", Config.LoadOptions().FSExePath);
		}
		finally
		{
			// Removes the simulator keys so that no other test sees them.
			Registry.LocalMachine.DeleteSubKeyTree(SimulatorKeyName, false);
		}
	}
}
