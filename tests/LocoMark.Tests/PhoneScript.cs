using Microsoft.Maui.Devices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LocoMark.Tests;

// Starts LocoMark as the console phone does (MauiProgram.CreateMauiApp() on the Phone), with its own app data folder
// and Firestore database, and plays a script of phone commands; the output is what the phone printed.
public sealed class PhoneScript
{
	public const string Here = "gps -33.9249 18.4241";
	/// <summary>
	/// Each instance gets its own temp folder. Several Play calls on one instance share its files.
	/// </summary>
	public string Data { get; } = Directory.CreateTempSubdirectory("locomark-").FullName;
	public string Database { get; set; }

	public string Play(params string[] lines)
	{
		// These variables are process-wide, which is why the assembly turns off parallel tests. A
		// null Database removes the variable.
		Environment.SetEnvironmentVariable("MAUI_APPDATA", Data);
		Environment.SetEnvironmentVariable("FIRESTORE_DATA", Database);
		var output = new StringWriter();
		// The lines are joined with newlines, so a line holding "\n" becomes two commands.
		new Phone(MauiProgram.CreateMauiApp(), new StringReader(string.Join("\n", lines)), output).Run();
		return output.ToString();
	}

	// What each "show" printed, in order (and what the phone printed after it, up to the next "show").
	public static string[] Screens(string output) => output.Split("page ").Skip(1).ToArray();

	public string Read(string file) => File.ReadAllText(Path.Combine(Data, file));
	public bool Has(string file) => File.Exists(Path.Combine(Data, file));
	public void Write(string file, string text) => File.WriteAllText(Path.Combine(Data, file), text);
}
