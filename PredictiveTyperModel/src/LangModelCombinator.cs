/*
 * Merges suggestions from a main and a user language model to predict the word being typed, and
 * measures how many keystrokes those predictions would save on a text file. Input is cut to its
 * last 50 characters, tokenized and filtered, and the word before the cursor is used to look up
 * followers in both models' bigram tables. When that gives too few candidates, prefix matches over
 * all words fill in; with an empty current word, a cached list of the most frequent main-model
 * words is used instead. The overload that returns a list then drops forbidden words and keeps the
 * top entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace PredictiveTyper.Model
{
    public class LangModelCombinator
    {
        private LangModel mainModel;
        public LangModel MainModel
        {
            get { return mainModel; }
        }
        private LangModel userModel;
        public LangModel UserModel
        {
            get { return userModel; }
        }
        private Tokenizer tokenizer;
        /// <summary>
        /// Holds up to ten of the most frequent main-model words, built once in the constructor and
        /// used as-is whenever the cursor follows a space.
        /// </summary>
        private Dictionary<string,int> mostRecentWords;

        private int order; //broj rijeci koristenih za gemerisanje najvjerovatnijih ponuda (mora biti manji od parametra k u bigram modelu
        
        public LangModelCombinator(LangModel mainModel,LangModel userModel,int order)
        {
            this.mainModel = mainModel;
            this.userModel = userModel;
            this.order = order;
            this.tokenizer = new Tokenizer();
            InitializeMostRecentWords(10);
        }
        /// <summary>
        /// Ten words are taken before the sentence-begin token is removed, so the list can end up
        /// with nine.
        /// </summary>
        private void InitializeMostRecentWords(int count)
        {
            // An empty prefix makes GetWordsByPrefix return every main-model word with its count.
            Dictionary<string, int> dicMostUsed = mainModel.Bigrams.GetWordsByPrefix("");
            mostRecentWords = new Dictionary<string, int>();
            foreach (KeyValuePair<string,int> key in dicMostUsed.OrderByDescending(key => key.Value))
            {
                mostRecentWords.Add(key.Key, key.Value);
                if (mostRecentWords.Count == count)
                    break;
            }
            if (mostRecentWords.ContainsKey(Token.SentenceBegin))
                mostRecentWords.Remove(Token.SentenceBegin);
        }

        /// <summary>
        /// Walks the file one character at a time, asking for the single best suggestion from up to
        /// the last 51 characters typed so far. When that suggestion exactly completes the current
        /// word, it counts the characters saved and jumps past the rest of the word. The result is
        /// the saved characters divided by the number of letters in the file.
        /// </summary>
        public double Evaluate(string fileName)
        {
            StreamReader sr = new StreamReader(fileName, Encoding.UTF8);
            string fullText = sr.ReadToEnd();
            sr.Close();

            string s;
            int totalChar = 0;
            int correctChar = 0;
            int wordStartIndex = -1;
            for (int i = 0; i < fullText.Length; i++)
            {
                if (i < 50)
                    s = fullText.Substring(0, i + 1);
                else
                    s = fullText.Substring(i - 50, 51);

                int wordOffset;
                List<string> listSugestions = GetMostProbbableOptions(s, 1, out wordOffset);
                // The word being typed starts just after the last space at or before position i;
                // with no space, LastIndexOf gives -1 and the start becomes 0.
                wordStartIndex = fullText.Substring(0, i + 1).LastIndexOf(" ")+1;
                if (wordStartIndex < 0)
                    wordStartIndex = 0;
                // A suggestion counts only if it matches the text from the word start and the next
                // character is not a letter, so "cat" is not credited inside "cats".
                if (listSugestions.Count != 0 && 
                   wordStartIndex + listSugestions[0].Length + 1 <= fullText.Length &&
                   fullText.Substring(wordStartIndex, listSugestions[0].Length + 1).StartsWith(listSugestions[0], StringComparison.InvariantCulture)
                   && !Char.IsLetter(fullText[wordStartIndex + listSugestions[0].Length]))
                {
                    // Worked example: with the word starting at 10 and i = 11 (two letters typed),
                    // the suggestion "house" saves 5 - 2 = 3 characters.
                    totalChar += listSugestions[0].Length - (i - wordStartIndex + 1);
                    // Moves i to the end of the suggested word and then on to the next space; the
                    // decrement offsets the loop's own increment, so the next pass starts at that
                    // space.
                    i = wordStartIndex + listSugestions[0].Length - 1;
                    while (i < fullText.Length && fullText[i] != ' ')
                        i++;
                    i--;

                }


            }
            // Only letters are counted for the denominator, so spaces and punctuation do not
            // dilute the ratio.
            for (int i = 0; i < fullText.Length; i++)
            {
                if (Char.IsLetter(fullText[i])) 
                    correctChar++;
            }

            return (double)totalChar / correctChar;
        }

        public List<string> GetMostProbbableOptions(string s, int count, out int suggestionOffset)
        {
            suggestionOffset = 0;
            if (s.Trim() == "")
                return new List<string>();
            List<string> result = new List<string>();
            // Three more results than needed are requested, so words rejected as forbidden below
            // can still leave count entries.
            Dictionary<string, int> resultDic = GetMostProbbableOptions(s, count + 3, order, out suggestionOffset);
            
            foreach (KeyValuePair<string,int> key in resultDic.OrderByDescending(key => key.Value))
            {
                if(!ForbiddenWords.GetInstance().IsForbidden(key.Key))
                    result.Add(key.Key);
                if (result.Count == count)
                    break;
            }
            return result;
        }

        /// <summary>
        /// suggestionOffset receives the length of the partial word being completed, so a caller
        /// knows how many typed characters the suggestion replaces.
        /// </summary>
        public Dictionary<string,int> GetMostProbbableOptions(string s, int count, int order, out int suggestionOffset)
        {
            suggestionOffset = 0;
            if (s.Trim() == "")
                return new Dictionary<string, int>();
            //ogranicavamo duzinu stringa koji saljemo na obradu
            if (s.Length > 50)
                s = s.Substring(s.Length - 50);

            bool isAllowedTokenized; //da li je unesen dozvoljen string za tekstualne poruke
            //filtriranje izuzetaka iz stringa - otkrivanje zlonamjernosti
            List<Token> tokenizedText = tokenizer.FilterWords(tokenizer.TokenizeText(s), out isAllowedTokenized);
            //ukoliko je tekst zlonamjeran vratiti praznu listu
            if (!isAllowedTokenized)
                return new Dictionary<string, int>();

            //predvidjanje ponuda se vrsi sa odredjene pozicije u string-u, a ne sa kraja
            //flag za naznacavanje da li se predvidjanje vrsi sa kraja reda, odnosno pozicija kuzora je na kraju rijeci
            if (s.Length > 0 && s[s.Length - 1] == ' ')
                tokenizedText.Add(new Token("", Token.Type.word));
            //priprema liste koja sadrzi n(order) prethodnih rijeci (zbog koriscenja n-gram algoritma
            List<Token> previousWords = new List<Token>();
            // The last token is treated as the word being typed (it is empty after a trailing
            // space), so the walk starts one before it and keeps at most order - 1 earlier tokens
            // in their original order; with order 2, only the token just before the current word
            // is kept.
            for (int i = tokenizedText.Count - 2; i >= 0; i--)
            {
                if (previousWords.Count >= order - 1)
                    break;
                previousWords.Insert(0, tokenizedText[i]);
            }

            //Pretraživanje stabla
            Dictionary<string, int> mostProbableWords = null;
            Dictionary<string, int> userMostProbableWords = null;
            // The bigram lookup runs only when exactly one previous token was collected; an empty
            // result is turned into null so that the fallback below treats it as no match.
            if (previousWords.Count == 1)
            {

                if (mainModel.Bigrams.HasWord(previousWords[0].Value))
                {
                    mostProbableWords = mainModel.Bigrams.GetBigramsByPrefix(
                            mainModel.Bigrams.GetBigramNode(previousWords[0].Value),
                            tokenizedText[tokenizedText.Count - 1].Value);

                    if (mostProbableWords.Count == 0)
                        mostProbableWords = null;
                        
                }
                if (userModel.Bigrams.HasWord(previousWords[0].Value))
                {
                    

                    userMostProbableWords = userModel.Bigrams.GetBigramsByPrefix(
                        userModel.Bigrams.GetBigramNode(previousWords[0].Value),
                        tokenizedText[tokenizedText.Count - 1].Value);
                    // For a follower found in both models, the user count is added to the main
                    // count: main 4 and user 2 give 6.
                    if (mostProbableWords == null)
                        mostProbableWords = userMostProbableWords;
                    else
                        foreach (KeyValuePair<string, int> n in userMostProbableWords)
                        {
                            if (!mostProbableWords.ContainsKey(n.Key))
                                mostProbableWords.Add(n.Key, n.Value);
                            else
                                mostProbableWords[n.Key] += n.Value;
                        }
                    if (mostProbableWords.Count == 0)
                        mostProbableWords = null;
                }

            }
            // The sentence-begin marker is dropped from bigram results before deciding whether a
            // fallback is needed.
            if (mostProbableWords != null && mostProbableWords.ContainsKey(Token.SentenceBegin))
                mostProbableWords.Remove(Token.SentenceBegin);
            // The fallback runs when bigrams gave nothing or gave fewer than count candidates.
            if (mostProbableWords == null || mostProbableWords.Count < count)
            {
                if (tokenizedText.Count == 0)
                    return new Dictionary<string, int>();

                // With no bigram hits, the results are plain word counts: the cached frequent
                // words after a space, otherwise the prefix matches from both models summed.
                if (mostProbableWords == null)
                {
                    Dictionary<string, int> mainMostprobableWords;
                    if (tokenizedText[tokenizedText.Count - 1].Value == "")
                    {
                        // mostRecentWords is used directly here, and the user set is left empty so
                        // that the merge loop below does not change the cached dictionary.
                        mainMostprobableWords = mostRecentWords;
                        userMostProbableWords = new Dictionary<string, int>();
                    }
                    else
                    {
                        mainMostprobableWords = mainModel.Bigrams.GetWordsByPrefix(
                            tokenizedText[tokenizedText.Count - 1].Value);
                        userMostProbableWords = userModel.Bigrams.GetWordsByPrefix(
                            tokenizedText[tokenizedText.Count - 1].Value);
                    }
                    foreach (KeyValuePair<string, int> n in userMostProbableWords)
                    {
                        if (!mainMostprobableWords.ContainsKey(n.Key))
                            mainMostprobableWords.Add(n.Key, n.Value);
                        else
                            mainMostprobableWords[n.Key] += n.Value;
                    }
                    mostProbableWords = mainMostprobableWords;
                }
                else
                {
                    // When both bigram and prefix candidates exist, they are put on one scale.
                    // Bigram counts are divided by the previous word's total count in both models,
                    // and prefix counts by both models' total occurrences; a word found both ways
                    // keeps the larger share.
                    Dictionary<string, int> mainMostprobableWords;
                    if (tokenizedText[tokenizedText.Count - 1].Value == "")
                    {
                        mainMostprobableWords = mostRecentWords;
                        userMostProbableWords = new Dictionary<string, int>();
                    }
                    else
                    {
                        mainMostprobableWords = mainModel.Bigrams.GetWordsByPrefix(
                            tokenizedText[tokenizedText.Count - 1].Value);
                        userMostProbableWords = userModel.Bigrams.GetWordsByPrefix(
                            tokenizedText[tokenizedText.Count - 1].Value);
                    }
                    foreach (KeyValuePair<string, int> n in userMostProbableWords)
                    {
                        if (!mainMostprobableWords.ContainsKey(n.Key))
                            mainMostprobableWords.Add(n.Key, n.Value);
                        else
                            mainMostprobableWords[n.Key] += n.Value;
                    }
                    Dictionary<string, float> percChilds = new Dictionary<string, float>();

                    BigramNode bigramMain = mainModel.Bigrams.GetBigramNode(previousWords[0].Value);
                    BigramNode bigramUser = userModel.Bigrams.GetBigramNode(previousWords[0].Value);
                    // For example, a previous word seen 40 times in main and 10 in user gives 50,
                    // so a follower with count 5 scores 0.1.
                    int totalOccurences = 0;
                    if (bigramMain != null)
                        totalOccurences += bigramMain.Occurences;
                    if (bigramUser != null)
                        totalOccurences += bigramUser.Occurences;

                    foreach (KeyValuePair<string, int> childWords in mostProbableWords)
                        percChilds.Add(childWords.Key, (float)childWords.Value / totalOccurences);

                    // For example, a prefix word with count 30 against combined model totals of
                    // 1000 scores 0.03, below its bigram share of 0.1, so 0.1 is kept.
                    foreach (KeyValuePair<string, int> childWords in mainMostprobableWords)
                    {
                        if (!percChilds.ContainsKey(childWords.Key))
                            percChilds.Add(childWords.Key, (float)childWords.Value / (mainModel.TotalOccurences + userModel.TotalOccurences));
                        else
                            percChilds[childWords.Key] = Math.Max(percChilds[childWords.Key], childWords.Value / (float)(mainModel.TotalOccurences + userModel.TotalOccurences));
                    }
                    mostProbableWords.Clear();

                    // The ranking is turned back into integer scores stepping down by 100 from
                    // 1000000, so only the order of the shares survives, not their size.
                    int s1 = 1000000;
                    foreach (KeyValuePair<string, float> key in percChilds.OrderByDescending(key => key.Value))
                    {
                        mostProbableWords.Add(key.Key, s1);
                        s1 -= 100;
                    }
                }
                
            }
            // Sortiranje po vrijednostima
            Dictionary<string, int> result = new Dictionary<string, int>();
            // The offset is the length of the partial word, such as 3 for "hou", or 0 after a
            // trailing space.
            suggestionOffset = tokenizedText[tokenizedText.Count - 1].Value.Length;
            foreach (KeyValuePair<string, int> w in mostProbableWords.OrderByDescending(key => key.Value))
            {
                result.Add(w.Key, w.Value);
                if (result.Count == count)
                    break;
            }
            // Vracanjee
            return result;
        }
    }

}
