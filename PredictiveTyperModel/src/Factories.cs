/*
 * Provides static creation helpers: one builds users after checking the shared UserRepository for
 * clashes, and the other builds main and sub categories with fresh GUID identifiers, attaching
 * each new sub category to its parent.
 */
using System;

using PredictiveTyper.Util;

namespace PredictiveTyper.Model
{
    public class UserFactory
    {
        /// <summary>
        /// Rejects duplicates by OIB first, then by username; only a salted hash of the password is
        /// stored in the user.
        /// </summary>
        public static User CreateUser(String name, String surname, String oib, String username, String password, Role userRole)
        {
            if (UserRepository.GetInstance().GetUserByOIB(oib) != null)
                throw new Exception("User with the same OIB already exists!");
            if(UserRepository.GetInstance().GetUserByUsername(username) != null )
                throw new Exception("User with the same username already exists!");
            return new User(name, surname, oib, username, CryptoMethods.GetSHAHash(password), userRole);
        }
    }
    public class CategoryFactory
    {
        public static SubCategory CreateSubCategory(MainCategory parent, String name)
        {
            // The GUID string is the identifier, so two categories with the same name still
            // differ.
            SubCategory s = new SubCategory(name, Guid.NewGuid().ToString(), parent);
            // Because the new sub category is registered with its parent here, callers need not
            // call AddSubCategory themselves.
            parent.AddSubCategory(s);
            return s;
        }
        public static MainCategory CreateMainCategory(String name, String modelName)
        {
            return new MainCategory(name, Guid.NewGuid().ToString(), modelName);
        }
    }
}
