/*
 * Keeps one shared, lazily created list of User objects, with lookups by OIB or Username and
 * persistence to a file through DataContractSerializer. AddUser rejects null and duplicate users.
 * Lookups scan the list in order and return the first match, or null if none matches. Unserialize
 * replaces the shared instance, so references taken earlier from GetInstance or GetAllUsers still
 * point at the old list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace PredictiveTyper.Model{
    [Serializable()]
    public class UserRepository{
        private static UserRepository instance;
        private List<User> users;

        private UserRepository(){
            users = new List<User>();
        }
        public static UserRepository GetInstance(){
            if (instance == null)
                instance = new UserRepository();
            return instance;
        }
        public void AddUser(User user){
            if (user == null)
                throw new Exception("Person cannot be null");

            // Contains compares users through User.Equals, so User's equality decides which users
            // count as duplicates.
            if (users.Contains(user))
                throw new Exception("This person already exists!");

            users.Add(user);
        }
        public User GetUserByOIB(String oib){
            foreach (User user in users){
                if (user.OIB == oib){
                    return user;
                }
            }
            return null;
        }
        public User GetUserByUsername(String username){
            foreach (User user in users)
            {
                if (user.Username == username){
                    return user;
                }
            }
            return null;
        }
        public void ClearRepository(){
            users.Clear();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller that adds or removes items changes
        /// the repository itself.
        /// </summary>
        public List<User> GetAllUsers(){
            return users;
        }
        public static void Serialize(string fileName){

            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            // The arguments mean no extra known types, an unlimited object-graph size, and
            // preserveObjectReferences set to true, so a User referenced twice is written once and
            // read back as one shared object.
            DataContractSerializer serializer = new DataContractSerializer(typeof(UserRepository), null, int.MaxValue, false, true, null);
            serializer.WriteObject(fileStream, GetInstance());
            fileStream.Close();
        }
        public static void Unserialize(string fileName){

            // FileMode.Open throws if the file is missing, and ReadObject throws if the content is
            // not a serialized UserRepository; in either case the current instance is left
            // unchanged.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(UserRepository), null, int.MaxValue, false, true, null);
                instance = (UserRepository)serializer.ReadObject(fileStream);
            }
        }
    }
}
