// Stand-in for Firebase.Extensions' ContinueWithOnMainThread: the stand-in's tasks are already complete, so the continuation runs at once on the caller's (main) thread.
using System;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            continuation(task);
            return Task.CompletedTask;
        }

        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            continuation(task);
            return Task.CompletedTask;
        }
    }
}
