/*
 * Signals a false result from a translation request, with a fixed message.
 */
namespace ATFRevitBroker.Commands
{
    using System;

    internal sealed class TranslationFailedException : Exception
    {
        public TranslationFailedException() : base("Translation failed.")
        { }
    }
}
