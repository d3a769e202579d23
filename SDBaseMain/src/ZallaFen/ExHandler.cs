/*
 * Gives forms one object for reporting errors and asking standard questions. Each instance keeps a
 * dialog title, a detail level and a log file name, and passes exceptions with those settings to
 * the static ExHandlerFunctions methods, which build the text and then show it or log it. Numbered
 * messages from enuMsgNoPs are turned into language keys by ExMessagePs, looked up through the
 * GlobalSettingsAdv language handler and filled with up to two parameters. ThrowException, DlgInfo
 * and DlgQuestion all take their text from there. Dialogs without a title use a fixed default.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace ZallaFen
{
    public class ExHandler
    {
        public const string cSqlCeException = "SqlCeException";

        public const string cSqlException = "SqlException";

        /// <summary>
        /// Sets how much detail ExHandlerFunctions.ExMessage adds. BaseLevel gives only the
        /// message, MediumLevel adds the source, and FullLevel adds method, type, stack trace, help
        /// link and base exception.
        /// </summary>
        public enum enuMessageLevel
        {
            BaseLevel,
            MediumLevel,
            FullLevel
        }

        /// <summary>
        /// Chooses what HandleException does: ExThrow raises a new exception with the text and
        /// ExShow opens a message box. The other values do nothing in the shown switches.
        /// </summary>
        public enum enuExHandling
        {
            ExIgnore = 0,
            ExThrow = 2,
            ExShow = 4,
            ExInternal = 1024
        }

        /// <summary>
        /// The value range sets the message kind. Values below 1000 are errors and map to "E###".
        /// Values from 1000 to 1999 are questions and map to "Q###" after subtracting 1000. Values
        /// from 2000 upward are infos and map to "I###" after subtracting 2000.
        /// </summary>
        public enum enuMsgNoPs : uint
        {
            ErrRequired = 1u,
            ErrItemNotFound = 5u,
            ErrItemAlreadyExists = 6u,
            ErrNoItemSelected = 7u,
            ErrNoFieldsAssigned = 8u,
            ErrInvalidValue = 9u,
            ErrValueNotNumeric = 10u,
            ErrValueTooLong = 11u,
            ErrValueNotInRange = 12u,
            ErrInvalidDate = 13u,
            ErrOnlyDateOrEmptyAllowed = 14u,
            ErrInvalidTime = 15u,
            ErrCirculationLoop = 20u,
            ErrCalculation = 21u,
            ErrStructure = 22u,
            ErrStructureArticleHasSubItems = 23u,
            ErrCantDeleteLine = 24u,
            ErrRecordDoesNotExist = 101u,
            ErrRecordAlreadyExists = 102u,
            ErrNoRecordFound = 103u,
            ErrEOF = 104u,
            ErrChangingValueOfPrimaryKey = 105u,
            ErrFirstDeleteRelations = 106u,
            ErrRecordObstructed = 108u,
            ErrRecordCanNotBeDeleted = 109u,
            ErrCantUpdateRecord = 110u,
            ErrFirstPrintRecord = 120u,
            ErrFileNotFound = 200u,
            ErrWrongFileFormat = 201u,
            ErrFileAlreadyExists = 203u,
            ErrFileCorrupt = 204u,
            ErrNoRights = 990u,
            ErrLogin = 991u,
            ErrNoMoreUsers = 992u,
            ErrTrialOver = 993u,
            ErrLicenseChanged = 994u,
            ErrLicenseInvalid = 995u,
            QstSaveChanges = 1001u,
            QstCancelProcess = 1002u,
            QstStartProcess = 1003u,
            QstFirstSaveChanges = 1004u,
            QstDeleteLine = 1020u,
            QstDeleteAllLines = 1021u,
            QstAddToBasket = 1050u,
            QstDeleteBasket = 1052u,
            QstSaveBasket = 1054u,
            QstDeleteRecord = 1100u,
            QstDeleteRecords = 1101u,
            QstCopyRecord = 1102u,
            QstDeleteRelation = 1104u,
            QstReconnectDatabase = 1110u,
            QstDeleteFile = 1200u,
            QstRenameFile = 1201u,
            QstOverwriteFile = 1202u,
            QstUnsupportedFile = 1203u,
            QstPrintoutOk = 1300u,
            QstExitProgram = 1350u,
            QstUpdateDatabase = 1400u,
            InfoRestartProgram = 2001u,
            InfoUnlockKeyNecessary = 2002u,
            InfoSuccess = 2010u,
            InfoTooMuchResults = 2011u,
            InfoNoNewMessages = 2020u,
            InfoDaysLeft = 2030u,
            InfoSuccessRecordsAffected = 2040u,
            InfoFirstOpenDatabase = 2100u,
            InfoFileCreated = 2200u
        }

        /// <summary>
        /// Detail level used by HandleException and by the Exception overloads of ShowException; it
        /// defaults to BaseLevel.
        /// </summary>
        private enuMessageLevel meLevel;

        private ResourceManager mResourceManager;

        private string msDialogTitle = "";

        private string msBaseName = "";

        private string msFileName = "";

        private IntPtr mOwnerHandle = IntPtr.Zero;

        public string DialogTitle
        {
            get
            {
                return msDialogTitle;
            }
            set
            {
                msDialogTitle = value;
            }
        }

        public string FileName
        {
            get
            {
                return msFileName;
            }
            set
            {
                msFileName = value;
            }
        }

        public IntPtr Owner
        {
            get
            {
                return mOwnerHandle;
            }
            set
            {
                mOwnerHandle = value;
            }
        }

        public enuMessageLevel ErrorMessagesLevel
        {
            get
            {
                return meLevel;
            }
            set
            {
                meLevel = value;
            }
        }

        /// <summary>
        /// When nothing has been set, returns the simple name of the assembly that contains this
        /// class, which is the text before the first comma of its full name.
        /// </summary>
        public string BaseName
        {
            get
            {
                if (string.IsNullOrEmpty(msBaseName))
                {
                    string sFullName = Assembly.GetExecutingAssembly().FullName;
                    return sFullName.Substring(0, sFullName.IndexOf(","));
                }
                return msBaseName;
            }
            set
            {
                msBaseName = value;
            }
        }

        public ExHandler()
        {
        }

        public ExHandler(IntPtr owner)
        {
            mOwnerHandle = owner;
        }

        public ExHandler(string sDialogTitle)
        {
            DialogTitle = sDialogTitle;
        }

        /// <summary>
        /// Uses the dialog title when one is set, otherwise the default, together with this
        /// instance's detail level.
        /// </summary>
        public void HandleException(Exception ex, enuExHandling onEx)
        {
            string title = "SD-Win";
            if (!string.IsNullOrEmpty(DialogTitle))
            {
                title = DialogTitle;
            }
            ExHandlerFunctions.HandleException(ex, title, meLevel, onEx);
        }

        /// <summary>
        /// Takes ready-made text. Only ExThrow and ExShow act; any other value returns silently.
        /// </summary>
        public void HandleException(string msg, enuExHandling onEx)
        {
            switch (onEx)
            {
                 case enuExHandling.ExThrow:
                    throw new Exception(msg);
                case enuExHandling.ExShow:
                    ShowException(msg);
                    break;
            }
       }

        /// <summary>
        /// ExHandlerFunctions.WriteException appends only when FileName holds a name, and it hands
        /// back the name it was given.
        /// </summary>
        public void WriteException(Exception ex)
        {
            string sFilename = ExHandlerFunctions.WriteException(ex, FileName);
            if (string.IsNullOrEmpty(FileName))
            {
                FileName = sFilename;
            }
        }

        public void ThrowException(enuMsgNoPs iErrNoPs)
        {
            ThrowException(iErrNoPs, "", "");
        }

        public void ThrowException(enuMsgNoPs iErrNoPs, object vParam1)
        {
            ThrowException(iErrNoPs, vParam1, "");
        }

        /// <summary>
        /// The thrown exception carries the localized, parameter-filled text from ExMessagePs.
        /// </summary>
        public void ThrowException(enuMsgNoPs iErrNoPs, object vParam1, object vParam2)
        {
            throw new Exception(ExMessagePs(iErrNoPs, vParam1, vParam2));
        }

        public DialogResult ShowException(Exception ex)
        {
            return ShowException(ExMessage(ex));
        }

        /// <summary>
        /// Passes the owner window through so the box opens over that window; the overloads without
        /// an owner show an unowned box.
        /// </summary>
        public DialogResult ShowException(IWin32Window owner, Exception ex)
        {
            return ShowException(owner, ExMessage(ex), MessageBoxButtons.OK);
        }

        /// <summary>
        /// The flag picks FullLevel when true and BaseLevel when false, overriding
        /// ErrorMessagesLevel for this one call.
        /// </summary>
        public DialogResult ShowException(Exception ex, bool mbAdvancedMessages)
        {
            return ShowException(ExHandlerFunctions.ExMessage(ex, mbAdvancedMessages));
        }

        public DialogResult ShowException(Exception ex, MessageBoxButtons btn)
        {
            return ShowException(ExMessage(ex), btn);
        }

        public DialogResult ShowException(string msg)
        {
            return ShowException(msg, MessageBoxButtons.OK);
        }

        public DialogResult ShowException(string msg, MessageBoxButtons btn)
        {
            string title = "SD-Win";
            if (!string.IsNullOrEmpty(DialogTitle))
            {
                title = DialogTitle;
            }
            return ExHandlerFunctions.ShowException(msg, title, btn);
        }

        public DialogResult ShowException(IWin32Window owner, string msg, MessageBoxButtons btn)
        {
            string title = "SD-Win";
            if (!string.IsNullOrEmpty(DialogTitle))
            {
                title = DialogTitle;
            }
            return ExHandlerFunctions.ShowException(owner, msg, title, btn);
        }

        /// <summary>
        /// Builds the key from the enum number: QstDeleteRecord 1100 becomes "Q100" and the key
        /// "Message_Q100", InfoSuccess 2010 becomes "I010", and ErrRequired 1 becomes "E001". "$1"
        /// and "$2" are replaced by the parameters and "***" by a line break. An empty lookup gives
        /// a fixed fallback sentence. Any exception while building the text returns that
        /// exception's message instead of throwing.
        /// </summary>
        public string ExMessagePs(enuMsgNoPs iMsgNoPs, object vParam1, object vParam2)
        {
            try
            {
                string sNo;
                string sMsg = null;
                uint iMsgNo = Convert.ToUInt16(iMsgNoPs);
                if (iMsgNo >= 2000)
                {
                    sNo = string.Format("I{0:000}", iMsgNo - 2000);
                }
                else if (iMsgNo >= 1000)
                {
                    sNo = string.Format("Q{0:000}", iMsgNo - 1000);
                }
                else
                {
                    sNo = string.Format("E{0:000}", iMsgNo);
                }
                // Code E888 takes its text from vParam1 itself rather than from the language
                // table; the placeholders and "***" are still applied.
                if (string.Compare(sNo, "E888") == 0)
                {
                    sMsg = vParam1.ToString();
                }
                else
                {
                    sMsg = GlobalSettingsAdv.Instance.LanguageHandler.GetLanguageString("Message_" + sNo);
                }
                if (string.IsNullOrEmpty(sMsg))
                {
                    return "No error description available !";
                }
                sMsg = sMsg.Replace("$1", DataHandlerBase.CString(vParam1));
                sMsg = sMsg.Replace("$2", DataHandlerBase.CString(vParam2));
                sMsg = sMsg.Replace("***", "\n");
                return sMsg;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private string ExMessage(Exception ex)
        {
            return ExHandlerFunctions.ExMessage(ex, meLevel);
        }

        public void DlgInfo(enuMsgNoPs iInfoNoPs, object vParam1, object vParam2)
        {
            // Info dialogs fall back to "ZallaFen", while questions and errors fall back to
            // "SD-Win".
            string sTitle = "ZallaFen";
            if (DialogTitle != "")
            {
                sTitle = DialogTitle;
            }
            // Shown with an information icon and only an OK button, so nothing is returned to the
            // caller.
            MessageBox.Show(ExMessagePs(iInfoNoPs, vParam1, vParam2), sTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Passes the record id as $1 of the question text; only Yes and No are offered.
        /// </summary>
        public DialogResult DlgDeleteRecord(string id)
        {
            return DlgQuestion(enuMsgNoPs.QstDeleteRecord, id, "", bCancelButton: false);
        }

        public DialogResult DlgFirstSaveChanges()
        {
            return DlgQuestion(enuMsgNoPs.QstFirstSaveChanges, "", "", bCancelButton: false);
        }

        /// <summary>
        /// The only shown helper that adds Cancel, so callers can abort the action that triggered
        /// the prompt.
        /// </summary>
        public DialogResult DlgSaveChanges()
        {
            return DlgQuestion(enuMsgNoPs.QstSaveChanges, "", "", bCancelButton: true);
        }

        public DialogResult DlgStartProcess()
        {
            return DlgQuestion(enuMsgNoPs.QstStartProcess, "", "", bCancelButton: false);
        }

        /// <summary>
        /// Asks only when the file already exists. A missing file, or a failure while checking for
        /// it, returns Yes so the caller goes ahead.
        /// </summary>
        public DialogResult DlgOverwriteFile(string path)
        {
            DialogResult rc = DialogResult.Yes;
            try
            {
                if (System.IO.File.Exists(path))
                {
                    rc = DlgQuestion(enuMsgNoPs.QstOverwriteFile, path, "", bCancelButton: false);
                }
            }
            catch
            {
            }
            return rc;
        }

        /// <summary>
        /// bCancelButton switches between Yes/No and Yes/No/Cancel buttons, and the returned
        /// DialogResult is the user's choice.
        /// </summary>
        public DialogResult DlgQuestion(enuMsgNoPs iQstNoPs, object vParam1, object vParam2, bool bCancelButton)
        {
            MessageBoxButtons btn;
            string sTitle = "SD-Win";
            btn = ((!bCancelButton) ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel);
            if (DialogTitle != "")
            {
                sTitle = DialogTitle;
            }
            return MessageBox.Show(ExMessagePs(iQstNoPs, vParam1, vParam2), sTitle, btn, MessageBoxIcon.Question);
        }
    }
}
