/*
 * Builds word-pair language models from plain text. Text is split into sentences, and each
 * sentence's word tokens are counted as n-grams of every length up to the model order in a list of
 * dictionaries, with index 0 for single words and index 1 for pairs. Only those first two levels
 * reach the model. GenerateFromFile pools a directory's .txt files and applies a minimum count.
 * FillFromText adds one text to an existing model after checking its vocabulary against a
 * validation model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace PredictiveTyper.Model
{
    public class LangModelGenerator
    {
        private Tokenizer tokenizer;

        public LangModelGenerator()
        {
            tokenizer = new Tokenizer();
        }

        /// <summary>
        /// Adds one text's counts to model only if at least half of its word tokens are already
        /// words of validationModel; otherwise the model is unchanged. No minimum count applies
        /// here, and the sentence-start marker is counted as a word, so its count enters the total
        /// too.
        /// </summary>
        public void FillFromText(LangModel model, LangModel validationModel, string text, bool omitFirstSentence)
        {
            var sentences = tokenizer.SplitIntoSentences(text);

            int wordCount = 0;
            int knownCount = 0;

            // The check covers every sentence, including a first sentence that omitFirstSentence
            // later leaves out of the counts.
            foreach (var sen in sentences)
            {
                var sentence = tokenizer.TokenizeText(sen);
                foreach (var w in sentence)
                {
                    if (w.TokenType == Token.Type.word)
                    {
                        if (validationModel.Bigrams.HasWord(w.Value))
                        {
                            knownCount++;
                        }
                        wordCount++;
                    }
                }
            }
            // Without this return, 0.0 / 0 would give NaN, which fails the comparison below and
            // would let a wordless text through.
            if (wordCount == 0)
            {
                return;
            }
            // Example: 7 known words out of 10 gives 0.7 and the text is used; 4 out of 10 gives
            // 0.4 and it is dropped.
            double processed = (double)knownCount / wordCount;
            if (processed < 0.5)
            {
                return;
            }

            int totalOccurences = 0;
            var nGrams = new List<Dictionary<string, NGram>>();
            // One dictionary per n-gram length; AddNGrams indexes them by length minus one.
            for (int i = 0; i < model.Order; i++)
            {
                nGrams.Add(new Dictionary<string, NGram>());
            }

            FillNGrams(nGrams, model.Order, text, omitFirstSentence);

            for (int i = 0; i < model.Order; i++)
            {
                foreach (var ngram in nGrams[i].Values)
                {
                    if (i == 0)
                    {
                        model.Bigrams.AddWord(ngram.Words[i], ngram.Occurences);
                        totalOccurences += ngram.Occurences;
                    }
                    else if (i == 1)
                    {
                        // The model holds word pairs only: longer n-grams add nothing to it.
                        model.Bigrams.AddBigram(ngram.Words[0], ngram.Words[1], ngram.Occurences);
                    }
                }
            }

            // The total is the sum of the single-word counts added above, sentence-start entries
            // included.
            model.AddTotalOccurences(totalOccurences);
        }


        public void RemoveBigram(LangModel model, string w1, string w2)
        {
            model.Bigrams.RemoveBigram(w1, w2);
        }

        /// <summary>
        /// fileName is a directory path; the model gets the pooled counts of its .txt files.
        /// </summary>
        public LangModel GenerateFromFile(string fileName, string modelName, int modelOrder)
        {
            int totalOccurences;
            var bigramRoot = GenerateSubModel(fileName, modelName, modelOrder, out totalOccurences);
            return new LangModel(bigramRoot, modelOrder, totalOccurences, modelName);
        }

        public BigramRoot GenerateSubModel(string fileName, string modelName, int modelOrder, out int totalOccurences)
        {
            var dir = new DirectoryInfo(fileName);
            var files = dir.GetFiles();

            var nGrams = new List<Dictionary<string, NGram>>();
            for (int i = 0; i < modelOrder; i++)
            {
                nGrams.Add(new Dictionary<string, NGram>());
            }

            foreach (var file in files)
            {
                // The comparison is exact, so an upper-case extension such as .TXT is skipped.
                if (file.Extension != ".txt")
                    continue;

                GC.Collect();

                var sr = new StreamReader(file.FullName);
                // A fixed marker string is removed from each text before counting.
                var text = sr.ReadToEnd().Replace("(CNN) --", "");
                sr.Close();

                // All files add to the same dictionaries, so a word's counts from several files
                // are combined before the threshold is applied.
                FillNGrams(nGrams, modelOrder, text, false);
            }

            var bigramRoot = GenerateFromNGrams(nGrams, modelOrder, out totalOccurences);
            GC.Collect();
            return bigramRoot;
        }

        private void FillNGrams(List<Dictionary<string, NGram>> nGrams, int modelOrder, string text, bool omitFirstSentence)
        {

            var sentences = tokenizer.SplitIntoSentences(text);
            text = null;
            int sentenceCount = sentences.Count;
            // Runs from the last sentence down to index 1 or 0 and removes each sentence after
            // use; going backwards keeps the indexes of unprocessed sentences valid. With
            // omitFirstSentence, index 0 is never counted.
            for (int i = omitFirstSentence ? 1 : 0, j = sentenceCount - 1; j >= i; --j)
            {
                AddNGrams(nGrams, modelOrder, sentences[j]);
                sentences.RemoveAt(j);
            }
        }

        /// <summary>
        /// Copies single words and pairs seen at least three times into a new BigramRoot and
        /// ignores longer n-grams. Example: a word seen twice is dropped, and its occurrences are
        /// left out of totalOccurences.
        /// </summary>
        private BigramRoot GenerateFromNGrams(List<Dictionary<string, NGram>> nGrams, int modelOrder, out int totalOccurences)
        {
            totalOccurences = 0;

            BigramRoot bigramRoot = new BigramRoot();

            for (int i = 0; i < modelOrder; i++)
            {
                foreach (var ngram in nGrams[i].Values)
                {
                    if (i == 0)
                    {
                        if (ngram.Occurences >= 3)
                        {
                            bigramRoot.AddWord(ngram.Words[i], ngram.Occurences);
                            totalOccurences += ngram.Occurences;
                        }
                    }
                    else if (i == 1)
                    {
                        if (ngram.Occurences >= 3)
                        {
                            bigramRoot.AddBigram(ngram.Words[0], ngram.Words[1], ngram.Occurences);
                        }
                    }
                }
            }

            return bigramRoot;
        }

        /// <summary>
        /// Counts n-grams of length 1 to modelOrder in one sentence, filling positions before the
        /// first word with the sentence-start marker. Example with words a b: length 2 gives
        /// &lt;s&gt;|&lt;s&gt;, &lt;s&gt;|a and a|b; length 1 gives &lt;s&gt;, a and b. A wordless
        /// sentence still adds one padded entry per length.
        /// </summary>
        private void AddNGrams(List<Dictionary<string, NGram>> ngrams, int modelOrder, string sentence)
        {
            bool hasWords;
            var words = tokenizer.FilterWords(tokenizer.TokenizeText(sentence), out hasWords);

            for (int i = 1; i <= modelOrder; i++)
            {
                string[] wordArray = new string[i];
                for (int j = -i; j < words.Count - i + 1; j++)
                {
                    wordArray = new string[i];
                    for (int k = 0; k < i; k++)
                    {
                        if (j + k >= 0)
                            wordArray[k] = words[j + k].Value;
                        else
                            wordArray[k] = Token.SentenceBegin;
                    }

                    var key = string.Join("|", wordArray);
                    
                    if (ngrams[i - 1].ContainsKey(key))
                    {
                        ngrams[i - 1][key].Occurences += 1;
                    }
                    else
                    {
                        ngrams[i - 1].Add(key, new NGram(i, wordArray));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the most frequent runs of exactly n consecutive words over a directory's .txt
        /// files, one "key count" line each. There is no sentence-start padding, so sentences
        /// shorter than n add nothing.
        /// </summary>
        public void GenerateNGramList(string fileName, string outputName, int n)
        {
            var dir = new DirectoryInfo(fileName);
            var files = dir.GetFiles();

            var nGrams = new Dictionary<string, int>();

            foreach (var file in files)
            {
                if (file.Extension != ".txt")
                    continue;

                GC.Collect();

                var sr = new StreamReader(file.FullName);
                var text = sr.ReadToEnd().Replace("(CNN) --", "");
                sr.Close();

                var sentences = tokenizer.SplitIntoSentences(text);
                string key = "";
                foreach (var sentence in sentences)
                {
                    var words = tokenizer.TokenizeText(sentence);
                    bool hasWords;
                    words = tokenizer.FilterWords(words, out hasWords);

                    for (int i = 0; i <= words.Count - n; i++)
                    {
                        key = "";
                        for (int j = 0; j < n; j++)
                        {
                            // Each word is followed by '|', so with n = 2 the words a b give the
                            // key a|b|.
                            key = key + words[i + j].Value + "|";
                        }
                        if (nGrams.ContainsKey(key))
                        {
                            nGrams[key]++;
                        }
                        else
                        {
                            nGrams.Add(key, 1);
                        }
                    }
                }
            }
            // The output file is overwritten, not appended to.
            var sw = new StreamWriter(outputName, false, Encoding.UTF8);
            int count = 0;
            foreach (var nGram in nGrams.OrderByDescending(key => key.Value))
            {
                sw.WriteLine(nGram.Key + " " + nGram.Value);
                count++;
                // At most 1000 lines are written, highest counts first.
                if (count >= 1000)
                    break;
            }
            sw.Close();
        }

        /// <summary>
        /// Turns counts into natural logarithms of relative frequency. Single words are measured
        /// against the sum of all single-word counts, and longer n-grams against the count of the
        /// entry under their ParentKey one level down. Example: 5 of 100 gives ln 0.05, about -3.0.
        /// </summary>
        private void CalculateProbabilities(List<Dictionary<string, NGram>> ngrams, int modelOrder)
        {
            long sum = 0;

            foreach (var unigram in ngrams[0].Values)
            {
                sum += unigram.Occurences;
            }

            foreach (var unigram in ngrams[0].Values)
            {
                unigram.Probability = (float)Math.Log((double)unigram.Occurences / sum);
            }

            for (int i = 1; i < modelOrder; i++)
            {
                foreach (var unigram in ngrams[i].Values)
                {
                    unigram.Probability = (float)Math.Log((double)unigram.Occurences / ngrams[i - 1][unigram.ParentKey].Occurences);
                }
            }

            var sw = new StreamWriter(@"C:\Users\user\Desktop\bigrasm.txt", false, Encoding.UTF8);
            int count = 0;
            foreach (var ngram in ngrams[1].OrderByDescending(key => key.Value.Occurences))
            {
                sw.WriteLine( ngram.Key + " " + ngram.Value.Occurences);
                count++;
                if (count > 10000)
                    break;
            }
            sw.Close();
        }
    }
}
