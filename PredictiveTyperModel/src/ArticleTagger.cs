/*
 * Finds entity tags in article titles and bodies and keeps an article's three tag lists in step:
 * Tags, the hand-added ManuallyTagedArticleTags and the rejected InvalidTags. TagText slides a
 * window of up to five tokens over the text and passes each candidate to GetPossibleTag.
 * GetPossibleTag queries ArticleTagRepository and accepts only a single unambiguous match, falling
 * back to fuzzy word matching through CompareNames, CommonSuffixDiffer and LevenshteinDistance.
 * InvalidTags is what keeps automatic tagging from restoring a tag that was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PredictiveTyper.Model
{
    public class ArticleTagger
    {
        #region Singleton
        public ArticleTagger()
        {
            tokenizer = new Tokenizer();
        }

        private static ArticleTagger instance;
        /// <summary>
        /// Creates the shared instance on the first call and returns that same object afterwards.
        /// </summary>
        public static ArticleTagger GetInstance()
        {
            if (instance == null)
            {
                instance = new ArticleTagger();
            }
            return instance;
        }
        #endregion

        #region Attributes
        private Tokenizer tokenizer;
        #endregion

        #region Public methods
        /// <summary>
        /// Title tags come first, then body tags whose ID is not yet listed, so a tag found in both
        /// places is kept once. Tags in InvalidTags or already in Tags are skipped, and nothing is
        /// removed here.
        /// </summary>
        public void TagArticle(Article article)
        {
            List<ArticleTag> tagsFromTitle = TagText(article.Title);
            List<ArticleTag> tagsFromText = TagText(article.Text);
            List<ArticleTag> finalTags = new List<ArticleTag>();
            finalTags.AddRange(tagsFromTitle);
            foreach (ArticleTag tag in tagsFromText)
            {
                if (!finalTags.Contains(tag))
                {
                    finalTags.Add(tag);
                }
            }
            foreach (ArticleTag tag in finalTags)
            {
                if (!article.InvalidTags.Contains(tag) && !article.Tags.Contains(tag))
                {
                    article.Tags.Add(tag);
                }
            }
        }

        /// <summary>
        /// Moves a tag into the manual list and out of InvalidTags, then adds it to Tags. Returns
        /// true only when it was not in Tags before; the list updates happen either way.
        /// </summary>
        public bool TagArticle(Article article, ArticleTag tag)
        {
            if (!article.ManuallyTagedArticleTags.Contains(tag))
            {
                article.ManuallyTagedArticleTags.Add(tag);
            }
            if (article.InvalidTags.Contains(tag))
            {
                article.InvalidTags.Remove(tag);
            }
            if (!article.Tags.Contains(tag))
            {
                article.Tags.Add(tag);
                return true;
            }
            return false;
        }

        public void UntagArticle(Article article, ArticleTag tag)
        {
            if (article.Tags.Contains(tag))
            {
                article.Tags.Remove(tag);
            }
            if (article.ManuallyTagedArticleTags.Contains(tag))
            {
                article.ManuallyTagedArticleTags.Remove(tag);
            }
            if (!article.InvalidTags.Contains(tag))
            {
                article.InvalidTags.Add(tag);
            }
        }

        public void UntagArticle(Article article, List<ArticleTag> tags)
        {
            foreach (ArticleTag tag in tags)
            {
                UntagArticle(article, tag);
            }
        }
        /// <summary>
        /// Can list one tag several times when it occurs more than once; TagArticle drops the
        /// duplicates.
        /// </summary>
        public List<ArticleTag> TagText(string text)
        {
            List<ArticleTag> returnList = new List<ArticleTag>();
            List<Token> tokens = tokenizer.TokenizeText(text);
            for (int i = 0; i < tokens.Count; i++)
            {
                // Tries the longest window first, capped at five tokens and at the end of the
                // list: with 7 tokens and i = 4 it starts at 3. The first match wins, so a longer
                // name beats a shorter one at the same start.
                for (int forward = Math.Min(5, tokens.Count - i); forward > 0; forward--)
                {
                    String candidate = MakeString(tokens, i, forward);
                    ArticleTag realArticleTag = GetPossibleTag(candidate);
                    candidate = candidate.Trim();
                    if (realArticleTag != null)
                    {
                        returnList.Add(realArticleTag);
                        // With the loop's own increment the scan resumes just after the match: a
                        // 3-token match at i = 2 continues at i = 5.
                        i += forward - 1;
                        break;
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Lower-cases both names, splits them on spaces, commas and hyphens, and needs equal word
        /// counts. A word pair passes if CommonSuffixDiffer sees the candidate as an inflected form
        /// of the stored word. Otherwise both words must stem alike and lie within the
        /// edit-distance margin.
        /// </summary>
        private bool CompareNames(string org, string cand)
        {
            org = org.ToLower();
            cand = cand.ToLower();
            
            string[] orgWords=org.Split(new char[] { ' ', ',', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string[] candWords = cand.Split(new char[] { ' ', ',', '-' }, StringSplitOptions.RemoveEmptyEntries);
            
            if (candWords.Length != orgWords.Length)
            {
                return false;
            }

            for (int i = 0; i < candWords.Length; i++)
            {
                //ako su samo relevantni nastavci razliciti
                //ako nisu uporedjujemo osnove
                if (!CommonSuffixDiffer(orgWords[i],candWords[i]))
                {
                    if (Tokenizer.StemmWord(candWords[i]) != Tokenizer.StemmWord(orgWords[i]))
                    {
                        return false;
                    }
                    // The margin comes from the candidate word's length: 5 gives max(1, 1) = 1, 9
                    // gives 3, and words under 2 characters must match exactly. The 100 that
                    // LevenshteinDistance returns for lengths differing by more than 3 fails every
                    // word shorter than 303 characters.
                    int distancMargin = Math.Max(1, candWords[i].Length / 3);
                    if (candWords[i].Length < 2)
                    {
                        distancMargin = 0;
                    }
                    if (LevenshteinDistance(candWords[i], orgWords[i]) > distancMargin)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Stages run in order: repository tags for the text as a name, then as an alias, then tags
        /// sharing the Tokenizer.Get3Prefix prefix whose name passes CompareNames, then those with
        /// an alias that passes. A stage returns only on exactly one result; none or several fall
        /// through, and null follows the last stage.
        /// </summary>
        public ArticleTag GetPossibleTag(string arg)
        {
            String candidate = arg.Trim();
            if (candidate.Length == 0)
            {
                return null;
            }
            // Only candidates that do not start with a lower-case letter are looked up.
            if (Char.IsLower(candidate[0]))
            {
                return null;
            }
            List<ArticleTag> tags = ArticleTagRepository.GetInstance().GeTagsByName(arg);
            if (tags.Count == 1)
            {
                return tags[0];
            }
            tags = ArticleTagRepository.GetInstance().GeTagsByAlias(arg);
            if (tags.Count == 1)
            {
                return tags[0];
            }
            tags = ArticleTagRepository.GetInstance().GeTagsByPrefix(tokenizer.Get3Prefix(arg));
            List<ArticleTag> goodTags = new List<ArticleTag>();
            if (tags.Count != 0)
            {
                foreach (ArticleTag tag in tags)
                {
                    if (CompareNames(tag.Name, candidate))
                    {
                        goodTags.Add(tag);
                    }
                }
            }
            if (goodTags.Count == 1)
            {
                return goodTags[0];
            }
            tags = ArticleTagRepository.GetInstance().GeTagsByAliasPrefix(tokenizer.Get3Prefix(arg));
            goodTags = new List<ArticleTag>();
            if (tags.Count != 0)
            {
                foreach (ArticleTag tag in tags)
                {
                    foreach (String alias in tag.Aliases)
                    {
                        if (CompareNames(alias, candidate))
                        {
                            goodTags.Add(tag);
                            // A tag with several matching aliases is still counted once, so it
                            // does not look ambiguous.
                            break;
                        }
                    }
                }
            }
            if (goodTags.Count == 1)
            {
                return goodTags[0];
            }
            return null;
        }
        #endregion

        #region Core methods
        private static String[] commonSuffix = { "ev", "eva", "evog", "evo", "ov", "ovi", "ovom", "ove", "ovim", "ova", "ovog", "ovac", "ovcu", "ovci", "u", "a", "v", "evu" };
        /// <summary>
        /// Each pair is {stored ending, replacement}: CommonSuffixDiffer swaps the stored word's
        /// ending for the replacement and compares the result with the candidate, whereas
        /// commonSuffix entries are simply appended.
        /// </summary>
        private static String[][] transition = { new String[] { "a", "ina" }, new String[] { "i", "om" }, new String[] { "a", "im" }, new String[] { "ka", "ci" }, new String[] { "ar", "ru" }, new String[] { "a", "e" }, new String[] { "i", "og" }, new String[] { "a", "u" }, new String[] { "a", "om" }, new String[] { "i", "eg" } ,new String[] { "ka", "ci" } };
        /// <summary>
        /// Order matters: org is the stored word and occurence the form found in text. For example,
        /// "abc" with "abcovi" matches through commonSuffix, and "abca" with "abcom" matches
        /// through {"a", "om"}.
        /// </summary>
        private bool CommonSuffixDiffer(String org, String occurence)
        {
            occurence = occurence.ToLower();
            org = org.ToLower();
            for (int i = 0; i < commonSuffix.Length; i++)
            {
                if (org + commonSuffix[i] == occurence)
                {
                    return true;
                }
            }
            for (int i = 0; i < transition.Length; i++)
            {
                // At least two characters must remain before the swapped ending, so "aa" never
                // becomes "ae", but "aba" may become "abe".
                if (org.Length > transition[i][0].Length + 1 && org.EndsWith(transition[i][0]) && org.Substring(0, org.Length - transition[i][0].Length) + transition[i][1] == occurence)
                {
                    return true;
                }
            }
            return false;
        }

        public int LevenshteinDistance(string string1, string string2)
        {
            // Returns a sentinel, not a distance, before any work is done when the lengths differ
            // by more than 3.
            if (Math.Abs(string1.Length - string2.Length) > 3)
            {
                return 100;
            }
            // easy example
            if (string1 == string2)
            {
                return 0;
            }
            // another easy example
            if (String.IsNullOrEmpty(string1) || String.IsNullOrEmpty(string2))
            {
                return (string1 ?? "").Length + (string2 ?? "").Length;
            }

            string firstString;
            if (string1.Length > string2.Length)
            {
                firstString = string1;
                string1 = string2;
                string2 = firstString;
            }
            // Deleting the extra characters is then the cheapest edit, so the length difference is
            // the distance; for example, "ana" inside "banana" gives 3.
            if (string2.Contains(string1))
            {
                return (string2.Length - string1.Length);
            }
            int string1Length = string1.Length;
            int string2Length = string2.Length;

            // distance[i, j] is the number of edits turning string1's first i characters into
            // string2's first j; row 0 and column 0 are pure insert or delete costs.
            var distance = new int[string1Length + 1, string2Length + 1];

            // init first row and column
            for (var i = 0; i <= distance.GetUpperBound(0); i++)
                distance[i, 0] = i;
            for (var j = 0; j <= distance.GetUpperBound(1); j++)
                distance[0, j] = j;
            
            // and now the heavy lifting
            for (var i = 1; i <= distance.GetUpperBound(0); i++)
                for (var j = 1; j <= distance.GetUpperBound(1); j++)
                {
                    var cost = string1[i - 1] == string2[j - 1] ? 0 : 1;
                    var addition = distance[i - 1, j] + 1;
                    var anotherAddition = distance[i, j - 1] + 1;
                    var replacement = distance[i - 1, j - 1] + cost;

                    // Takes the cheapest of deletion, insertion or substitution; for example,
                    // "kitten" against "sitting" ends at 3.
                    distance[i, j] = Math.Min(addition, Math.Min(anotherAddition, replacement));
                }

            return distance[distance.GetUpperBound(0), distance.GetUpperBound(1)];
        }

        //returns value of concatenation 'length' tokens starting with 'start'
        private String MakeString(List<Token> tokens, int start, int length)
        {
            StringBuilder str = new StringBuilder();
            for (int i = start; i < start + length; i++)
            {
                str.Append(tokens[i].Value);
            }
            return str.ToString();
        }
        #endregion
    }
}
