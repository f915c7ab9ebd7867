/*
 * Keeps one shared list of main categories, created on the first GetInstance call. Main categories
 * are found by name or ID in that list. Subcategories are searched only in the Childs list of the
 * parent passed in, so a subcategory can be reached only through its parent. Lookups return the
 * first match or null.
 */
using System;
using System.Collections.Generic;

namespace PredictiveTyper.Model
{
    public class CategoryRepository
    {
        private static CategoryRepository instance;
        private List<MainCategory> categories = new List<MainCategory>();

        public static CategoryRepository GetInstance()
        {
            if (instance == null)
            {
                instance = new CategoryRepository();
            }
            return instance;
        }

        public void AddMainCategory(MainCategory category)
        {
            categories.Add(category);
        }

        public MainCategory GetMainCategoryByName(string name)
        {
            return categories.Find(c => c.Name == name);
        }

        public MainCategory GetMainCategoryById(string id)
        {
            return categories.Find(c => c.ID == id);
        }

        public SubCategory GetSubCategoryByName(MainCategory parent, string name)
        {
            // A null parent throws before any search is made.
            return parent.Childs.Find(c => c.Name == name);
        }

        public SubCategory GetSubCategoryById(MainCategory parent, string id)
        {
            return parent.Childs.Find(c => c.ID == id);
        }
    }
}
