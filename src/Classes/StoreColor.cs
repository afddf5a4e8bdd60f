namespace LocoMark.Classes;

// Saves the shape colour choice as fileColor1..6.txt in the app's data folder, where a file is missing.
public static class StoreColor
{
	public static async Task<bool> SaveColorData(int locationListColor)
	{
		for (int x = 1; x < 7; x++)
		{
			var file = Path.Combine(FileSystem.AppDataDirectory, "fileColor" + x + ".txt");
			if (!File.Exists(file)) await File.WriteAllTextAsync(file, locationListColor.ToString());
		}
		return true;
	}
}
