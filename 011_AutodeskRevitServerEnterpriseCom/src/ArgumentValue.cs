/*
 * Gives typed access to an ArgumentAttribute's parsed Value and returns null when there is no
 * argument or no value; the cast throws if Value holds some other type.
 */
namespace Autodesk.RevitServer.Enterprise.CommandLineFramework
{
    public class ArgumentValue<T> where T : class
    {
        public ArgumentAttribute Argument
        {
            get;
            private set;
        }

        public ArgumentValue(ArgumentAttribute argument)
        {
            Argument = argument;
        }

        public T Value
        {
            get
            {
                if (Argument == null)
                {
                    return null;
                }

                return (T)Argument.Value;
            }
        }
    }
}
