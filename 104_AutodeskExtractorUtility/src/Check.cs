/*
 * Argument guard helpers that return nothing and throw on the first failed check:
 * ArgumentNullException for nulls, ArgumentException for failed conditions or comparisons, and the
 * file-system not-found exceptions for missing paths.
 */
using System;
using System.IO;

namespace Autodesk.ExtractorUtility
{
    public static class Check
    {
        public static void IsNotNull(object argument, string name)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        /// <summary>
        /// Nulls are rejected first, with the parameter names "expected" or "actual" rather than
        /// the given message. The comparison uses the virtual Equals of expected, so a boxed 1 and
        /// a boxed 1L are not equal.
        /// </summary>
        public static void AreEqual(object expected, object actual, string message)
        {
            IsNotNull(expected, "expected");
            IsNotNull(actual, "actual");

            if (!expected.Equals(actual))
            {
                throw new ArgumentException(message);
            }
        }

        public static void AreNotEqual(object notExpected, object actual, string message)
        {
            IsNotNull(notExpected, "notExpected");
            IsNotNull(actual, "actual");

            if (notExpected.Equals(actual))
            {
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// A null argument gets ArgumentNullException, while an empty or all-whitespace string gets
        /// ArgumentException; both use the same parameter name.
        /// </summary>
        public static void IsNotNullOrWhitespace(string argument, string name)
        {
            IsNotNull(argument, name);
            if (string.IsNullOrWhiteSpace(argument))
            {
                throw new ArgumentException("Invalid string argument value.", name);
            }
        }

        public static void IsFalse(bool condition, string name)
        {
            if (condition)
            {
                throw new ArgumentException("Invalid argument.", name);
            }
        }

        public static void IsTrue(bool condition, string name)
        {
            if (!condition)
            {
                throw new ArgumentException("Invalid argument.", name);
            }
        }

        /// <summary>
        /// The string is validated before the disk is checked, so an empty path gives
        /// ArgumentException rather than DirectoryNotFoundException.
        /// </summary>
        public static void DirectoryExists(string path, string name)
        {
            IsNotNullOrWhitespace(path, name);
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("Cannot find directory " + path);
            }
        }

        internal static void FileExists(string path, string name)
        {
            IsNotNullOrWhitespace(path, name);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Cannot find the file.", path);
            }
        }
    }
}
