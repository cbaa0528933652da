using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using FSAutoStartup;

// Every test works on the one configuration key of the registry, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Fills and reads the registry as the program keeps it, and answers the program's modal dialogs.
/// </summary>
static class Config
{
	public const string KeyName = @"SOFTWARE\FS AutoStartup";

	/// <summary>Starts from a registry with no configuration; returns its new, empty key.</summary>
	public static RegistryKey Reset()
	{
		Registry.LocalMachine.DeleteSubKeyTree(KeyName, false);
		return Registry.LocalMachine.CreateSubKey(KeyName);
	}

	/// <summary>Saves a program the way MainForm.SaveConfig does. Names are lower case, as Mono keeps them.</summary>
	public static Program SaveProgram(string name, int options)
	{
		Program program = new Program(name);
		program.Path = "/opt/" + name + "/" + name + ".exe";
		program.Params = "-" + name;
		program.LaunchMode = (int)Program._LaunchMode.FSLoaded;
		program.Options = options;
		program.DelayNext = 7;
		using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName + @"\Programs\" + name))
			program.Save(key);
		return program;
	}

	public static RegistryKey Open(string subKey)
	{
		return Registry.LocalMachine.OpenSubKey(KeyName + subKey);
	}

	public static Options LoadOptions()
	{
		Options options = new Options();
		options.Load(Open(""));
		return options;
	}

	/// <summary>Starts the main window on what the registry holds; its buttons click once it shows.</summary>
	public static MainForm Start()
	{
		MainForm form = new MainForm();
		form.Show();
		return form;
	}

	public static ListView List(MainForm form)
	{
		return (ListView)form.Controls["ListViewPrograms"];
	}

	public static void Click(MainForm form, string button)
	{
		((Button)form.Controls[button]).PerformClick();
	}

	/// <summary>
	/// Runs answer on the dialog of type T once the main window has opened it modally, from a timer
	/// that the dialog's own message loop fires. An answer that fails cancels the dialog, so that the
	/// test goes on to fail on what the answer did not do, instead of hanging.
	/// </summary>
	public static void WhenDialogOpens<T>(Action<T> answer) where T : Form
	{
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
			if (dialog != null && dialog.Visible)
			{
				timer.Dispose();
				try
				{
					answer(dialog);
				}
				catch
				{
					dialog.DialogResult = DialogResult.Cancel;
				}
			}
		};
		timer.Start();
	}
}
