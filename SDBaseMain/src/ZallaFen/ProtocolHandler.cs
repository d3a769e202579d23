/*
 * Writes a text log: the constructor opens the file and writes a header, WriteLine adds lines, and
 * Dispose closes the file. If opening fails under ExIgnore, the writer stays null and each later
 * WriteLine returns false.
 */
using System.IO;

namespace ZallaFen
{
    public class ProtocolHandler
    {
        public enum enuExHandling
        {
            ExIgnore = 0,
            ExThrow = 2
        }

        private StreamWriter mWriter;

        public bool FileIsOpen => mWriter != null;

        public ProtocolHandler(string description, string path, bool append, enuExHandling onEx)
        {
            try
            {
                mWriter = new StreamWriter(path, append);
                // Writes the description followed by an empty line, because the appended NewLine
                // comes before WriteLine's own line break.
                mWriter.WriteLine(description + mWriter.NewLine);
            }
            catch (System.Exception ex)
            {
                HandleException(ex, onEx);
            }
        }

        /// <summary>
        /// Closing flushes lines still held in the writer's buffer; afterwards FileIsOpen is false.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (mWriter != null)
                {
                    mWriter.Close();
                }
                mWriter = null;
            }
            catch
            {
            }
            System.GC.SuppressFinalize(this);
        }

        public bool WriteLine(string text)
        {
            return WriteLine(text, enuExHandling.ExIgnore);
        }

        public bool WriteLine(string text, enuExHandling onEx)
        {
            try
            {
                if (!FileIsOpen)
                {
                    throw new System.Exception("No file is open !");
                }
                mWriter.WriteLine(text);
                return true;
            }
            catch (System.Exception ex)
            {
                HandleException(ex, onEx);
            }
            return false;
        }

        /// <summary>
        /// ExThrow rethrows with the original exception as the inner exception; ExIgnore does
        /// nothing.
        /// </summary>
        private static void HandleException(System.Exception ex, enuExHandling onEx)
        {
            if (ex != null && onEx == enuExHandling.ExThrow)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }
    }
}
