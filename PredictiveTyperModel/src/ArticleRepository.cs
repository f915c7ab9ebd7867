/*
 * Keeps articles in an in-memory list behind one lazily created shared instance. It offers
 * linear-scan lookups by ID, title, author, tag, tags and category, and saves or loads that list
 * as a binary file. Adding or deleting an article calls the inherited NotifyObservers after the
 * list changes. ClearRepository and Unserialize replace the contents without notifying. Every
 * lookup builds a new result list except GetAllArticles, which returns the live list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using PredictiveTyper.Util;

namespace PredictiveTyper.Model
{
    [Serializable]
    public class ArticleRepository : Subject
    {
        private List<Article> articles = new List<Article>();
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards; Unserialize swaps only its
        /// list, not the instance.
        /// </summary>
        private static ArticleRepository instance = null;

        /// <summary>
        /// Rejects a duplicate ID, compared with string ==, and returns false with nothing changed.
        /// Otherwise it appends the article and notifies observers once the article is in the list.
        /// </summary>
        public bool AddArticle(Article article)
        {
            foreach (Article a in articles)
            {
                if (a.ID == article.ID)
                {
                    return false;
                }
            }

            articles.Add(article);
            this.NotifyObservers();
            return true;
        }

        public static ArticleRepository GetInstance()
        {
            if (instance == null)
            {
                instance = new ArticleRepository();
            }
            return instance;
        }

        public List<Article> GetArticlesByTitle(string title)
        {
            List<Article> retVal = new List<Article>();
            foreach (Article a in articles)
            {
                if (a.Title == title)
                {
                    retVal.Add(a);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Author is compared with ==, which is reference equality unless User overloads that
        /// operator.
        /// </summary>
        public List<Article> GetArticlesByAuthor(User author)
        {
            List<Article> retVal = new List<Article>();
            foreach (Article a in articles)
            {
                if (a.Author == author)
                {
                    retVal.Add(a);
                }
            }
            return retVal;
        }

        public List<Article> GetArticlesByTag(ArticleTag tag)
        {
            List<Article> retVal = new List<Article>();
            foreach (Article a in articles)
            {
                if (a.Tags.Contains(tag))
                {
                    retVal.Add(a);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Keeps an article only if it carries every tag given. For tags {A,B}, an article tagged
        /// {A} fails at B, while one tagged {A,B,C} is kept. An empty tag list matches every
        /// article.
        /// </summary>
        public List<Article> GetArticlesByTags(List<ArticleTag> tags) 
        { 
            List<Article> retVal = new List<Article>(); 
            bool canAdd; 
            foreach (Article a in articles)
            { 
                canAdd = true; 
                foreach (ArticleTag t in tags)
                {
                    if (a.Tags.Contains(t) == false) 
                    { 
                        canAdd = false; 
                        break; 
                    } 
                } 
                if (canAdd) 
                    { 
                        retVal.Add(a); 
                    }
            } 
            return retVal; 
        }

        /// <summary>
        /// Hands out the internal list itself, so a caller's Add or Remove changes the repository
        /// without any observer notification.
        /// </summary>
        public List<Article> GetAllArticles()
        {
            return articles;
        }

        /// <summary>
        /// Returns the first article whose ID matches, or null; GetArticleById behaves identically.
        /// </summary>
        public Article GeArticleByID(String id)
        {
            foreach (Article a in articles)
            {
                if (a.ID == id)
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// The overload is picked by the argument's static type: this one compares Category, and
        /// the SubCategory overload compares SubCategory.
        /// </summary>
        public List<Article> GeArticleByCategory(MainCategory category)
        {
            List<Article> a = new List<Article>();
            foreach (Article article in articles)
            {
                if (article.Category == category)
                    a.Add(article);
            }
            return a;
        }

        public List<Article> GeArticleByCategory(SubCategory category)
        {
            List<Article> a = new List<Article>();
            foreach (Article article in articles)
            {
                if (article.SubCategory == category)
                    a.Add(article);
            }
            return a;
        }

        public Article GetArticleById(String id)
        {
            foreach (Article a in articles)
            {
                if (a.ID == id) { 
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Removal happens first, and then each remaining article is asked to drop the deleted one
        /// from its similars. Observers are notified only when something was actually removed.
        /// </summary>
        public bool DeleteArticle(Article article)
        {
            if (articles.Contains(article))
            {
                articles.Remove(article);
                foreach (Article a in articles)
                {
                    a.DeleteFromSimilars(article);
                }

                this.NotifyObservers();
                return true;
            }

            return false;
        }

        public void ClearRepository()
        {
            // Empties the list but sends no notification to observers.
            articles.Clear();
        }

        /// <summary>
        /// Serializes only the article list of the shared instance; FileMode.Create overwrites an
        /// existing file.
        /// </summary>
        public static void Serialize(string fileName)
        { 
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, GetInstance().articles);
            }
        }

        public static void Unserialize(string fileName) 
        {
            // FileMode.Open throws if the file does not exist, leaving the current articles
            // untouched.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Makes sure the instance exists before its list is replaced; the old list is
                // discarded and observers are not told.
                GetInstance();
                instance.articles = (List<Article>) formatter.Deserialize(fs);
            }
        }
    }
}
