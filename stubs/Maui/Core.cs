// Stand-in for .NET MAUI Core (Microsoft.Maui, .Maps, .Hosting): only the types and members LocoMark calls,
// under MAUI's names. Not the real framework; see README "Stand-ins".
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Maui
{
    public interface IElement { }
    public interface ITransform { }
    public interface IView : IElement, ITransform { }

    public enum Aspect { AspectFit, AspectFill, Fill, Center }
    public enum FlyoutBehavior { Flyout, Locked, Disabled }

    public struct Thickness
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public Thickness(double uniform) : this(uniform, uniform, uniform, uniform) { }
        public Thickness(double horizontal, double vertical) : this(horizontal, vertical, horizontal, vertical) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public static implicit operator Thickness(double uniform) => new Thickness(uniform);
    }

    public struct CornerRadius
    {
        public double TopLeft { get; }
        public double TopRight { get; }
        public double BottomLeft { get; }
        public double BottomRight { get; }
        public CornerRadius(double uniform) : this(uniform, uniform, uniform, uniform) { }
        public CornerRadius(double topLeft, double topRight, double bottomLeft, double bottomRight)
        {
            TopLeft = topLeft; TopRight = topRight; BottomLeft = bottomLeft; BottomRight = bottomRight;
        }
        public static implicit operator CornerRadius(double uniform) => new CornerRadius(uniform);
    }

    public class Easing
    {
        public static readonly Easing Linear = new Easing();
    }
}

// Namespaces that LocoMark's files import but take nothing from.
namespace Microsoft.Maui.Animations { }
namespace Microsoft.Maui.Layouts { }
namespace Microsoft.Maui.Dispatching { }
namespace Microsoft.Maui.Platform { }
namespace Microsoft.Maui.Media { }
namespace Microsoft.Maui.Networking { }
namespace Microsoft.Maui.ApplicationModel.Communication { }
namespace Microsoft.Maui.Controls.Platform { }
namespace Microsoft.Maui.Controls.PlatformConfiguration { }
namespace Microsoft.Maui.Controls.PlatformConfiguration.WindowsSpecific { }
namespace Microsoft.Maui.Controls.Compatibility { }
namespace Microsoft.Maui.Controls.Xaml.Diagnostics { }

namespace Microsoft.Maui.Graphics
{
    public interface IShape { }
}

namespace Microsoft.Maui.Maps
{
    using Microsoft.Maui.Devices.Sensors;

    public enum MapType { Street, Satellite, Hybrid }

    public struct Distance
    {
        public double Kilometers { get; }
        Distance(double kilometers) { Kilometers = kilometers; }
        public static Distance FromKilometers(double kilometers) => new Distance(kilometers);
    }

    public sealed class MapSpan
    {
        public Location Center { get; }
        public Distance Radius { get; }
        MapSpan(Location center, Distance radius) { Center = center; Radius = radius; }
        public static MapSpan FromCenterAndRadius(Location center, Distance radius) => new MapSpan(center, radius);
    }
}

namespace Microsoft.Maui.Hosting
{
    public sealed class MauiApp
    {
        public IServiceProvider Services { get; }
        internal MauiApp(IServiceProvider services) { Services = services; }
        /// <summary>
        /// Starts from an empty ServiceCollection, whereas MAUI's builder already holds
        /// configuration, logging and other default services.
        /// </summary>
        public static MauiAppBuilder CreateBuilder() => new MauiAppBuilder();
    }

    public sealed class MauiAppBuilder
    {
        public IServiceCollection Services { get; } = new ServiceCollection();
        internal MauiAppBuilder() { }
        public MauiApp Build() => new MauiApp(Services.BuildServiceProvider());
    }
}

namespace Microsoft.Maui.Controls.Hosting
{
    using Microsoft.Maui.Hosting;

    public static class AppHostBuilderExtensions
    {
        /// <summary>
        /// Only registers TApp as the Application singleton; MAUI's UseMauiApp registers it as
        /// IApplication and also sets up the controls' handlers and hosting services.
        /// </summary>
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : Application
        {
            builder.Services.AddSingleton<Application, TApp>();
            return builder;
        }
    }
}
