using System;
using System.IO;

namespace VxUpdate
{
    //Responsibilities of TextFileParser:
    //*Read the file itself and keep information as regards the version number and valid date itself.
    //*It should provide methods to find out if a particular version (or later) is available in the
    //  available_updates.txt
    //*Parse a particular line of the available_updates.txt and return the corresponding version number and
    //  valid date.

    //Anyone generic that would extend from this abstract class must provide the ParseLine function.
    public abstract class TextFileParser<T>
    {
        /// <summary>
        /// Opened by LoadFile and kept open. It is closed when LoadFile replaces it, or by the
        /// finalizer.
        /// </summary>
        protected StreamReader reader;

        public TextFileParser()
        {
        }

        /// <summary>
        /// The empty catch also covers a reader that was never opened.
        /// </summary>
        ~TextFileParser()
        {
            try { reader.Close(); }
            catch { }
        }

        /// <summary>
        /// A second call closes the previous reader before opening the new path. Open failures are
        /// logged and reported as Failure.
        /// </summary>
        public VxUpdateErrors LoadFile(string path)
        {
            try
            {
                if (reader == null)
                    reader = new StreamReader(File.OpenRead(path));
                else
                {
                    reader.Close();
                    reader = new StreamReader(File.OpenRead(path));
                }
            }
            catch (Exception e)
            {
                string LogMessage = String.Format("TextFile parser, LoadFile: Exception msg: {0}", e.Message);
                Logger.Instance.LogError(LogMessage);
                return VxUpdateErrors.Failure;
            }

            return VxUpdateErrors.Success;
        }

        /// <summary>
        /// Reads from the current position to the end, so a second call without LoadFile parses
        /// nothing more. ParseLine results are ignored; a failing line does not stop the loop.
        /// </summary>
        public VxUpdateErrors ParseFile()
        {
            if (reader != null)
            {
                while (!reader.EndOfStream)
                    ParseLine(reader.ReadLine());
            }
            else
            {
                Logger.Instance.LogError("TextFile parser, ParseFile: reader null, not initialized correctly.");
                return VxUpdateErrors.Failure;
            }
            return VxUpdateErrors.Success;
        }

        protected abstract VxUpdateErrors ParseLine(string line);

        public abstract VxUpdateErrors WriteFile(string path);

        public abstract VxUpdateErrors WriteFile(string path, T file);
    }
}
