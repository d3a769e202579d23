/*
 * Static core behind ExHandler: it turns an exception into text at a chosen detail level, shows
 * text in an exclamation message box, appends full details to a log file, or rethrows according to
 * an enuExHandling value. Every ShowException overload ends in the owner-taking variant, which is
 * the only one that calls MessageBox. Showing and writing switch to the default cursor while they
 * run and restore the previous cursor afterwards.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ZallaFen
{
    public static class ExHandlerFunctions
    {
        /// <summary>
        /// Exception overloads without a level use the plain message only.
        /// </summary>
        public static DialogResult ShowException(Exception ex, string title)
        {
            return ShowException(ExMessage(ex, false), title);
        }

        public static DialogResult ShowException(IWin32Window owner, Exception ex, string title)
        {
            return ShowException(owner, ExMessage(ex, false), title);
        }

        public static DialogResult ShowException(Exception ex, string title, ExHandler.enuMessageLevel level)
        {
            return ShowException(ExMessage(ex, level), title);
        }

        public static DialogResult ShowException(IWin32Window owner, Exception ex, string title, ExHandler.enuMessageLevel level)
        {
            return ShowException(owner, ExMessage(ex, level), title);
        }

        public static DialogResult ShowException(string msg, string title)
        {
            return ShowException(msg, title, MessageBoxButtons.OK);
        }

        public static DialogResult ShowException(IWin32Window owner, string msg, string title)
        {
            return ShowException(owner, msg, title, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Appends the FullLevel text and a dashed separator line to the file, using
        /// Encoding.Default. An empty name writes nothing. Any failure is swallowed, and the given
        /// name is returned either way.
        /// </summary>
        public static string WriteException(Exception ex, string fileName)
        {
            string sFileName = fileName;
            Cursor previousCursor = Cursor.Current;
            try
            {
                // Replaces a wait cursor while the file is written; the finally block restores it
                // even when writing fails.
                Cursor.Current = Cursors.Default;
                if (!string.IsNullOrEmpty(sFileName))
                {
                    using System.IO.StreamWriter logWriter = new System.IO.StreamWriter(sFileName, append: true, Encoding.Default);
                    logWriter.AutoFlush = true;
                    logWriter.Write(ExMessage(ex, mbAdvancedMessages: true));
                    logWriter.WriteLine("-------------------------------------");
                }
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
            return sFileName;
        }

        /// <summary>
        /// With no file name nothing is written and "" is returned.
        /// </summary>
        public static string WriteException(Exception ex)
        {
            return WriteException(ex, "");
        }

        public static DialogResult ShowException(string msg, string title, MessageBoxButtons btn)
        {
            return ShowException(null, msg, title, btn);
        }

        /// <summary>
        /// A null owner uses the MessageBox overload without an owner. Any exception from showing
        /// the box is swallowed and reported as DialogResult.None, which callers can tell apart
        /// from OK, Yes or No.
        /// </summary>
        public static DialogResult ShowException(IWin32Window owner, string msg, string title, MessageBoxButtons btn)
        {
            Cursor previousCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.Default;
                if (owner == null)
                {
                    return MessageBox.Show(msg, title, btn, MessageBoxIcon.Exclamation);
                }
                return MessageBox.Show(owner, msg, title, btn, MessageBoxIcon.Exclamation);
            }
            catch
            {
                return DialogResult.None;
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        public static void HandleException(Exception ex, string title, ExHandler.enuExHandling onEx)
        {
            HandleException(ex, title, ExHandler.enuMessageLevel.BaseLevel, onEx);
        }

        /// <summary>
        /// A null exception is ignored. ExThrow raises a new exception carrying only the formatted
        /// text at the given level, ExShow opens a message box, and the other values do nothing.
        /// </summary>
        public static void HandleException(Exception ex, string title, ExHandler.enuMessageLevel level, ExHandler.enuExHandling onEx)
        {
            if (ex != null)
            {
                switch (onEx)
                {
                    case ExHandler.enuExHandling.ExThrow:
                        throw new Exception(ExMessage(ex, level));
                    case ExHandler.enuExHandling.ExShow:
                        ShowException(ex, title, level);
                        break;
                }
                ex = null;
            }
        }

        /// <summary>
        /// ex must not be null, because its message seeds the builder before the try block. Each
        /// level adds lines after the message, and the result always ends with a line break.
        /// </summary>
        public static string ExMessage(Exception ex, ExHandler.enuMessageLevel level)
        {
            StringBuilder sb = new StringBuilder(ex.Message);
            try
            {
                switch (level)
                {
                    case ExHandler.enuMessageLevel.MediumLevel:
                        sb.Append(Environment.NewLine);
                        sb.Append("Quellobjekt: " + ex.Source);
                        break;
                    case ExHandler.enuMessageLevel.FullLevel:
                        {
                            sb.Append(Environment.NewLine);
                            sb.Append(Environment.NewLine);
                            sb.Append("Quellobjekt: " + ex.Source);
                            sb.Append(Environment.NewLine);
                            // TargetSite is null for an exception that was created but never
                            // thrown, so reading its Name fails; the catch then falls back to the
                            // plain message.
                            sb.Append("Methode: " + ex.TargetSite.Name);
                            sb.Append(Environment.NewLine);
                            sb.Append("Typ: " + ex.GetType().Name);
                            sb.Append(Environment.NewLine);
                            sb.Append("StackTrace: " + ex.StackTrace);
                            sb.Append(Environment.NewLine);
                            sb.Append("HelpLink: " + ex.HelpLink);
                            Exception baseEx = ex.GetBaseException();
                            if (baseEx != null)
                            {
                                sb.Append(Environment.NewLine);
                                sb.Append("Basisausnahme: " + baseEx.Message);
                            }
                            break;
                        }
                }
            }
            catch
            {
                sb = new StringBuilder(ex.Message);
            }
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// true maps to FullLevel and false to BaseLevel; MediumLevel can be reached only through
        /// the level overload.
        /// </summary>
        public static string ExMessage(Exception ex, bool mbAdvancedMessages)
        {
            if (mbAdvancedMessages)
            {
                return ExMessage(ex, ExHandler.enuMessageLevel.FullLevel);
            }
            return ExMessage(ex, ExHandler.enuMessageLevel.BaseLevel);
        }
    }
}
