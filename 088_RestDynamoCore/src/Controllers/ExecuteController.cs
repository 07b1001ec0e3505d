/*
 * Exposes three POST endpoints that hand a graph to the injected runner service and turn its
 * result into an HTTP response. Each endpoint returns the runner's response as JSON when
 * evaluation is done, and 429 while an earlier evaluation is still pending. If the runner throws
 * an ApplicationException, the endpoint stops the host and returns 421; any other exception
 * becomes a 500. The dependency endpoint first pulls a graph and an optional dependency path out
 * of a loose JSON body. The graph endpoint validates a typed model and rejects options the runner
 * cannot honour with 501 before it calls the runner.
 */
using IO.Swagger.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using RestDynamoCore.Services;
using System;
using System.Linq;

namespace RestDynamoCore.Controllers
{
    public class ExecuteController : Controller
    {
        /// <summary>
        /// Runner shared by all actions; every execution path goes through its ExecuteGraph method.
        /// </summary>
        private IDynamoRunnerService _dynamoRunner { get; }
        /// <summary>
        /// Used only to stop the host when the runner signals an unrecoverable failure by throwing
        /// ApplicationException.
        /// </summary>
        private IApplicationLifetime _applicationLifetime { get; set; }

        public ExecuteController(IDynamoRunnerService dynamoRunner, IApplicationLifetime appLifetime)
        {
            _dynamoRunner = dynamoRunner;
            _applicationLifetime = appLifetime;
        }

        /// <summary>
        /// Execute dynamo graph.
        /// </summary>
        /// <param name="graph">graph</param>
        /// <returns>Execute Response</returns>
        [HttpPost, Route("api/execute")]
        [ProducesResponseType(typeof(JsonResult), 200)]
        [ProducesResponseType(421)]
        [ProducesResponseType(429)]
        [ProducesResponseType(500)]
        public IActionResult Execute([FromBody]JObject graph)
        {
            try
            {
                // When the first tuple item reports a pending evaluation, the runner's response is
                // discarded and the client is told to retry.
                var (isEvaluationPending, executeResponse) = _dynamoRunner.ExecuteGraph(graph);
                if (isEvaluationPending)
                {
                    return StatusCode(429, "Runner is evaluating, try again later");
                }
                return Json(executeResponse);
            }
            catch (ApplicationException e)
            {
                // This catch must stay ahead of the general Exception catch; otherwise an
                // ApplicationException would be reported as a plain 500 and the host would keep
                // running.
                _applicationLifetime.StopApplication();
                return StatusCode(421, "Server shutting down: " + e.Message);
            }
            catch (Exception e)
            {
                {
                    // The inner exception's message is appended when there is one; without an
                    // inner exception the text simply ends after the slash.
                    return StatusCode(500, "There was an error during execution: " + e.Message + " / " + e.InnerException?.Message);
                }
            }
        }


        /// <summary>
        /// Execute with dependency path.
        /// </summary>
        /// <param name="body">graph and dependency path payload</param>
        /// <returns>Execute Response and dependency path</returns>
        [HttpPost, Route("api/execute/dependency")]
        [ProducesResponseType(typeof(JsonResult), 200)]
        [ProducesResponseType(421)]
        [ProducesResponseType(429)]
        [ProducesResponseType(500)]
        [ProducesResponseType(501)]
        public IActionResult ExecuteDependency([FromBody]JObject body)
        {
            try
            {
                // The JObject indexer yields null for a missing property, so an absent graph is
                // caught below and an absent dependency is passed on as null.
                var graph = body["graph"];
                var dependency = body["dependency"]?.ToString();

                if (graph == null)
                {
                    return StatusCode(501, "The request was not formatted correctly {\"graph\": Dyn Json, \"Dependency\": path}");
                }


                // The graph is handed over as the raw JToken taken from the body, together with
                // the dependency path or null.
                var (isEvaluationPending, executeResponse) = _dynamoRunner.ExecuteGraph(graph, dependency);
                if (isEvaluationPending)
                {
                    return StatusCode(429, "Runner is evaluating, try again later");
                }
                return Json(executeResponse);
            }
            catch (ApplicationException e)
            {
                _applicationLifetime.StopApplication();
                return StatusCode(421, "Server shutting down: " + e.Message);
            }
            catch (Exception e)
            {
                {
                    return StatusCode(500, "There was an error during execution: " + e.Message + " / " + e.InnerException?.Message);
                }
            }
        }

        /// <summary>
        /// Execute DServer current graph with options
        /// </summary>
        [HttpPost, Route("api/execute/graph")]
        [ProducesResponseType(typeof(JsonResult), 200)]
        [ProducesResponseType(421)]
        [ProducesResponseType(429)]
        [ProducesResponseType(501)]
        public IActionResult ExecuteGraph([FromBody]ExecuteParametersGraph body)
        {
            // Model binding errors end the request with 400 before any option check or runner
            // call.
            if (!ModelState.IsValid) return BadRequest(ModelState);

            // All unsupported options are collected before answering, so one 501 lists every
            // problem, one per line.
            var (passedChecks, moreInfo) = CheckForUnsupportedCoGsApiOptions(body);

            if (!passedChecks)
            {
                return StatusCode(501, string.Join(Environment.NewLine, moreInfo));
            }

            try
            {
                var (isEvaluationPending, executeResponse) = _dynamoRunner.ExecuteGraph(body.Graph);
                if (isEvaluationPending)
                {
                    return StatusCode(429, "Runner is evaluating, try again later");
                }
                return Json(executeResponse);
            }
            catch (ApplicationException e)
            {
                _applicationLifetime.StopApplication();
                return StatusCode(421, "Server shutting down: " + e.Message);
            }
            catch (Exception e)
            {
                return StatusCode(500, "There was an error during execution: " + e.Message + " / " + e.InnerException?.Message);
            }
        }

        /// <summary>
        /// Returns true only when no message was added; each unsupported option adds one message.
        /// Example: a body with two excluded nodes and one input yields false with two messages,
        /// which the caller joins with newlines.
        /// </summary>
        private static (bool, System.Collections.Generic.List<string>) CheckForUnsupportedCoGsApiOptions(ExecuteParametersGraph body)
        {
            var infoResponse = new System.Collections.Generic.List<string>();

            // Null and empty collections both pass; only a non-empty list is refused.
            if (body.ExcludedNodes?.Any() == true)
            {
                infoResponse.Add("Excluded Nodes are not supported.");
            }

            if (!(string.IsNullOrEmpty(body.Folder)) 
                || !(string.IsNullOrEmpty(body.Project))
                || !(string.IsNullOrEmpty(body.Name)))
            {
                infoResponse.Add("Folder, Project, and Name specification for Forge DM is not supported.");
            }

            // A null policy passes; a set value passes only when its enum name prints as None.
            if (body.ResultPolicy.HasValue)
            {
                if (body.ResultPolicy.ToString() != "None")
                {
                    infoResponse.Add("Results are not supported, Result Policy must me omitted or set as 'None'.");
                }
            }

            // Same rule as the policy check: omitted, or a value whose name is Immediate.
            if (body.ResultsType.HasValue)
            {
                if (body.ResultsType.ToString() != "Immediate")
                {
                    infoResponse.Add("Only Immediate results are supported, Results Type must be omitted or set as 'Immediate'.");
                }
            }

            if (body.DependentGraphs?.Any() == true)
            {
                infoResponse.Add("Dependent Graphs are not supported.");
            }

            if (body.Inputs?.Any() == true)
            {
                infoResponse.Add("Input specification is not supported.");
            }

            return (!infoResponse.Any(), infoResponse);
        }
    }
}
