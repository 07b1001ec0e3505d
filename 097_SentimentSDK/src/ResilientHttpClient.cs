/*
 * Performs an HTTP GET with the given headers and retries when the status code is not a success,
 * logging to a console logger built for each call. A failing status is retried three times with
 * two-second waits, so a URL that keeps failing costs four requests and about six seconds before
 * the last response is returned. The policy handles only responses. Exceptions such as network
 * errors skip the retries and reach the catch, which returns null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Polly;
using Serilog;
using Serilog.Events;

namespace SentimentSDK
{
    internal class ResilientHttpClient
    {
        public async Task<HttpResponseMessage> Get(string url, Dictionary<string, string> headers, Dictionary<string, string> urlParameters)
        {
            var logger = new LoggerConfiguration()
                .MinimumLevel
                .Verbose()
                .Enrich.FromLogContext()
                .WriteTo.Console(LogEventLevel.Verbose,
                    outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                .CreateLogger();

            var client = new HttpClient();

            //Add headers to the request
            if (headers != null) {
                foreach (var header in headers) {
                    // Headers go on the client's default headers, so they apply to its request.
                    // This loop runs outside the try, so an exception from Add reaches the caller.
                    client.DefaultRequestHeaders.Add(header.Key, header.Value);
                }
            }

            //Execute the request with a set of retries
            try
            {
                var httpResult = await Policy
                                        .HandleResult<HttpResponseMessage>(message => !message.IsSuccessStatusCode)
                                        .WaitAndRetryAsync(3, i => TimeSpan.FromSeconds(2),
                                                           (result, timeSpan, retryCount, context) =>
                                                           {
                                                               // result.Result is the failed response, because the
                                                               // policy retries only on handled results and never
                                                               // on exceptions.
                                                               logger.Warning(
                                                                   $"Request failed with {result.Result.StatusCode}. Waiting {timeSpan} before next retry. Retry attempt {retryCount}");
                                                               logger.Warning("Requested URL: " + url);
                                                           })
                                        .ExecuteAsync(async () =>
                                                          await client.GetAsync(url)
                                                                      .ConfigureAwait(false)
                                                     );

                if (httpResult.IsSuccessStatusCode)
                {
                    logger.Information("Response was successful.");
                }
                else
                {
                    logger.Error($"Response from {url} failed. Status code {httpResult.StatusCode}");
                }

                // A failed response that outlasted every retry is still returned, not null, so
                // callers must check its status code.
                return httpResult;
            }
            catch (Exception e)
            {
                logger.Error("Exception: " + e.Message);
            }

            return null;
        }
    }
}
