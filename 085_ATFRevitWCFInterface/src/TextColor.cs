/*
 * Changes the console text colour for a scope. Reading Red, Yellow or Green saves the current
 * colour and applies the new one, and Dispose puts the saved colour back, so each instance belongs
 * in a using block.
 */
using System;

namespace ATFRevitWCFInterface
{
    public class TextColor : IDisposable
    {
        private readonly ConsoleColor m_color;
        public static TextColor Red { get { return new TextColor(ConsoleColor.Red); } }
        public static TextColor Yellow { get { return new TextColor(ConsoleColor.Yellow); } }
        public static TextColor Green { get { return new TextColor(ConsoleColor.Green); } }

        /// <summary>
        /// The change happens here, when the property is read, not when the object is later used.
        /// </summary>
        private TextColor(ConsoleColor color) { m_color = Console.ForegroundColor; Console.ForegroundColor = color; }
        public void Dispose() { Console.ForegroundColor = m_color; }
    }
}
