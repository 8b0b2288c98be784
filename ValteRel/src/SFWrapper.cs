using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ValteRel
{
    #region Reflection Service

    /// <summary>
    /// Provides a convenient interface for Late-Bound functionality.
    /// </summary>
    public static class ReflectionService
    {
        /// <summary>
        /// Uses late-binding to call a method.
        /// </summary>
        /// <param name="toObject">The object to call the method on.</param>
        /// <param name="tcMethod">The method name.</param>
        /// <param name="toParams">The parameters to pass in.</param>
        /// <returns>The method's (optional) return value.</returns>
        public static object CallMethod(object toObject, string tcMethod, params object[] toParams)
        {
            if (toObject == null)
            {
                throw new ArgumentNullException("toObject");
            }
            // Null and empty are both rejected. A whitespace-only name passes this check and fails
            // later inside InvokeMember.
            if (tcMethod == string.Empty || tcMethod == null)
            {
                throw new ArgumentException("Parameter 'tcMethod' cannot be null or empty.", "tcMethod");
            }
            object retval;
            try
            {
                // InvokeMember wraps exceptions thrown by the target in TargetInvocationException.
                // The catch below only converts COMException, so the other exception types pass
                // out unchanged.
                retval = toObject.GetType().InvokeMember(tcMethod, System.Reflection.BindingFlags.InvokeMethod, null, toObject, toParams);
            }
            catch (COMException ex)
            {
                // The COMException is replaced by a plain Exception that carries only the method
                // name and message. The original HRESULT and stack are not attached as the inner
                // exception, so callers cannot catch COMException from this method.
                throw new Exception(String.Format("Exception raised while trying to Invoke method '{0}'. Message: {1}", tcMethod, ex.Message));
            }
            return retval;
        }

        /// <summary>
        /// Using late-binding see uses InvokeMember to call a Get type method on an object. 
        /// </summary>
        /// <param name="toObject">Object whose propery we are trying to retrieve</param>
        /// <param name="tcProperty">The property we want to get</param>
        /// <returns>The value of tcProperty</returns>
        public static object GetProperty(object toObject, string tcProperty)
        {
            object oRetVal;
            if (toObject == null)
            {
                throw new ArgumentNullException("toObject");
            }
            if (tcProperty == string.Empty || tcProperty == null)
            {
                throw new ArgumentException("Parameter 'tcProperty' cannot be null or empty.", "tcProperty");
            }
            try
            {
                // A null args array suits a parameterless property get. Indexed properties cannot
                // be read through this method.
                oRetVal = toObject.GetType().InvokeMember(tcProperty, System.Reflection.BindingFlags.GetProperty, null, toObject, null);
            }
            catch (COMException ex)
            {
                throw new Exception(String.Format("COMException raised while trying to Get property '{0}'. Message: {1}", tcProperty, ex.Message));
            }
            return oRetVal;
        }

        /// <summary>
        /// Late-bound method to set properties.
        /// </summary>
        /// <param name="toObject">Object whose property we want to set.</param>
        /// <param name="tcProperty">Property name</param>
        /// <param name="toParam">Value to set property tcProperty to.</param>
        public static void SetProperty(object toObject, string tcProperty, object toParam)
        {
            if (toObject == null)
            {
                throw new ArgumentNullException("toObject");
            }
            if (tcProperty == string.Empty || tcProperty == null)
            {
                throw new ArgumentException("Parameter 'tcProperty' cannot be null or empty.", "tcProperty");
            }
            try
            {
                // The single value is wrapped in a one-element array, as SetProperty binding
                // requires. Null is passed through as the value itself.
                toObject.GetType().InvokeMember(tcProperty, System.Reflection.BindingFlags.SetProperty, null, toObject, new object[] { toParam });
            }
            catch (COMException ex)
            {
                throw new Exception(String.Format("COMException raised while trying to Set property '{0}'. Message: {1}", tcProperty, ex.Message));
            }
        }
    }

    #endregion Reflection Service level


    #region SQBase level 

    /// <summary>
    /// Base class for all SQ Objects. Provides access to the underlying COM object.
    /// </summary>
    public abstract class SQBase
    {
        /// <summary>
        /// A reference to the underlying COM item.
        /// </summary>
        protected object _comItem;

        /// <summary>
        /// Returns the underlying object being wrapped.
        /// </summary>
        public object UnderlyingItem
        {
            get { return _comItem; }
        }

        /// <summary>
        /// Initialises the SQBase object.
        /// </summary>
        /// <param name="comItem">COM Item that needs wrapping.</param>
        protected SQBase(object comItem)
        {
            _comItem = comItem;
        }

        /// <summary>
        /// Returns the class name of the object which is being wrapped - useful for checking when a method returns an object.
        /// </summary>
        public string DotNetWrapperType
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "DotNetWrapperType"); }
        }

        /// <summary>
        /// The current error message. If no error has ocurred then the returned string is blank.
        /// </summary>
        public string ErrorMessage
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "ErrorMessage"); }
        }
    }

    #endregion SQBase level


    #region SQItem level

    /// <summary>
    /// Base class for the items of a collection. Provides access to the underlying COM item.
    /// </summary>
    public abstract class SQItem : SQBase
    {
        /// <summary>
        /// Initialises the SQItem object.
        /// </summary>
        /// <param name="item">COM item that needs wrapping.</param>
        protected SQItem(object item)
            : base(item)
        { }
    }

    #endregion SQItem level


    #region SQCollection level

    /// <summary>
    /// A COM equivelent of a .Net Collection object. Provides methods and properties all classes must support.
    /// </summary>
    public class SQCollection : SQBase, IEnumerable
    {
        /// <summary>
        /// For securing objects which must be externally immutable, such as AppViews.
        /// </summary>
        protected bool _readOnly = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="SQCollection"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public SQCollection(object collection)
            : base(collection)
        { }

        /// <summary>
        /// When overridden in a class, returns an enumerator that iterates through a collection.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            // Count is re-read from COM on every pass. If the collection grows or shrinks during
            // enumeration, the loop follows the new size instead of a snapshot.
            for (int i=0; i < Count; i++)
            {
                // Yields the untyped COM item. Derived collections override this to yield typed
                // wrappers instead.
                yield return Item(i);
            }
        }

        /// <summary>
        /// Can be used to add a new item to a collection. Collections supporting this 
        /// method support adding items with default data.
        /// </summary>
        /// <param name="ItemName">Name of the item to be added to the collection.</param>
        /// <returns>If the item is added the collection item added is otherwise returns -1.</returns>
        public virtual object AddItem(string ItemName)
        {
            // _readOnly is never set to true anywhere in these files, so this guard only matters
            // once a derived class sets it.
            if (_readOnly)
            {
                throw new Exception("Cannot add new item to collection because it is read-only.");
            } 
            return ReflectionService.CallMethod(_comItem, "AddItem", new object[1] { ItemName });
        }

        /// <summary>
        /// Removes all objects from the collection.
        /// </summary>
        public void Clear()
        {
            if (_readOnly)
            {
                throw new Exception("Cannot clear collection because it is read-only.");
            }
            // CallMethod receives null as its params array, which InvokeMember treats as no
            // arguments.
            ReflectionService.CallMethod(_comItem, "Clear", null);
        }

        /// <summary>
        /// Returns the number of items in a collection.
        /// </summary>
        public int Count
        {
            // The unboxing cast requires COM to return exactly an Int32. Any other numeric type
            // throws InvalidCastException.
            get { return (int)ReflectionService.GetProperty(_comItem, "Count"); }
        }

        /// <summary>
        /// Returns an item from the collection based on its order. Zero is the first item.
        /// </summary>
        /// <remarks>
        /// The Item method is the default method for a collection.
        /// </remarks>
        /// <param name="Index">The index of the item. Zero is the first item.</param>
        public virtual object Item(int Index)
        {
            // Callers index from zero and the COM collection indexes from one, so the index is
            // shifted up by one here. Index 0 asks COM for item 1, and Count - 1 asks for item
            // Count. Every typed Item(int) and every enumerator goes through this line, so the
            // shift must happen only once.
            return ReflectionService.CallMethod(_comItem, "Item", new object[1] { Index + 1 });
        }

        /// <summary>
        /// Returns an item from the collection based on its name.
        /// </summary>
        /// <remarks>
        /// The Item method is the default method for a collection.
        /// </remarks>
        /// <param name="ItemName">The name of the item to be returned.</param>
        public virtual object Item(string ItemName)
        {
            return ReflectionService.CallMethod(_comItem, "Item", new object[1] { ItemName });
        }

        /// <summary>
        /// Can be used to remove an item from a collection. Collections supporting this 
        /// method support removing types defined in the class definition.
        /// </summary>
        /// <param name="Index">The index of the item to be removed. Zero is the first item.</param>
        /// <returns>Success or failure.</returns>
        public virtual bool RemoveItem(int Index)
        {
            if (_readOnly)
            {
                throw new Exception("Cannot remove item from collection because it is read-only.");
            } 
            // Same zero-to-one shift as Item(int), so RemoveItem(0) removes the first item. The
            // cast to bool throws if the COM method returns anything other than a boolean.
            return (bool)ReflectionService.CallMethod(_comItem, "RemoveItem", new object[1] { Index + 1 });
        }   

        /// <summary>
        /// Can be used to remove an item from a collection. Collections supporting this 
        /// method support removing types defined in the class definition.
        /// </summary>
        /// <param name="ItemName">The name of the item to be removed.</param>
        /// <returns>Success or failure.</returns>
        public virtual bool RemoveItem(string ItemName)
        {
            if (_readOnly)
            {
                throw new Exception("Cannot remove item from collection because it is read-only.");
            } 
            return (bool)ReflectionService.CallMethod(_comItem, "RemoveItem", new object[1] { ItemName });
        }

        /// <summary>
        /// Overridden ToString provides comma-delimited item names.
        /// </summary>
        public override string ToString()
        {
            string sRetVal = string.Empty;
            // Each Count read and each Item call is a separate late-bound round trip, so the cost
            // grows with collection size.
            foreach (object oItem in this)
            {
                // A null item would throw here. The enumerator of a typed collection yields its
                // wrappers, so the text is each item's name.
                sRetVal += oItem.ToString() + ',';
            }
            //strip the trailing comma
            if (sRetVal.Length > 0)
            {
                // Removes the single trailing comma. An empty collection skips this step and
                // returns string.Empty.
                sRetVal = sRetVal.Substring(0, (sRetVal.Length - 1));
            }
            return sRetVal;
        }
    }

    #endregion SQCollection level


    #region app views

    /// <summary>
    /// A wrapper collection for Structure Query's AppViews.
    /// This collection only returns AppView objects.
    /// 
    /// Since Structure Query stores database links in a scripting object
    /// one can create an instance of an external database object using
    /// Structure Query's AppViews and Fields See Structure Query's AppView
    /// object model for further information.
    /// </summary>
    public class AppViews : SQCollection
    {
        /// <summary>
        /// Initialises the AppView collection.
        /// </summary>
        /// <param name="appViews">App views.</param>
        public AppViews(object appViews) : base(appViews)
        { }

        //! <remarks>Overridden to return an AppView object.</remarks>
        public AppView AddItem(string itemName)
        {
            // The returned COM object is wrapped without checking it. The base AddItem's
            // documentation says -1 is returned on failure, and that value would be wrapped as
            // though it were an AppView.
            return new AppView(base.AddItem(itemName));
        }

        //! <remarks>Overridden to return an AppView object.</remarks>
        public AppView Item(string itemName)
        {
            object oItem = base.Item(itemName);
            // COM can report a missing item as null or as DBNull, so both map to a null result
            // instead of a wrapper around nothing.
            if (oItem != null && oItem != DBNull.Value)
            {
                return new AppView(oItem);
            }
            else
            {
                return null;
            }
        }

        //! <remarks>Overridden to return an AppView object.</remarks>
        public AppView Item(int index)
        {
            object oItem = base.Item(index);
            if (oItem != null && oItem != DBNull.Value)
            {
                return new AppView(oItem);
            }
            else
            {
                return null;
            }
        }

        /// <summary>Gets the item at index.</summary>
        /// <remarks>This is the default collection item.</remarks>
        /// <value>The item at index <paramref name="index"/>.</value>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when
        /// <paramref name="index"/> is out of range (i.e. when less than 0 or >=<see cref="Count"/>).</exception>
        [IndexerName("Array")]
        public AppView this[int index]
        {
            get
            {
                // The range is checked against Count before the call, so out-of-range indexes
                // throw ArgumentOutOfRangeException here rather than whatever COM raises. This
                // costs an extra Count round trip per access.
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                return Item(index);
            }
        }

        /// <summary>
        /// When overridden in a class, returns an enumerator that iterates through a collection.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                // Calls the typed Item(int) overload declared in this class, so enumeration yields
                // AppView, or null for missing entries.
                yield return Item(i);
            }
        }
    }

    /// <summary>
    /// An AppView object is the interface to an AppView in Structure Query. 
    /// 
    /// Since Structure Query stores database links in a scripting object
    /// one can create an instance of an external database object using
    /// Structure Query's AppViews and Fields See Structure Query's AppView
    /// object model for further information.
    /// </summary>
    public class AppView : SQItem
    {
        /// <summary>
        /// Initialises an AppView object.
        /// </summary>
        /// <param name="appView">App view.</param>
        public AppView(object appView) : base(appView)
        { }

        /// <summary>
        /// An external application may wish to display a more user friendly name
        /// than the AppView name. Set this property to the required name.
        /// </summary>
        public string Caption
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "Caption"); }
            set { ReflectionService.SetProperty(_comItem, "Caption", value); }
        }

        /// <summary>
        /// Each AppView has a Database object associated with it. This is carried
        /// forward to the other objects. If you want to present a range of AppViews
        /// for selection, you must know which database each is for. This property
        /// can be used to query which Database the AppView is for.
        /// </summary>
        public string DataGroup
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "DataGroup"); }
            set { ReflectionService.SetProperty(_comItem, "DataGroup", value); }
        }

        /// <summary>
        /// Returns the AppViewFields collection for the AppView object.
        /// </summary>
        public AppViewFields Fields
        {
            // A new wrapper is built on every read. Two reads give distinct wrapper objects, and
            // reference equality between them does not hold.
            get { return new AppViewFields(ReflectionService.GetProperty(_comItem, "Fields")); }
        }

        /// <summary>
        /// Stored as a unique identifier (uuid). Set the Key to indicate which AppView
        /// object you require; key is unique for each AppView.
        /// </summary>
        public string Key
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "Key"); }
        }

        /// <summary>
        /// Defines that the AppView can be accessed via Structure Query's Drag n' Drop GUI.
        /// </summary>
        /// <remarks>
        /// <para>Change this value with care. It can be quite confusing to see AppViews in the Drag n' Drop GUI
        /// and not know why an application has been able to connect. Any changes to the MainList attribute will
        /// still persist between ODBCTest connections.</para>
        /// <para>You can use this property to enable/disable the AppView for external applications. The MainList property
        /// does the same. It means you can define other criteria in your AppView to do special things, without it affecting
        /// the GUI (i.e. an AskAtRuntime AppView).</para>
        /// </remarks>
        public bool MainList
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "MainList"); }
            set { ReflectionService.SetProperty(_comItem, "MainList", value); }
        }

        /// <summary>
        /// Determines the order in which AppViews are displayed in Structure Query.
        /// </summary>
        public int Order
        {
            get { return (int)ReflectionService.GetProperty(_comItem, "Order"); }
            set { ReflectionService.SetProperty(_comItem, "Order", value); }
        }

        /// <summary>
        /// Used by the Drag n' Drop GUI. Each AppView has the option to display a different pictorial representation.
        /// The ParentKey describes the folder in which the AppView will be displayed.
        /// </summary>
        public string ParentKey
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "ParentKey"); }
            set { ReflectionService.SetProperty(_comItem, "ParentKey", value); }
        }

        /// <summary>
        /// Returns the Caption by default.
        /// </summary>
        public override string ToString()
        {
            // Returns null when Caption is null. Callers that concatenate this value or call
            // string methods on it must allow for null.
            return Caption;
        }
    }

    /// <summary>
    /// Structure Query's AppViewFields.
    /// 
    /// Since Structure Query stores database links in a scripting object
    /// one can create an instance of an external database object using
    /// Structure Query's AppViews and Fields See Structure Query's AppView
    /// object model for further information.
    /// </summary>
    public class AppViewFields : SQCollection
    {
        /// <summary>
        /// Initialises an object.
        /// </summary>
        /// <param name="appViewFields">App view fields.</param>
        public AppViewFields(object appViewFields) : base(appViewFields)
        { }

        //! <remarks>Overridden to return an AppViewField object.</remarks>
        public AppViewField AddItem(string itemName)
        {
            return new AppViewField(base.AddItem(itemName));
        }

        //! <remarks>Overridden to return an AppViewField object.</remarks>
        public AppViewField Item(string itemName)
        {
            object oItem = base.Item(itemName);
            if (oItem != null && oItem != DBNull.Value)
            {
                return new AppViewField(oItem);
            }
            else
            {
                return null;
            }
        }

        //! <remarks>Overridden to return an AppViewField object.</remarks>
        public AppViewField Item(int index)
        {
            object oItem = base.Item(index);
            if (oItem != null && oItem != DBNull.Value)
            {
                return new AppViewField(oItem);
            }
            else
            {
                return null;
            }
        }

        /// <summary>Gets the item at index.</summary>
        /// <remarks>This is the default collection item.</remarks>
        /// <value>The item at index <paramref name="index"/>.</value>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when
        /// <paramref name="index"/> is out of range (i.e. when less than 0 or >=<see cref="Count"/>).</exception>
        [IndexerName("Array")]
        public AppViewField this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                return Item(index);
            }
        }

        /// <summary>
        /// When overridden in a class, returns an enumerator that iterates through a collection.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return Item(i);
            }
        }
    }

    /// <summary>
    /// Structure Query's AppViewField.
    /// 
    /// Since Structure Query stores database links in a scripting object
    /// one can create an instance of an external database object using
    /// Structure Query's AppViews and Fields See Structure Query's AppView
    /// object model for further information.
    /// </summary>
    public class AppViewField : SQItem
    {
        /// <summary>
        /// Initialises a new object.
        /// </summary>
        /// <param name="appViewField">App view field.</param>
        public AppViewField(object appViewField)
            : base(appViewField)
        { }

        /// <summary>
        /// Is not used in the current version.
        /// </summary>
        public string Caption
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "Caption"); }
            set { ReflectionService.SetProperty(_comItem, "Caption", value); }
        }

        /// <summary>
        /// Database field name.
        /// </summary>
        public string FieldName
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "FieldName"); }
            set { ReflectionService.SetProperty(_comItem, "FieldName", value); }
        }

        /// <summary>
        /// Heading displayed in Structure Query.
        /// </summary>
        public string Heading
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "Heading"); }
            set { ReflectionService.SetProperty(_comItem, "Heading", value); }
        }

        /// <summary>
        /// Determines the order in which fields are displayed in Structure Query.
        /// </summary>
        public int Order
        {
            get { return (int)ReflectionService.GetProperty(_comItem, "Order"); }
            set { ReflectionService.SetProperty(_comItem, "Order", value); }
        }

        /// <summary>
        /// Returns Caption by default.
        /// </summary>
        public override string ToString()
        {
            // AppViewField.Caption is documented as unused, so this can return an empty or null
            // string instead of the field name.
            return Caption;
        }
    }

    #endregion app views


    #region ask at runtime values

    /// <summary>
    /// Holds a list of Values objects and renders them as an XML fragment.
    /// </summary>
    public class AskAtRuntimeValues
    {
        /// <summary>
        /// The Values objects held by this list.
        /// </summary>
        private List<Values> _values = new List<Values>();

        /// <summary>
        /// Initialises a new, empty instance of the <see cref="AskAtRuntimeValues"/> class.
        /// </summary>
        public AskAtRuntimeValues()
        { }

        /// <summary>
        /// Adds a Values object to the list.
        /// </summary>
        /// <param name="item">The Values object to add.</param>
        public void AddItem(Values item)
        {
            // Null entries are accepted here. ToString() then fails when it reaches them.
            _values.Add(item);
        }

        /// <summary>
        /// Returns the values in the form &lt;values&gt;&lt;value&gt;...&lt;/value&gt;&lt;/values&gt;.
        /// </summary>
        public override string ToString()
        {
            // The output always has the outer values element; an empty list gives
            // "<values></values>".
            string sRetVal = "<values>";
            foreach (Values oValue in _values)
            {
                // Each Values object is inserted with its own ToString() and nothing is escaped.
                // Any markup characters in it become part of the fragment as they stand.
                sRetVal = sRetVal + "<value>" + oValue.ToString() + "</value>";
            }
            sRetVal += "</values>";
            return sRetVal;
        }
    }

    #endregion ask at runtime values


    #region joins

    /// <summary>
    /// A wrapper collection for Structure Query's CustomJoins.
    /// This collection only returns CustomJoin objects.
    /// </summary>
    public class CustomJoins : SQCollection
    {
        /// <summary>
        /// Initialises a new object.
        /// </summary>
        /// <param name="customJoins">Custom joins.</param>
        public CustomJoins(object customJoins) : base(customJoins)
        { }

        //! <remarks>Overridden to return an CustomJoin object.</remarks>
        public CustomJoin AddItem(string itemName)
        {
            return new CustomJoin(base.AddItem(itemName));
        }

        //! <remarks>Overridden to return an CustomJoin object.</remarks>
        public CustomJoin Item(string itemName)
        {
            object oItem = base.Item(itemName);
            if (oItem != null && oItem != DBNull.Value)
            {
                return new CustomJoin(oItem);
            }
            else
            {
                return null;
            }
        }

        //! <remarks>Overridden to return an CustomJoin object.</remarks>
        public CustomJoin Item(int index)
        {
            object oItem = base.Item(index);
            if (oItem != null && oItem != DBNull.Value)
            {
                return new CustomJoin(oItem);
            }
            else
            {
                return null;
            }
        }

        /// <summary>Gets the item at index.</summary>
        /// <remarks>This is the default collection item.</remarks>
        /// <value>The item at index <paramref name="index"/>.</value>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when
        /// <paramref name="index"/> is out of range (i.e. when less than 0 or >=<see cref="Count"/>).</exception>
        [IndexerName("Array")]
        public CustomJoin this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                return Item(index);
            }
        }

        /// <summary>
        /// When overridden in a class, returns an enumerator that iterates through a collection.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return Item(i);
            }
        }
    }

    /// <summary>
    /// A CustomJoin object represents one custom join in Structure Query.
    /// </summary>
    public class CustomJoin : SQItem
    {
        /// <summary>
        /// Initialises a new object.
        /// </summary>
        /// <param name="customJoin">Custom join.</param>
        public CustomJoin(object customJoin) : base(customJoin)
        { }

        /// <summary>
        /// The left table of the join. This property returns and sets the actual table name not the table alias.
        /// </summary>
        /// <example>
        /// Customer C LEFT OUTER JOIN Order O ON CUSTOMER.cust_id=Order.ccust_id 
        /// In the above example Customer is Table1.
        /// </example>
        public string Table1
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "Table1"); }
            set { ReflectionService.SetProperty(_comItem, "Table1", value); }
        }

        /// <summary>
        /// The right Table of the join.
        /// </summary>
        /// <example>
        /// Customer LEFT OUTER JOIN Order ON CUSTOMER.cust_id=Order.ccust_id 
        /// In the above example Order is Table 2.
        /// </example>
        public string Table2
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "Table2"); }
            set { ReflectionService.SetProperty(_comItem, "Table2", value); }
        }

        /// <summary>
        /// The join type. Valid options are INNER, LEFT, LEFT OUTER, RIGHT and RIGHT OUTER.
        /// </summary>
        /// <example>
        /// Customer LEFT OUTER JOIN Order ON CUSTOMER.cust_id=Order.ccust_id 
        /// In the above example LEFT OUTER is the set to JoinType.
        /// </example>
        public string JoinType
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "JoinType"); }
            set { ReflectionService.SetProperty(_comItem, "JoinType", value); }
        }

        /// <summary>
        /// Returns a string of the form [Table1] [JoinType] [Table2].
        /// </summary>
        public override string ToString()
        {
            // The char separators are converted to strings by concatenation. A null part becomes
            // empty, leaving doubled spaces.
            return Table1 + ' ' + JoinType + ' ' + Table2;
        }
    }

    #endregion joins


    #region databases

    /// <summary>
    /// A wrapper collection for Structure Query's Databases.
    /// This collection only returns Database objects.
    /// </summary>
    public class Databases : SQCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Databases"/> class.
        /// </summary>
        /// <param name="databases">The databases.</param>
        public Databases(object databases) : base(databases)
        { }

        //! <remarks>Overridden to return&nbsp;a Database object.</remarks>
        public Database AddItem(string itemName)
        {
            return new Database(base.AddItem(itemName));
        }

        //! <remarks>Overridden to return&nbsp;a Database object.</remarks>
        public Database Item(string itemName)
        {
            object oItem = base.Item(itemName);
            if (oItem != null && oItem != DBNull.Value)
            {
                return new Database(oItem);
            }
            else
            {
                return null;
            }
        }

        //! <remarks>Overridden to return&nbsp;a Database object.</remarks>
        public Database Item(int index)
        {
            object oItem = base.Item(index);
            if (oItem != null && oItem != DBNull.Value)
            {
                return new Database(oItem);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Retrieves the main database.
        /// </summary>
        public Database GetMainDatabase()
        {
            // Wrapped without a null or DBNull check, unlike Item. A missing main database yields
            // a Database around null, and its first property read throws ArgumentNullException.
            return new Database(ReflectionService.CallMethod(_comItem, "GetMainDatabase", new object[0]));
        }

        /// <summary>Gets the item at index.</summary>
        /// <remarks>This is the default collection item.</remarks>
        /// <value>The item at index <paramref name="index"/>.</value>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when
        /// <paramref name="index"/> is out of range (i.e. when less than 0 or >=<see cref="Count"/>).</exception>
        [IndexerName("Array")]
        public Database this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                return Item(index);
            }
        }

        /// <summary>
        /// When overridden in a class, returns an enumerator that iterates through a collection.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return Item(i);
            }
        }
    }

    /// <summary>
    /// A Structure Query Database is analogous to one or more data sources. Databases may need
    /// to be activated using OpenDataSource before data can be accessed.
    /// Ensure you activate the databases rather than connecting to the entire group.
    /// </summary>
    /// <example>
    /// oSQServer.OpenDataSource("Access");
    /// SQDatabases oDatabases;
    /// SQDatabase oDatabase;
    /// oDatabases = (SQDatabases)oSQServer.Databases;
    /// oDatabase = (SQDatabase)oDatabases.get_Item("Access");
    /// //do something exciting
    /// oDatabases.Close();
    /// </example>
    public class Database : SQItem
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="Database"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public Database(object database) : base(database)
        { }

        /// <summary>
        /// Use this property to determine if a database is active. Default is false. 
        /// Database activation can also be performed when running Structure Query.
        /// </summary>
        public bool Active
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "Active"); }
            set { ReflectionService.SetProperty(_comItem, "Active", value); }
        }

        /// <summary>
        /// Returns true if the database object is connected.
        /// </summary>
        public bool Connected
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "Connected"); }
        }

        /// <summary>
        /// If a database contains multiple datasources, CurrentDataSource determines the currently active datasource.
        /// </summary>
        /// <remarks>
        /// Be very careful when setting CurrentDataSource to a DataSource Object. The best thing to do is not to use this
        /// mechanism for switching the currently active data source and instead use the OpenDataSource method. This will
        /// open and close all relevant datasources. 
        /// </remarks>
        public DataSource CurrentDataSource
        {
            // The getter wraps the COM value. The setter hands over the DataSource's UnderlyingItem,
            // the same object the getter returns.
            get { return new DataSource(ReflectionService.GetProperty(_comItem, "CurrentDataSource")); }
            set { ReflectionService.SetProperty(_comItem, "CurrentDataSource", value.UnderlyingItem); }
        }

        /// <summary>
        /// Returns the database name.
        /// </summary>
        public string DatabaseName
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "DatabaseName"); }
        }

        /// <summary>
        /// Returns the currently active data source.
        /// </summary>
        public string DataSourceName
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "DataSourceName"); }
        }

        /// <summary>
        /// Returns all the datasources that are available within this database (accessible as if tables were contained within a database).
        /// </summary>
        public DataSources DataSources
        {
            get { return new DataSources(ReflectionService.GetProperty(_comItem, "DataSources")); }
        }

        /// <summary>
        /// Returns database description.
        /// </summary>
        public string Description
        {
            get { return (string)ReflectionService.GetProperty(_comItem, "Description"); }
        }

        /// <summary>
        /// Used to execute a SQL Statement outside of Structure Query. Parameters can be passed; see the next method
        /// </summary>
        public string ExecuteSQLStatement(string SQLStatement)
        {
            return (string)ReflectionService.CallMethod(_comItem, "ExecuteSQLStatement", new object[1] { SQLStatement });
        }

        /// <summary>
        /// This is an alternative to the method above. This method is provided for passing SQL Statements containing
        /// parameters, which must be defined as a Values collection. Structure Query uses this method for prompting
        /// the user to fill in parameter values.
        /// </summary>
        public string ExecuteSQLStatement(string SQLStatement, Values ParametersCollection)
        {
            // The wrapper is unwrapped to its COM object before crossing the late-bound boundary.
            // A null ParametersCollection throws NullReferenceException before the call.
            return (string)ReflectionService.CallMethod(_comItem, "ExecuteSQLStatement", new object[2] { SQLStatement, ParametersCollection.UnderlyingItem });
        }

        /// <summary>
        /// Determines if the database is the same as the main database from a Drag n' Drop query.
        /// </summary>
        public bool MainDatabase
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "MainDatabase"); }
            set { ReflectionService.SetProperty(_comItem, "MainDatabase", value); }
        }

        /// <summary>
        /// Opens the specified datasource in this database, if it is available. This method will attempt to close
        /// any currently active datasource within the database if there are any. It will return false if this fails.
        /// It will return true if the new datasource is open and accessible.
        /// The datasource must have already been created.
        /// </summary>
        /// <param name="DataSourceName">Datasource to open.</param>
        /// <returns></returns>
        public bool OpenDataSource(string DataSourceName)
        {
            // The cast requires the COM method to return a boolean. Per the summary, false means
            // the current source could not be closed.
            return (bool)ReflectionService.CallMethod(_comItem, "OpenDataSource", new object[1] { DataSourceName });
        }

        /// <summary>
        /// Overload. Open a datasource and assign it to the current database.
        /// </summary>
        /// <param name="NewDataSource">Any Structure Query datasource object. Typically creatable from a Datasources collection.</param>
        public bool OpenDataSource(DataSource NewDataSource)
        {
            //this is a delegate to the method above, so
            //it's functionality will remain unchanged and now
            //and in future we can pass a Datasource object into
            //the OpenDataSource method
            return OpenDataSource(NewDataSource.Datasource);
        }

        /// <summary>
        /// Determines whether to show specialist ODBC data dictionary tables.
        /// </summary>
        public bool Quiet
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "Quiet"); }
            set { ReflectionService.SetProperty(_comItem, "Quiet", value); }
        }

        /// <summary>
        /// Returns the DatabaseName by default.
        /// </summary>
        public override string ToString()
        {
            return DatabaseName;
        }
    }


    #endregion database level


    #region data engine level

    /// <summary>
    /// DataEngine object provides the ability to do some limited parsing of SQL Statements, to obtain
    /// a list of the fields from the SQL Statement, the table in from etc.
    /// 
    /// Simarly some functions are provided which allow values to be attached to WHERE clauses etc.
    /// </summary>
    public class DataEngine : SQBase
    {
        /// <summary>Initialises a new instance of the <see cref="DataEngine"/> class.</summary>
        /// <param name="dataEngine">The COM object to be wrapped.</param>
        public DataEngine(object dataEngine) : base(dataEngine)
        { }

        /// <summary>
        /// This property adds a datasource to the favorites collection. This is not expanded in the 
        /// current version, but can be used to add data sources to an ODBCTest object.
        /// </summary>
        /// <param name="ObjectName">The data source to be added to the favorites collection.</param>
        public void AddToFavorites(string ObjectName)
        {
            ReflectionService.CallMethod(this._comItem, "AddToFavorites", new object[1] { ObjectName });
        }

        /// <summary>
        /// This property adds fields into the select portion of an SQL Statement. The SQLStatement is
        /// parsed to ensure an illegal SQL Statement is not produced.
        /// </summary>
        /// <param name="SQLStatement">The SQLStatement to modify.</param>
        /// <param name="Fields">Fields to add to the field collection.</param>
        /// <returns>An SQLStatement with the fields added to the field collection.</returns>
        public string AddToFields(string SQLStatement, string Fields)
        {
            return (string)ReflectionService.CallMethod(this._comItem, "AddToFields", new object[2] { SQLStatement, Fields });
        }

        /// <summary>
        /// This property adds conditions to the WHERE clause in the supplied SQL Statement.
        /// </summary>
        /// <param name="SQLStatement">The SQLStatement to be modified.</param>
        /// <param name="Condition">The condition to be added to the WHERE clause in SQLStatement.</param>
        /// <returns>Returns a modified SQLStatement.</returns>
        public string AddToWhere(string SQLStatement, string Condition)
        {
            return (string)ReflectionService.CallMethod(this._comItem, "AddToWhere", new object[2] { SQLStatement, Condition });
        }

        /// <summary>
        /// Returns all the AppViews within the data engine.
        /// </summary>
        public AppViews AppViews
        {
            // Each read builds a new wrapper around the COM collection fetched at that moment.
            // Hold a reference to it if you need to iterate repeatedly.
            get { return new AppViews(ReflectionService.GetProperty(_comItem, "AppViews")); }
        }

        /// <summary>
        /// Be very careful when using DataBases. Structure Query does not allow the current database
        /// collection to be modified or replaced unless an ODBCTest has been generated. Doing so will
        /// cause a crash. The recommended procedure is to ensure all databases are the same in OpenForm as in ODBCTest
        /// generation through Structure Query, prior to the call to OpenForm.
        /// </summary>
        public Databases Databases
        {
            // Each access re-fetches the collection from COM. See the summary for the constraints
            // on modifying it.
            get { return new Databases(ReflectionService.GetProperty(_comItem, "Databases")); }
        }

        /// <summary>
        /// Returns the collection of exclude conditions in the DataEngine if any. This collection
        /// can be modified or even replaced however, the recommended procedure is to create a new
        /// collection of conditions and save it into the DataEngine again.
        /// </summary>
        public FilterConditions ExcludeConditions
        {
            get { return new FilterConditions(ReflectionService.GetProperty(_comItem, "ExcludeConditions")); }
        }
        
        /// <summary>
        /// Returns the collection of fields in the DataEngine.
        /// </summary>
        public Fields Fields
        {
            get { return new Fields(ReflectionService.GetProperty(_comItem, "Fields")); }
        }

        /// <summary>
        /// Returns the collection of filter conditions in the DataEngine if any. This collection
        /// can be modified or even replaced however, the recommended procedure is to create a new
        /// collection of conditions and save it into the DataEngine again.
        /// </summary>
        public FilterConditions FilterConditions
        {
            get { return new FilterConditions(ReflectionService.GetProperty(_comItem, "FilterConditions")); }
        }

        /// <summary>
        /// This is a private method.
        /// </summary>
        /// <param name="sfCollection">This is a collection of SQC* COM objects.</param>
        /// <returns>An array of strings.</returns>
        /// <remarks>Takes an SQC* collection and makes it into a string array. Each item in
        /// the collection is converted into a string and copied into the array.</remarks>     
        private string[] GetStringsFromSFCollection(object sfCollection)
        {
            //get the size of the collection so we can create an array of
            //appropriate size
            int cnt = (int)ReflectionService.GetProperty(sfCollection, "Count");
            //if the number of items is greater than zero allocate that many in the array
            int size = (cnt > 0) ? cnt : 0;
            // An empty collection gives an empty array, so callers can test Length == 0 for
            // "nothing found".
            string[] retval = new string[size];

            //run throught each item and copy it into the array.
            for (int i = 0; i < size; i++)
            {
                // The COM collection is 1-based, so slot i reads item i + 1. A Count of 3 fills
                // slots 0..2 from items 1..3.
                retval[i] = (string)ReflectionService.CallMethod(sfCollection, "Item", i + 1); //the COM collection is 1-based
            }
            return retval;
        }

        /// <summary>
        /// This property retrieves a list of fields in an SQL Statement.
        /// </summary>
        /// <param name="SQLStatement">The SQL Statement to process</param>
        /// <returns>String array containing all of the fields passed in SQLStatement.</returns>
        public string[] GetFieldsFromSQLStatement(string SQLStatement)
        {
            //call the deafult service with the string being passed
            object sfCollection = ReflectionService.CallMethod(this._comItem, "GetFieldsFromSQLStatement", new object[1] { SQLStatement });

            //get the string array 
            return GetStringsFromSFCollection(sfCollection);

        } //GetFieldsFromSQLStatement()

        /// <summary>
        /// This property retrieves the table in an SQL Statement. Note that only one table is returned. The table name
        /// is the table being accessed from the first portion of an SQL Statement i.e. processed from left to right.
        /// If for some reason the table accessed is a fully qualified table name, e.g. oracle.schema.tablename, then
        /// the table name returned is oracle.schema.
        /// </summary>
        /// <param name="SQLStatement">The SQL Statement to process.</param>
        /// <returns>A string containing the table name which is being accessed.</returns>
        public string GetTableFromSQLStatement(string SQLStatement)
        {
            // The COM result is cast straight to string. A non-string return such as DBNull throws
            // InvalidCastException.
            return (string)ReflectionService.CallMethod(this._comItem, "GetTableFromSQLStatement", new object[1] { SQLStatement });
        }

        /// <summary>
        /// Returns a string array of all the tables being accessed in the SQL Statement passed.
        /// </summary>
        /// <param name="SQLStatement">The SQL Statement to process.</param>
        /// <returns>A string array of all the tables found in the SQL Statement.</returns>
        public string[] GetTablesFromSQLStatement(string SQLStatement)
        {
            //call the deafult service with the string being passed
            object sfCollection = ReflectionService.CallMethod(this._comItem, "GetTablesFromSQLStatement", new object[1] { SQLStatement });

            //get the string array 
            return GetStringsFromSFCollection(sfCollection);
        }

        /// <summary>
        /// Returns a values object either attached to a WHERE condition or as a parameter object.
        /// </summary>
        /// <param name="FieldName">A given field name.</param>
        /// <param name="Operator">An operator e.g. =, &lt;=, &gt; etc.</param>
        /// <param name="Values">A values object which can be passed into the Structure Query Workbench
        /// or back into the DataEngine as a condition.</param>
        /// <returns>Values object.</returns>
        /// <remarks>These values can be then passed back into the DataEngine as part of a filter condition e.g.
        /// 
        /// oDataEngine.FilterConditions.Add(DataEngine.GetValuesForField("customer.fullname", "=", Nothing))
        /// 
        /// </remarks>
        /// <seealso cref="Values"/>
        public Values GetValuesForField(string FieldName, string Operator, Values Values)
        {
            // A null Values, as the remarks show, is handed on to COM as null.
            return new Values(ReflectionService.CallMethod(_comItem, "GetValuesForField", new object[3] { FieldName, Operator, Values?.UnderlyingItem }));
        }

        /// <summary>Returns a values object either attached to a WHERE condition or as a parameter object.</summary>
        /// <param name="FieldName">A given field name.</param>
        /// <param name="Operator">An operator e.g. =, &lt;=, &gt; etc.</param>
        /// <returns>Values object.</returns>
        /// <remarks>These values can be then passed back into the DataEngine as part of a filter condition e.g.
        /// 
        /// oDataEngine.FilterConditions.Add(DataEngine.GetValuesForField("customer.fullname", "=", Nothing))
        /// 
        /// Structure Query will determine the field type and return an appropriate value set for it. This is the simpler
        /// version without initialisation.
        /// </remarks>
        /// <seealso cref="Values"/>
        public Values GetValuesForField(string FieldName, string Operator)
        {
            return new Values(ReflectionService.CallMethod(_comItem, "GetValuesForField", new object[2] { FieldName, Operator }));
        }

        /// <summary>Returns a values object either attached to a WHERE condition or as a parameter object.</summary>
        /// <param name="Caption">A caption to display.</param>
        /// <param name="DataType">Database type e.g. Text, Numeric see <see cref="DatabaseTypes"/>.</param>
        /// <param name="Length">Length of the data type e.g. text length.</param>
        /// <param name="Decimals">Decimal precision.</param>
        /// <param name="Operator">An operator e.g. =, &lt;=, &gt; etc.</param>
        /// <param name="Values">A values object which can be passed into the Structure Query Workbench
        /// or back into the DataEngine as a condition.</param>
        /// <returns>Values object.</returns>
        /// <remarks>These values can be then passed back into the DataEngine as part of a filter condition e.g.
        /// 
        /// oDataEngine.FilterConditions.Add(DataEngine.GetValuesForField("customer.fullname", "=", Nothing))
        /// 
        /// </remarks>
        /// <seealso cref="Values"/>
        /// <seealso cref="DatabaseTypes"/>
        public Values GetValuesForParameter(string Caption, string DataType, int Length, int Decimals, string Operator, Values Values)
        {
            // DataType is already a string, so ToString() returns its value unchanged. It throws
            // NullReferenceException when DataType is null, where the five-argument overload would
            // instead pass null through to COM.
            return new Values(ReflectionService.CallMethod(_comItem, "GetValuesForParameter", new object[6] { Caption, DataType.ToString(), Length, Decimals, Operator, Values?.UnderlyingItem }));
        }

        /// <summary>
        /// Returns a values object either attached to a WHERE condition or as a parameter object.
        /// </summary>
        /// <param name="Caption">A caption to display.</param>
        /// <param name="DataType">Database type e.g. Text, Numeric see <see cref="DatabaseTypes"/>.</param>
        /// <param name="Length">Length of the data type e.g. text length.</param>
        /// <param name="Decimals">Decimal precision.</param>
        /// <param name="Operator">An operator e.g. =, &lt;=, &gt; etc.</param>
        /// <returns>Values object.</returns>
        /// <remarks>These values can be then passed back into the DataEngine as part of a filter condition e.g.
        /// 
        /// oDataEngine.FilterConditions.Add(DataEngine.GetValuesForField("customer.fullname", "=", Nothing))
        /// 
        /// Structure Query will determine the field type and return an appropriate value set for it. This is the simpler
        /// version without initialisation.
        /// </remarks>
        /// <seealso cref="Values"/>
        /// <seealso cref="DatabaseTypes"/>
        public Values GetValuesForParameter(string Caption, string DataType, int Length, int Decimals, string Operator)
        {
            // Unlike the six-argument overload, DataType is passed as is, so null reaches COM
            // unchanged.
            return new Values(ReflectionService.CallMethod(_comItem, "GetValuesForParameter", new object[5] { Caption, DataType, Length, Decimals, Operator }));
        }
        
        /// <summary>
        /// Determines whether to include join conditions in the WHERE clause. Not supported in the current version.
        /// </summary>
        public bool IncludeJoinsInWhere
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "IncludeJoinsInWhere"); }
            set { ReflectionService.SetProperty(_comItem, "IncludeJoinsInWhere", value); }
        }

        /// <summary>
        /// Returns Joins collection in use.
        /// </summary>
        public Joins Joins
        {
            get { return new Joins(ReflectionService.GetProperty(_comItem, "Joins")); }
        }

        /// <summary>
        /// Determines whether properly qualified joins are used.
        /// </summary>
        public bool PerformJoins
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "PerformJoins"); }
            set { ReflectionService.SetProperty(_comItem, "PerformJoins", value); }
        }

        /// <summary>
        /// Returns true if the current datasource has been connected to a query split database.
        /// </summary>
        /// <remarks>
        /// If a datasource which is being used has been connected to a query split database then 
        /// some aspects of the Structure Query GUI are restricted. This property can be used to 
        /// determine whether a datasource is connected to a split database.
        /// </remarks>
        public bool QuerySplit
        {
            get { return (bool)ReflectionService.GetProperty(_comItem, "QuerySplit"); }
        }

        /// <summary>
        /// Returns the Tables collection in use.
        /// </summary>
        public Tables Tables
        {
            get { return new Tables(ReflectionService.GetProperty(_comItem, "Tables")); }
        }
    }
    #endregion data engine level

} //namespace ValteRel
