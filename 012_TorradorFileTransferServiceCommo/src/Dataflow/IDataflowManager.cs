using System;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Common.Dataflow
{
    /// <summary>
    /// Common contract of the dataflow stages, so they can be chained and awaited regardless of
    /// their input and output types.
    /// </summary>
    public interface IDataflowManager
    {
        void Complete();

        Task Completion();

        string DataType { get; }

        bool Initialized { get; }

        string RunDetail { get; }

        TimeSpan TimeSum { get; set; }

        Task WaitForInternalCompletion();

        /// <summary>
        /// Links this stage to a following stage so items flow on to it.
        /// </summary>
        void LinkTo<TIn, TOut>(DataflowManager<TIn, TOut> subManager);

        /// <summary>
        /// Number of items counted for the given run.
        /// </summary>
        int GetCounter(long runId);

        /// <summary>
        /// Number of items counted over all runs of this stage.
        /// </summary>
        int GetCounter();
    }
}
