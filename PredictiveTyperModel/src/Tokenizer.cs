using System;
using System.Collections.Generic;
using System.Text;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// Splits text into tokens that keep every character, so joining their values gives the text
    /// back.
    /// </summary>
    public class Tokenizer
    {
        private static string[] stemSuffixes = { "ima", "ama", "om", "em", "og", "ih", "im", "oj", "a", "e", "i", "o", "u" };

        private static Token.Type GetType(char c)
        {
            if (char.IsLetter(c))
                return Token.Type.word;
            if (char.IsDigit(c))
                return Token.Type.number;
            if (char.IsWhiteSpace(c))
                return Token.Type.space;
            if ("([{)]}".IndexOf(c) > -1)
                return Token.Type.bracket;
            if (".,;:!?".IndexOf(c) > -1)
                return Token.Type.interpuction;
            return Token.Type.other;
        }

        /// <summary>
        /// Runs of letters (with an apostrophe or hyphen between letters), digits or white space
        /// are one token each; every other character is a token of its own.
        /// </summary>
        public List<Token> TokenizeText(string text)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < text.Length)
            {
                Token.Type type = GetType(text[i]);
                int start = i++;
                if (type == Token.Type.word || type == Token.Type.number || type == Token.Type.space)
                {
                    while (i < text.Length && (GetType(text[i]) == type ||
                        type == Token.Type.word && (text[i] == '\'' || text[i] == '-') && i + 1 < text.Length && char.IsLetter(text[i + 1])))
                    {
                        i++;
                    }
                }
                tokens.Add(new Token(text.Substring(start, i - start), type));
            }
            return tokens;
        }

        /// <summary>
        /// Sentences end at '.', '!', '?' or a line break; empty pieces are dropped.
        /// </summary>
        public List<string> SplitIntoSentences(string text)
        {
            List<string> sentences = new List<string>();
            foreach (string s in text.Split(new char[] { '.', '!', '?', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (s.Trim().Length > 0)
                    sentences.Add(s.Trim());
            }
            return sentences;
        }

        /// <summary>
        /// Keeps the word tokens; hasWords is false when none is left.
        /// </summary>
        public List<Token> FilterWords(List<Token> tokens, out bool hasWords)
        {
            List<Token> words = tokens.FindAll(t => t.TokenType == Token.Type.word);
            hasWords = words.Count > 0;
            return words;
        }

        public string Get3Prefix(string text)
        {
            text = text.Trim();
            return text.Length < 3 ? text : text.Substring(0, 3);
        }

        /// <summary>
        /// Lowercases the word and drops one common inflection ending, keeping at least three
        /// letters: "Zagrebu" and "Zagreb" both give "zagreb".
        /// </summary>
        public static string StemmWord(string word)
        {
            word = word.ToLower();
            foreach (string suffix in stemSuffixes)
            {
                if (word.EndsWith(suffix) && word.Length - suffix.Length >= 3)
                    return word.Substring(0, word.Length - suffix.Length);
            }
            return word;
        }
    }
}
