/*
 * A user account. The OIB is set once in the constructor and never changes. The other fields are
 * read-only from outside and change only through the UpdateData overloads. KnownType lets a
 * DataContractSerializer accept Editor and Journalist objects where a User is expected.
 */
using System;
using System.Runtime.Serialization;

namespace PredictiveTyper.Model
{
    [Serializable]
    [KnownType(typeof(Editor))]
    [KnownType(typeof(Journalist))]
    public class User
    {
        private string name;
        private string surname;
        private string oib;
        private string username;
        private string passwordHash;
        private Role role;

        public string Name
        {
            get { return name; }
        }

        public string Surname
        {
            get { return surname; }
        }

        public string OIB
        {
            get { return oib; }
        }

        public string Username
        {
            get { return username; }
        }

        public string PasswordHash
        {
            get { return passwordHash; }
        }

        public Role Role
        {
            get { return role; }
        }

        public User(string name, string surname, string oib, string username, string passwordHash, Role role)
        {
            this.oib = oib;
            // Delegates to the five-argument UpdateData, which calls the four-argument one. So
            // every field other than the OIB is set by the same code that later updates it.
            UpdateData(name, surname, username, passwordHash, role);
        }

        public void UpdateData(string name, string surname, string username, string passwordHash, Role role)
        {
            // Only this overload changes the hash. Callers that use the four-argument one leave
            // the stored hash as it was.
            this.passwordHash = passwordHash;
            UpdateData(name, surname, username, role);
        }

        /// <summary>
        /// Keeps the password hash.
        /// </summary>
        public void UpdateData(string name, string surname, string username, Role role)
        {
            this.name = name;
            this.surname = surname;
            this.username = username;
            this.role = role;
        }
    }
}
