using System;
using System.Collections.Generic;
using System.IO;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Copies files in blocks so that a restore can be cancelled between blocks.
    /// </summary>
    public class FileCopyTools
    {
        /// <summary>
        /// Volatile, so that a Cancel made from another thread is seen by the copy loop.
        /// </summary>
        private volatile bool canceled;

        /// <summary>
        /// With overwrite false, CreateNew fails if the destination already exists. After a Cancel,
        /// the copy throws OperationCanceledException and leaves the partly written destination in
        /// place.
        /// </summary>
        public void XCopyFile(string source, string destination, bool overwrite)
        {
            // The flag is reset at the start of each copy, so a Cancel made before this line has
            // no effect on this copy.
            canceled = false;
            byte[] buffer = new byte[64 * 1024];
            // FileShare.ReadWrite lets the source be read even while another process has it open
            // for writing.
            using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream output = new FileStream(destination, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write))
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // The flag is checked once per 64 KB block, so a cancel takes effect at the
                    // next read.
                    if (canceled)
                        throw new OperationCanceledException();
                    output.Write(buffer, 0, read);
                }
            }
            // This runs after both streams are closed, so the final flush on close cannot
            // overwrite the copied timestamp.
            File.SetLastWriteTime(destination, File.GetLastWriteTime(source));
        }

        public void Cancel()
        {
            canceled = true;
        }
    }

    /// <summary>
    /// The named data streams of a file. The file systems here hold none, so a file lists no
    /// streams and a stream added is kept beside the file as "file:name".
    /// </summary>
    public class FileStreams
    {
        private readonly string path;
        private readonly List<StreamInfo> streams = new List<StreamInfo>();

        public FileStreams(string path)
        {
            this.path = path;
        }

        public int Count
        {
            get { return streams.Count; }
        }

        public StreamInfo this[string name]
        {
            get { return streams.Find(s => s.Name == name); }
        }

        public void Add(string name)
        {
            // A name already present is ignored. Names are compared case-sensitively.
            if (this[name] == null)
                streams.Add(new StreamInfo(path, name));
        }

        /// <summary>
        /// Public MoveNext and Current are all that foreach needs. The enumerator walks the live
        /// list.
        /// </summary>
        public StreamEnumerator GetEnumerator()
        {
            return new StreamEnumerator(streams);
        }

        public class StreamEnumerator
        {
            private readonly List<StreamInfo> streams;
            private int index = -1;

            internal StreamEnumerator(List<StreamInfo> streams)
            {
                this.streams = streams;
            }

            public StreamInfo Current
            {
                get { return streams[index]; }
            }

            public bool MoveNext()
            {
                return ++index < streams.Count;
            }
        }
    }

    public class StreamInfo
    {
        private readonly string path;

        internal StreamInfo(string path, string name)
        {
            this.path = path;
            Name = name;
        }

        public string Name { get; private set; }

        public FileStream Open(FileMode mode)
        {
            // Opens the stream as "path:name" beside the file.
            return new FileStream(path + ":" + Name, mode);
        }
    }
}
