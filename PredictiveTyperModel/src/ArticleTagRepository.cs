/*
 * Keeps one shared list of ArticleTag objects, created on the first GetInstance call. Tags are
 * only ever added, and each lookup scans the whole list. The single-tag lookups return the first
 * match or null. The multi-tag lookups return a new list, which may be empty.
 */
using System;
using System.Collections.Generic;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// All semantic tags. Names and aliases are compared trimmed; prefixes ignore case.
    /// </summary>
    public class ArticleTagRepository
    {
        private static ArticleTagRepository instance;
        private List<ArticleTag> tags = new List<ArticleTag>();

        public static ArticleTagRepository GetInstance()
        {
            if (instance == null)
            {
                instance = new ArticleTagRepository();
            }
            return instance;
        }

        public void AddTag(ArticleTag tag)
        {
            // No duplicate check is made. Two tags can share a name and type, and GeTagByName then
            // returns the one added first.
            tags.Add(tag);
        }

        public ArticleTag GeTagByName(string name, ArticleTag.TagType type)
        {
            // For example, " tax " finds a tag named "tax" of the given type, but not one of
            // another type.
            return tags.Find(t => t.Name == name.Trim() && t.Type == type);
        }

        public ArticleTag GeTagByID(string id)
        {
            return tags.Find(t => t.ID == id);
        }

        public List<ArticleTag> GeTagsByName(string name)
        {
            return tags.FindAll(t => t.Name == name.Trim());
        }

        public List<ArticleTag> GeTagsByAlias(string alias)
        {
            // Contains compares whole aliases with exact case, unlike the prefix searches below.
            return tags.FindAll(t => t.Aliases.Contains(alias.Trim()));
        }

        public List<ArticleTag> GeTagsByPrefix(string prefix)
        {
            return tags.FindAll(t => t.Name.StartsWith(prefix.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public List<ArticleTag> GeTagsByAliasPrefix(string prefix)
        {
            // A tag appears once even when several of its aliases match. A blank prefix trims to
            // "", which matches every tag with at least one alias.
            return tags.FindAll(t => t.Aliases.Exists(a => a.StartsWith(prefix.Trim(), StringComparison.OrdinalIgnoreCase)));
        }
    }
}
