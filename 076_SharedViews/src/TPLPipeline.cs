/*
 * Chains TPL Dataflow TransformBlocks into a linear pipeline: AddStep and AddStepAsync add steps
 * fluently, SetResultCallback ends the chain and Execute feeds it. Each stored step records
 * whether its block emits Task values. An asynchronous step passes its task on unawaited, and the
 * next block awaits it before running its own function. Steps must be added in order with matching
 * types, and the callback attached before Execute. Execute only posts one input and does not wait
 * for the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;

namespace SharedViews
{
    public class TPLPipeline <TIn, TOut>
    {
        public TPLPipeline()
        { }

        /// <summary>
        /// TLocalIn must equal the previous step's output type; otherwise the as cast yields null
        /// and LinkTo throws.
        /// </summary>
        public TPLPipeline<TIn, TOut> AddStep<TLocalIn, TLocalOut>(Func<TLocalIn, TLocalOut> stepFunc)
        {
            if (m_steps.Count == 0)
            {
                var producer = new TransformBlock<TLocalIn, TLocalOut>(stepFunc);
                m_steps.Add((producer, false));
            }
            else
            {
                var prev = m_steps.Last();
                if (!prev.isAsync)
                {
                    var producer = new TransformBlock<TLocalIn, TLocalOut>(stepFunc);
                    var prevSource = prev.block as ISourceBlock<TLocalIn>;
                    prevSource.LinkTo(producer);
                    m_steps.Add((producer, false));
                }
                else
                {
                    // The previous step emits tasks, so this block awaits each one first. Its own
                    // output is a plain value, so it is marked synchronous.
                    var producer = new TransformBlock<Task<TLocalIn>, TLocalOut>(async input => stepFunc(await input));
                    var prevSource = prev.block as ISourceBlock<Task<TLocalIn>>;

                    prevSource.LinkTo(producer);
                    m_steps.Add((producer, false));
                }
            }

            return this;
        }

        public TPLPipeline<TIn, TOut> AddStepAsync<TLocalIn, TLocalOut>(Func<TLocalIn, Task<TLocalOut>> stepFunc)
        {
            if (m_steps.Count == 0)
            {
                // This block emits Task<TLocalOut> items, so the next block receives unfinished
                // work and must await it; the true flag records that.
                var producer = new TransformBlock<TLocalIn, Task<TLocalOut>>(
                    async input => await (stepFunc(input)));
                m_steps.Add((producer, true));
            }
            else
            {
                var prev = m_steps.Last();
                if (prev.isAsync)
                {
                    var producer = new TransformBlock<Task<TLocalIn>, Task<TLocalOut>>(
                        async input => await stepFunc(await input));
                    var prevSource = prev.block as ISourceBlock<Task<TLocalIn>>;

                    prevSource.LinkTo(producer);
                    m_steps.Add((producer, true));
                }
                else
                {
                    var producer = new TransformBlock<TLocalIn, Task<TLocalOut>>(
                        async input => await (stepFunc(input)));
                    var prevSource = prev.block as ISourceBlock<TLocalIn>;

                    prevSource.LinkTo(producer);
                    m_steps.Add((producer, true));
                }
            }

            return this;
        }

        public TPLPipeline<TIn, TOut> SetResultCallback(System.Action<TOut> resultCallback)
        {
            // Last throws InvalidOperationException when no step was added. TOut must match the
            // final step's output type.
            var prev = m_steps.Last();
            if (prev.isAsync)
            {
                var prevSource = prev.block as ISourceBlock<Task<TOut>>;
                var resultConsumer = new ActionBlock<Task<TOut>>(async t => resultCallback(await t));

                prevSource.LinkTo(resultConsumer);
            }
            else
            {
                var resultConsumer = new ActionBlock<TOut>(t => resultCallback(t));
                var prevSource = prev.block as ISourceBlock<TOut>;
                prevSource.LinkTo(resultConsumer);
            }

            return this;
        }

        public void Execute(TIn input)
        {
            if (m_steps.Count == 0)
            {
                throw new ArgumentException("No tasks to be executed.", "input");
            }

            var producer = m_steps[0].block as ITargetBlock<TIn>;
            // The SendAsync task is not awaited, so Execute returns as soon as the input is
            // offered; results arrive only through the callback.
            producer.SendAsync(input);
        }

        /// <summary>
        /// Steps in insertion order: the first is the entry block and the last is linked to the
        /// result consumer.
        /// </summary>
        private List<(IDataflowBlock block, bool isAsync)> m_steps = new List<(IDataflowBlock block, bool isAsync)>();
    }
}
