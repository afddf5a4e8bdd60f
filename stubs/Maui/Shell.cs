// Stand-in for MAUI Shell navigation: the ShellContent's DataTemplate and each registered route create their page
// through the app's services; GoToAsync pushes, back pops; an unknown route throws. Not the real framework.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    public class DataTemplate
    {
        public Type Type { get; }
        public DataTemplate(Type type) { Type = type; }
        public object CreateContent() => ActivatorUtilities.GetServiceOrCreateInstance(Application.Current.Services, Type);
    }

    public class ShellContent : BindableObject
    {
        public string Title { get; set; }
        public ImageSource Icon { get; set; }
        public string Route { get; set; }
        public DataTemplate ContentTemplate { get; set; }
    }

    public class ShellNavigationState
    {
        public string Location { get; }
        public ShellNavigationState(string location) { Location = location; }
        public static implicit operator ShellNavigationState(string location) => new ShellNavigationState(location);
    }

    public static class Routing
    {
        internal static readonly Dictionary<string, Type> Routes = new();
        public static void RegisterRoute(string route, Type type) => Routes[route] = type;
    }

    [ContentProperty("Items")]
    public class Shell : Page
    {
        internal readonly List<Page> Stack = new();
        public static Shell Current => Application.Current?.MainPage as Shell;
        public IList<ShellContent> Items { get; } = new List<ShellContent>();
        public Color FlyoutBackgroundColor { get; set; }
        public Page CurrentPage => Stack.LastOrDefault();

        public static void SetFlyoutBehavior(BindableObject obj, FlyoutBehavior value) => obj.Attached["Shell.FlyoutBehavior"] = value;
        public static void SetNavBarIsVisible(BindableObject obj, bool value) => obj.Attached["Shell.NavBarIsVisible"] = value;
        public static void SetForegroundColor(BindableObject obj, Color value) => obj.Attached["Shell.ForegroundColor"] = value;
        public static void SetTitleColor(BindableObject obj, Color value) => obj.Attached["Shell.TitleColor"] = value;
        public static void SetTabBarBackgroundColor(BindableObject obj, Color value) => obj.Attached["Shell.TabBarBackgroundColor"] = value;
        public static void SetBackgroundColor(BindableObject obj, Color value) => obj.Attached["Shell.BackgroundColor"] = value;

        public Task GoToAsync(ShellNavigationState state)
        {
            // The whole location is looked up as one registered route, so "..", absolute "//"
            // routes and query strings throw here, whereas MAUI's Shell navigates with them.
            if (!Routing.Routes.TryGetValue(state.Location, out var type))
                throw new ArgumentException($"unable to figure out route for: {state.Location}", nameof(state));
            Push((Page)ActivatorUtilities.GetServiceOrCreateInstance(Application.Current.Services, type));
            return Task.CompletedTask;
        }

        internal void Start() => Push((Page)Items[0].ContentTemplate.CreateContent());

        internal void Push(Page page)
        {
            CurrentPage?.SendDisappearing();
            page.Parent = this;
            Stack.Add(page);
            page.SendAppearing();
        }

        internal bool Pop()
        {
            if (Stack.Count < 2) return false;
            var page = CurrentPage;
            Stack.Remove(page);
            page.SendDisappearing();
            page.Parent = null;
            CurrentPage.SendAppearing();
            return true;
        }
    }
}
