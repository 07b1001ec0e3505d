using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace AddInJournalEngine
{
    public class JournalParser
    {
        /// <summary>
        /// Check the char whether in the special list.
        /// </summary>
        /// <param name="cha">The check char.</param>
        /// <returns>true if is in the list.</returns>
        public static bool IsSpecialChar(Char cha)
        {
            // These are the characters Encode escapes and Decode unescapes. Changing the set
            // breaks journals recorded with the old set.
            Char[] specialCharList = { '(', ')', '.', ',', '\\' };
            for (int i = 0, length = specialCharList.Length; i < length; ++i)
            {
                if (cha == specialCharList[i])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Encode the special characters with '\'.
        /// </summary>
        /// <param name="str">The source string needed to encode.</param>
        /// <returns>The encoded string.</returns>
        public static String Encode(String str)
        {
            StringBuilder encodeBuffer = new StringBuilder();
            
            for (int index = 0; index < str.Length; ++index)
            {
                Char cha = str[index];
                // Example: "a.b(c)" encodes to "a\.b\(c\)". A backslash is doubled, so "x\y"
                // becomes "x\\y".
                if (IsSpecialChar(cha))
                {
                    encodeBuffer.Append('\\');
                }
                
                encodeBuffer.Append(cha);
            }

            return encodeBuffer.ToString();
        }


        /// <summary>
        /// Decode the encoded string.
        /// </summary>
        /// <param name="str">The string to be decoded.</param>
        /// <returns>The decoded string.</returns>
        public static String Decode(String str)
        {
            StringBuilder sb = new StringBuilder();
            
            for (int index = 0; index < str.Length; ++index)
            {
                if (str[index] == '\\')
                {
                    int nextIndex = index + 1;
                    // A backslash that is last, or that is followed by an ordinary character, is
                    // kept literally. So "a\b" decodes to "a\b", and "a\\." decodes to "a\.".
                    if ((index < str.Length - 1) && IsSpecialChar(str[nextIndex]))
                    {
                        index = nextIndex;
                        sb.Append(str[index]);
                        continue;
                    }
                }
                sb.Append(str[index]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Split the string by the splitter specified.
        /// </summary>
        /// <param name="str">Source string that will be splitted.</param>
        /// <param name="separator">The char used to split.</param>
        /// <returns>The result as a list.</returns>
        public static IList<String> SplitWith(String str, Char separator)
        {
            List<String> tempList = new List<String>();
            // Every output piece is a run of input characters, so a buffer as long as the input is
            // always large enough.
            Char[] buffer = new Char[str.Length];  
            
            int index;
            int indexInBuffer = 0;
            for (index = 0; index < str.Length; ++index)
            {
                Char c1 = str[index];
                buffer[indexInBuffer++] = c1;

                // A backslash followed by another backslash or by the separator consumes both
                // characters and never counts as a split.
                if (c1.Equals('\\') && index < str.Length - 1)
                {
                    int nextIndex = index + 1;
                    Char c2 = str[nextIndex];

                    // Encoding backslash char
                    if (c2.Equals('\\'))
                    {
                        c1 = str[nextIndex];
                        buffer[indexInBuffer++] = c1;
                        index++;
                        continue;
                    }
                    // Encoding the separator when treat '.' as a separator
                    else if (c2.Equals(separator))
                    {
                        c1 = str[nextIndex];
                        buffer[indexInBuffer++] = c1;
                        index++;
                        continue;
                    }
                }
                if (c1.Equals(separator))
                {
                    // The separator was already copied into the buffer, so the piece length is
                    // reduced by one to drop it.
                    tempList.Add(new String(buffer, 0, indexInBuffer - 1));
                    indexInBuffer = 0;
                }
            }
            // The last piece is always added, so an empty string yields one empty piece and a
            // trailing separator yields a final empty piece. Example: "a\.b.c" splits into "a\.b"
            // and "c".
            tempList.Add(new String(buffer, 0, indexInBuffer));

            return tempList;
        }

        /// <summary>
        /// Split the string by the ".".
        /// </summary>
        /// <param name="str">Source string that will be splitted.</param>
        /// <returns>The result as a list.</returns>
        public static IList<String> SplitWithDot(String str)
        {
            return SplitWith(str, '.');
        }

        /// <summary>
        /// Combine the strings with '.'.
        /// </summary>
        /// <param name="strList">The list that contains strings.</param>
        /// <param name="start">The start index.</param>
        /// <param name="end">The end index.</param>
        public static String CombineWithDot(IList<String> strList, int start, int end)
        {
            // Inclusive range from start to end. If start is greater than end the result is empty.
            // Dots in the parts are not escaped.
            String str = String.Empty;
            for (int i = start; i <= end; ++i)
            {
                str = str + strList[i];
                if (i < end)
                {
                    str = str + ".";
                }
            }

            return str;
        }

        /// <summary>
        /// Get the method name.
        /// </summary>
        /// <param name="method">Source method string.</param>
        /// <returns>Method name.</returns>
        public static String GetMethodName(String method)
        {
            // A string with no '(' gives -1 here, and Substring throws.
            int index = method.IndexOf('(');
            return method.Substring(0, index);
        }

        /// <summary>
        /// Get the method's parameters.
        /// </summary>
        /// <param name="method">Source method string.</param>
        /// <returns>The parameter list.</returns>
        public static IList<String> GetMethodParameters(String method)
        {
            // Takes the text from the first '(' to the last ')'. Example: "F(a\,b,c)" gives the
            // pieces "a\,b" and "c", which decode to "a,b" and "c".
            int leftIndex = method.IndexOf('(');
            int rightIndex = method.LastIndexOf(')');

            // "F()" yields a single empty-string parameter, not an empty list.
            IList<String> result = SplitWith(method.Substring(leftIndex + 1, rightIndex - leftIndex - 1), ',');
            for (int i = 0, length = result.Count; i < length; ++i)
            {
                result[i] = Decode(result[i]);
            }
            return result;
        }
    }
}
