/*
 * Exposes a settings object as typed string properties by forwarding each get and set, by name, to
 * ReflectionService. No value is cached here, so each read returns the wrapped object's current
 * value and each write goes straight to it.
 */
namespace ValteRel
{
    /// <summary>
    /// Wrapper class for the Settings object. This object appears in the
    /// Super Query Forms Library as the property LANRANIA.Settings.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// The wrapped object that every property reads and writes; it is assigned only in the
        /// constructor.
        /// </summary>
        private object _settings;

        /// <summary>
        /// Stores the object as given, with no check; nothing is called on it until a property is
        /// used.
        /// </summary>
        public Settings(object settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// The string literal, not the C# property name, decides which underlying property is
        /// reached, so renaming a property here leaves its target unchanged.
        /// </summary>
        public string Company
        {
            // The (string) cast throws InvalidCastException if the returned value is neither a
            // string nor null; a null result comes back as null.
            get { return (string)ReflectionService.GetProperty(_settings, "Company"); }
            // The value, null included, is passed on unchanged, with no validation in this
            // wrapper.
            set { ReflectionService.SetProperty(_settings, "Company", value); }
        }
        public string Contact
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Contact"); }
            set { ReflectionService.SetProperty(_settings, "Contact", value); }
        }
        public string Address1
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Address1"); }
            set { ReflectionService.SetProperty(_settings, "Address1", value); }
        }
        public string Address2
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Address2"); }
            set { ReflectionService.SetProperty(_settings, "Address2", value); }
        }
        public string City
        {
            get { return (string)ReflectionService.GetProperty(_settings, "City"); }
            set { ReflectionService.SetProperty(_settings, "City", value); }
        }
        public string Region
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Region"); }
            set { ReflectionService.SetProperty(_settings, "Region", value); }
        }
        public string PostalCode
        {
            get { return (string)ReflectionService.GetProperty(_settings, "PostalCode"); }
            set { ReflectionService.SetProperty(_settings, "PostalCode", value); }
        }
        public string Country
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Country"); }
            set { ReflectionService.SetProperty(_settings, "Country", value); }
        }
        public string Phone
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Phone"); }
            set { ReflectionService.SetProperty(_settings, "Phone", value); }
        }
        public string Fax
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Fax"); }
            set { ReflectionService.SetProperty(_settings, "Fax", value); }
        }
        public string Email
        {
            get { return (string)ReflectionService.GetProperty(_settings, "Email"); }
            set { ReflectionService.SetProperty(_settings, "Email", value); }
        }
    }
}
