// A plain stand-in for the Silverlight runtime, the browser plug-in that hosts the app: it renders
// nothing, and Run and Start are the plug-in's loop.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows;

public class StartupEventArgs : EventArgs { }

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public Exception ExceptionObject { get; set; }
    public bool Handled { get; set; }
}

public class Deployment
{
    public static Deployment Current { get; } = new Deployment();
    public Dispatcher Dispatcher { get; } = new Dispatcher();
}

public class Dispatcher
{
    internal readonly Queue<Action> Queue = new Queue<Action>();

    public void BeginInvoke(Action work)
    {
        Queue.Enqueue(work);
    }
}

public class Application
{
    public event EventHandler<StartupEventArgs> Startup;
    public event EventHandler Exit;
    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
    public FrameworkElement RootVisual { get; set; }

    /// <summary>
    /// Silverlight's Application has no Start or Run, because the plug-in raises Startup and drains
    /// its dispatcher itself; here the caller does both, and Run returns only once the queue is
    /// empty, including work queued by queued work.
    /// </summary>
    public void Start()
    {
        Run(() => Startup?.Invoke(this, new StartupEventArgs()));
    }

    public void Run(Action work)
    {
        Invoke(work);
        while (Deployment.Current.Dispatcher.Queue.Count > 0)
            Invoke(Deployment.Current.Dispatcher.Queue.Dequeue());
    }

    private void Invoke(Action work)
    {
        try
        {
            work();
        }
        catch (Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, args);
            if (!args.Handled)
                throw;
        }
    }

    public static void LoadComponent(object component, Uri resourceLocator)
    {
        string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
        Assembly assembly = Assembly.Load(parts[0]);
        new XamlLoader(component).Load(XElement.Load(assembly.GetManifestResourceStream(parts[1])));
    }
}

public class FrameworkElement
{
    private object dataContext;
    internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
    internal int GridRow;
    public FrameworkElement Parent { get; internal set; }

    public object DataContext
    {
        get { return dataContext ?? Parent?.DataContext; }
        set { dataContext = value; }
    }

    /// <summary>
    /// Only names on this element's own table are found, and the loader fills that table on the
    /// root alone, so FindName on any other element gives null, unlike Silverlight, which searches
    /// the whole XAML namescope.
    /// </summary>
    public object FindName(string name)
    {
        return Names.TryGetValue(name, out object element) ? element : null;
    }
}

// Builds the tree of a XAML file onto its existing root (x:Class).
internal class XamlLoader
{
    private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
    private readonly object root;
    private readonly List<Action> bindings = new List<Action>();

    public XamlLoader(object root) { this.root = root; }

    public void Load(XElement element)
    {
        Fill(element, root);
        bindings.ForEach(bind => bind());
    }

    private Type TypeOf(XName name)
    {
        string clrNamespace = name.NamespaceName == XamlNamespace + "/presentation" ? "System.Windows.Controls"
            : name.NamespaceName == "http://schemas.telerik.com/2008/xaml/presentation" ? "Telerik.Windows.Controls"
            : name.NamespaceName.Substring("clr-namespace:".Length);
        return root.GetType().Assembly.GetType(clrNamespace + "." + name.LocalName, true);
    }

    private object Create(XElement element)
    {
        object created = Activator.CreateInstance(TypeOf(element.Name));
        Fill(element, created);
        return created;
    }

    private void Fill(XElement element, object target)
    {
        Type type = target.GetType();
        foreach (XAttribute attribute in element.Attributes())
        {
            string name = attribute.Name.LocalName, text = attribute.Value;
            if (attribute.IsNamespaceDeclaration || name == "Class")
                continue;
            if (attribute.Name.NamespaceName == XamlNamespace)
                ((FrameworkElement)root).Names[text] = target;
            else if (name.Contains('.'))
            {
                MethodInfo setter = TypeOf(element.GetDefaultNamespace() + name.Split('.')[0]).GetMethod("Set" + name.Split('.')[1]);
                setter.Invoke(null, new[] { target, FromText(text, setter.GetParameters()[1].ParameterType) });
            }
            else if (type.GetEvent(name) is EventInfo handled)
                handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, root, text));
            else if (text.StartsWith("{Binding "))
                Bind((FrameworkElement)target, type.GetProperty(name), text.Substring(9).TrimEnd('}'));
            else
                type.GetProperty(name).SetValue(target, FromText(text, type.GetProperty(name).PropertyType));
        }
        foreach (XElement child in element.Elements())
        {
            if (child.Name.LocalName.Contains('.'))
            {
                foreach (XElement value in child.Elements())
                    Add(target, type.GetProperty(child.Name.LocalName.Split('.')[1]), Create(value));
                continue;
            }
            var content = (FrameworkElement)Create(child);
            content.Parent = (FrameworkElement)target;
            Add(target, type.GetProperty("Children") ?? type.GetProperty("Content"), content);
        }
    }

    private static void Add(object target, PropertyInfo property, object value)
    {
        if (property.GetValue(target) is IList list)
            list.Add(value);
        else
            property.SetValue(target, value);
    }

    private static object FromText(string text, Type type)
    {
        return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
    }

    // Read once the tree is whole, and again when the source raises PropertyChanged for the path.
    private void Bind(FrameworkElement target, PropertyInfo property, string path)
    {
        bindings.Add(() =>
        {
            object source = target.DataContext;
            Action read = () => property.SetValue(target, source.GetType().GetProperty(path).GetValue(source));
            read();
            if (source is INotifyPropertyChanged notifying)
                notifying.PropertyChanged += (sender, e) => { if (e.PropertyName == path) read(); };
        });
    }
}
