using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// Words the user removed from the suggestions of one language; saved one word a line.
    /// </summary>
    public class ForbiddenWords
    {
        private static ForbiddenWords instance;
        private HashSet<string> words = new HashSet<string>();

        public static ForbiddenWords GetInstance()
        {
            if (instance == null)
            {
                instance = new ForbiddenWords();
            }
            return instance;
        }

        /// <summary>
        /// Loads the list from the file; a missing file gives an empty list.
        /// </summary>
        public static ForbiddenWords GetInstance(string fileName)
        {
            instance = new ForbiddenWords();
            if (File.Exists(fileName))
            {
                foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
                {
                    if (line.Length > 0)
                        instance.words.Add(line);
                }
            }
            return instance;
        }

        public void ForbiddWord(string word)
        {
            words.Add(word);
        }

        public void AllowWord(string word)
        {
            words.Remove(word);
        }

        public bool IsForbidden(string word)
        {
            return words.Contains(word);
        }

        public void Save(string fileName)
        {
            File.WriteAllLines(fileName, words, Encoding.UTF8);
        }
    }
}
