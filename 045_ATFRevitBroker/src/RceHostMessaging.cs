/*
 * Receives progress and error reports from the host and prints them, progress in yellow to
 * standard output and errors in red to standard error, in the form the ProgressStyle asks for.
 */
using System;
using System.Text;
using ATFRevitWCFInterface;

namespace ATFRevitBroker
{
    public class RceHostMessaging : IRceHostToBroker
    {
        public void ReportProgress(string message, ProgressStyle progressStyle)
        {
            using (TextColor.Yellow)
                Report(message, progressStyle, Console.Out);
        }

        public void ReportError(string message, ProgressStyle progressStyle)
        {
            using (TextColor.Red)
                Report(message, progressStyle, Console.Error);
        }

        private static void Report(string message, ProgressStyle progressStyle, System.IO.TextWriter writer)
        {
            if (progressStyle == ProgressStyle.None)
                return;

            // Base64Progress sends the UTF-8 bytes as base64, e.g. "é" becomes "w6k=", so the line
            // is plain ASCII; None prints nothing at all.
            if (progressStyle == ProgressStyle.Base64Progress)
            {
                var bytes = Encoding.UTF8.GetBytes(message);
                message = Convert.ToBase64String(bytes);
            }
            Console.OutputEncoding = Encoding.UTF8;
            writer.WriteLine(message);
        }
    }
}
