using System;
using System.Collections.Generic;
using System.Threading;

namespace Gardetec.Help
{
    public class TaskThreadPool
    {
        private readonly ReaderWriterLock _RwlThreadList = new ReaderWriterLock();
        private readonly List<Thread> _Threads = new List<Thread>();
        private readonly Queue<Task> _Queue = new Queue<Task>();
        private readonly object _QueueLock = new object();
        private readonly object _WaitingForTasks = new object();
        
        private int _MaxThreads;
        private long _ThreadsInUse;
        private long _MaxThreadsInUse;
        
        private int MaxThreads
        {
            get
            {
                // A timeout of -1 waits indefinitely for the lock.
                _RwlThreadList.AcquireReaderLock(-1);
                try
                {
                    return _MaxThreads;
                }
                finally
                {
                    _RwlThreadList.ReleaseReaderLock();
                }
            }
        }

        public long MaxThreadsInUse => Interlocked.Read(ref _MaxThreadsInUse);

        public TaskThreadPool(int procMultiplier)
        {
            // A zero multiplier falls back to 1, so 4 processors with multiplier 2 give 8 workers
            // and with 0 give 4.
            if (procMultiplier == 0) procMultiplier = 1;
            AddThreads(Environment.ProcessorCount*procMultiplier);
        }

        public void Enqueue(Task task)
        {
            lock (_QueueLock)
            {
                if (task.TaskGroup != null)
                {
                    // The group count rises under the queue lock and before the item is queued, so
                    // no worker can dequeue and decrement it before this increment.
                    task.TaskGroup.Increment();
                }

                _Queue.Enqueue(task);
            }

            // Check the value of _ThreadsInUse to see if it is worthwhile to lock on _WaitingForTasks.
            // Eliminates a spinlock queue when having multiple threads Enqueueing at a time.
            if (Interlocked.Read(ref _ThreadsInUse) >= MaxThreads) return;

            lock (_WaitingForTasks)
            {
                Monitor.Pulse(_WaitingForTasks);
            }
        }

        public void AddThreads(int count)
        {
            _RwlThreadList.AcquireWriterLock(-1);
            try
            {
                // The limit grows under the writer lock, so MaxThreads readers never see it change
                // mid-update.
                _MaxThreads += count;

                for (var i = 0; i<count; i++)
                {
                    // Background threads never keep the process alive, and the loop in
                    // ProcessTasks never returns.
                    var worker = new Thread(ProcessTasks) {IsBackground = true};

                    worker.Start();

                    _Threads.Add(worker);
                }
            }
            finally
            {
                _RwlThreadList.ReleaseWriterLock();
            }
        }

        private void ProcessTasks()
        {
            while (true)
            {
                Task task = null;

                lock (_QueueLock)
                {
                    if (_Queue.Count > 0)
                    {
                        task = _Queue.Dequeue();
                    }
                }

                if (task != null)
                {
                    try
                    {
                        var threadsInUse = Interlocked.Increment(ref _ThreadsInUse);

                        // Keeps the highest busy count seen, e.g. three workers busy at once after
                        // a peak of two raises it to 3.
                        if (threadsInUse > _MaxThreadsInUse)
                        {
                            Interlocked.Exchange(ref _MaxThreadsInUse, threadsInUse);
                        }

                        task.DoTask();
                    }
                        //We can ignore these problems as they should throw on the waiting thread that called the task.
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Both decrements sit in finally so the busy count and the group count
                        // drop even when DoTask throws, balancing the increments.
                        Interlocked.Decrement(ref _ThreadsInUse);

                        if (task.TaskGroup != null)
                        {
                            task.TaskGroup.Decrement();
                        }
                    }
                }
                else
                {
                    lock (_WaitingForTasks)
                    {
                        // An idle worker sleeps here until Enqueue pulses; each pulse wakes at
                        // most one waiting worker. The queue is checked again under this lock, so
                        // a task enqueued since the check above is not left waiting.
                        lock (_QueueLock) if (_Queue.Count > 0) continue;
                        Monitor.Wait(_WaitingForTasks);
                    }
                }
            }
        }
    }
}
