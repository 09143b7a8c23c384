/*
 * Holds a person's contact details as six mutable strings, with a copy constructor that takes all
 * six from another instance.
 */
using System;

namespace Toolbox.General.UserData
{
    [Serializable]
    public class PersonUserData
    {
        string _address;
        string _email;
        string _name;
        string _organization;
        string _phone;
        string _url;

        public PersonUserData()
        {
            // Null selects the branch that sets every field to an empty string, so a new instance
            // never starts with null values.
            Initialize(null);
        }

        public PersonUserData(PersonUserData other)
        {
            // Passing null gives the same all-empty result as the parameterless constructor.
            Initialize(other);
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Organization
        {
            get { return _organization; }
            set { _organization = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Both constructors go through here, so the empty case and the copy case set the same
        /// fields.
        /// </summary>
        private void Initialize(PersonUserData other)
        {
            if (other == null)
            {
                _name = "";
                _organization = "";
                _address = "";
                _phone = "";
                _email = "";
                _url = "";
            }
            else
            {
                // Strings are immutable, so later setter calls on other do not change this copy.
                _name = other.Name;
                _organization = other.Organization;
                _address = other.Address;
                _phone = other.Phone;
                _email = other.Email;
                _url = other.Url;
            }
        }
    }
}
