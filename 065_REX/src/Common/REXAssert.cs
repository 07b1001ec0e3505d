/*
 * Declares an assertion type whose constructor takes a message and ignores it.
 */
namespace REX.Common
{
    class REXAssert
    {
       public REXAssert(string Message)
       {
       }
    }
}
