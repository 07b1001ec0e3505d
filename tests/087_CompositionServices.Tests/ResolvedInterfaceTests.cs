/*
 * Checks that ResolvedInterface<IJournalWriter> gives a null Object, not an exception, when no
 * export for the interface is found, and that it disposes.
 */
using CompositionServices;
using CompositionServices.Interfaces;
using Xunit;

namespace Composition.Tests
{
    public class ResolvedInterfaceTests
    {
        [Fact]
        public void WithoutTheJournalClientBesideItTheExportIsNull()
        {
            // No AddInJournalClient.dll is beside CompositionServices.dll in this test's output.
            using (var resolved = new ResolvedInterface<IJournalWriter>())
            {
                Assert.Null(resolved.Object);
            }
        }
    }
}
