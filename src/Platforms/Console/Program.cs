namespace LocoMark;

// The app's start on this machine: hands the MauiApp to the console phone (as Platforms/Android/MainApplication.cs
// hands it to an Android phone).
public static class Program
{
    public static void Main() => new Phone(MauiProgram.CreateMauiApp(), Console.In, Console.Out).Run();
}
