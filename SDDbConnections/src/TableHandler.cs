/*
 * Holds one table row as an array of field records built from a DataTable's column schema, tracks
 * whether the row is present, its add/update edit mode and per-field change flags, and turns the
 * row into pipe-delimited parameter strings or SQL INSERT, UPDATE, DELETE and WHERE text. The
 * field array is filled only by InitializeFieldArray, so it has to run before the members that
 * loop over the fields. Add, Duplicate or Edit then set the edit mode that SqlCommand reads to
 * choose between SqlInsert and SqlUpdate. In update mode FieldValSet routes primary-key values
 * into NewKeyVal, so the WHERE clause still matches the stored key while SET writes the new one.
 * Identifier quoting follows mDatabaseType, and static helpers check command text against a
 * keyword list and bracket LIKE characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;

namespace ZallaFen
{
  /// <summary>
  /// Abstract, and the field array is only built by the protected InitializeFieldArray, so a
  /// derived class has to call it; until then _arrFields is null and every member that loops over
  /// it throws NullReferenceException.
  /// </summary>
  public abstract class TableHandler
	{
		/// <summary>
		/// this provides the base class for the update/insert operations on a table
		/// it is also used to create a structured parameter. 
		/// </summary>		
		/// internal variables
		protected string _sTablename;
		/// <summary>
		/// One entry per DataTable column, in column order; every index used in this class is a
		/// position in this array, not a database ordinal.
		/// </summary>
		protected udtField[] _arrFields;
		/// <summary>
		/// Starts at EditModeNone (0), so SqlCommand returns an empty string until Add, Duplicate
		/// or Edit changes it.
		/// </summary>
		protected enuEditModes _iEditMode;
		/// <summary>
		/// While false, SqlUpdate leaves changed key fields out of the SET list; nothing in this
		/// class sets it to true.
		/// </summary>
		protected bool _bCanChangePrimaryKey = false;

        // This allows us to override auto-validation for SQL commands which can be
        // useful when we want to pass & and other symbols forward for filtering 
        public bool mbUseSqlValidation = false;

		/// <summary>
		/// Used by FieldIndex and FieldValGet to report a field name that is not in the array.
		/// </summary>
		protected ExHandler _clsExHandler = new ExHandler();
		/// <summary>
		/// True until Add or Duplicate marks a row as present; Edit and IsUpdateable both refuse to
		/// act while it is true.
		/// </summary>
		protected bool mbIsNothing = true;
		/// <summary>
		/// these items are the public Enumerations
		/// </summary>
		public enum enuEditModes
		{
			EditModeNone = 0,
			EditModeUpdate = 1,
			EditModeAdd = 2
		}

		public enum enuMoveDirections
		{
			MoveTo = 0,
			MoveFirst = 1,
			MovePrevious = 2,
			MoveNext = 3,
			MoveLast = 4,
			FindFirst = 5,
			FindNext = 6,
		}
		/// <summary>
		/// this defines the basic field array
		/// </summary>
		public struct udtField
		{
			public string Caption;
			public string Fieldname;
			/// <summary>
			/// Current value; for a key field in update mode it keeps the stored key, which
			/// SqlUpdate and SqlWhere use in the WHERE clause.
			/// </summary>
			public object Val;
			/// <summary>
			/// Copied into Val by Add; taken from the column default, except that a string default
			/// of "null" becomes "" and a missing numeric default becomes 0.
			/// </summary>
			public object DefaultVal;
			public DataTypes.enuSDTypeCodes TypeCode;
			public int MaxLength;
			public bool AllowNull;
			/// <summary>
			/// Set from the column's AutoIncrement flag, so such columns are left out of both
			/// INSERT and UPDATE statements.
			/// </summary>
			public bool ReadOnly;
			public bool PrimaryKey;
			/// <summary>
			/// Set by FieldValSet when the value really changes; SqlUpdate only writes fields that
			/// have it set.
			/// </summary>
			public bool ValChanged;
			public string TypeString;
			/// <summary>
			/// Starts empty; when filled, FieldValGetF uses it in place of the type-based
			/// formatting.
			/// </summary>
			public string FormatString;
			/// <summary>
			/// The replacement key value collected by FieldValSet in update mode; SqlUpdate writes
			/// it after SET while Val stays in the WHERE clause.
			/// </summary>
			public object NewKeyVal;
		}
		/// <summary>
		/// basic properties
		/// </summary>		
		public udtField[] FieldArray
		{
			// Returns the array itself, so writes made through it by a caller change this row's
			// fields directly.
			get { return _arrFields; }
		}
		/// <summary>
		/// gets the default param string
		/// </summary>
		public virtual ParamString DefaultParamString
		{
			// Joins Fieldname=DefaultVal pairs with "|"; a null default concatenates as empty
			// text, so fields Id (default 0) and Name (default null) give "Id=0|Name=".
			get { 
				StringBuilder sbParam = new StringBuilder("");
				for (int i = 0; i < _arrFields.Length; i++)
				{
					// Each entry contains "=", so the builder is non-empty after the first field
					// and this only skips the separator before the first pair.
					if (sbParam.Length != 0)
						sbParam.Append("|");
					sbParam.Append(_arrFields[i].Fieldname + "=" + _arrFields[i].DefaultVal);
				}
				return new ParamString(Convert.ToString(sbParam));
			}
		}

		public enuEditModes EditMode
		{
			get { return _iEditMode; }
			set { _iEditMode = value; }
		}

		public bool IsNothing
		{
			get { return mbIsNothing; }
			set { mbIsNothing = value; }
		}

		public bool IsModified
		{
			get
			{
				// True as soon as any single field has ValChanged set; the loop stops at the first
				// one found.
				bool bModified = false;

				for (int i = 0; i < _arrFields.Length; i++)
				{
					if (_arrFields[i].ValChanged)
					{
						bModified = true;
						break;
					}
				}
				return bModified;
			}
			// Writes the same flag to every field, so assigning false clears all change markers at
			// once.
			set
			{
				for (int i = 0; i < _arrFields.Length; i++)
				{
					_arrFields[i].ValChanged = value;
				}
			}
		}


		//  add update support functions
		public bool IsUpdateable
		{
			get
			{
				// Needs both a present row and an edit mode other than None.
				if (IsNothing || _iEditMode == enuEditModes.EditModeNone)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}
		/// <summary>
		/// gets and sets the parameter string
		/// </summary>
		/// <returns></returns>
		public virtual ParamString ParamString
		{
			// Builds Fieldname=value pairs joined by "|", formatting each value through
			// DataHandlerBase.FormatValue.
			get {
				StringBuilder sbParam = new StringBuilder("");
				for (int i = 0; i < _arrFields.Length; i++)
				{
					if (sbParam.Length != 0)
						sbParam.Append("|");

					if (_arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.TypeDecimal)
					{
						// Decimal fields whose lower-cased name contains price, quantity or weight
						// get the fixed pattern "#,####0.0000" with four decimal places; other
						// decimals, and every other type, use the type-based format.
						if (_arrFields[i].Fieldname.ToLower().Contains("price") || _arrFields[i].Fieldname.ToLower().Contains("quantity") || _arrFields[i].Fieldname.ToLower().Contains("weight"))
							sbParam.Append(_arrFields[i].Fieldname + "=" + DataHandlerBase.FormatValue(_arrFields[i].Val, "#,####0.0000"));
						else
							sbParam.Append(_arrFields[i].Fieldname + "=" + DataHandlerBase.FormatValue(_arrFields[i].Val, _arrFields[i].TypeCode));
					}
					else
					{
						sbParam.Append(_arrFields[i].Fieldname + "=" + DataHandlerBase.FormatValue(_arrFields[i].Val, _arrFields[i].TypeCode));
					}
				}
				return new ParamString(Convert.ToString(sbParam));
			}
			// Copies values in from a ParamString by name; names with no matching field are
			// skipped without error.
			set {
				//  this populates from a ParamString
				ParamString sp = value;
				foreach (string fieldname in sp.Fieldnames)
				{
					if (FieldExists(fieldname))
					{
						// Goes through FieldValSet, so change flags and the key-value routing of
						// update mode apply here as well.
						FieldValSet(fieldname, sp.GetValue(fieldname));
					}
				}
			}
		}
		
		
		/// <summary>
		/// this isn't the database index
		/// </summary>
		/// <returns></returns>
		protected int PrimaryKeyIndex
		{
			get
			{
				// Array position of the first key field, or -1 when no field is a key; with a
				// composite key only the first is reported.
				for (int i = 0; i < _arrFields.Length; i++)
				{
					if (_arrFields[i].PrimaryKey)
					{
						return i;
					}
				}
				return -1;
			}
		}

		protected string PrimaryKeyName
		{
			get
			{
                // Name of the first key field, or "" when the row has no key.
                for (int i = 0; i < _arrFields.Length; i++)
                {
                    if (_arrFields[i].PrimaryKey)
                    {
                        return (_arrFields[i].Fieldname);
                    }
                }
                return ("");
			}
		}

		protected string PrimaryKeyValue
		{
			get
			{
                string sVal = "";
                // Joins the Val of every key field with "-", so keys 7 and "A" give "7-A".
                for (int i = 0; i < _arrFields.Length ; i++)
                {
                    if (_arrFields[i].PrimaryKey)
                    {
                        // The dash is added only when the text so far is non-empty, so an empty
                        // first key followed by 5 gives "5".
                        if (!String.IsNullOrEmpty(sVal)) //We need to deal with more than one item in the table
                            sVal += "-";
                        sVal = sVal + DataHandlerBase.CString(_arrFields[i].Val);
                    }
                }
                return sVal;
			}
		}

		public string Tablename
		{
			get {return _sTablename;}
		}
		/// <summary>
		/// this sets the record to add mode
		/// so it can add new records
		/// </summary>
		public virtual void Add()
		{
			// Overwrites every Val with its default before entering add mode; ValChanged and
			// NewKeyVal keep their previous contents.
			for (int i = 0; i < _arrFields.Length; i++)
			{
				_arrFields[i].Val = _arrFields[i].DefaultVal;
			}
			_iEditMode = enuEditModes.EditModeAdd;			
			mbIsNothing = false;
		}
		/// <summary>
		/// this cancels the update
		/// </summary>
		public void CancelUpdate()
		{
			// Only resets the mode; field values and change flags stay as they were.
			_iEditMode = enuEditModes.EditModeNone;
		}
		/// <summary>
		/// this provides a means to add a table
		/// </summary>
		public virtual void Duplicate()
		{
			// With no current row this behaves exactly like Add; otherwise the current values are
			// kept and add mode makes SqlInsert write them as a new row, without the
			// auto-increment columns.
			if (IsNothing)
			{
				Add();
				return;
			}
			_iEditMode = enuEditModes.EditModeAdd;			
			mbIsNothing = false;
		}
		/// <summary>
		/// turns edit mode on
		/// </summary>
		public virtual void Edit()
		{
			// Ignored while IsNothing is true, so update mode needs a row that was loaded or added
			// first.
			if (!IsNothing) 
				_iEditMode = enuEditModes.EditModeUpdate;
		}
		/// <summary>
		/// determines if a field is a primary key
		/// </summary>
		/// <param name="fieldIndex"></param>
		/// <returns></returns>
		public virtual bool FieldIsPrimaryKey(int fieldIndex)
		{
			// An index of -1 or past the end throws IndexOutOfRangeException, so callers pass a
			// checked index, as FieldValSet does.
			return _arrFields[fieldIndex].PrimaryKey;
		}
		/// <summary>
		/// test a field name exists
		/// </summary>
		/// <param name="Fieldname"></param>
		/// <returns></returns>
		public virtual bool FieldExists(string Fieldname)
		{
			// Uses the non-reporting lookup, so a missing name simply gives false.
			return (FieldIndex(Fieldname) != -1);
		}
		/// <summary>
		/// this gets the field index from a field name
		/// </summary>
		/// <param name="Fieldname"></param>
		/// <returns></returns>
		public virtual int FieldIndex(string Fieldname)
		{
            // Passes false, so a missing name returns -1 without going through the exception
            // handler.
            return FieldIndex(Fieldname, false);
		}
		/// <summary>
		/// this gets the field index from a field name
		/// </summary>
		/// <param name="Fieldname"></param>
		/// <returns></returns>
		public virtual int FieldIndex(string fieldname, bool throwException)
		{
			// Linear scan that returns the first match in column order.
			for (int i = 0; i < _arrFields.Length; i++)
			{
				// The false argument makes the comparison case-sensitive, so "id" does not match a
				// field named "ID".
				if (String.Compare(_arrFields[i].Fieldname, fieldname, false) == 0)
				{
					return i;
				}
			}
            if (throwException)
            {
                // Reports the missing field through ExHandler; if control comes back, -1 is still
                // returned to the caller.
                _clsExHandler.ThrowException((ExHandler.enuMsgNoPs)888, "Field " + this.Tablename + "." + fieldname + " doesn't exist ! Please check the database.");
            }
			return -1;

		}
		/// <summary>
		/// returns the datype for the field name
		/// </summary>
		/// <param name="fieldname"></param>
		/// <returns></returns>
		public virtual DataTypes.enuSDTypeCodes FieldDataType(string fieldname)
		{
			// Uses the reporting lookup; if control returns with -1, the array access below throws
			// IndexOutOfRangeException.
			int iIndex = FieldIndex(fieldname, true);
			return _arrFields[iIndex].TypeCode;
		}

		/// <summary>
		/// Returns the .NET type short name stored by InitializeFieldArray, such as "String" or
		/// "DateTime".
		/// </summary>
		public virtual string FieldDataTypeString(string fieldname)
		{
			int iIndex = FieldIndex(fieldname, true);
			return _arrFields[iIndex].TypeString;
		}

		/// <summary>
		/// Returns the column's MaxLength as copied from the DataColumn.
		/// </summary>
		public virtual int FieldMaxLength(string fieldname)
		{
			int iIndex = FieldIndex(fieldname, true);
			return _arrFields[iIndex].MaxLength;
		}
		/// <summary>
		/// gets a value from the field string
		/// </summary>
		/// <param name="Fieldname"></param>
		/// <returns></returns>
		public virtual object FieldValGet(string Fieldname)
		{
				// A missing name is reported through ExHandler, and "" is returned if control
				// comes back.
				int iIndex = FieldIndex(Fieldname);
				if (iIndex == -1)
				{
					_clsExHandler.ThrowException((ExHandler.enuMsgNoPs)888, "Field " + this.Tablename + "." + Fieldname + " doesn't exist ! Please check the database.");
				    return ""; 
				}
				else
				{
					return _arrFields[iIndex].Val;
				}
		}

        /// <summary>
        /// Returns the value as formatted text rather than as an object.
        /// </summary>
        public virtual string FieldValGetF(string Fieldname)
        {
            // For a missing name this falls back to FieldValGet, which reports it; for a known
            // field a non-empty FormatString takes priority over the type-based format.
            int iIndex = FieldIndex(Fieldname);
            if (iIndex == -1)
            {
                return DataHandlerBase.CString(FieldValGet(Fieldname));
            }
            else
            {
                if (String.IsNullOrEmpty(_arrFields[iIndex].FormatString))
                    return DataHandlerBase.FormatValue(_arrFields[iIndex].Val, _arrFields[iIndex].TypeCode);
                else
                    return DataHandlerBase.FormatValue(_arrFields[iIndex].Val, _arrFields[iIndex].FormatString);
            }
        }

		/// <summary>
		/// this initializes the internal field arrary
		/// </summary>
		protected void InitializeFieldArray(DataTable dt)
		{
			//  create an array
			int iCols = dt.Columns.Count;

			// Replaces any earlier array, so all values and change flags are lost; Val, Caption
			// and NewKeyVal start as null in each new entry.
			this._arrFields = new udtField[iCols];
			int i = 0;
			foreach (DataColumn dcol in dt.Columns)
			{
				this._arrFields[i].Fieldname = dcol.ColumnName;
				this._arrFields[i].DefaultVal = dcol.DefaultValue;
				this._arrFields[i].AllowNull = dcol.AllowDBNull;
				// Auto-increment columns are treated as read-only, which keeps them out of INSERT
				// and UPDATE.
				this._arrFields[i].ReadOnly = dcol.AutoIncrement;
				// A column counts as a key when it appears in the table's PrimaryKey array; with a
				// composite key several fields are marked.
				this._arrFields[i].PrimaryKey = Array.IndexOf(dt.PrimaryKey, dcol) >= 0;
				this._arrFields[i].ValChanged = false;
				this._arrFields[i].MaxLength = dcol.MaxLength;
				this._arrFields[i].FormatString = "";
				this._arrFields[i].TypeString = dcol.DataType.Name;
				// Chooses the type code from the column type's short name, so both the DateTime
				// and MySqlDateTime cases compare text only.
				switch (dcol.DataType.Name)
				{
                    case "DateTime":
					    // Nullable date columns get the "or null" type code; non-nullable ones use
					    // the standard mapping.
					    if (dcol.AllowDBNull)
					    {
						    this._arrFields[i].TypeCode = DataTypes.enuSDTypeCodes.TypeDateTimeOrNull;
					    }
					    else
					    {
						    this._arrFields[i].TypeCode = DataHandlerBase.CSystem2SDType(dcol.DataType);
					    }
					    break;
                    case "MySqlDateTime":   
                        if (dcol.AllowDBNull)
					    {
						    this._arrFields[i].TypeCode = DataTypes.enuSDTypeCodes.TypeDateTimeOrNull;
					    }
					    else
					    {
						    this._arrFields[i].TypeCode = DataHandlerBase.CSystem2SDType(dcol.DataType);
					    }
					    break;
				    // A nullable string column whose default reads "null" in any case gets "" as
				    // its default, so Add fills an empty string instead of that text.
				    case "String":
					    _arrFields[i].TypeCode = DataHandlerBase.CSystem2SDType(dcol.DataType);
					    //this also fixes another problem for adding records when an "NULL" default value
					    //is passed back from the database
					    if (dcol.AllowDBNull && String.Compare(DataHandlerBase.CString(dcol.DefaultValue), @"null", true) == 0)
					    {
						    this._arrFields[i].DefaultVal = "";
					    }
					    break;
				    default:
					    this._arrFields[i].TypeCode = DataHandlerBase.CSystem2SDType(dcol.DataType);
                        // Numeric columns with no default (null or DBNull) get 0, so Add gives
                        // them a real value and SqlInsert, which skips null and DBNull values,
                        // includes them.
                        if (DataHandlerBase.IsNumericType(this._arrFields[i].TypeCode))
					    {
						    if (Convert.IsDBNull(dcol.DefaultValue) || dcol.DefaultValue == null)
						    {
							    this._arrFields[i].DefaultVal = 0;
						    }
					    }
					    break;
				}
				i++;
			}
		}
		/// <summary>
		/// this sets a field with a value
		/// </summary>
		/// <param name="Fieldname"></param>
		/// <param name="Val"></param>		
		public virtual bool FieldValSet(string Fieldname, object Val)
		{			
			// An unknown name gives index -1, which makes the int overload return false without
			// changing anything.
			return FieldValSet(FieldIndex(Fieldname), Val);
		}
		/// <summary>
		/// this sets a field with a value
		/// </summary>
		/// <param name="fieldIndex"></param>
		/// <param name="Val"></param>
		/// <returns></returns>
		public virtual bool FieldValSet(int fieldIndex, object Val)
		{
			// Returns true when the field exists and the value was accepted, even if it matched
			// the old one; false for an unknown index, a null value on a field that does not allow
			// nulls, or any exception, which is swallowed.
			bool bFound = false;
			try
			{
				if (Val != null && fieldIndex != -1)
				{
					// Old and new values are compared as CString text, so values whose text forms
					// match count as no change and leave ValChanged untouched.
					if (String.Compare(DataHandlerBase.CString(_arrFields[fieldIndex].Val), DataHandlerBase.CString(Val)) != 0)
					{
						// In update mode a key field keeps its stored Val for the WHERE clause and
						// the new value goes to NewKeyVal.
						if (EditMode == enuEditModes.EditModeUpdate && FieldIsPrimaryKey(fieldIndex))
						{
							_arrFields[fieldIndex].NewKeyVal = Val;
						}
						else
						{
							_arrFields[fieldIndex].Val = Val;
						}
						_arrFields[fieldIndex].ValChanged = true;
					}
					bFound = true;
				}
                else if (fieldIndex != -1 && Val == null && _arrFields[fieldIndex].AllowNull)
				{
                    // Null is stored only when the column allows it, and the field is marked
                    // changed even if it was already null.
                    _arrFields[fieldIndex].Val = Val;
					_arrFields[fieldIndex].ValChanged = true;
					bFound = true;
				}
			}
			catch
			{
				
			}
			return bFound;
		}


        /// <summary>
        /// Returns true when the text contains any keyword from sqlCheckList under that keyword's
        /// rule; the loop checks every keyword without stopping early, and the flag is never
        /// cleared once set.
        /// </summary>
        public static bool CheckForSqlInjection(string SqlCommandText)
        {
            bool bInjection = false;
            // Spaces at both ends give every keyword a neighbour, so the checks on the character
            // before and after stay inside the string; quotes are doubled and the text is
            // lower-cased before any test.
            string strComparison = " " + SqlCommandText.Replace("'","''").ToLowerInvariant() + " ";
            foreach (string badWord in sqlCheckList)
            {
                // First a case-insensitive substring test; the switch below then decides whether
                // that hit counts.
                if (strComparison.IndexOf(badWord, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    switch (badWord)
                    {
                        case "insert":
                            // This second search starts at an offset equal to the keyword's
                            // length, so only an occurrence at or after that offset is examined;
                            // when none is found, continue moves on to the next keyword.
                            var i1 = strComparison.IndexOf(badWord, badWord.Length);
                            if (i1<0)
                                continue;
                                var strBefore = strComparison.Substring(i1 - 1, 1);
                                var strAfter = strComparison.Substring(i1 + badWord.Length, 1);
                                // A match counts only when spaces surround it, so "select 1 where
                                // x=1 delete from t" is flagged but "deleted" is not.
                                if (strBefore == @" " && strAfter == @" ")
                                bInjection = true;
                            break;
                        case "update":
                            var i2 = strComparison.IndexOf(badWord, badWord.Length);
                            if (i2 < 0)
                                continue;
                                var strBefore2 = strComparison.Substring(i2 - 1, 1);
                                var strAfter2 = strComparison.Substring(i2 + badWord.Length, 1);
                                if (strBefore2 == @" " && strAfter2 == @" ")
                                bInjection = true;
                            break;
                        case "delete":
                            var i3 = strComparison.IndexOf(badWord, badWord.Length);
                            if (i3 < 0)
                                continue;
                            var strBefore3 = strComparison.Substring(i3 - 1, 1);
                            var strAfter3 = strComparison.Substring(i3 + badWord.Length, 1);
                            if (strBefore3 == @" " && strAfter3 == @" ")
                                bInjection = true;
                            break;
                        case "alter":
                            var i4 = strComparison.IndexOf(badWord, badWord.Length);
                            if (i4 < 0)
                                continue;
                            var strBefore4 = strComparison.Substring(i4 - 1, 1);
                            var strAfter4 = strComparison.Substring(i4 + badWord.Length, 1);
                            if (strBefore4 == @" " && strAfter4 == @" ")
                                bInjection = true;
                            break;
                        // Only the first "@@" is checked, and it counts when a space comes before
                        // it, so text starting with "@@" is flagged through the added leading
                        // space.
                        case "@@":
                            var i5 = strComparison.IndexOf(badWord, StringComparison.OrdinalIgnoreCase);
                            var strBefore5 = strComparison.Substring(i5 - 1, 1);
                            if (strBefore5 == @" ")
                                bInjection = true;
                            break;
                        // With a one-character keyword this reads the character just before the
                        // first "@", so " @p" counts but "user@mail" does not.
                        case "@":
                            var i6 = strComparison.IndexOf(badWord, StringComparison.OrdinalIgnoreCase);
                            var strBefore6 = strComparison.Substring(i6 - badWord.Length, 1);
                            if (strBefore6 == @" ")
                                bInjection = true;
                            break;
                        case "create":
                        case "table":
                        case "begin":
                        case "kill":
                        case "sys":
                        case "sysobjects":
                        case "syscolumns":
                            // These keywords count only when the first occurrence has a space on
                            // both sides.
                            var i7 = strComparison.IndexOf(badWord, StringComparison.OrdinalIgnoreCase);
                            var strBefore7 = strComparison.Substring(i7 - 1, 1);
                            var strAfter7 = strComparison.Substring(i7 + badWord.Length, 1);
                            if (strBefore7 == @" " && strAfter7 == @" ")
                                bInjection = true;
                            break;
                        default:
                            if (!char.IsLetter(badWord[0]) || Regex.IsMatch(strComparison, @"\b" + badWord + @"\b"))
                                bInjection = true;
                            break;
                    }
                }
            }
            return bInjection;
        }

        //The difference between sqlReplace and sqlCheckList is primarly this: -

        //1. sqlReplace should NOT be in sqlCheckList because these have already been allready handled here.
        //2. sqlReplace are the values if found that are to be specifically bracketed. 

        private static string[] sqlReplace = new string[] { "*", "%", "[", "]", "'" };
        /// <summary>
        /// Paired by index with sqlReplace; each replacement in EscapeLikeValue runs on the output
        /// of the one before it, in array order.
        /// </summary>
        private static string[] with = new string[] { "[*]", "[%]", "[[]", "[]]", "''" };

        /// <summary>
        /// All entries are lower case to match the lower-cased text; entries named in the switch
        /// get their own rule and the rest use the default word-boundary rule.
        /// </summary>
        private static string[] sqlCheckList = new string[] { 
            //General SQL Injection
            "--", ";--", "/*", "*/", "@@", "@", 
            //DB System values
            "char", "nchar", "varchar", "nvarchar", 
            //SQL commands
            "alter", "begin", "cast", "create", "cursor", "declare", "delete", 
            "drop", "exec", "execute", "fetch", "insert", "kill", 
            //Table Structure
            "sys", "sysobjects", "syscolumns", "table", 
            //DB Strings
            "update" 
        };
        
        public static string EscapeLikeValue(string raw)
        {
            // The capacity is only a starting size; a null argument throws at raw.Length.
            StringBuilder sb = new StringBuilder(raw.Length * 3);
            sb.Append(raw);
            // A single quote is doubled, so "it's" becomes "it''s".
            for (int i = 0; i < sqlReplace.Length; i++)
            {
                sb.Replace(sqlReplace[i], with[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// this performs the update or the insert statement
        /// </summary>
        public virtual string SqlCommand
        {
            // Add mode produces the INSERT, update mode the UPDATE, and EditModeNone an empty
            // string.
            get
            {
                //  determine what command to do
                if (this.EditMode == enuEditModes.EditModeNone)
                {
                    return "";
                }
                else if (this.EditMode == enuEditModes.EditModeAdd)
                {
                    //  do the insert
                    return this.SqlInsert;
                }
                else
                {
                    return this.SqlUpdate;
                }
            }
        }
        /// <summary>
        /// this builds the Database Access String
        /// </summary>
        /// <returns></returns>
        public virtual string SqlDelete
        {
            // With no key fields SqlWhere is empty, so the statement has no WHERE clause and
            // applies to every row of the table.
            get { return string.Format("DELETE FROM {0}{1}", Tablename, SqlWhere); }
        } 
        /// <summary>
        /// Selects identifier quoting (MySQL backticks, PostgreSQL bare names, anything else square
        /// brackets) and is passed to CSqlVal for value formatting; defaults to SQLite.
        /// </summary>
        public DataHandlerExtensions.SupportedDatabases mDatabaseType = DataHandlerExtensions.SupportedDatabases.SQLite; 
        /// <summary>
        /// this builds the insert of an SQL record
        /// </summary>
        public virtual string SqlInsert
        {
            // Writes every field that is not read-only and whose Val is neither null nor DBNull,
            // whether or not it was changed.
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format(@"INSERT INTO {0} (", Tablename));
                //  Insert ID, 
                for (int i = 0; i < this._arrFields.Length; i++)
                {
                    // The same test is used in the value loop below, so the column list and the
                    // value list stay aligned one to one.
                    if (!this._arrFields[i].ReadOnly && this._arrFields[i].Val != null && !Convert.IsDBNull(this._arrFields[i].Val))
                    {
                        if (mDatabaseType == DataHandlerExtensions.SupportedDatabases.MySQL)
                        {
                            sb.Append(string.Format("`{0}`,", this._arrFields[i].Fieldname));
                        }
                        else if (mDatabaseType == DataHandlerExtensions.SupportedDatabases.PostgreSQL)
                        {
                            sb.Append(string.Format("{0},", this._arrFields[i].Fieldname));
                        }
                        else
                        {
                            sb.Append(string.Format("[{0}],", this._arrFields[i].Fieldname));
                        }
                    }
                }
                // Drops the trailing comma left by the last column name.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(") VALUES (");
                for (int i = 0; i < this._arrFields.Length; i++)
                {
                    // For a table with auto-increment Id, Name and Qty under MySQL, the column
                    // part reads INSERT INTO t (`Name`,`Qty`) and Id is skipped in both lists.
                    if (!this._arrFields[i].ReadOnly && this._arrFields[i].Val != null && !Convert.IsDBNull(this._arrFields[i].Val))
                    {
                        // With validation on, boolean, numeric and date values are appended as
                        // CSqlVal gives them, while all other types pass through SqlValidate
                        // together with their trailing comma.
                        if (mbUseSqlValidation)
                        {
                            switch (_arrFields[i].TypeCode)
                            {
                                case DataTypes.enuSDTypeCodes.TypeBoolean:
                                case DataTypes.enuSDTypeCodes.TypeInt16:
                                case DataTypes.enuSDTypeCodes.TypeInt32:
                                case DataTypes.enuSDTypeCodes.TypeInt64:
                                case DataTypes.enuSDTypeCodes.TypeUInt64:
                                case DataTypes.enuSDTypeCodes.TypeSingle:
                                case DataTypes.enuSDTypeCodes.TypeDouble:
                                case DataTypes.enuSDTypeCodes.TypeDecimal:
                                case DataTypes.enuSDTypeCodes.TypeDateTime:
                                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                                case DataTypes.enuSDTypeCodes.TypeTime:
                                case DataTypes.enuSDTypeCodes.TypeDate:
                                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                                    sb.Append(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType)));
                                    break;
                                default:
                                    sb.Append(SQLExtensions.SqlValidate(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType))));
                                    break;
                            }
                        }
                        else
                        {
                            sb.Append(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType)));
                        }
                    }
                }
                // Drops the trailing comma after the last value before closing the list.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(")");
                return sb.ToString();
            }
        }
        /// <summary>
        /// this gets the update SQL
        /// </summary>
        public virtual string SqlUpdate
        {
            // Builds SET from changed fields and WHERE from every key field; returns "" when
            // nothing qualifies for SET, so SqlCommand yields an empty string in update mode
            // without changes.
            get
            {
                StringBuilder sbUpdate = new StringBuilder("");
                StringBuilder sbWhere = new StringBuilder("");

                for (int i = 0; i < _arrFields.Length; i++)
                {
                    // Read-only fields and unchanged fields are never written.
                    if (!_arrFields[i].ReadOnly && _arrFields[i].ValChanged)
                    {
                        // Key fields join the SET list only while _bCanChangePrimaryKey is true.
                        if (!_arrFields[i].PrimaryKey || (_arrFields[i].PrimaryKey && _bCanChangePrimaryKey))
                        {
                            // The UPDATE header is added at the first qualifying field, which lets
                            // the empty-builder test below detect "nothing to update".
                            if (sbUpdate.Length == 0)
                            {
                                sbUpdate.Append(string.Format("UPDATE {0} SET ", Tablename));
                            }
                            //  sbUpdate must be passed through a validator now to check for SQL Injects - see procedure SqlValidate
                            if (mDatabaseType == DataHandlerExtensions.SupportedDatabases.PostgreSQL)
                            {
                                sbUpdate.Append(string.Format("{0}=", _arrFields[i].Fieldname));
                            }
                            else if (mDatabaseType == DataHandlerExtensions.SupportedDatabases.MySQL)
                            {
                                sbUpdate.Append(string.Format("`{0}`=", _arrFields[i].Fieldname));
                            }
                            else
                            {
                                sbUpdate.Append(string.Format("[{0}]=", _arrFields[i].Fieldname));
                            }

                            // A key field writes NewKeyVal, the value FieldValSet stored in update
                            // mode, while its stored Val is used in the WHERE clause.
                            if (_arrFields[i].PrimaryKey)
                            {
                                if (mbUseSqlValidation)
                                {
                                    switch (_arrFields[i].TypeCode)
                                    {
                                        case DataTypes.enuSDTypeCodes.TypeBoolean:
                                        case DataTypes.enuSDTypeCodes.TypeInt16:
                                        case DataTypes.enuSDTypeCodes.TypeInt32:
                                        case DataTypes.enuSDTypeCodes.TypeInt64:
                                        case DataTypes.enuSDTypeCodes.TypeUInt64:
                                        case DataTypes.enuSDTypeCodes.TypeSingle:
                                        case DataTypes.enuSDTypeCodes.TypeDouble:
                                        case DataTypes.enuSDTypeCodes.TypeDecimal:
                                        case DataTypes.enuSDTypeCodes.TypeDateTime:
                                        case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                                        case DataTypes.enuSDTypeCodes.TypeTime:
                                        case DataTypes.enuSDTypeCodes.TypeDate:
                                        case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                                            sbUpdate.Append(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].NewKeyVal, this._arrFields[i].TypeCode, mDatabaseType)));
                                            break;
                                        default:
                                            sbUpdate.Append(SQLExtensions.SqlValidate(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].NewKeyVal, this._arrFields[i].TypeCode, mDatabaseType))));
                                            break;
                                    }
                                }
                                else
                                {
                                    sbUpdate.Append(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].NewKeyVal, this._arrFields[i].TypeCode, mDatabaseType)));
                                }
                            }
                            else                            
                            {
                                if (mbUseSqlValidation)
                                {
                                    switch (_arrFields[i].TypeCode)
                                    {
                                        case DataTypes.enuSDTypeCodes.TypeBoolean:
                                        case DataTypes.enuSDTypeCodes.TypeInt16:
                                        case DataTypes.enuSDTypeCodes.TypeInt32:
                                        case DataTypes.enuSDTypeCodes.TypeInt64:
                                        case DataTypes.enuSDTypeCodes.TypeUInt64:
                                        case DataTypes.enuSDTypeCodes.TypeSingle:
                                        case DataTypes.enuSDTypeCodes.TypeDouble:
                                        case DataTypes.enuSDTypeCodes.TypeDecimal:
                                        case DataTypes.enuSDTypeCodes.TypeDateTime:
                                        case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                                        case DataTypes.enuSDTypeCodes.TypeTime:
                                        case DataTypes.enuSDTypeCodes.TypeDate:
                                        case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                                            sbUpdate.Append(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType)));
                                            break;
                                        default:
                                            sbUpdate.Append(SQLExtensions.SqlValidate(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType))));
                                            break;
                                    }
                                }
                                else
                                {
                                    sbUpdate.Append(string.Format("{0},", DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType)));
                                }
                            }
                        }
                    }
                    // Runs for every key field whether or not it changed, so the WHERE clause
                    // always names the full key.
                    if (_arrFields[i].PrimaryKey)
                    {
                        if (sbWhere.Length == 0)
                        {
                            sbWhere.Append(" WHERE ");
                        }
                        else
                        {
                            sbWhere.Append(" AND ");
                        }
                        // The field name is written without quoting and the value is not passed
                        // through SqlValidate; for key Id=7 and a changed Name under SQLite the
                        // result is UPDATE t SET [Name]=... WHERE Id=....
                        sbWhere.Append(string.Format("{0}={1}", _arrFields[i].Fieldname, DataHandlerExtensions.CSqlVal(_arrFields[i].Val, _arrFields[i].TypeCode, mDatabaseType)));
                    }
                }
                // Removes the comma left after the last SET entry.
                if (sbUpdate.ToString().EndsWith(@","))
                {
                    sbUpdate.Remove(sbUpdate.Length - 1, 1);
                }
                if (sbUpdate.Length != 0)
                {
                    return sbUpdate.ToString() + sbWhere.ToString();
                }
                else
                {
                    return "";
                }
            }
        } 
        /// <summary>
        /// this builds the Where string using the key objects
        /// </summary>
        /// <returns></returns>
        public virtual string SqlWhere
        {
            // Joins every key field as name=value with AND, using each field's stored Val; returns
            // "" when no field is a key.
            get
            {
                StringBuilder sb = new StringBuilder("");

                for (int i = 0; i < this._arrFields.Length; i++)
                {
                    if (this._arrFields[i].PrimaryKey)
                    {
                        if (sb.Length == 0)
                        {
                            sb.Append(" WHERE ");
                        }
                        else
                        {
                            sb.Append(" AND ");
                        }
                        // Same split as SqlInsert: boolean, numeric and date values skip
                        // SqlValidate, while all other types pass the whole name=value text
                        // through it.
                        if (mbUseSqlValidation)
                        {
                            switch (_arrFields[i].TypeCode)
                            {
                                case DataTypes.enuSDTypeCodes.TypeBoolean:
                                case DataTypes.enuSDTypeCodes.TypeInt16:
                                case DataTypes.enuSDTypeCodes.TypeInt32:
                                case DataTypes.enuSDTypeCodes.TypeInt64:
                                case DataTypes.enuSDTypeCodes.TypeUInt64:
                                case DataTypes.enuSDTypeCodes.TypeSingle:
                                case DataTypes.enuSDTypeCodes.TypeDouble:
                                case DataTypes.enuSDTypeCodes.TypeDecimal:
                                case DataTypes.enuSDTypeCodes.TypeDateTime:
                                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                                case DataTypes.enuSDTypeCodes.TypeTime:
                                case DataTypes.enuSDTypeCodes.TypeDate:
                                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                                    sb.Append(string.Format("{0}={1}", this._arrFields[i].Fieldname, DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType)));
                                    break;
                                default:
                                    sb.Append(SQLExtensions.SqlValidate(string.Format("{0}={1}", this._arrFields[i].Fieldname, DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType))));
                                    break;
                            }
                        }
                        else
                        {
                            sb.Append(string.Format("{0}={1}", this._arrFields[i].Fieldname, DataHandlerExtensions.CSqlVal(this._arrFields[i].Val, this._arrFields[i].TypeCode, mDatabaseType)));
                        }
                    }
                }
                // Begins with " WHERE " when not empty, so SqlDelete can append it directly after
                // the table name.
                return sb.ToString();
            }
        }
	}
}
