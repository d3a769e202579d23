/*
 * Stores name=value entries in one string, separated by "|" by default, and reads or replaces
 * single values in place. GetValue and SetValue locate an entry through GetStartIndex, which
 * matches the delimiter, the name and "=" together so that only whole names match, and through
 * GetEndIndex, which finds the next entry delimiter. The list properties split the string again on
 * every call, and the static helpers fill a new instance from one database row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ZallaFen
{
    public class ParamString
    {
        #region PRIVATE MEMBERS

        private string msParamString = "";
        /// <summary>
        /// Searches use the delimiter as a whole string, while Entries splits on each of its
        /// characters, so the two agree only for a one-character delimiter.
        /// </summary>
        private string msParamDelimiter = "|";
        private string msFieldDelimiter = "=";

        #endregion PRIVATE MEMBERS

        #region PUBLIC MEMBERS
        public ParamString(string Params)
        {
            msParamString = Params;
        }

        /// <summary>
        /// Setting the delimiter does not rewrite text already stored, so existing entries keep
        /// their old delimiters.
        /// </summary>
        public string ParamDelimiter
        { set { this.msParamDelimiter = value; } }

        public string String
        {
            get { return msParamString; }
            set { msParamString = value; }
        }

        /// <summary>
        /// Joins the values in order, each followed by the delimiter, so "a=1|b=2" gives "1|2|".
        /// Entries without "=" are left out.
        /// </summary>
        public string StringWithoutFieldNames
        {
            get
            {
                StringBuilder strBdr = new StringBuilder();
                int iIdx;
                foreach (string sEntry in msParamString.Split(msParamDelimiter.ToCharArray()))
                {
                    iIdx = sEntry.IndexOf(msFieldDelimiter);
                    if (iIdx != -1)
                    {
                        strBdr.Append(sEntry.Substring(iIdx + 1, sEntry.Length - (iIdx + 1)) + msParamDelimiter);
                    }
                }

                return strBdr.ToString();
            }
        }

        /// <summary>
        /// Returns the names in order with duplicates kept; FieldnamesHS returns the same names as
        /// a set with duplicates removed.
        /// </summary>
        public ArrayList Fieldnames
        {
            get
            {
                ArrayList alFields = new ArrayList();
                int iIdx;
                foreach (string sEntry in Entries)
                {
                    iIdx = sEntry.IndexOf(msFieldDelimiter);
                    if (iIdx != -1)
                    {
                        alFields.Add(sEntry.Substring(0, iIdx));
                    }
                }
                return alFields;
            }
        }//PROPERTY Fieldnames

        public string[] Entries
        { get { return msParamString.Split(msParamDelimiter.ToCharArray()); } }

        public HashSet<string> FieldnamesHS
        {
            get
            {
                var fields = new HashSet<string>();
                int iIdx;
                foreach (string sEntry in Entries)
                {
                    iIdx = sEntry.IndexOf(msFieldDelimiter);
                    if (iIdx != -1)
                    {
                        fields.Add(sEntry.Substring(0, iIdx));
                    }
                }
                return fields;
            }
        }//PROPERTY FieldnamesHS

        public object GetValue(string Fieldname)
        {
            return this.GetValue(Fieldname, "");
        }

        /// <summary>
        /// For "a=1|b=2" and the name "b": GetStartIndex gives 4, the "=" is at 5, GetEndIndex(5)
        /// finds the delimiter at 7 in the padded text, and the value is the text from 6 to 7,
        /// which is "2". A missing name or any exception returns defValue.
        /// </summary>
        public object GetValue(string Fieldname, object defValue)
        {
            object val = defValue;
            try
            {
                int iStart = GetStartIndex(Fieldname);
                if (iStart != -1)
                {
                    int iDelim = msParamString.IndexOf(msFieldDelimiter, (iStart + Fieldname.Length));
                    int iEnd = GetEndIndex(iDelim);

                    string fieldname = msParamString.Substring(iStart, (iDelim - iStart));

                    iDelim++;
                    val = msParamString.Substring(iDelim, (iEnd - iDelim));
                }
            }
            catch
            {
            }
            return val;
        }

        /// <summary>
        /// An unknown name is appended, with a delimiter before it unless the text is empty. A
        /// known name keeps its place, and only the text between its "=" and the next delimiter is
        /// replaced. A null or DBNull value adds nothing, and errors leave the text unchanged.
        /// </summary>
        public void SetValue(string Fieldname, object Value)
        {
            try
            {
                int iStart = GetStartIndex(Fieldname);
                if (iStart == -1)
                {
                    if (msParamString.Length == 0)
                    {
                        msParamString = msParamString + Fieldname + msFieldDelimiter + Value;
                    }
                    else
                    {
                        msParamString = msParamString + msParamDelimiter + Fieldname + msFieldDelimiter + Value;
                    }
                }
                else
                {
                    int iDelim = msParamString.IndexOf(msFieldDelimiter, (iStart + Fieldname.Length));
                    int iEnd = GetEndIndex(iDelim);

                    string begin = msParamString.Substring(0, iDelim + 1);
                    string end = msParamString.Substring(iEnd);

                    msParamString = begin + Value + end;
                }
            }
            catch
            {
            }
        }
        #endregion PUBLIC MEMBERS

        #region PRIVATE METHODS
        /// <summary>
        /// Appending a delimiter lets the last entry end at the length of the text.
        /// </summary>
        private int GetEndIndex(int Start)
        {
            return (msParamString + msParamDelimiter).IndexOf(msParamDelimiter, Start);
        }

        private int GetStartIndex(string Fieldname)
        {
            // Putting a delimiter in front lets the first entry match like the others. Because of
            // that one extra character, the index found is where the name starts in the unpadded
            // text.
            return (msParamDelimiter + msParamString).IndexOf(msParamDelimiter + Fieldname + msFieldDelimiter);
        }
        #endregion PRIVATE METHODS

        #region STATIC CONVENIENCE METHODS
        /// <summary>
        /// Reads the reader's current row, so the reader must already be positioned on one. A
        /// repeated column name overwrites the earlier value instead of adding a second entry.
        /// </summary>
        public static ParamString FromDataReader(IDataReader rs)
        {
            ParamString pm = new ParamString("");
            for (int i = 0; i < rs.FieldCount; i++)
            {
                pm.SetValue(rs.GetName(i), rs[i]);
            }
            return pm;
        }

        /// <summary>
        /// Does the same for a DataRow, taking the entry names from its table's columns.
        /// </summary>
        public static ParamString FromDataRow(DataRow dr)
        {
            ParamString pm = new ParamString("");
            for (int i = 0; i < dr.Table.Columns.Count; i++)
            {
                pm.SetValue(dr.Table.Columns[i].ColumnName, dr[i]);
            }
            return pm;
        }
        #endregion STATIC CONVENIENCE METHODS
    }
}
