/*
 * Holds mutable app-wide settings in static fields. Rurl takes ProductShareUrl's value once, when
 * the class initializes, and does not follow later changes to it.
 */
namespace Locomark.Utilities;

public static class AppSettings
{
	public static string appname = "LocoMark";
	public static string ProductShareUrl = "https://play.google.com/store/apps/details?id=com.LocoMark.MiRadar";
	public static string Rurl = ProductShareUrl;
	public static int theme = 0;
	public static string PagebackgroundColor3 = "#CF1F2F3F";
	public static string PagebackgroundColor4 = "#CFFFFFFF";
}
