using System;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// A pending background load of a T; the data store disposes the one it holds when it is
    /// disposed. Nothing is held open, so disposal has nothing to release.
    /// </summary>
    public class AsyncOperation<T> : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
