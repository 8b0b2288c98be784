/*
 * Wraps one sort entry and exposes its settings as typed properties. Each get and set forwards the
 * property name as a string through ReflectionService to _comItem. Alias can only be read, while
 * the others can also be written, and every read goes back to the wrapped object.
 */
namespace ValteRel
{
    public class Sort : SQItem
    {
        public Sort(object sort) :
            base(sort)
        {
        }

        public string Alias
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Alias");
            }
        }

        public bool Ascending
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Ascending");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Ascending", value);
            }
        }

        public string Caption
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Caption");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Caption", value);
            }
        }

        public string FieldName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "FieldName");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "FieldName", value);
            }
        }

        public bool Group
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Group");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Group", value);

            }
        }

        /// <summary>
        /// The getter unboxes to int, so a null result or a value of another type throws rather
        /// than giving 0.
        /// </summary>
        public int Order
        {
            get
            {
                return (int)ReflectionService.GetProperty(_comItem, "Order");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Order", value);
            }
        }

        /// <summary>
        /// Returns field name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Reads FieldName through its property. The text therefore comes from the wrapped
            // object on each call and is null when FieldName is null.
            return this.FieldName;
        }
    }
}
