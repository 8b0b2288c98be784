/*
 * Wraps one user entry and exposes its name, password, roles, license and rights flags as
 * read-write properties, forwarded by name through ReflectionService to _comItem. Nothing is
 * cached, so each read reflects the wrapped object at that moment.
 */
namespace ValteRel
{
    public class User : SQItem
    {
        public User(object user) :
            base(user)
        {
        }

        public bool Administrator
        {
            get
            {
                // Unboxing to bool throws NullReferenceException on a null result and
                // InvalidCastException on any other type. Advanced behaves the same way.
                return (bool)ReflectionService.GetProperty(_comItem, "Administrator");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Administrator", value);
            }
        }

        public bool Advanced
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Advanced");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Advanced", value);
            }
        }

        public string FirstName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "FirstName");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "FirstName", value);
            }
        }

        public string LastName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "LastName");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "LastName", value);
            }
        }

        public int License
        {
            get
            {
                // License is unboxed as int, so a boxed value of another numeric type throws
                // instead of converting.
                return (int)ReflectionService.GetProperty(_comItem, "License");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "License", value);
            }
        }

        public string Password
        {
            get
            {
                // Read and written as a string through the same path as the other properties, with
                // nothing transformed on this side.
                return (string)ReflectionService.GetProperty(_comItem, "Password");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Password", value);
            }
        }

        public string Roles
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "Roles");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "Roles", value);
            }
        }

        public override string ToString()
        {
            // Returns UserName through its property, so it is null when the wrapped object has no
            // user name and changes as soon as UserName is set.
            return UserName;
        }

        public string UserName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "UserName");
            }
            set
            {
                ReflectionService.SetProperty(_comItem, "UserName", value);
            }
        }
    }
}
