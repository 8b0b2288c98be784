/*
 * Gives the SQCollection of users typed access, wrapping each item in a User and turning null or
 * DBNull.Value entries into null. It also forwards members that act on the collection object
 * itself: Login, IsValidUser, GetLicenseCount, and the read-only Administrator, Advanced and
 * UserName properties. Like the other members, these go by name through ReflectionService to
 * _comItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValteRel
{
    public class Users : SQCollection
    {
        public Users(object users) :
            base(users)
        {
        }

        public new User AddItem(string itemName)
        {

            return new User(base.AddItem(itemName));
        }

        public bool Administrator
        {
            get
            {
                // Read from the collection object rather than from any single User. Unboxing
                // throws if the result is null.
                return (bool)ReflectionService.GetProperty(_comItem, "Administrator");
            }
        }

        public bool Advanced
        {
            get
            {
                return (bool)ReflectionService.GetProperty(_comItem, "Advanced");
            }
        }

        public int GetLicenseCount(int LicenseType)
        {
            return (int)ReflectionService.CallMethod(_comItem, "GetLicenseCount", new object[] { LicenseType });
        }

        public int GetLicenseCount()
        {
            // A null argument array sends no license type, while the int overload above sends one.
            return (int)ReflectionService.CallMethod(_comItem, "GetLicenseCount", null);

        }

        public bool IsValidUser(string UserName)
        {
            return (bool)ReflectionService.CallMethod(_comItem, "IsValidUser", new object[] { UserName});

        }

        public new User Item(string itemName)
        {
            object obj = base.Item(itemName);
            if (obj != null && obj != DBNull.Value)
                return new User(obj);
            else
                return null;
        }

        public new User Item(int index)
        {
            object obj = base.Item(index);

            if (obj != null && obj != DBNull.Value)
                return new User(obj);
            else
                return null;

        }

        public bool Login(string UserName, string Password)
        {
            // Returns the wrapped object's bool as is, and this wrapper keeps no record of the
            // user name passed in.
            return (bool)ReflectionService.CallMethod(_comItem, "Login", new object[] {UserName, Password});

        }

        public string UserName
        {
            get
            {
                return (string)ReflectionService.GetProperty(_comItem, "UserName");
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Array")]
        public new User this[int index]
        {
            get
            {
                // Only 0 through Count - 1 pass: with Count 2, index 2 throws and index 1 calls
                // Item(1).
                if (index < 0 || index >= this.Count)
                    throw new ArgumentOutOfRangeException();
                return Item(index);
            }
        }

        public override IEnumerator GetEnumerator()
        {
            // Count is re-read on each step, and nothing runs until enumeration starts.
            for (int i = 0; i < Count; i++)
                yield return Item(i);
        }
    }
}
