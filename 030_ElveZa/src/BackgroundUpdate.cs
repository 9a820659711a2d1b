using System;
using System.Linq;
using System.Diagnostics;

namespace ElveZa
{
    /// <summary>
    /// Struct that defines for a Task
    /// </summary>
    /// <typeparam name="T">The type of the Task state</typeparam>
    internal struct Task<T>
    {
        /// <summary>
        /// The Action to perform when the task needs to be done.
        /// </summary>
        private Action<T> task;
        /// <summary>
        /// The state of the task.
        /// </summary>
        private T workItem;

        /// <summary>
        /// Creates a new Task.
        /// </summary>
        /// <param name="taskMethod">The Action to be performed</param>
        /// <param name="taskState">The Task state</param>
        public Task(Action<T> taskMethod, T taskState)
        {
            // This is a struct, so the delegate and the work item are copied with every
            // assignment. Its default value has a null delegate.
            this.task = taskMethod;
            this.workItem = taskState;
        }

        /// <summary>
        /// Executes the Task.
        /// </summary>
        public void Execute()
        {
            // A Task created with a null delegate, or left as default(Task), throws
            // NullReferenceException here. Inside Perform that exception is passed to the error
            // task.
            task(workItem);
        }
    }

    /// <summary>
    /// Struct for handling Errors that occur during the background update.
    /// </summary>
    /// <typeparam name="T">Type to represent state of the error task.</typeparam>
    internal struct ErrorTask<T>
    {
        /// <summary>
        /// Action to be performed when an error occurs.
        /// </summary>
        private Action<T, Exception> task;
        /// <summary>
        /// The task state.
        /// </summary>
        private T workItem;

        /// <summary>
        /// Creates a new ErrorTask.
        /// </summary>
        /// <param name="taskMethod">The Method to handle the error.</param>
        /// <param name="taskState">The work item to pass to the error handling method.</param>
        public ErrorTask(Action<T, Exception> taskMethod, T taskState)
        {
            this.task = taskMethod;
            this.workItem = taskState;
        }

        /// <summary>
        /// Executes the Error Task.
        /// </summary>
        /// <param name="ex">The exception that was thrown.</param>
        public void Execute(Exception ex)
        {
            // A null handler throws here. Perform catches that and logs the original exception
            // instead.
            task(workItem, ex);
        }
    }

    /// <summary>
    /// Object that represents an Update that is to occur in a background thread.
    /// 
    /// This object wraps the background update process to allow developers to create a "fluent"
    /// like pattern for the Update process.
    /// 
    /// The basic idea is:
    /// 
    /// <code>
    /// BackgroundUpdate.CreateBackgroundUpdate(
    ///     o =>
    /// {
    ///     // perform some background work here.
    /// }, workItem)
    ///     .OnSuccess(o =>
    ///     {
    ///         // Do this if the first task succeeds.
    ///     })
    ///     .OnError((o, ex) => 
    ///     {
    ///         // Do this if the first task fails.
    ///     })
    /// .Perform();
    /// </code>
    /// </summary>
    public class BackgroundUpdate
    {
        /// <summary>
        /// Task for the background update.
        /// </summary>
        private Task<object> task;
        /// <summary>
        /// Task to handle the actions after a success.
        /// </summary>
        private Task<object> successTask;
        /// <summary>
        /// Task to handle the actions after an error.
        /// </summary>
        private ErrorTask<object> errorTask;

        /// <summary>
        /// Factory method to create a new BackgroundUpdate instance.
        /// </summary>
        /// <typeparam name="T">The type of the state for the task to use</typeparam>
        /// <param name="task">The task that needs to be done in the background</param>
        /// <param name="workItem">The state of the task.</param>
        /// <returns>A newly created BackgroundUpdate object</returns>
        public static BackgroundUpdate CreateBackgroundUpdate(Action<object> task)
        {
            // A task with no work item of its own gets null.
            return CreateBackgroundUpdate<object>(task, null);
        }

        public static BackgroundUpdate CreateBackgroundUpdate<T>(Action<object> task, T workItem)
        {
            // The work item is stored as object, so value types are boxed. The task gets it back
            // only as object and must cast it. T only drives type inference.
            return new BackgroundUpdate(new Task<object>(task, workItem));
        }

        /// <summary>
        /// Constructor is private, SuccessTask and ErrorTask initialised to empty (do nothing) tasks.
        /// </summary>
        private BackgroundUpdate(Task<object> task)
        {
            this.task = task;
            // These do-nothing defaults mean that Perform never calls a null delegate when
            // OnSuccess or OnError was not called. Each default passes a null work item.
            this.successTask = new Task<object>(o => { }, null);
            this.errorTask = new ErrorTask<object>((o, ex) => { }, null);
        }

        /// <summary>
        /// Defines the task to do after the background task is completed.
        /// </summary>
        /// <param name="successTask">The task to complete after the background task has succeeded.</param>
        /// <returns>This BackgroundUpdate object</returns>
        public BackgroundUpdate OnSuccess(Action<object> successTask)
        {
            // This replaces any earlier success task, so the last call wins. This overload always
            // passes a null work item to the delegate.
            this.successTask = new Task<object>(successTask, null);
            return this;
        }

        /// <summary>
        /// Defines the task to do after the background task is completed.
        /// </summary>
        /// <typeparam name="T">The type of the work item.</typeparam>
        /// <param name="successTask">The task to complete after the background task has succeeded.</param>
        /// <param name="successWorkItem">The work item to pass to the Success Task.</param>
        /// <returns>This BackgroundUpdate object</returns>
        public BackgroundUpdate OnSuccess<T>(Action<object> successTask, T successWorkItem)
        {
            // This replaces any earlier success task and its work item.
            this.successTask = new Task<object>(successTask, successWorkItem);
            return this;
        }

        /// <summary>
        /// Defines the task to perform if there is a problem in the background task.
        /// </summary>
        /// <param name="errorTask">The task to perform</param>
        /// <returns>This BackgroundUpdate object</returns>
        public BackgroundUpdate OnError(Action<object, Exception> errorTask)
        {
            // This replaces any earlier error handler, so the last call wins. The handler receives
            // a null work item.
            this.errorTask = new ErrorTask<object>(errorTask, null);
            return this;
        }

        /// <summary>
        /// Defines the task to perform if there is a problem in the background task.
        /// </summary>
        /// <param name="errorTask">The task to perform</param>
        /// <param name="errorWorkItem">The work item to pass to the Error Task.</param>
        /// <returns>This BackgroundUpdate object</returns>
        public BackgroundUpdate OnError<T>(Action<object, Exception> errorTask, T errorWorkItem )
        {
            // This replaces any earlier error handler and its work item.
            this.errorTask = new ErrorTask<object>(errorTask, errorWorkItem);
            return this;
        }    

        /// <summary>
        /// Performs this BackgroundUpdate.
        /// </summary>
        public void Perform()
        {
            try
            {
                // Nothing here starts a thread. Both tasks run synchronously on the thread that
                // calls Perform.
                task.Execute();
                // The success task runs inside the same try block as the main task, so an
                // exception thrown by the success task also goes to the error task, just as a
                // failure of the main task does. The success task never runs after the main task
                // throws.
                successTask.Execute();
            }
            catch ( Exception ex )
            {
                // Try and do the Error task without letting anything bubble up.
                try
                {
                    errorTask.Execute(ex);
                }
                catch (Exception)
                {
                    // This logs the exception from the main or success task. The exception thrown
                    // by the error task is caught and not rethrown, so Perform never lets an
                    // exception escape.
                    TraceLog.Write(TraceLevel.Error,
                        string.Format("An error occured in the error task. Catching to prevent it from bubbling up. The error is: {0}", ex.ToString()),
                        "Background Update Error");

                }
            }
        }

    }
}
