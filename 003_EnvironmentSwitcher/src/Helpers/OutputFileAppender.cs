/*
 * Process-wide singleton that buffers timestamped log lines in memory and writes them to a text
 * file on demand. Append only adds to the buffer. Flush appends the buffer to the file and clears
 * it, and Delete removes the file. File errors in Flush and Delete are swallowed.
 */
using System;
using System.Text;
using System.IO;

namespace EnvironmentSwitcher.Helpers
{
    public sealed class OutputFileAppender
    {
        private readonly StringBuilder _stringBuilder;
        private static readonly OutputFileAppender instance = new OutputFileAppender();
        private string _outputFilePath = string.Empty;

        private OutputFileAppender()
        {
            _stringBuilder = new StringBuilder();
        }

        public string OutputFilePath
        {
            get => _outputFilePath;
            // Set-once: a value is stored only while the current path is null or empty, so later
            // assignments are ignored. Assigning empty leaves it open for a later set.
            set
            {
                if (string.IsNullOrEmpty(_outputFilePath))
                {
                    _outputFilePath = value;
                }
            }
        }

        /// <summary>
        /// The file name is the executing assembly's name plus ".output.txt", so an assembly named
        /// Foo writes Foo.output.txt. With no OutputFilePath set, this is a bare name resolved
        /// against the working directory.
        /// </summary>
        public string OutputFileLocation => Path.Combine(OutputFilePath, GetType().Assembly.GetName().Name + ".output.txt");

        public string Text => _stringBuilder.ToString();

        public static OutputFileAppender Instance
        {
            get { return instance; }
        }

        public void Append(string text)
        {
            // "O" gives an ISO 8601 round-trip UTC timestamp, and each entry ends with a newline.
            _stringBuilder.AppendLine($"[{DateTime.UtcNow:O}] - {text}");
        }

        public void Delete()
        {
            try
            {
                if (File.Exists(OutputFileLocation))
                {
                    File.Delete(OutputFileLocation);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public void Flush()
        {
            try
            {
                // Clear runs only after a successful write, so a failed write keeps the buffered
                // text for the next Flush.
                File.AppendAllText(OutputFileLocation, Text);
                _stringBuilder.Clear();
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
