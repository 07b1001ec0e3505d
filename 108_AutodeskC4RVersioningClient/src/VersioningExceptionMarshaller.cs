/*
 * Wraps any HTTP response it is given in a FluentRestException and completes at once through
 * Task.FromResult, without reading the status or body here.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Http.Fluent.Implementation;

namespace Autodesk.C4R.Versioning.Client
{
    public class VersioningExceptionMarshaller : IExceptionMarshaller
    {
        public Task<FluentRestException> GetException(HttpResponseMessage http)
        {
            return Task.FromResult(new FluentRestException(http));
        }
    }
}
