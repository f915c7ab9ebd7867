/*
 * Holds one article: a fixed ID and author, a public title, text and categories, and four lists
 * whose getters return the live lists, so callers change them in place. UpdateArticleContent
 * copies another article's content while keeping this one's identity. DeleteFromSimilars removes
 * one link to another article.
 */
using System;
using System.Collections.Generic;

namespace PredictiveTyper.Model
{
    [Serializable]
    public class Article
    {
        private string id;
        private User author;
        private List<ArticleTag> tags = new List<ArticleTag>();
        private List<ArticleTag> invalidTags = new List<ArticleTag>();
        private List<ArticleTag> manuallyTagedArticleTags = new List<ArticleTag>();
        private List<Article> similarArticles = new List<Article>();

        public string Title = "";
        public string Text = "";
        public MainCategory Category;
        public SubCategory SubCategory;

        public string ID
        {
            get { return id; }
        }

        public User Author
        {
            get { return author; }
        }

        public List<ArticleTag> Tags
        {
            get { return tags; }
        }

        /// <summary>
        /// Tags removed by hand; automatic tagging does not add them back.
        /// </summary>
        public List<ArticleTag> InvalidTags
        {
            get { return invalidTags; }
        }

        public List<ArticleTag> ManuallyTagedArticleTags
        {
            get { return manuallyTagedArticleTags; }
        }

        public List<Article> SimilarArticles
        {
            get { return similarArticles; }
        }

        /// <summary>
        /// Only the ID and author are set here: the title and text start as empty strings, the
        /// categories as null and the lists empty.
        /// </summary>
        public Article(User author, string id)
        {
            this.author = author;
            this.id = id;
        }

        public void DeleteFromSimilars(Article article)
        {
            // Removes the first entry that is the same object, because Article does not override
            // Equals. An article that is not in the list is ignored.
            similarArticles.Remove(article);
        }

        /// <summary>
        /// Takes the content of another version of this article; the ID and author stay.
        /// </summary>
        public void UpdateArticleContent(Article article)
        {
            this.Title = article.Title;
            this.Text = article.Text;
            this.Category = article.Category;
            this.SubCategory = article.SubCategory;
            // Builds new lists over the same items. Later adds and removes on either article's
            // lists stay separate, but the tag and article objects themselves are shared.
            this.tags = new List<ArticleTag>(article.tags);
            this.invalidTags = new List<ArticleTag>(article.invalidTags);
            this.manuallyTagedArticleTags = new List<ArticleTag>(article.manuallyTagedArticleTags);
            this.similarArticles = new List<Article>(article.similarArticles);
        }
    }
}
