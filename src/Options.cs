/*
 * Holds the launcher's settings (bypass key, executable path, start-paused flag) and copies them
 * to and from a registry key supplied by the caller. Load reads each value with a default, and
 * when no path is stored it falls back to searching two machine-wide registry keys in turn.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace FSAutoStartup
{
	public class Options
	{
		public enum _BypassKey
		{
			Alt,
			Ctrl,
			Shift
		}

		/// <summary>
		/// Holds a _BypassKey value as an int so it can be stored as a registry DWORD and cast
		/// straight back in Load.
		/// </summary>
		public int BypassKey;
		public string FSExePath;
		public int FSStartPaused;

		public Options()
		{
			BypassKey = (int)_BypassKey.Ctrl;
			// RegistryKey.SetValue refuses null, and Load leaves the path as it is when there is
			// no configuration key yet.
			FSExePath = "";
		}

		public void Save(RegistryKey configKey)
		{
			if (configKey != null)
			{
				configKey.SetValue("BypassKey", BypassKey);
				configKey.SetValue("FSExePath", FSExePath);
				configKey.SetValue("FSStartPaused", FSStartPaused);
			}
		}

		public void Load(RegistryKey configKey)
		{
			if (configKey != null)
			{
				// These casts expect a DWORD and a string, as Save writes them; a value of another
				// registry type throws InvalidCastException.
				BypassKey = (int) configKey.GetValue("BypassKey", (int)_BypassKey.Ctrl);
				FSExePath = (string) configKey.GetValue("FSExePath", "");
				FSStartPaused = (int) configKey.GetValue("FSStartPaused", 0);

				// An empty path covers both a missing value and an empty saved one.
				if (FSExePath.Length == 0)
				{
					FSExePath = FindFSPath();
				}
			}
		}

		/// <summary>
		/// The 8.0 key is checked first, so its path wins when both exist; an empty string comes
		/// back when neither key exists.
		/// </summary>
		private string FindFSPath()
		{
			RegistryKey regKey;

			regKey = Registry.LocalMachine.OpenSubKey(
				@"SOFTWARE\Microsoft\Microsoft Games\Flight Simulator\8.0");
			if (regKey != null)
				using (regKey)
					return ((string) regKey.GetValue("Exe Path", "")) + @"\fs2002.exe";

			regKey = Registry.LocalMachine.OpenSubKey(
				@"SOFTWARE\Microsoft\Microsoft Games\Flight Simulator\9.0");
			if (regKey != null)
				using (regKey)
					return ((string) regKey.GetValue("Exe Path", "")) +	@"\fs9.exe";

			return "";
		}
	}
}
