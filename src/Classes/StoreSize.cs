namespace LocoMark.Classes;

// Saves the shape size choice as fileSize1..6.txt in the app's data folder, where a file is missing.
public static class StoreSize
{
	public static async Task<bool> SaveSizeData(int locationListSize)
	{
		for (int x = 1; x < 7; x++)
		{
			var file = Path.Combine(FileSystem.AppDataDirectory, "fileSize" + x + ".txt");
			if (!File.Exists(file)) await File.WriteAllTextAsync(file, locationListSize.ToString());
		}
		return true;
	}
}
