// Stands in for the native string destructor that part 029's AString release calls: the native
// string's memory is the host's, and the stand-in string holds none, so there is nothing to free.
internal static unsafe partial class Module1
{
  internal static void DestructAString(AString* str) { }
}
