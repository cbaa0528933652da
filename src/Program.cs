/*
 * Describes one program to launch, with its path, parameters, launch stage, option flags and
 * delay, saved as values under that program's own registry key. Load fills in defaults for missing
 * values.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace FSAutoStartup
{
	public class Program
	{
		/// <summary>
		/// Options holds an OR of these flags; the Load default Enabled|Close|CheckStarted is
		/// 0x01|0x04|0x20 = 0x25.
		/// </summary>
		[Flags]
		public enum _Options
		{
			None				= 0,
			Enabled				= 0x01,
			Hide				= 0x02,
			Close				= 0x04,
			ForceClose			= 0x08,
			CheckStarted		= 0x20,
		}

		public enum _LaunchMode
		{
			FSLoading,
			FSLoaded,
			FlightLoaded
		}

		public string Name;
		public string Path;
		public string Params;
		public int LaunchMode;
		public int Options;
		public int DelayNext;

		/// <summary>
		/// Save never writes Name, so the caller must supply it; Path and Params must be set before
		/// Save, since SetValue rejects null.
		/// </summary>
		public Program(string name)
		{
			Name = name;
		}

		public void Save(RegistryKey programKey)
		{
			if (programKey != null)
			{
				programKey.SetValue("Path", Path);
				programKey.SetValue("Parameters", Params);
				programKey.SetValue("LaunchMode", LaunchMode);
				programKey.SetValue("Options", this.Options);
				programKey.SetValue("DelayNext", DelayNext);
			}
		}

		public void Load(RegistryKey programKey)
		{
			if (programKey != null)
			{
				// ToString accepts any stored type, unlike the int casts below, which throw on a
				// non-DWORD value.
				Path = programKey.GetValue("Path", "").ToString();
				Params = programKey.GetValue("Parameters", "").ToString();
				LaunchMode = (int) programKey.GetValue("LaunchMode", (int)_LaunchMode.FSLoading);
				this.Options = (int) programKey.GetValue("Options", 
					(int)(_Options.Enabled | 
					_Options.Close | 
					_Options.CheckStarted));
				DelayNext = (int) programKey.GetValue("DelayNext", 0);
			}
		}
	}
}
