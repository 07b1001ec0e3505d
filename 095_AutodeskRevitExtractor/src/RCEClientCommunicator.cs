/*
 * A single process-wide instance runs one extraction job at a time. OnNewJob stores the job's
 * convertor and options. Run then builds an IPCWorker from the options and forwards the worker's
 * part-complete and part-status events to the convertor, and its progress and exception texts to
 * the logs. It runs the worker between the convertor's Start and Stop, and turns an
 * AggregateException from the worker into an error code. Run always clears the stored convertor,
 * so every Run needs its own OnNewJob first.
 */
using System;
using System.Linq;
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Log;
using log4net;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// Runs a job on the extractor clients: the clients' messages go to the job's convertor, and the
    /// clients' failures give the job's error code.
    /// </summary>
    internal sealed class RCEClientCommunicator
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(RCEClientCommunicator));
        /// <summary>
        /// Lazy builds the one instance the first time Instance is read; its default mode lets only
        /// one thread run the factory.
        /// </summary>
        private static readonly Lazy<RCEClientCommunicator> s_instance = new Lazy<RCEClientCommunicator>(() => new RCEClientCommunicator());

        /// <summary>
        /// Null means no job is pending. OnNewJob sets it, and Run's finally block resets it.
        /// </summary>
        private Convertor m_convertor;
        private ConvertionOptions m_options;

        private RCEClientCommunicator() { }

        public static RCEClientCommunicator Instance => s_instance.Value;

        public void OnNewJob(Convertor convertor, ConvertionOptions options)
        {
            m_convertor = convertor ?? throw new ArgumentNullException(nameof(convertor));
            m_options = options ?? throw new ArgumentNullException(nameof(options));
        }

        public ErrorCodes Run()
        {
            // A second Run without a new OnNewJob lands here, because the previous Run nulled the
            // convertor.
            if (m_convertor == null)
            {
                throw new InvalidOperationException("No job to run.");
            }

            var worker = new IPCWorker(m_options);
            worker.OnPartComplete += (path, props) => m_convertor.ReportPartComplete(path, props);
            worker.OnPartStatusChanged += msg => m_convertor.ReportPartStatusChanged(msg);
            worker.OnProgressReported += message => TranslationWorkerLogger.WriteLog(message);
            worker.OnExceptionReported += message => Log.Error(message);

            // Start comes before worker.Run, so the convertor is started before any forwarded
            // report arrives. The finally block stops it on every path, including exceptions that
            // are not AggregateException; those propagate after Stop.
            m_convertor.Start();
            try
            {
                worker.Run();
                return ErrorCodes.OK;
            }
            catch (AggregateException ex)
            {
                // Flatten unwraps nested aggregates, so first is the first real cause.
                // FirstOrDefault yields null for an empty aggregate.
                var first = ex.Flatten().InnerExceptions.FirstOrDefault();
                Log.Error(ex.Message, first);
                // For example, a first cause that is an AbstractException returns its Code. A null
                // cause or any other exception type yields FILE_WAS_NOT_EXTRACTED.
                return first is AbstractException aex ? aex.Code : ErrorCodes.FILE_WAS_NOT_EXTRACTED;
            }
            finally
            {
                m_convertor.Stop();
                m_convertor = null;
            }
        }
    }
}
