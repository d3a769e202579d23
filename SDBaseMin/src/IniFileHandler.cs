/*
 * Keeps a list of name/value settings in memory and persists it to a text file through
 * AnsiFileHandler, using the configured code page. Read skips the first line as a header and
 * parses every other non-empty, non-comment line into an IniItem. GetValue and SetValue then find
 * items by case-insensitive name, and Write rewrites the whole file at the path Read used, header
 * first. Read has to run before the other calls, since it creates the list and sets the path.
 * Errors pass through HandleException, which either swallows them or rethrows them wrapped.
 */
using System;
using System.Collections;


namespace ZallaFen
{

	public class IniFileHandler
	{

		ArrayList marrIniValues;
		string msIniFilePath;
		/// <summary>
		/// SetValue sets this flag, and it is cleared only after Write has written every item; Read
		/// leaves it as it is.
		/// </summary>
		bool mbIsModified = false;

		AnsiFileHandler.enuCodepages mCodePage = AnsiFileHandler.enuCodepages.utf8;
		string msFileType = "INI";

		public IniFileHandler()
		{
		}

		public ArrayList IniItemList
		{
			get { return marrIniValues; }
		}

		public AnsiFileHandler.enuCodepages CodePage
		{
			get { return mCodePage; }
			set { mCodePage = value; }
		}

		public string FilePath
		{
			get { return msIniFilePath; }
		}

		public string FileType
		{
			get { return msFileType; }
			set { msFileType = value; }
		}

		public object GetValue(string Fieldname, object DefaultValue)
		{
			return GetValue(Fieldname, DefaultValue, enuExHandling.ExIgnore);
		}

		public object GetValue(string Fieldname, object DefaultValue, enuExHandling iOnEx)
		{
			object objValue = DefaultValue;

			try
			{
				int iItemIdx = GetItemIndex(Fieldname);

				if (iItemIdx == -1)
				{
					// Throwing here routes a missing item through HandleException, so with
					// ExIgnore the caller simply gets DefaultValue back.
					throw new ItemNotFoundException("Item " + Fieldname + " not found !");
				}
				else
				{
					IniItem ini = new IniItem();
					ini = marrIniValues[iItemIdx] as IniItem;
					objValue = ini.Value;
				}
			}
			catch (Exception ex)
			{
				HandleException(ex, iOnEx);
			}

			return objValue;
		}

		public bool IsModified
		{
			get { return mbIsModified; }
			set { mbIsModified = value; }
		}

		public void SetValue(string Fieldname, object Value)
		{

			try
			{
				int iItemIdx = GetItemIndex(Fieldname);

				if (iItemIdx == -1)
				{
					IniItem objIniItem = new IniItem();
					objIniItem.Fieldname = Fieldname;
					objIniItem.Value = Value;
					// New names are appended, so Write emits them after the items that were
					// loaded.
					marrIniValues.Add(objIniItem);
				}
				else
				{
					IniItem ini = new IniItem();
					ini = marrIniValues[iItemIdx] as IniItem;
					ini.Value = Value;
				}

				mbIsModified = true;
			}
			catch (Exception ex)
			{
				// Unlike GetValue, failures here are always rethrown.
				HandleException(ex, enuExHandling.ExThrow);
			}
		}



		private int GetItemIndex(string Fieldname)
		{
			IniItem ini = new IniItem();
			for (int i = 0; i < marrIniValues.Count; i++)
			{
				ini = marrIniValues[i] as IniItem;
				// Names compare case-insensitively and the first match wins, so looking up Port
				// finds an item stored as PORT.
				if (ini.Fieldname.ToLower() == Fieldname.ToLower())
				{
					return i;
				}
			}

			return -1;
		}


		public void Read(string Path, enuExHandling iOnEx)
		{
			AnsiFileHandler.Reader objFile = null;

			try
			{

				msIniFilePath = Path;

				marrIniValues = new ArrayList();

				objFile = new AnsiFileHandler.Reader(Path);
				objFile.Codepage = mCodePage;

				string sRec;
				ParamString ps;
				IniItem iniItem;
				
				// A null result from an empty file becomes one empty line, which the header skip
				// then drops.
				string[] lines = (objFile.ReadAllText() ?? "").Split('\n');
				for(int i = 0; i < lines.Length; i++)
				{
					// first line is the header
					if (i > 0)
					{
						// Trim also removes the CR left before each '\n' by CR LF line ends.
						sRec = lines[i].Trim();
						if ((sRec.Length>0)&&(!sRec.StartsWith(";")))
						{
							ps = new ParamString(sRec);
							iniItem = new IniItem();

							iniItem.Fieldname = ps.GetValue("ParamId").ToString();
							iniItem.Value = ps.GetValue("Val");
							marrIniValues.Add(iniItem);
						}
					}
				}
			}
			catch (Exception ex)
			{
				HandleException(ex, iOnEx);
			}
			finally
			{
				if (objFile != null) objFile.Dispose();
			}

		}
		public void Write(enuExHandling iOnEx)
		{
			AnsiFileHandler.Writer objFile = null;

			try
			{
				objFile = new AnsiFileHandler.Writer(msIniFilePath);
				objFile.Codepage = mCodePage;

				// Read skips this first line, so it is never parsed as an item.
				objFile.WriteLine("FileType=" + msFileType + "| FileVersion=4.00");

				string sRecord;
				foreach (IniItem iniItem in marrIniValues)
				{
					// A null value concatenates as empty text, so Fieldname Port with Value 80
					// writes ParamId=Port|Val=80, and a null value writes ParamId=Port|Val=.
					sRecord = "ParamId=" + iniItem.Fieldname + "|Val="+ (iniItem.Value == null ? null : iniItem.Value.ToString());
					objFile.WriteLine(sRecord);
				}

				mbIsModified = false;

			}
			catch (Exception ex)
			{
				HandleException(ex, iOnEx);
			}
			finally
			{
				if (objFile != null) objFile.Dispose();
			}
		}

		public enum enuExHandling
		{
			ExIgnore = 0, ExThrow = 2
		}

		private static void HandleException(Exception ex, enuExHandling iOnEx)
		{
			if (ex != null)
			{
				if (iOnEx == enuExHandling.ExThrow)
				{
					// The new exception keeps the original message and carries the original
					// exception as InnerException.
					throw new Exception(ex.Message, ex);
				}
				else
				{
					ex = null;
				}
			}
		}

		public class IniItem
		{
			private string msFieldname;
			private int miTypeCode;
			/// <summary>
			/// Value starts as an empty string, not null.
			/// </summary>
			private object mobjValue = "";
			private string msComment = "";


			public IniItem()
			{
			}

			public string Fieldname
			{
				get { return msFieldname; }
				set { msFieldname = value; }
			}

			public int TypeCode
			{
				get { return miTypeCode; }
				set { miTypeCode = value; }
			}

			public object Value
			{
				get { return mobjValue; }
				set { mobjValue = value; }
			}

			public string Comment
			{
				get { return msComment; }
				set { msComment = value; }
			}
		}
	}
}
