// Stand-in for Microsoft.Maui.Controls (+ .Shapes, .Maps): the views and pages LocoMark and its XAML use, under MAUI's
// names. No renderer and no layout engine: a view's Width is its WidthRequest, else its parent's; animations set their
// end value at once. Not the real framework; see README "Stand-ins".
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public string Name { get; }
        public ContentPropertyAttribute(string name) { Name = name; }
    }

    public class BindableObject
    {
        public object BindingContext { get; set; }
        internal readonly Dictionary<string, object> Attached = new();
    }

    public class Element : BindableObject
    {
        public Element Parent { get; internal set; }
        internal Dictionary<string, object> NameScope;
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) =>
            element.NameScope != null && element.NameScope.TryGetValue(name, out var found) ? (T)found : default;
    }

    public class ResourceDictionary : Dictionary<string, object> { }

    public class VisualElement : Element, IView
    {
        internal double WindowWidth = -1;
        public double TranslationX { get; set; }
        public double TranslationY { get; set; }
        public double Scale { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double Rotation { get; set; }
        public double RotationX { get; set; }
        public double RotationY { get; set; }
        public double Opacity { get; set; } = 1;
        public bool IsEnabled { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public bool InputTransparent { get; set; }
        public double HeightRequest { get; set; } = -1;
        public double WidthRequest { get; set; } = -1;
        public double MinimumHeightRequest { get; set; } = -1;
        public double MaximumHeightRequest { get; set; } = double.PositiveInfinity;
        public double MaximumWidthRequest { get; set; } = double.PositiveInfinity;
        public Color BackgroundColor { get; set; }
        public Brush Background { get; set; }
        public ResourceDictionary Resources { get; set; } = new();
        public double Width => WidthRequest >= 0 ? WidthRequest : Parent is VisualElement parent ? parent.Width : WindowWidth;
        /// <summary>
        /// Does nothing in this stub, whereas MAUI takes keyboard focus away from the element.
        /// </summary>
        public void Unfocus() { }
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public struct LayoutOptions
    {
        public LayoutAlignment Alignment { get; }
        public LayoutOptions(LayoutAlignment alignment) { Alignment = alignment; }
        public static readonly LayoutOptions Start = new(LayoutAlignment.Start);
        public static readonly LayoutOptions Center = new(LayoutAlignment.Center);
        public static readonly LayoutOptions End = new(LayoutAlignment.End);
        public static readonly LayoutOptions Fill = new(LayoutAlignment.Fill);
    }

    [Flags] public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }

    public class View : VisualElement
    {
        public Thickness Margin { get; set; }
        public LayoutOptions HorizontalOptions { get; set; } = LayoutOptions.Fill;
        public LayoutOptions VerticalOptions { get; set; } = LayoutOptions.Fill;
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
    }

    // Children of a layout; adding sets the child's Parent, removing clears it.
    internal class ChildCollection : Collection<IView>
    {
        readonly Element owner;
        public ChildCollection(Element owner) { this.owner = owner; }
        protected override void InsertItem(int index, IView item)
        {
            ArgumentNullException.ThrowIfNull(item);
            base.InsertItem(index, item);
            ((Element)item).Parent = owner;
        }
        protected override void RemoveItem(int index)
        {
            ((Element)this[index]).Parent = null;
            base.RemoveItem(index);
        }
    }

    [ContentProperty("Children")]
    public abstract class Layout : View, IEnumerable<IView>
    {
        public IList<IView> Children { get; }
        protected Layout() { Children = new ChildCollection(this); }
        public void Add(IView child) => Children.Add(child);
        public int IndexOf(IView child) => Children.IndexOf(child);
        public IEnumerator<IView> GetEnumerator() => Children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum GridUnitType { Absolute, Star, Auto }

    public struct GridLength
    {
        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public static GridLength Parse(string text)
        {
            text = text.Trim();
            if (text.Equals("Auto", StringComparison.OrdinalIgnoreCase)) return new GridLength(1, GridUnitType.Auto);
            if (text.EndsWith('*')) return new GridLength(text.Length == 1 ? 1 : double.Parse(text[..^1], System.Globalization.CultureInfo.InvariantCulture), GridUnitType.Star);
            return new GridLength(double.Parse(text, System.Globalization.CultureInfo.InvariantCulture), GridUnitType.Absolute);
        }
    }

    public class RowDefinition { public GridLength Height { get; set; } }
    public class ColumnDefinition { public GridLength Width { get; set; } }
    public class RowDefinitionCollection : List<RowDefinition> { }
    public class ColumnDefinitionCollection : List<ColumnDefinition> { }

    public class Grid : Layout
    {
        public RowDefinitionCollection RowDefinitions { get; set; } = new();
        public ColumnDefinitionCollection ColumnDefinitions { get; set; } = new();
        public static void SetRow(BindableObject bindable, int value) => bindable.Attached["Grid.Row"] = value;
        public static void SetColumn(BindableObject bindable, int value) => bindable.Attached["Grid.Column"] = value;
    }

    public abstract class StackBase : Layout
    {
        public double Spacing { get; set; }
    }
    public class VerticalStackLayout : StackBase { }
    public class HorizontalStackLayout : StackBase { }

    public class Label : View
    {
        public string Text { get; set; }
        public double FontSize { get; set; }
        public FontAttributes FontAttributes { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public Color TextColor { get; set; }
        public ImageSource ImageSource { get; set; }
        public double BorderWidth { get; set; }
        public Color BorderColor { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public event EventHandler Clicked;
        /// <summary>
        /// Raises Clicked and runs the command even when IsEnabled is false in this stub; MAUI
        /// ignores clicks on a disabled button.
        /// </summary>
        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }
    }

    public class ImageButton : View
    {
        public ImageSource Source { get; set; }
        public Aspect Aspect { get; set; }
        public Color BorderColor { get; set; }
        public double BorderWidth { get; set; }
        public int CornerRadius { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public event EventHandler Clicked;
        /// <summary>
        /// As with Button, a disabled ImageButton still raises Clicked here, which MAUI would not
        /// do.
        /// </summary>
        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
        public Aspect Aspect { get; set; }
    }

    [ContentProperty("Content")]
    public class Border : View
    {
        View content;
        public View Content { get => content; set { if (content != null) content.Parent = null; content = value; if (value != null) value.Parent = this; } }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; } = 1;
        public IShape StrokeShape { get; set; }
    }

    [ContentProperty("Content")]
    public class ScrollView : View
    {
        View content;
        public View Content { get => content; set { if (content != null) content.Parent = null; content = value; if (value != null) value.Parent = this; } }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public string OldTextValue { get; }
        public string NewTextValue { get; }
        public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
    }

    public class InputView : View
    {
        string text;
        public string Text
        {
            get => text;
            set { var old = text; text = value; if (old != value) TextChanged?.Invoke(this, new TextChangedEventArgs(old, value)); }
        }
        public string Placeholder { get; set; }
        public event EventHandler<TextChangedEventArgs> TextChanged;
    }

    public class Entry : InputView { }

    public class ValueChangedEventArgs : EventArgs
    {
        public double OldValue { get; }
        public double NewValue { get; }
        public ValueChangedEventArgs(double oldValue, double newValue) { OldValue = oldValue; NewValue = newValue; }
    }

    public class Slider : View
    {
        double minimum, maximum = 1, value;
        public double Minimum { get => minimum; set { minimum = value; Value = this.value; } }
        public double Maximum { get => maximum; set { maximum = value; Value = this.value; } }
        public double Value
        {
            get => value;
            set
            {
                var old = this.value;
                // Clamps into Minimum..Maximum and takes Minimum as the top when Maximum is lower.
                // For example, with Minimum 0 and Maximum 1, setting 5 stores 1. MAUI instead
                // throws an ArgumentException for a Minimum that is not below Maximum.
                this.value = Math.Clamp(value, minimum, Math.Max(minimum, maximum));
                if (old != this.value) ValueChanged?.Invoke(this, new ValueChangedEventArgs(old, this.value));
            }
        }
        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event EventHandler DragCompleted;
        public void SendDragCompleted() => DragCompleted?.Invoke(this, EventArgs.Empty);
    }

    public interface IGestureRecognizer { }
    public class GestureRecognizer : Element, IGestureRecognizer { }

    public class TappedEventArgs : EventArgs
    {
        public object Parameter { get; }
        public TappedEventArgs(object parameter) { Parameter = parameter; }
    }

    public class TapGestureRecognizer : GestureRecognizer
    {
        public event EventHandler<TappedEventArgs> Tapped;
        internal void SendTapped(View sender) => Tapped?.Invoke(sender, new TappedEventArgs(null));
    }

    [Flags] public enum SwipeDirection { Right = 1, Left = 2, Up = 4, Down = 8 }

    public class SwipedEventArgs : EventArgs
    {
        public object Parameter { get; }
        public SwipeDirection Direction { get; }
        public SwipedEventArgs(object parameter, SwipeDirection direction) { Parameter = parameter; Direction = direction; }
    }

    public class SwipeGestureRecognizer : GestureRecognizer
    {
        public SwipeDirection Direction { get; set; }
        public event EventHandler<SwipedEventArgs> Swiped;
        internal void SendSwiped(View sender, SwipeDirection direction) => Swiped?.Invoke(sender, new SwipedEventArgs(null, direction));
    }

    public class Brush
    {
        public static implicit operator Brush(Color color) => new SolidColorBrush(color);
    }

    public class SolidColorBrush : Brush
    {
        public Color Color { get; }
        public SolidColorBrush(Color color) { Color = color; }
    }

    public class ImageSource
    {
        readonly string name;
        ImageSource(string name) { this.name = name; }
        public static implicit operator ImageSource(string name) => new ImageSource(name);
        public override string ToString() => name;
    }

    public class Command : ICommand
    {
        readonly Action<object> execute;
        public Command(Action<object> execute) { this.execute = execute; }
        /// <summary>
        /// Handlers are dropped, so subscribers never hear of changes; MAUI's Command keeps them
        /// and raises the event from ChangeCanExecute.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => execute(parameter);
    }

    public sealed class Command<T> : Command
    {
        /// <summary>
        /// A parameter that is not a T throws on the cast in this stub, and CanExecute stays true.
        /// MAUI's Command&lt;T&gt; skips such calls and reports CanExecute false for them.
        /// </summary>
        public Command(Action<T> execute) : base(o => execute((T)o)) { }
    }

    public static class ViewExtensions
    {
        /// <summary>
        /// These return true at once, ignoring length and easing. In MAUI, true means the animation
        /// was cancelled, and false is returned when it runs to completion.
        /// </summary>
        public static Task<bool> ScaleTo(this VisualElement view, double scale, uint length = 250, Easing easing = null)
        {
            view.Scale = scale;
            return Task.FromResult(true);
        }

        public static Task<bool> ScaleYTo(this VisualElement view, double scale, uint length = 250, Easing easing = null)
        {
            view.ScaleY = scale;
            return Task.FromResult(true);
        }

        public static Task<bool> TranslateTo(this VisualElement view, double x, double y, uint length = 250, Easing easing = null)
        {
            view.TranslationX = x;
            view.TranslationY = y;
            return Task.FromResult(true);
        }
    }

    public class Page : VisualElement
    {
        public string Title { get; set; }

        public Task DisplayAlert(string title, string message, string cancel) => Phone.Current.Alert(title, message, null, cancel);

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel) =>
            Phone.Current.Alert(title, message, accept, cancel);

        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons) =>
            Phone.Current.ActionSheet(title, cancel, destruction, buttons);

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() => false;
        internal void SendAppearing() => OnAppearing();
        internal void SendDisappearing() => OnDisappearing();
        public bool SendBackButtonPressed() => OnBackButtonPressed();
    }

    public class TemplatedPage : Page { }

    [ContentProperty("Content")]
    public class ContentPage : TemplatedPage
    {
        View content;
        public View Content { get => content; set { if (content != null) content.Parent = null; content = value; if (value != null) value.Parent = this; } }
    }

    public class Application : Element
    {
        public static Application Current { get; private set; }
        internal IServiceProvider Services;
        public Page MainPage { get; set; }
        public Application() { Current = this; }
        public void Quit() => Phone.Current.Quit();
    }
}

namespace Microsoft.Maui.Controls.Shapes
{
    using Microsoft.Maui.Graphics;

    public abstract class Shape : View, IShape { }

    public class RoundRectangle : Shape
    {
        public CornerRadius CornerRadius { get; set; }
    }

    public class Path : Shape { }
    public class PathFigure : BindableObject { }
    public class LineSegment : BindableObject { }
}

namespace Microsoft.Maui.Controls.Maps
{
    using Microsoft.Maui.Maps;

    public class Map : View
    {
        public MapType MapType { get; set; }
        public MapSpan VisibleRegion { get; private set; }
        /// <summary>
        /// Sets VisibleRegion at once; in MAUI the platform map updates VisibleRegion only after it
        /// has moved.
        /// </summary>
        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }
}
