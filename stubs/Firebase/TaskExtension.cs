// Stand-in for Firebase.Extensions: ContinueWithOnMainThread posts the continuation to the
// SynchronizationContext captured at the call (the frame thread's), or runs it directly when none.
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation) =>
            ((Task)task).ContinueWithOnMainThread(t => continuation((Task<T>)t));

        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            var context = SynchronizationContext.Current;
            var done = new TaskCompletionSource<bool>();
            void Run(Task t)
            {
                try
                {
                    continuation(t);
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    // The fault goes to the returned task, as in the SDK; it is also logged.
                    Debug.LogError(e.ToString());
                    done.SetException(e);
                }
            }

            void Deliver(Task t)
            {
                if (context == null) Run(t);
                else context.Post(_ => Run(t), null);
            }

            // A task that is already done (every stand-in task) is posted now, so it runs next frame.
            if (task.IsCompleted) Deliver(task);
            else task.ContinueWith(Deliver, TaskContinuationOptions.ExecuteSynchronously);
            return done.Task;
        }
    }
}
