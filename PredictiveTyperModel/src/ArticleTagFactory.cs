/*
 * Creates ArticleTag objects, giving each a newly generated GUID string as its identifier. Aliases
 * can come from a list, from a "#"-separated string, or be omitted.
 */
using System;
using System.Collections.Generic;

namespace PredictiveTyper.Model
{
    public class ArticleTagFactory
    {
        private static string[] AliasSeparator = { "#" };

        public static ArticleTag CreateArticleTag(string text, ArticleTag.TagType type, string aliases)
        {
            // Empty pieces are dropped, so "a##b#" yields ["a", "b"] and "" yields an empty list.
            string[] aliasesA = aliases.Split(AliasSeparator, StringSplitOptions.RemoveEmptyEntries);
            return new ArticleTag(text, type, new List<string>(aliasesA),
                Guid.NewGuid().ToString());
        }

        public static ArticleTag CreateArticleTag(string text, ArticleTag.TagType type, List<string> aliases)
        {
            return new ArticleTag(text, type, aliases, Guid.NewGuid().ToString());
        }

        public static ArticleTag CreateArticleTag(string text, ArticleTag.TagType type)
        {
            return CreateArticleTag(text, type, "");
        }
    }
}
