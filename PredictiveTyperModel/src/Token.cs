/*
 * Holds one piece of text together with its kind; both are fixed at construction and only read
 * afterwards.
 */
using System;

namespace PredictiveTyper.Model
{
    public class Token
    {
        public enum Type
        {
            word = 1,
            interpuction = 2,
            bracket = 3,
            space = 4,
            number = 5,
            other = 6
        }

        private string value;
        private Type tokenType;

        public Type TokenType
        {
            get { return tokenType; }
        }

        /// <summary>
        /// Marker placed before a sentence's first word when n-grams are counted.
        /// </summary>
        public static string SentenceBegin = "<s>";

        public Token(string text, Type type)
        {
            this.value = text;
            this.tokenType = type;
        }
        public Token(Token token)
        {
            value = token.value;
            tokenType = token.tokenType;
        }
        public string Value
        {
            get { return value; }
        }
    }
}
