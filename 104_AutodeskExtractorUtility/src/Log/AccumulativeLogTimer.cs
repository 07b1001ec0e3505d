using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility.Log
{
    /// <summary>
    /// A class that simulates the "using" statement to provide automatic timing capabilities for recording accumulated
    /// execution times because of repeated calls.
    /// </summary>
    public class AccumulativeLogTimer
    {
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(typeof(AccumulativeLogTimer));

        /// <summary>
        /// Process-wide totals per id. Reset clears the counts and elapsed times but leaves
        /// AccumulatorMap alone.
        /// </summary>
        private static readonly IDictionary<string, long> CountMap = 
            new ConcurrentDictionary<string, long>();

        private static readonly IDictionary<string, TimeSpan> ElapsedMap =
            new ConcurrentDictionary<string, TimeSpan>();

        /// <summary>
        /// One open Accumulator per id. A second one with the same id replaces the first, so Stop
        /// disposes only the later one.
        /// </summary>
        private static readonly IDictionary<string, Accumulator> AccumulatorMap =
            new ConcurrentDictionary<string, Accumulator>();

        /// <summary>
        /// Meant for a using block. Each Dispose adds 1 to the id's count and the elapsed time to
        /// its total, so disposing twice counts twice.
        /// </summary>
        public sealed class Accumulator : IDisposable
        {
            private readonly string _id;
            private readonly DateTime _start;

            public Accumulator(string id)
            {
                _id = id;
                _start = DateTime.UtcNow;

                RegisterAccumulator(id, this);
            }

            public void Dispose()
            {
                OnAccumulatorDispose(_id, DateTime.UtcNow - _start);
            }
        }

        private static void RegisterAccumulator(string id, Accumulator accumulator)
        {
            AccumulatorMap[id] = accumulator;
        }

        private static void OnAccumulatorDispose(string id, TimeSpan elapsed)
        {
            // Missing entries start at zero, so the first dispose of an id records count 1.
            if (!CountMap.ContainsKey(id))
            {
                CountMap[id] = 0;
            }

            if (!ElapsedMap.ContainsKey(id))
            {
                ElapsedMap[id] = TimeSpan.Zero;
            }

            CountMap[id] += 1;
            ElapsedMap[id] += elapsed;

            // Dropping the registration keeps Stop from disposing it again.
            if (AccumulatorMap.ContainsKey(id))
            {
                AccumulatorMap.Remove(id);
            }
        }

        /// <summary>
        /// Report the log of the timer(with key and value). Output key, number and Timespan of the total execution.
        /// </summary>
        public static void Report()
        {
            // Only ids present in both maps are listed, one line each, like "<< Load: #3 --
            // 00:00:01.5000000".
            Log.Info(string.Join("\n",
                CountMap.Join(ElapsedMap, count => count.Key, elapsed => elapsed.Key,
                    (count, elapsed) =>
                        $"<< {count.Key}: #{count.Value} -- {elapsed.Value}")));
        }

        /// <summary>
        /// Reset the log of the timer.
        /// </summary>
        public static void Reset() {
            CountMap.Clear();
            ElapsedMap.Clear();
        }

        ///<summary>
        ///End the log of the timer (when the function ends).
        /// </summary>
        public static void Stop()
        {
            // Copied to a list first, because each Dispose removes its entry from AccumulatorMap
            // during the loop.
            var values = AccumulatorMap.Select(entry => entry.Value).ToList();
            values.ForEach((accumulator) =>
            {
                accumulator.Dispose();
            });
        }
    }
}
