/*
 * Pretty-prints a JSON string in one pass, tracking whether the current character is inside quotes
 * or follows a backslash. Outside strings it adds line breaks and indentation around commas and
 * brackets, and a space after colons.
 */
using System.Text;

namespace UserInterfaceUtility.Json {
	public class SerializerUtils {
		public static string FormatOutput(string jsonString, char indentChar = ' ', int indent = 2) {
			StringBuilder builder = new StringBuilder();
			bool escaped = false;
			bool inQuotes = false;
			int indentLevel = 0;

			for (var i = 0; i < jsonString.Length; i++) {
				var character = jsonString[i];

				if (escaped) {
					escaped = false;
					builder.Append(character);
				}
				else if (character == '\\') {
					// The character after a backslash is copied verbatim, so an escaped quote does
					// not end the string.
					escaped = true;
					builder.Append(character);
				}
				else if (character == '\"') {
					inQuotes = !inQuotes;
					builder.Append(character);
				}
				else if (!inQuotes) {
					if (character == ',') {
						builder.Append(character);
						builder.Append("\r\n");
						builder.Append(indentChar, indentLevel * indent);
					}
					else if (character == '[' || character == '{') {
						builder.Append(character);
						builder.Append("\r\n");
						// With the defaults, {"a":1} becomes "{", a newline, two spaces, "a": 1, a
						// newline, then "}".
						builder.Append(indentChar, ++indentLevel * indent);
					}
					else if (character == ']' || character == '}') {
						builder.Append("\r\n");
						// The level drops before the closing bracket is written, so it lines up
						// with its opener.
						builder.Append(indentChar, --indentLevel * indent);
						builder.Append(character);
					}
					else if (character == ':') {
						builder.Append(character);
						builder.Append(' ');
					}
					else {
						builder.Append(character);
					}
				}
				else {
					builder.Append(character);
				}
			}

			return builder.ToString();
		}
	}
}
