namespace Autodesk.ExtractorUtility
{
    public interface ITask
    {
        /// <summary>
        /// A text description that will be displayed to the user when the task is run.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Defines whether or not the command is enabled.
        /// </summary>
        /// <returns>Return true if the command is enabled.</returns>
        bool IsEnabled();

        /// <summary>
        /// Run the task, and do not give a task id
        /// </summary>
        void Run();

        /// <summary>
        /// Run the task, and specific a task id
        /// </summary>
        /// <param name="taskId">Specify a user defined task id</param>
        void Run(string taskId);

        /// <summary>
        /// Raised per finished part with its path and extracted file properties; subscribers must
        /// tolerate being called once for each part.
        /// </summary>
        event PartCompleteDelegate OnPartComplete;
        /// <summary>
        /// Raised whenever a part's status report changes, independently of completion.
        /// </summary>
        event PartStatusChanged OnPartStatusChanged;
    }
}
