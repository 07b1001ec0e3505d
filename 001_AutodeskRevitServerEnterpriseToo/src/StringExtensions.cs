/*
 * String formatting helpers. Tab prefixes a string with tabs times spacesPerTab spaces, four per
 * tab by default. StackTraceMessage builds the message, then the stack trace, then each inner
 * exception's ToString, indented one tab deeper per nesting level.
 */
using System;
using System.Text;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    public static class StringExtensions
    {
        public static string Tab(this string str)
        {
            return Tab(str, 1, 4);
        }

        public static string Tab(this string str, int tabs)
        {
            return Tab(str, tabs, 4);
        }

        public static string Tab(this string str, int tabs, int spacesPerTab)
        {
            return new string(' ', tabs * spacesPerTab) + str;
        }

        public static string StackTraceMessage(this Exception e)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(e.Message);
            sb.AppendLine();
            sb.AppendLine(e.StackTrace);


            int tabs = 1;

            Exception inner = e.InnerException;
            while (inner != null)
            {
                sb.AppendLine();
                // The post-increment indents the first inner exception by 4 spaces and the next by
                // 8; only the first line of each ToString gets the indent.
                sb.AppendLine(inner.ToString().Tab(tabs++));
                inner = inner.InnerException;
            }

            return sb.ToString();
        }
    }
}
