/*
 * Shape of a render service reply, with lowercase property names that a name-matching JSON
 * deserializer would fill from keys spelled the same way. is_success stays a string and error an
 * untyped object, left for callers to read; response holds the returned jobs as JobParams.
 */
namespace Autodesk.RaaS.API
{
    public class RenderResponse
    {
        private string mSuccessField;

        private object mErrorField;

        private JobParams[] mJobArray;

        public string is_success
        {
            get
            {
                return mSuccessField;
            }
            set
            {
                mSuccessField = value;
            }
        }

        public object error
        {
            get
            {
                return mErrorField;
            }
            set
            {
                mErrorField = value;
            }
        }

        public JobParams[] response
        {
            get
            {
                return mJobArray;
            }
            set
            {
                mJobArray = value;
            }
        }
    }
}
