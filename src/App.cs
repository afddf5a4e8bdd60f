/*
 * Sets up the application object by making an AppShell its main page.
 */
namespace LocoMark;

public class App : Application
{
	public App()
	{
		MainPage = new AppShell();
	}
}
