// Stand-in for the reporting application's automation server, which can't be had here: the base of
// every object, the collection base and the project.xml loader. It lets the wrappers run; it is not
// the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;

namespace LANRANIA
{
    /// <summary>
    /// Every object of the stand-in: its wrapper's class name and its last error.
    /// </summary>
    public class SQObject
    {
        internal const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public virtual string DotNetWrapperType => GetType().Name;
        public string ErrorMessage { get; set; } = "";

        /// <summary>The list this object is an item of.</summary>
        internal IList Parent { get; set; }

        /// <summary>The application this object belongs to; set by Adopt.</summary>
        internal Application App { get; private set; }

        /// <summary>Hands the application to this object and to every object below it.</summary>
        internal void Adopt(Application app)
        {
            if (app == null || App == app)
                return;
            App = app;
            foreach (PropertyInfo p in GetType().GetProperties(Members))
                if (typeof(SQObject).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                    (p.GetValue(this) as SQObject)?.Adopt(app);
            if (this is IEnumerable items)
                foreach (SQObject item in items)
                    item?.Adopt(app);
        }
    }

    /// <summary>
    /// The common rules of every collection: one-based Item, lookup by name, AddItem, RemoveItem and
    /// Clear. The name of an item is the property the derived collection names.
    /// </summary>
    public class SQItems<T> : SQObject, IEnumerable<T> where T : SQObject, new()
    {
        private readonly PropertyInfo _name;
        internal readonly List<T> List = new List<T>();

        public SQItems(string nameProperty)
        {
            _name = typeof(T).GetProperty(nameProperty, Members);
        }

        internal string NameOf(T item) => (string)_name.GetValue(item);

        public int Count => List.Count;

        public T Item(int index) => index >= 1 && index <= List.Count ? List[index - 1] : null;

        public T Item(string name) => List.Find(i => NameOf(i) == name);

        public virtual object AddItem(string name)
        {
            if (Item(name) != null)
                return -1;
            T item = new T();
            _name.SetValue(item, name);
            return Add(item);
        }

        public bool RemoveItem(int index) => List.Remove(Item(index));

        public bool RemoveItem(string name) => List.Remove(Item(name));

        public void Clear() => List.Clear();

        internal T Add(T item)
        {
            List.Add(item);
            item.Parent = List;
            item.Adopt(App);
            return item;
        }

        public IEnumerator<T> GetEnumerator() => List.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => List.GetEnumerator();
    }

    /// <summary>
    /// Reads project.xml: attributes are properties of the object an element stands in, a child
    /// element names an object property or a collection property, and each child of a collection
    /// element is one item.
    /// </summary>
    internal static class ProjectLoader
    {
        internal static void Fill(object target, XElement element)
        {
            Type type = target.GetType();
            foreach (XAttribute a in element.Attributes())
            {
                PropertyInfo p = type.GetProperty(a.Name.LocalName, SQObject.Members)
                    ?? throw new FormatException(string.Format("{0} has no property {1}", type.Name, a.Name.LocalName));
                Type t = p.PropertyType == typeof(object) ? typeof(string) : p.PropertyType;
                p.SetValue(target, Convert.ChangeType(a.Value, t, CultureInfo.InvariantCulture));
            }
            foreach (XElement child in element.Elements())
            {
                PropertyInfo p = type.GetProperty(child.Name.LocalName, SQObject.Members)
                    ?? throw new FormatException(string.Format("{0} has no property {1}", type.Name, child.Name.LocalName));
                object value = p.GetValue(target);
                Type collection = value.GetType();
                while (collection != null && !(collection.IsGenericType && collection.GetGenericTypeDefinition() == typeof(SQItems<>)))
                    collection = collection.BaseType;
                if (collection == null)
                {
                    Fill(value, child);
                    continue;
                }
                Type itemType = collection.GetGenericArguments()[0];
                MethodInfo add = collection.GetMethod("Add", SQObject.Members);
                foreach (XElement itemElement in child.Elements())
                {
                    object item = Activator.CreateInstance(itemType);
                    add.Invoke(value, new[] { item });
                    Fill(item, itemElement);
                }
            }
        }
    }
}
