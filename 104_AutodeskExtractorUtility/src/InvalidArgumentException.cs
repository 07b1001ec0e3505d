/*
 * An exception whose Code is always ErrorCodes.InvalidArgument, carrying only the caller's
 * message.
 */
namespace Autodesk.ExtractorUtility
{
    public class InvalidArgumentException : AbstractException
    {
        public override ErrorCodes Code { get { return ErrorCodes.InvalidArgument; } }

        public InvalidArgumentException(string message) :
            base(message)
        {
        }
    }
}
