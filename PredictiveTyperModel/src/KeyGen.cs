/*
 * Turns an integer serial into a 29-character key of five dash-separated groups and checks such
 * keys. generateKey packs the serial into six bytes with two derived check bytes, then encrypts
 * them with DES under a fixed key and IV. It appends four pair-sum bytes, writes the twelve bytes
 * as hex and prefixes one character taken from that hex text. CheckKey undoes these steps and
 * rejects the key at the first mismatch, so the DES setup in EncryptBytes and CheckKey must stay
 * identical. The nested Base32Encoding converts between byte arrays and Base32 text in the A-Z,
 * 2-7 alphabet.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PredictiveTyper.Model
{
    public class KeyGen
    {
        /// <summary>
        /// Each Base32 character carries exactly five bits, which these methods pack into bytes and
        /// unpack again.
        /// </summary>
        public class Base32Encoding
        {
            /// <summary>
            /// Convert Base32 encoded string to a byte array.
            /// </summary>
            /// <param name="input">Base32 encoded string.</param>
            /// <returns>Resulting byte array</returns>
            public static byte[] ToBytes(string input)
            {
                if (string.IsNullOrEmpty(input))
                {
                    throw new ArgumentNullException("input");
                }

                input = input.TrimEnd('='); //remove padding characters
                //change the output length to fit the proper number of bytes in the actual value
                int byteCount = input.Length * 5 / 8;
                // Rounds down: 8 characters give 40 bits, which is 5 bytes, and 7 characters give
                // 35 bits, which is 4 whole bytes.
                byte[] returnArray = new byte[byteCount];

                // bitsRemaining counts the free bit positions left in curByte, which fills from
                // its high bit down.
                byte curByte = 0,
                     bitsRemaining = 8;
                int mask = 0,
                    arrayIndex = 0;
                int val;
                char c;
                foreach (char t_loopVariable in input)
                {
                    c = t_loopVariable;
                    val = CharToValue(c);

                    if (bitsRemaining > 5)
                    {
                        mask = val << (int)(bitsRemaining - 5);
                        curByte = (byte)(curByte | mask);
                        bitsRemaining -= 5;
                    }
                    else
                    {
                        // With five or fewer free bits, the top bitsRemaining bits of val complete
                        // curByte, which is stored. The low 5 - bitsRemaining bits then start the
                        // next byte at its top through the shift by 3 + bitsRemaining, and the
                        // byte cast drops the bits already used. For example, with 3 bits free, 2
                        // bits carry over and 6 remain free.
                        mask = val >> (int)(5 - bitsRemaining);
                        curByte = (byte)(curByte | mask);
                        returnArray[arrayIndex++] = curByte;
                        curByte = (byte)(val << (int)(3 + bitsRemaining));
                        bitsRemaining += 3;
                    }
                }

                //if we didn't end with a full byte
                if (arrayIndex != byteCount)
                {
                    returnArray[arrayIndex] = curByte;
                }

                return returnArray;
            }

            /// <summary>
            /// Converts a byte array into a Base32 encoded string.
            /// </summary>
            /// <param name="input">Byte array to convert.</param>
            /// <returns>Base32 encoded string of the input.</returns>
            public static string ToString(byte[] input)
            {
                if (input == null || input.Length == 0)
                {
                    throw new ArgumentNullException("input");
                }

                //make sure we account for the full array if it doesn't fit into a octet boundary
                int charCount = (int)(Math.Ceiling((double)input.Length / 5d)) * 8,
                    arrayIndex = 0;

                // Counts whole 8-character groups: 6 bytes need ceil(6 / 5) = 2 groups, which is
                // 16 characters, with '=' filling the unused ones.
                char[] returnArray = new char[charCount];

                // bitsRemaining is how many more bits the current 5-bit value needs, and nextChar
                // holds the earlier bits at its top.
                byte nextChar = 0,
                     bitsRemaining = 5;

                foreach (byte b in input)
                {
                    nextChar = (byte)(nextChar | b >> (int)(8 - bitsRemaining));
                    returnArray[arrayIndex++] = ValueToChar(nextChar);

                    //handled the leftover bits, now reset
                    if (bitsRemaining < 4)
                    {
                        // When fewer than 4 bits were taken, a whole second 5-bit value fits in
                        // the same byte and is written straight away.
                        nextChar = (byte)(b >> (int)(3 - bitsRemaining) & 31);
                        returnArray[arrayIndex++] = ValueToChar(nextChar);
                        bitsRemaining += 5;
                    }

                    // The leftover low bits of b move to the top of the next value. For example,
                    // starting from 5 needed, 5 are used, 3 are left over, and 2 are still needed.
                    bitsRemaining -= 3;
                    nextChar = (byte)(b << (int)bitsRemaining & 31);
                }

                //if we didn't end with a full char
                if (arrayIndex != charCount)
                {
                    returnArray[arrayIndex++] = ValueToChar(nextChar);
                    //add padding
                    while (arrayIndex != charCount)
                        returnArray[arrayIndex++] = '=';
                }

                return new string(returnArray);
            }

            /// <summary>
            /// Upper- and lower-case letters give 0-25 and the digits 2-7 give 26-31; any other
            /// character, including 0, 1, 8 and 9, throws ArgumentException.
            /// </summary>
            private static int CharToValue(char c)
            {
                int value = (int)c;
                //65-90 == uppercase letters
                if (value < 91 && value > 64)
                {
                    return value - 65;
                }
                //50-55 == numbers 2-7
                if (value < 56 && value > 49)
                {
                    return value - 24;
                }
                //97-122 == lowercase letters
                if (value < 123 && value > 96)
                {
                    return value - 97;
                }

                throw new ArgumentException("Character is not a Base32 character.", "c");
            }

            /// <summary>
            /// Inverse of CharToValue for 0-31, always producing upper-case letters.
            /// </summary>
            private static char ValueToChar(byte b)
            {
                if (b < 26)
                {
                    //A-Z
                    return (char)(b + 65);
                }

                if (b < 32)
                {
                    //2-7
                    return (char)(b + 24);
                }

                throw new ArgumentException("Byte is not a value Base32 value.", "b");
            }

        }

        public string generateKey(int serial)
        {

            // Bytes 4 down to 1 take the serial's base-256 digits, least significant in byte 4;
            // for example, 258 gives {_, 0, 0, 1, 2, _}.
            byte[] serialBytes = new byte[6];
            serialBytes[4] = (byte)(serial % 256);
            serial /= 256;
            serialBytes[3] = (byte)(serial % 256);
            serial /= 256;
            serialBytes[2] = (byte)(serial % 256);
            serial /= 256;
            serialBytes[1] = (byte)(serial % 256);
            serial /= 256;
            
            // The two outer bytes are check values taken mod 255. For 258, byte 0 = (0 + 1 + 0) %
            // 255 = 1 and byte 5 = (1 + 0 + 2) % 255 = 3, giving {1, 0, 0, 1, 2, 3}; CheckKey
            // recomputes both after decrypting.
            serialBytes[0] = (byte)((serialBytes[1] + serialBytes[3] + serialBytes[2]) % 255);
            serialBytes[5] = (byte)((serialBytes[0] + serialBytes[1] + serialBytes[4]) % 255);

            byte[] encryptedBytes = EncryptBytes(serialBytes);
            // The six bytes encrypt to one padded 8-byte DES block, the four pair-sum bytes bring
            // it to 12, and those hex-encode to 24 characters.
            byte[] expandedBytes = ExpandBytes(encryptedBytes);
         
            string key = ByteArrayToString(expandedBytes);

            // The prefix is the last hex character that is not '0', or "F" when every character is
            // '0'; CheckKey repeats the same scan on the received key.
            string firstChar = "";
            for (int i = key.Length - 1; i >= 0; i--)
            {
                if (key[i] != '0')
                {
                    firstChar = key[i] + "";
                    break;
                }
            }
            if (firstChar == "")
            {
                firstChar = "F";
            }

            key = firstChar + key;

            // Dashes go in at 5, 11, 17 and 23, each index counting the dashes already inserted,
            // which gives five groups of five characters.
            key = key.Insert(5, "-");
            key = key.Insert(11, "-");
            key = key.Insert(17, "-");
            key = key.Insert(23, "-");

            return key.ToUpper();
        }

        /// <summary>
        /// Returns false instead of throwing: a null key, non-hex characters, or a decryption or
        /// padding failure all end in the catch.
        /// </summary>
        public bool CheckKey(string key)
        {
            try
            {
                key = key.Replace("-", "");
                // Once the dashes are removed, 25 is the prefix plus 24 hex characters; where the
                // dashes stood is not checked.
                if (key.Length != 25)
                {
                    return false;
                }
                string firstChar = "";
                int i;
                for (i = key.Length - 1; i >= 0; i--)
                {
                    if (key[i] != '0')
                    {
                        firstChar = key[i] + "";
                        break;
                    }
                }
                if (firstChar == "")
                {
                    firstChar = "F";
                }

                if (key[0] != firstChar[0])
                {
                    return false;
                }

                byte[] expandedBytes = StringToByteArray((key.ToLower()).Substring(1, key.Length - 1));

                // The four pair sums from ExpandBytes are checked before any decryption is tried.
                if (expandedBytes[8] != (expandedBytes[0] + expandedBytes[1]) % 256)
                {
                    return false;
                }
                if (expandedBytes[9] != (expandedBytes[2] + expandedBytes[3]) % 256)
                {
                    return false;
                }
                if (expandedBytes[10] != (expandedBytes[4] + expandedBytes[5]) % 256)
                {
                    return false;
                }
                if (expandedBytes[11] != (expandedBytes[6] + expandedBytes[7]) % 256)
                {
                    return false;
                }

                DESCryptoServiceProvider desCrypto = new DESCryptoServiceProvider();
                ICryptoTransform decryptor = desCrypto.CreateDecryptor(StringToByteArray("0123456789abcdef"),
                                                                       StringToByteArray("fedcba9876543210"));
                // Decrypts the 8-byte block with the same key and IV as EncryptBytes; removing the
                // padding leaves the six serial bytes that generateKey built.
                byte[] serialBytes = decryptor.TransformFinalBlock(expandedBytes, 0, 8);

                if (serialBytes[0] != (byte)((serialBytes[1] + serialBytes[3] + serialBytes[2]) % 255))
                {
                    return false;
                }
                if (serialBytes[5] != (byte)((serialBytes[0] + serialBytes[1] + serialBytes[4]) % 255))
                {
                    return false;
                }


                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private Random rnd = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Uses DES with a fixed key and IV given as hex text; six input bytes come out as one
        /// padded 8-byte block.
        /// </summary>
        private byte[] EncryptBytes(byte[] bytes)
        {
            DESCryptoServiceProvider desCrypto = new DESCryptoServiceProvider();
            ICryptoTransform encryptor = desCrypto.CreateEncryptor(StringToByteArray("0123456789abcdef"),
                                                                 StringToByteArray("fedcba9876543210"));
            return encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Copies the 8 encrypted bytes and appends the sums of byte pairs (0,1), (2,3), (4,5) and
        /// (6,7) mod 256; for example, 200 and 100 give 44.
        /// </summary>
        private byte[] ExpandBytes(byte[] bytes)
        {
            byte[] expandedBytes = new byte[12];
            for (int i = 0; i < 8; i++)
            {
                expandedBytes[i] = bytes[i];
            }

            expandedBytes[8] = (byte)((expandedBytes[0] + expandedBytes[1]) % 256);
            expandedBytes[9] = (byte)((expandedBytes[2] + expandedBytes[3]) % 256);
            expandedBytes[10] = (byte)((expandedBytes[4] + expandedBytes[5]) % 256);
            expandedBytes[11] = (byte)((expandedBytes[6] + expandedBytes[7]) % 256);

            return expandedBytes;
        }

        /// <summary>
        /// Writes two lower-case hex digits per byte; for example, {10, 255} gives "0aff".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Reads two hex characters per byte in either case, so "0aff" gives {10, 255}; non-hex
        /// text throws FormatException.
        /// </summary>
        public static byte[] StringToByteArray(String hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }

    }
}
