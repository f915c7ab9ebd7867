/*
 * Builds small corpora and models in fresh temporary folders and checks prediction, completion,
 * word lists, evaluation, forbidden words, snippet storage and spelling candidates. Corpus writes
 * a text repeated four times beside a file of another type. Combinator turns that corpus into a
 * saved and reloaded bigram model joined with an empty user model. EditorTests.Shown uses the same
 * Combinator, so the ranks checked here are the ones the window tests see. ForbiddenWords and
 * Snippets are fetched through GetInstance, and a word forbidden here is allowed again before the
 * test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PredictiveTyper.Model;
using Xunit;

namespace PredictiveTyper.Tests
{
    public class ModelTests
    {
        public static string TempFolder()
        {
            // A GUID in N format, 32 hex digits, gives each call its own folder.
            string folder = Path.Combine(Path.GetTempPath(), "pt-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A folder with one .txt corpus (and a file of another type, which is skipped).
        /// </summary>
        public static string Corpus()
        {
            string folder = TempFolder();
            string text = "";
            for (int i = 0; i < 4; i++)
            {
                // Each repeat holds "The cat" twice and "likes milk" once, so the corpus has 8 and
                // 4 of them.
                text += "The cat sat on the mat. The cat likes milk. The dog likes the cat. A dog sat on the mat.\n";
            }
            File.WriteAllText(Path.Combine(folder, "corpus.txt"), text);
            // Only .txt is read; "zebra" appears nowhere else, so HasWord("zebra") being false
            // shows the .md file was skipped.
            File.WriteAllText(Path.Combine(folder, "notes.md"), "zebra zebra zebra zebra");
            return folder;
        }

        public static LangModelCombinator Combinator(out LangModel main)
        {
            string file = Path.Combine(TempFolder(), "test.lm");
            // Order 2. The model is written to test.lm and read back, so predictions go through
            // the saved format.
            new LangModelGenerator().GenerateFromFile(Corpus(), "Test", 2).Serialize(file);
            main = new LangModel(file);
            // Points the forbidden word list at a file in a new, empty folder, so no word starts
            // forbidden.
            ForbiddenWords.GetInstance(Path.Combine(TempFolder(), "none.wd"));
            return new LangModelCombinator(main, new LangModel(new BigramRoot(), 2, 0, "usr"), 2);
        }

        [Fact]
        public void SavedModelPredictsNextWordAndCompletesPrefix()
        {
            LangModel main;
            LangModelCombinator lm = Combinator(out main);
            int offset;

            Assert.True(main.HasWord("cat"));
            Assert.False(main.HasWord("zebra"));
            // "the mat" occurs 8 times and lowercase "the cat" 4, so mat ranks before cat. After a
            // trailing space the offset is 0.
            Assert.Equal(new List<string> { "mat", "cat" }, lm.GetMostProbbableOptions("I saw the ", 2, out offset));
            Assert.Equal(0, offset);
            List<string> completions = lm.GetMostProbbableOptions("A mi", 3, out offset);
            Assert.Equal(new List<string> { "milk" }, completions);
            // The offset is the length of the prefix being completed: "mi" gives 2.
            Assert.Equal(2, offset);
            Assert.Empty(lm.GetMostProbbableOptions("   ", 3, out offset));
            // A number as the last word gives no options either.
            Assert.Empty(lm.GetMostProbbableOptions("12 ", 3, out offset));

            ForbiddenWords.GetInstance().ForbiddWord("cat");
            Assert.DoesNotContain("cat", lm.GetMostProbbableOptions("I saw the ", 2, out offset));
            // Allowed again because the forbidden list is one shared instance that later tests
            // use.
            ForbiddenWords.GetInstance().AllowWord("cat");

            // A word tree read back: its leaves take children and are written again.
            NGramNode tree = new NGramNode(1);
            tree.AddChild("the", 0.5f);
            MemoryStream stream = new MemoryStream();
            tree.Serialize(new BinaryWriter(stream));
            stream.Position = 0;
            // UnserializeChilds reads back the children just written, so "the" is a node read from
            // the stream before it gets a child.
            tree.UnserializeChilds(new BinaryReader(stream));
            tree.GetChild("the").AddChild("cat", 0.25f);
            Assert.True(tree.GetChild("the").HasChild("cat"));
            tree.Serialize(new BinaryWriter(new MemoryStream()));
        }

        [Fact]
        public void ForbiddenWordsAreSavedAndLoadedPerFile()
        {
            string file = Path.Combine(TempFolder(), "English.wd");
            ForbiddenWords.GetInstance(file).ForbiddWord("cat");
            ForbiddenWords.GetInstance().Save(file);
            Assert.True(ForbiddenWords.GetInstance(file).IsForbidden("cat"));
            // Another file name gives a list without the word, even in the same process.
            Assert.False(ForbiddenWords.GetInstance(file + ".other").IsForbidden("cat"));
        }

        [Fact]
        public void NGramListAndEvaluation()
        {
            string corpus = Corpus();
            string list = Path.Combine(TempFolder(), "ngrams.txt");
            new LangModelGenerator().GenerateNGramList(corpus, list, 2);
            string[] lines = File.ReadAllLines(list);
            Assert.StartsWith("The|cat| ", lines[0]);
            // The count follows the last space: "The cat" occurs 8 times.
            Assert.Equal(8, Convert.ToInt32(lines[0].Split(' ')[1]));
            Assert.Contains("likes|milk| 4", lines);

            // 1100 different sentences of exactly two words: the list is cut at 1000 lines.
            string pairs = TempFolder();
            string text = "";
            for (int i = 0; i < 1100; i++)
            {
                // Three letters from i in base 26; for example, i = 27 gives "bba". With i below
                // 1100 the last letter is only a or b, so all 1100 words and their pairs with
                // "end" differ.
                text += "" + (char)('a' + i % 26) + (char)('a' + i / 26 % 26) + (char)('a' + i / 676) + " end. ";
            }
            File.WriteAllText(Path.Combine(pairs, "pairs.txt"), text);
            new LangModelGenerator().GenerateNGramList(pairs, list, 2);
            // 1100 distinct pairs exist, and the list stops at 1000 lines.
            Assert.Equal(1000, File.ReadAllLines(list).Length);

            LangModel main;
            LangModelCombinator lm = Combinator(out main);
            double ratio = lm.Evaluate(Path.Combine(corpus, "corpus.txt"));
            Assert.InRange(ratio, 0.01, 1.0);
            // The suggestions save 7 of the 9 letters, the last word's too.
            string file = Path.Combine(TempFolder(), "text.txt");
            File.WriteAllText(file, "A dog likes.");
            // "A dog likes" has 9 letters (1 + 3 + 5); the comparison is to six decimal places.
            Assert.Equal(7 / 9.0, lm.Evaluate(file), 6);
        }

        [Fact]
        public void SnippetsAreStoredAndReadBack()
        {
            string file = Path.Combine(TempFolder(), "snippets.snippet");
            Snippets snippets = Snippets.GetInstance(file);
            Assert.Empty(snippets.AllSnippets);
            Assert.True(snippets.AddSnippet(new Snippet("br", "Best regards", false)));
            Assert.True(snippets.AddSnippet(new Snippet("br", "Brown", false)));
            // A key may hold several texts, but the same key with the same text is refused.
            Assert.False(snippets.AddSnippet(new Snippet("br", "Brown", false)));
            snippets.Serialize(file);

            snippets = Snippets.GetInstance(file);
            // Lookup ignores case: "BR" finds both "br" entries.
            Assert.Equal(2, snippets.GetSnippet("BR").Count);
            Assert.True(snippets.DeleteSnippet(new Snippet("br", "Brown", false)));
            Assert.Equal("Best regards", snippets.GetSnippet("br")[0].Text);
            Assert.True(snippets.DeleteSnippet(new Snippet("br", "Best regards", false)));
            // Deleting the last text of a key removes the key itself, so deleting it again returns
            // false.
            Assert.False(snippets.AllSnippets.ContainsKey("br"));
            Assert.False(snippets.DeleteSnippet(new Snippet("br", "Best regards", false)));

            // A partly written file keeps what was read; a save that fails says so.
            snippets.AddSnippet(new Snippet("hi", "Hello", false));
            snippets.AddSnippet(new Snippet("yo", "Yours", false));
            snippets.Serialize(file);
            byte[] bytes = File.ReadAllBytes(file);
            // Cuts off the last 3 bytes, breaking the file's end; reading it still yields the "hi"
            // snippet.
            File.WriteAllBytes(file, bytes.Take(bytes.Length - 3).ToArray());
            Assert.Single(Snippets.GetInstance(file).GetSnippet("hi"));
            // The target lies under a path that is a file, so writing fails.
            // DirectoryNotFoundException is a kind of IOException, which ThrowsAny accepts.
            Assert.ThrowsAny<IOException>(() => snippets.Serialize(Path.Combine(file, "missing", "snippets.snippet")));
        }

        [Fact]
        public void SpellCheckerFindsCorrectionsByEditDistance()
        {
            SpellChecker checker = new SpellChecker();
            foreach (string word in new string[] { "house", "horse", "mouse", "table", "chair", "hose" })
            {
                checker.AddWord(word);
            }
            // GenerateRoot comes after all words are added and before any lookup.
            checker.GenerateRoot();

            // Candidates are keyed by edit distance up to 1. There are none at 0, and "house" is
            // at 1 by one substituted letter.
            Dictionary<int, List<string>> candidates = checker.GenerateCands("hause", 1);
            Assert.Empty(candidates[0]);
            Assert.Contains("house", candidates[1]);
            Assert.DoesNotContain("table", candidates[1]);
        }
    }
}
