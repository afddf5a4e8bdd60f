/*
 * Builds the app host: App, one shared FirestoreService and LocationServices for the whole run,
 * and a new MainPage each time one is resolved.
 */
using Microsoft.Extensions.DependencyInjection;
using LocoMark.Services;

namespace LocoMark;

public static class MauiProgram
{
	public static MauiApp CreateMauiApp()
	{
		var builder = MauiApp.CreateBuilder();
		builder.UseMauiApp<App>();

		builder.Services.AddSingleton<FirestoreService>();
		builder.Services.AddSingleton<LocationServices>();
		builder.Services.AddTransient<MainPage>();

		return builder.Build();
	}
}
