// Stand-in for MAUI's runtime XAML loader: builds the tree of a XAML file embedded by Maui.targets. Elements of the
// MAUI xmlns and of clr-namespace:/using: xmlns, attributes converted to the property's type, property elements,
// content properties, attached properties, events wired to the root's methods, x:Name, x:Key and the one markup
// extension the project's XAML uses ({DataTemplate}). An unknown element or attribute is an error.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls.Xaml
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        public XamlFilePathAttribute(string filePath) { }
    }

    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
    }

    public static class Extensions
    {
        const string MauiNs = "http://schemas.microsoft.com/dotnet/2021/maui";
        const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly string[] MauiNamespaces = { "Microsoft.Maui.Controls", "Microsoft.Maui.Controls.Shapes" };

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var asm = callingType.Assembly;
            foreach (var resource in asm.GetManifestResourceNames().Where(n => n.EndsWith(".xaml")))
            {
                using var stream = asm.GetManifestResourceStream(resource);
                var root = XDocument.Load(stream).Root;
                if ((string)root.Attribute(XName.Get("Class", XNs)) != callingType.FullName) continue;
                var element = (Element)(object)view;
                element.NameScope = new Dictionary<string, object>();
                new Reader(element, asm).Fill(element, root);
                return view;
            }
            throw new XamlParseException($"No XAML resource for {callingType.FullName}");
        }

        class Reader
        {
            readonly Element root;
            readonly Assembly assembly;
            public Reader(Element root, Assembly assembly) { this.root = root; this.assembly = assembly; }

            Type TypeOf(XName name)
            {
                var ns = name.NamespaceName;
                // The assembly= part of a clr-namespace is dropped, and types are sought only in
                // the assembly that holds the XAML, whereas MAUI loads them from the named
                // assembly.
                IEnumerable<string> candidates = ns == MauiNs ? MauiNamespaces
                    : ns.StartsWith("clr-namespace:") ? new[] { ns["clr-namespace:".Length..].Split(';')[0] }
                    : ns.StartsWith("using:") ? new[] { ns["using:".Length..] }
                    : Array.Empty<string>();
                foreach (var candidate in candidates)
                {
                    var type = assembly.GetType(candidate + "." + name.LocalName);
                    if (type != null) return type;
                }
                throw new XamlParseException($"Unknown element {name}");
            }

            object Create(XElement element)
            {
                var obj = Activator.CreateInstance(TypeOf(element.Name));
                Fill(obj, element);
                return obj;
            }

            public void Fill(object obj, XElement element)
            {
                var type = obj.GetType();
                foreach (var attr in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
                {
                    if (attr.Name.NamespaceName == XNs)
                    {
                        if (attr.Name.LocalName == "Name") root.NameScope[attr.Value] = obj;
                        else if (attr.Name.LocalName is not ("Class" or "Key")) throw new XamlParseException($"Unknown attribute {attr.Name}");
                        continue;
                    }
                    var name = attr.Name.LocalName;
                    if (name.Contains('.')) SetAttached(obj, element, name, attr.Value);
                    else if (type.GetProperty(name) is { CanWrite: true } property) property.SetValue(obj, Convert(attr.Value, property.PropertyType, element));
                    else if (type.GetEvent(name) is { } evt) evt.AddEventHandler(obj, Handler(evt, attr.Value));
                    else throw new XamlParseException($"Unknown attribute {name} on {type.Name}");
                }

                var content = type.GetCustomAttribute<ContentPropertyAttribute>()?.Name;
                foreach (var child in element.Elements())
                {
                    var local = child.Name.LocalName;
                    var dot = local.IndexOf('.');
                    if (dot > 0 && TypeOf(child.Name.Namespace + local[..dot]).IsAssignableFrom(type))
                    {
                        var property = type.GetProperty(local[(dot + 1)..]) ?? throw new XamlParseException($"Unknown property element {local}");
                        AddTo(obj, property, child.Elements());
                    }
                    else if (content != null) AddTo(obj, type.GetProperty(content), new[] { child });
                    else throw new XamlParseException($"{type.Name} takes no content");
                }
                // Any non-blank text inside an element is rejected here, whereas MAUI's loader
                // assigns such text to the element's content property, as in a Label whose text
                // sits between its tags.
                if (element.Nodes().OfType<XText>().Any(t => !string.IsNullOrWhiteSpace(t.Value)))
                    throw new XamlParseException($"Unexpected text in {element.Name.LocalName}");
            }

            void AddTo(object obj, PropertyInfo property, IEnumerable<XElement> children)
            {
                var current = property.GetValue(obj);
                foreach (var child in children)
                {
                    var value = Create(child);
                    if (current is IDictionary dictionary)
                        dictionary.Add((string)child.Attribute(XName.Get("Key", XNs)) ?? throw new XamlParseException("Resource without x:Key"), value);
                    else if (current is IList list) list.Add(value);
                    else if (property.CanWrite) property.SetValue(obj, value);
                    else throw new XamlParseException($"Cannot set {property.Name}");
                }
            }

            void SetAttached(object obj, XElement element, string name, string value)
            {
                var dot = name.IndexOf('.');
                // The owner of an attached property is always sought under the MAUI xmlns,
                // whatever the attribute's prefix, so attached properties declared on project
                // types fail here, unlike in MAUI.
                var owner = TypeOf(XName.Get(name[..dot], MauiNs));
                var prop = name[(dot + 1)..];
                var setter = owner.GetMethod("Set" + prop, BindingFlags.Public | BindingFlags.Static);
                if (setter != null) setter.Invoke(null, new[] { obj, Convert(value, setter.GetParameters()[1].ParameterType, element) });
                else if (owner.IsInstanceOfType(obj) && owner.GetProperty(prop) is { CanWrite: true } property)
                    property.SetValue(obj, Convert(value, property.PropertyType, element));
                else throw new XamlParseException($"Unknown attached property {name}");
            }

            Delegate Handler(EventInfo evt, string methodName)
            {
                var arity = evt.EventHandlerType.GetMethod("Invoke").GetParameters().Length;
                var method = root.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == arity)
                    ?? throw new XamlParseException($"No method {methodName} for {evt.Name}");
                return Delegate.CreateDelegate(evt.EventHandlerType, root, method);
            }

            object Convert(string text, Type type, XElement element)
            {
                var inv = CultureInfo.InvariantCulture;
                if (text.StartsWith('{'))
                {
                    var parts = text.Trim('{', '}').Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                    if (parts[0] != "DataTemplate" || parts.Length < 2) throw new XamlParseException($"Unsupported markup extension {text}");
                    var prefix = parts[1].Split(':');
                    var ns = prefix.Length == 2 ? element.GetNamespaceOfPrefix(prefix[0]) : element.GetDefaultNamespace();
                    return new DataTemplate(TypeOf(ns + prefix[^1]));
                }
                type = Nullable.GetUnderlyingType(type) ?? type;
                double[] Numbers() => text.Split(',').Select(n => double.Parse(n, inv)).ToArray();
                // Values convert only through this fixed list and then an implicit operator from
                // string; TypeConverter attributes, which MAUI's loader consults, are never read.
                if (type == typeof(string) || type == typeof(object)) return text;
                if (type.IsEnum) return Enum.Parse(type, text, true);
                if (type.IsPrimitive) return System.Convert.ChangeType(text, type, inv);
                if (type == typeof(Color)) return Color.Parse(text);
                if (type == typeof(Brush)) return (Brush)Color.Parse(text);
                if (type == typeof(LayoutOptions)) return typeof(LayoutOptions).GetField(text).GetValue(null);
                if (type == typeof(Thickness))
                {
                    var n = Numbers();
                    return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
                }
                if (type == typeof(CornerRadius))
                {
                    var n = Numbers();
                    return n.Length == 1 ? new CornerRadius(n[0]) : new CornerRadius(n[0], n[1], n[2], n[3]);
                }
                if (type == typeof(RowDefinitionCollection))
                {
                    var rows = new RowDefinitionCollection();
                    rows.AddRange(text.Split(',').Select(h => new RowDefinition { Height = GridLength.Parse(h) }));
                    return rows;
                }
                if (type == typeof(ColumnDefinitionCollection))
                {
                    var columns = new ColumnDefinitionCollection();
                    columns.AddRange(text.Split(',').Select(w => new ColumnDefinition { Width = GridLength.Parse(w) }));
                    return columns;
                }
                var implicitFromString = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == type && m.GetParameters()[0].ParameterType == typeof(string));
                if (implicitFromString != null) return implicitFromString.Invoke(null, new object[] { text });
                throw new XamlParseException($"Cannot convert \"{text}\" to {type.Name}");
            }
        }
    }
}
