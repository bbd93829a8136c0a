/*
 * Keeps one STA thread running a WinForms message loop for the whole test run. Tests post their
 * steps to it and block until the steps finish. Helpers poll conditions and find controls by name,
 * and test parallelization is off so only one test drives the loop at a time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    // One UI thread with a message loop, as the program runs its windows; tests post their steps to it.
    static class Ui
    {
        static readonly SynchronizationContext Loop = Start();

        static SynchronizationContext Start()
        {
            SynchronizationContext context = null;
            // Start waits on this until the thread has assigned context, which is returned right
            // after.
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                context = new WindowsFormsSynchronizationContext();
                ready.Set();
                // Running without a form keeps the loop alive after windows close; the background
                // flag lets the process exit anyway.
                Application.Run();
            }) { IsBackground = true };
            // WinForms windows need an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return context;
        }

        public static void Run(Func<Task> steps)
        {
            var done = new TaskCompletionSource<bool>();
            Loop.Post(async _ =>
            {
                // Awaits inside steps resume on this loop through its context, and any failure is
                // carried back to the waiting test thread.
                try { await steps(); done.SetResult(true); }
                catch (Exception ex) { done.SetException(ex); }
            }, null);
            // A failure surfaces from Wait as an AggregateException, and more than three minutes
            // fails as timed out.
            Assert.True(done.Task.Wait(TimeSpan.FromMinutes(3)), "timed out");
        }

        public static async Task Until(Func<bool> condition)
        {
            for (var i = 0; !condition(); i++)
            {
                // Gives up after about 601 checks 100 ms apart, roughly a minute.
                if (i > 600) throw new TimeoutException();
                await Task.Delay(100);
            }
        }

        /// <summary>
        /// Searches all descendants; indexing [0] throws if no control has the name.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];
    }
}
