/*
 * Converts loosely typed values into booleans, numbers, dates and strings, and falls back to a
 * default such as false, zero, DateTime.MinValue or an empty string when the input is unusable.
 * Most converters first call a check such as IsNumeric or IsDate. Each check tries the conversion
 * and catches any failure, and the converter then converts again with Convert. Parsing and text
 * output follow the current culture, except where a method names InvariantCulture. The type-code
 * methods map between enuSDTypeCodes, .NET type names, database type strings, DbType and a
 * separate integer code, and CVal and FormatValue pick a converter or a format by type code.
 */
using System;
using System.Globalization;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace ZallaFen
{
    public class DataHandlerBase
    {
        #region CONST
        /// <summary>
        /// Two decimals with culture group separators. FormatValue uses it for the single, double
        /// and decimal codes, and FormatPrice uses it for two decimals and for any count it does
        /// not list.
        /// </summary>
        public const string cFormatCurrency = "#,##0.00";
        /// <summary>
        /// The time text that IsDateTime searches for in a value's string form.
        /// </summary>
        public const string mcDateNull = "00:00:00";

        /// <summary>
        /// Key for the XOR routine in EncryptString: input character i is paired with key character
        /// i modulo the key length.
        /// </summary>
        private const String cCryptoKey = "CRYPTO_KEY_PLACEHOLDER";
        #endregion CONST

        #region CONVERSION FUNCTIONS
        /// <summary>
        /// Real booleans convert directly. Any other value is compared by its text, ignoring case,
        /// with the accepted true words, so "Yes" or "ON" give true and "0", "no" or any other text
        /// give false. Null makes ToString throw, and the catch turns that into false.
        /// </summary>
        public static bool CBoolean(object vVal)
        {
            try
            {
                if (IsBoolean(vVal))
                {
                    return Convert.ToBoolean(vVal);
                }
                string[] TrueVals = { "1", "ja", "on", "oui", "true", "yes" };
                for (int i = 0; i < TrueVals.Length; i++)
                {
                    if (string.Compare(vVal.ToString(), TrueVals[i], true) == 0)
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Values that IsDate rejects, including null, DBNull and integers, give DateTime.MinValue;
        /// strings are parsed with the current culture.
        /// </summary>
        public static DateTime CDate(object vVal)
        {
            if (IsDate(vVal))
            {
                return Convert.ToDateTime(vVal);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the current culture's short date text, or an empty string for anything IsDate
        /// rejects.
        /// </summary>
        public static string FDate(object vVal)
        {
            if (IsDate(vVal))
            {
                return Convert.ToDateTime(vVal).ToShortDateString();
            }
            return "";
        }

        /// <summary>
        /// Keeps the year, month and day and sets the time to midnight; non-dates give
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime CDateOnly(object vVal)
        {
            if (IsDate(vVal))
            {
                DateTime dt = CDate(vVal);
                return new DateTime(CInt(dt.Year), CInt(dt.Month), CInt(dt.Day), 0, 0, 0);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Runs the same routine as EncryptString: a character XORed with a key character and then
        /// XORed again with the same key character gets back its original value.
        /// </summary>
        public static string DecryptString(string sVal)
        {
            return EncryptString(sVal);
        }

        /// <summary>
        /// The output has the same length as the input. sVal must not be null, because its length
        /// is read before the try. Any exception inside the loop stops the work and returns what
        /// has been built so far.
        /// </summary>
        public static string EncryptString(string sVal)
        {
            StringBuilder sb = new StringBuilder(sVal.Length);
            try
            {
                int iKeyChar, iTextChar;

                char[] crypchrs = sVal.ToCharArray();
                char[] cryptkeychrs = cCryptoKey.ToCharArray();
                for (int i = 0; i < crypchrs.Length; i++)
                {
                    iKeyChar = cryptkeychrs[i % cryptkeychrs.Length];
                    iTextChar = crypchrs[i];

                    // A character equal to its key character (whose XOR would be zero), or whose
                    // XOR with that key character would be 124, is copied unchanged. Every other
                    // character is replaced by the XOR result.
                    if (iKeyChar == iTextChar || (iKeyChar ^ iTextChar) == 124)
                    {
                        sb.Append(Convert.ToChar(iTextChar));
                    }
                    else
                    {
                        sb.Append(Convert.ToChar(iKeyChar ^ iTextChar));
                    }
                }//for
            }
            catch
            {
            }
            return sb.ToString();
        }

        /// <summary>
        /// Removes every non-digit character, so "(01) 23-45" becomes "012345". A null number makes
        /// Regex.Replace throw and is returned as it is.
        /// </summary>
        public static string CPhoneNumber(string phoneNumber)
        {
            try
            {
                return Regex.Replace(phoneNumber, @"\D", "");
            }
            catch
            {
                return phoneNumber;
            }
        }

        /// <summary>
        /// Non-numeric input gives zero; the conversion uses the current culture.
        /// </summary>
        public static decimal CDecimal(object vVal)
        {
            if (IsNumeric(vVal) == false)
            {
                return decimal.Zero;
            }
            return Convert.ToDecimal(vVal);
        }

        /// <summary>
        /// Returns the value as a double, or 0 when IsNumeric rejects it or it parses to NaN.
        /// </summary>
        public static double CDouble(object vVal)
        {
            if (IsNumeric(vVal) == true)
            {
                string tmpVal = CString(vVal);
                tmpVal = tmpVal.Replace("€", "").Replace("M", "").Replace("F", "").Replace("D", "");
                if (Double.IsNaN(Convert.ToDouble(tmpVal)) == false)
                {
                    double result = 0;
                    // Text without a comma is parsed with the invariant culture, where the dot is
                    // the decimal sign; text with a comma uses the current culture. Under a German
                    // culture, "1.5" therefore gives 1.5 rather than 15, and "1,5" also gives 1.5.
                    if (!tmpVal.Contains(","))
                        result = Double.Parse(tmpVal, System.Globalization.CultureInfo.InvariantCulture);
                    else
                        result = Convert.ToDouble(tmpVal);
                    return result;
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Non-numeric input gives 0; Convert.ToSingle reads strings with the current culture.
        /// </summary>
        public static float CFloat(object vVal)
        {
            if (IsNumeric(vVal) == false)
            {
                return 0;
            }
            return Convert.ToSingle(vVal);
        }

        /// <summary>
        /// Returns 0 when IsNumeric rejects the value. A double passes the check and is rounded to
        /// the nearest even integer at a midpoint, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int CInt(object vVal)
        {
            if (IsNumeric(vVal) == false)
            {
                return 0;
            }
            return Convert.ToInt32(vVal);
        }

        /// <summary>
        /// Same pattern as CInt, with a 64-bit result.
        /// </summary>
        public static long CLong(object vVal)
        {
            if (IsNumeric(vVal) == false)
                return 0;
            return Convert.ToInt64(vVal);
        }

        /// <summary>
        /// Parses the value's text as an unsigned 32-bit number. Null, negative, fractional or
        /// out-of-range input all end in 0; for example, "-1" overflows and gives 0.
        /// </summary>
        public static UInt32 CUInt(object val)
        {
            try
            {
                if (val == null)
                    return 0;
                return Convert.ToUInt32(val.ToString());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Numeric values are parsed from their text. Other values go through CBoolean, so "yes"
        /// gives 1 and "abc" gives 0. Parsing failures, such as "1.5" or a negative number, are
        /// caught and give 0.
        /// </summary>
        public static UInt64 CUInt64(object val)
        {
            try
            {
                if (val == null)
                    return 0;
                if (IsNumeric(val) == false)
                {
                    return Convert.ToUInt64(CBoolean(val));
                }
                return Convert.ToUInt64(val.ToString());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same numeric check as CDouble, but converts the original value with the current
        /// culture and skips the comma handling.
        /// </summary>
        public static double CNum(object vVal)
        {
            if (IsNumeric(vVal) == false)
            {
                return 0;
            }
            return Convert.ToDouble(vVal);
        }

        /// <summary>
        /// CStr
        /// </summary>
        /// <param name="vVal"></param>
        /// <returns></returns>
        public static string CString(object vVal)
        {
            try
            {
                if (vVal == null || vVal is System.DBNull)
                {
                    return "";
                }
                if (vVal is string)
                {
                    return (string)vVal;
                }
                // These common value types use their own ToString, which follows the current
                // culture, so 1.5 prints as "1,5" under a German culture. Any other type, such as
                // short or byte, converts with the invariant culture.
                if (vVal is int || vVal is long || vVal is float || vVal is double || vVal is decimal || vVal is bool || vVal is DateTime)
                {
                    return vVal.ToString();
                }
                return Convert.ToString(vVal, CultureInfo.InvariantCulture);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Converts a value to the CLR type that a type code stands for. The single, double and
        /// decimal codes all give a double, and the date codes give DateTime.MinValue for
        /// non-dates. Every other code, including TypeDateTime, TypeTime, TypeMemo and
        /// TypeEncryptedString, gives CString's text.
        /// </summary>
        public static object CVal(object vVal, DataTypes.enuSDTypeCodes iTypeCode)
        {
            switch (iTypeCode)
            {
                case DataTypes.enuSDTypeCodes.TypeBoolean:
                    return CBoolean(vVal);
                case DataTypes.enuSDTypeCodes.TypeUCaseString:
                    return CString(vVal).ToUpper();
                case DataTypes.enuSDTypeCodes.TypeInt16:
                case DataTypes.enuSDTypeCodes.TypeInt32:
                    return CInt(vVal);
                case DataTypes.enuSDTypeCodes.TypeInt64:
                    return CLong(vVal);
                case DataTypes.enuSDTypeCodes.TypeSingle:
                case DataTypes.enuSDTypeCodes.TypeDouble:
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return CDouble(vVal);
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return CDate(vVal);
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                    // Booleans become a boxed int 1 or 0, while other values become a boxed long,
                    // so callers may receive either type.
                    if (IsBoolean(vVal))
                        return (CBoolean(vVal) == true) ? 1 : 0;
                    return CLong(vVal);
                default:
                    return CString(vVal);
            }
        }
        #endregion CONVERSION FUNCTIONS

        #region CONVERSION FUNCTIONS
        /// <summary>
        /// In this method and in CYesNo, any value that CBoolean does not accept as true, null
        /// included, gives the negative word.
        /// </summary>
        public static string CJaNein(object val)
        {
            if (CBoolean(val))
                return "Ja";
            return "Nein";
        }

        public static string CYesNo(object val)
        {
            if (CBoolean(val))
                return "Yes";
            return "No";
        }
        #endregion CONVERSION FUNCTIONS

        #region FORMATING FUNCTIONS
        /// <summary>
        /// Picks a format string for the type code and passes the work to the string overload. For
        /// example, 1234.5 with TypeDouble gives "1,234.50" under an English culture and "1.234,50"
        /// under a German one. TypeDateOrNull gives an empty string for non-dates and the short
        /// date otherwise, and codes without a case give CString's text.
        /// </summary>
        public static string FormatValue(object vVal, DataTypes.enuSDTypeCodes iTypeCode)
        {
            switch (iTypeCode)
            {
                case DataTypes.enuSDTypeCodes.TypeSingle:
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                case DataTypes.enuSDTypeCodes.TypeDouble:
                    return FormatValue(vVal, DataHandlerBase.cFormatCurrency);
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return FormatValue(vVal, "d");
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                    if (IsDate(vVal))
                        return FormatValue(vVal, DataTypes.enuSDTypeCodes.TypeDate);
                    return "";
                case DataTypes.enuSDTypeCodes.TypeTime:
                    return FormatValue(vVal, "HH:mm");
                default:
                    return CString(vVal);
            }//switch
        }

        /// <summary>
        /// The checks run in this order: an empty format returns the plain text, and null returns
        /// an empty string. A value with empty text, such as DBNull, returns its ToString. Date
        /// formats then go through CDate, numbers through double, and anything else through a
        /// composite format. Any exception falls back to CString.
        /// </summary>
        public static string FormatValue(object vVal, string Format)
        {
            try
            {
                if (Format.Length == 0)
                {
                    return CString(vVal);
                }

                if (vVal != null)
                {
                    if (CString(vVal) == "")
                        return vVal.ToString();
                    if (string.Compare(Format, "shortdate", true) == 0)
                        return FormatValue(vVal, "d");
                    // "d" and "t" match case-sensitively, and the two dotted patterns match in any
                    // case. Each lowercase m becomes M, so "dd.mm.yyyy" is used as "dd.MM.yyyy"
                    // and prints month numbers rather than minutes.
                    if (string.Compare(Format, "d", false) == 0
                        || string.Compare(Format, "t", false) == 0
                        || string.Compare(Format, "dd.mm.yyyy", true) == 0
                        || string.Compare(Format, "dd.mm.yy", true) == 0)
                        return CDate(vVal).ToString(Format.Replace('m', 'M'));
                    if (IsNumeric(vVal))
                        return Convert.ToDouble(vVal).ToString(Format);
                    // Builds "{0:format}" so that the value's own format handling applies, for
                    // example "HH:mm" on a DateTime.
                    return string.Format("{0:" + Format + "}", vVal);
                }
                return "";
            }
            catch
            {
                return CString(vVal);
            }
        }

        /// <summary>
        /// Formats with a fixed number of decimals from 0 to 5; any other count, negative ones
        /// included, uses two. For example, under an English culture 1234.5678 gives "1,234.568"
        /// with 3 decimals and "1235", without group separators, with 0.
        /// </summary>
        public static string FormatPrice(double dVal, int iNumberOfDecimals)
        {
            string sVal;
            try
            {
                switch (iNumberOfDecimals)
                {
                    case 0:
                        sVal = dVal.ToString("#0");
                        break;
                    case 1:
                        sVal = dVal.ToString("#,#0.0");
                        break;
                    case 2:
                        sVal = dVal.ToString(cFormatCurrency);
                        break;
                    case 3:
                        sVal = dVal.ToString("#,###0.000");
                        break;
                    case 4:
                        sVal = dVal.ToString("#,####0.0000");
                        break;
                    case 5:
                        sVal = dVal.ToString("#,#####0.00000");
                        break;
                    default:
                        sVal = dVal.ToString(cFormatCurrency);
                        break;
                }//switch
            }
            catch
            {
                sVal = dVal.ToString();
            }
            return sVal;
        }
        #endregion FORMATING FUNCTIONS

        #region CHECK FUNCTIONS
        /// <summary>
        /// Only a boxed bool counts; strings such as "true" and null give false.
        /// </summary>
        public static bool IsBoolean(object vVal)
        {
            try
            {
                return vVal is Boolean;
            }
            catch
            {
                return false;
            }
        }

        // Test ob der Wert ein Datum ist
        public static bool IsDate(object vVal)
        {
            // Tries Convert.ToDateTime with the current culture and reports whether it worked.
            // Null, integers and unparsable strings give false.
            bool ReturnValue = false;
            DateTime dt;
            try
            {
                if (vVal != null)
                {
                    dt = Convert.ToDateTime(vVal);
                    // Subtracting a day throws for DateTime.MinValue, so that value, and any text
                    // that parses to it, also counts as not a date.
                    dt = dt.AddDays(-1);
                    ReturnValue = true;
                }
            }
            catch
            {
            }
            return ReturnValue;
        }

        /// <summary>
        /// Lowercases the unit and compares it exactly with the known abbreviations, so "Min." and
        /// "M" match. Null or empty input gives false.
        /// </summary>
        public static bool IsMeasureMinutes(string Measure)
        {
            if (String.IsNullOrEmpty(Measure))
                return false;
            string[] TrueVals = { "min", "minuten", "min.", "m", "m." };
            for (int i = 0; i < TrueVals.Length; i++)
            {
                if (string.Compare(Measure.ToLower(), TrueVals[i], false) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob es sich bei '<paramref name="Measure"/>' um Stunden handelt.
        /// </summary>
        /// <returns>True, wenn es sich bei '<paramref name="Measure"/>' um Stunden handelt.</returns>
        public static bool IsMeasureHours(string Measure)
        {
            // Uses the same matching as IsMeasureMinutes, for hour units such as "Std." or "H".
            if (String.IsNullOrEmpty(Measure))
                return false;
            string[] TrueVals = { "std", "stunden", "std.", "h", "h.", "stdn", "stdn." };
            for (int i = 0; i < TrueVals.Length; i++)
            {
                if (string.Compare(Measure.ToLower(), TrueVals[i], false) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same matching for day units, so the single letter "D" also counts as days.
        /// </summary>
        public static bool IsMeasureDays(string Measure)
        {
            if (String.IsNullOrEmpty(Measure))
                return false;
            string[] TrueVals = { "tag", "tg", "tg.", "d", "d.", "day" };
            for (int i = 0; i < TrueVals.Length; i++)
            {
                if (string.Compare(Measure.ToLower(), TrueVals[i], false) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the value is a date and its text contains mcDateNull, that is, when its string
        /// form shows a midnight time. The text comes from CString, so the current culture's time
        /// pattern decides whether midnight appears in that form.
        /// </summary>
        public static bool IsDateTime(object vVal)
        {
            bool ReturnValue = false;
            try
            {
                if (IsDate(vVal) && CString(vVal).IndexOf(mcDateNull) != -1)
                {
                    ReturnValue = true;
                }
            }
            catch
            {
            }
            return ReturnValue;
        }

        /// <summary>
        /// Removes euro signs and tries a current-culture double conversion. Under a German culture
        /// "1.234,50 €" passes, and null gives false.
        /// </summary>
        public static bool IsNumeric(object vVal)
        {
            try
            {
                Convert.ToDouble(CString(vVal).Replace("€", ""));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Succeeds when Convert.ToInt32 accepts the original value. "12" and the double 1.5 pass,
        /// "1.5" and "12 €" fail, and null passes because Convert returns 0 for it.
        /// </summary>
        public static bool IsInteger(object vVal)
        {
            try
            {
                CString(vVal).Replace("€", "");
                Convert.ToInt32(vVal);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the same test with Convert.ToInt64.
        /// </summary>
        public static bool IsLong(object vVal)
        {
            try
            {
                CString(vVal).Replace("€", "");
                Convert.ToInt64(vVal);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only the seven integral and floating-point codes count; the boolean, date and string
        /// codes do not.
        /// </summary>
        public static bool IsNumericType(DataTypes.enuSDTypeCodes type)
        {
            switch (type)
            {
                case DataTypes.enuSDTypeCodes.TypeInt16:
                case DataTypes.enuSDTypeCodes.TypeInt32:
                case DataTypes.enuSDTypeCodes.TypeInt64:
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                case DataTypes.enuSDTypeCodes.TypeSingle:
                case DataTypes.enuSDTypeCodes.TypeDouble:
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Matches on the type's simple name, so only the eight named types count; a null type
        /// throws.
        /// </summary>
        public static bool IsNumericType(System.Type type)
        {
            string typeName = type.Name.ToUpper();
            if (typeName == "DECIMAL" || typeName == "INT16" || typeName == "UINT16" || typeName == "UINT64" || typeName == "INT32" || typeName == "INT64" || typeName == "SINGLE" || typeName == "DOUBLE")
                return true;
            return false;
        }

        /// <summary>
        /// Accepts exactly 32 hex digits, in either case, with nothing before or after them.
        /// </summary>
        public static bool IsValidMD5(string candidate)
        {
            if (String.IsNullOrEmpty(candidate))
                return false;

            Regex regex = new Regex("^([a-fA-F0-9]){32}$");
            return regex.IsMatch(candidate);
        }
        #endregion CHECK FUNCTIONS

        #region UTILITY FUNCTIONS
        /// <summary>
        /// Returns the hash as upper-case hex byte pairs joined by hyphens, which is 47 characters
        /// for the 16-byte digest, or an empty string for null or empty text. The bytes come from
        /// Encoding.Default, so the result depends on that encoding.
        /// </summary>
        public static string GetMD5Hash(string TextToHash)
        {
            //Check wether data was passed
            if ((TextToHash == null) || (TextToHash.Length == 0))
            {
                return string.Empty;
            }
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            Byte[] bs = Encoding.Default.GetBytes(TextToHash);
            return BitConverter.ToString(md5.ComputeHash(bs));
        }

        /// <summary>
        /// Enum.GetName returns null for a value with no named constant. An exception, such as one
        /// for a null or non-enum type, gives an empty string.
        /// </summary>
        public static string GetEnumName(Type type, object value)
        {
            try
            {
                return Enum.GetName(type, value);
            }
            catch
            {
                return "";
            }
        }
        #endregion UTILITY FUNCTIONS

        #region DATATYPE CONVERSION FUNCTIONS
        /// <summary>
        /// Maps by the upper-cased simple type name, so a type named MySqlDateTime maps to
        /// TypeDateTime just as DateTime does. UInt16 shares the Int16 code, and every other type
        /// gives TypeObject.
        /// </summary>
        public static DataTypes.enuSDTypeCodes CSystem2SDType(Type type)
        {
            switch (type.Name.ToUpper())
            {
                case "BOOLEAN":
                    return DataTypes.enuSDTypeCodes.TypeBoolean;
                case "DATETIME":
                case "MYSQLDATETIME":
                    return DataTypes.enuSDTypeCodes.TypeDateTime;
                case "DECIMAL":
                    return DataTypes.enuSDTypeCodes.TypeDecimal;
                case "INT16":
                case "UINT16":
                    return DataTypes.enuSDTypeCodes.TypeInt16;
                case "INT32":
                    return DataTypes.enuSDTypeCodes.TypeInt32;
                case "INT64":
                    return DataTypes.enuSDTypeCodes.TypeInt64;
                case "UINT64":
                    return DataTypes.enuSDTypeCodes.TypeUInt64;
                case "SINGLE":
                    return DataTypes.enuSDTypeCodes.TypeSingle;
                case "DOUBLE":
                    return DataTypes.enuSDTypeCodes.TypeDouble;
                case "STRING":
                    return DataTypes.enuSDTypeCodes.TypeString;
                default:
                    return DataTypes.enuSDTypeCodes.TypeObject;
            }//switch
        }

        /// <summary>
        /// Maps a database type name to a type code, ignoring case. A name with a length or
        /// precision is cut at the first parenthesis and matched again, so "varchar(255)" gives
        /// TypeString and "decimal(10,2)" gives TypeDecimal. The cut text has no parenthesis, so
        /// there is at most one recursion. Unknown names, such as "tinyint(1)", give TypeObject.
        /// </summary>
        public static DataTypes.enuSDTypeCodes CDbStringType2SDType(string sType)
        {
            switch (sType.ToUpper())
            {
                case "NONE":
                    return DataTypes.enuSDTypeCodes.TypeBoolean;
                case "DATE":
                case "DATETIME":
                    return DataTypes.enuSDTypeCodes.TypeDate;
                case "NUMERIC":
                case "DECIMAL":
                    return DataTypes.enuSDTypeCodes.TypeDecimal;
                case "FLOAT":
                case "DOUBLE":
                case "SINGLE":
                    return DataTypes.enuSDTypeCodes.TypeDouble;
                case "BIGINT":
                    return DataTypes.enuSDTypeCodes.TypeInt64;
                case "INT":
                    return DataTypes.enuSDTypeCodes.TypeInt32;
                case "TEXT":
                case "MEMO":
                case "NVARCHAR":
                case "LONGTEXT":
                case "VARCHAR":
                case "STRING":
                    return DataTypes.enuSDTypeCodes.TypeString;
                default:
                    if (sType.Contains("("))
                    {
                        return CDbStringType2SDType(sType.Substring(0, sType.IndexOf("(")));
                    }
                    return DataTypes.enuSDTypeCodes.TypeObject;
            }//switch
        }

        /// <summary>
        /// All four text codes map to AnsiString, and any value outside the listed cases also falls
        /// back to AnsiString.
        /// </summary>
        public static DbType CSDType2DbType(DataTypes.enuSDTypeCodes iType)
        {
            switch (iType)
            {
                case DataTypes.enuSDTypeCodes.TypeBoolean:
                    return DbType.Boolean;
                case DataTypes.enuSDTypeCodes.TypeInt16:
                    return DbType.Int16;
                case DataTypes.enuSDTypeCodes.TypeInt32:
                    return DbType.Int32;
                case DataTypes.enuSDTypeCodes.TypeInt64:
                    return DbType.Int64;
                case DataTypes.enuSDTypeCodes.TypeSingle:
                    return DbType.Single;
                case DataTypes.enuSDTypeCodes.TypeDouble:
                    return DbType.Double;
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return DbType.Decimal;
                case DataTypes.enuSDTypeCodes.TypeDateTime:
                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                    return DbType.DateTime;
                case DataTypes.enuSDTypeCodes.TypeString:
                case DataTypes.enuSDTypeCodes.TypeUCaseString:
                case DataTypes.enuSDTypeCodes.TypeMemo:
                case DataTypes.enuSDTypeCodes.TypeEncryptedString:
                    return DbType.AnsiString;
                case DataTypes.enuSDTypeCodes.TypeTime:
                    return DbType.Time;
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return DbType.Date;
                case DataTypes.enuSDTypeCodes.TypeObject:
                    return DbType.Object;
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                    return DbType.UInt64;
                default:
                    return DbType.AnsiString;
            }//switch
        }

        /// <summary>
        /// CInt2SDType is the exact inverse of this mapping, so CInt2SDType(CSDType2Int(x)) returns
        /// x for every member, with TypeObject passing through 0. Several of these numbers differ
        /// from the enum's own values: TypeInt64 is 10 here but 11 in the enum, and TypeBoolean is
        /// 1 here but 3 in the enum, so the two number sets must not be cast into each other.
        /// </summary>
        public static int CSDType2Int(DataTypes.enuSDTypeCodes iType)
        {
            switch (iType)
            {
                case DataTypes.enuSDTypeCodes.TypeBoolean:
                    return 1;
                case DataTypes.enuSDTypeCodes.TypeInt16:
                    return 7;
                case DataTypes.enuSDTypeCodes.TypeInt32:
                    return 9;
                case DataTypes.enuSDTypeCodes.TypeInt64:
                    return 10;
                case DataTypes.enuSDTypeCodes.TypeSingle:
                    return 11;
                case DataTypes.enuSDTypeCodes.TypeDouble:
                    return 12;
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return 13;
                case DataTypes.enuSDTypeCodes.TypeDateTime:
                    return 14;
                case DataTypes.enuSDTypeCodes.TypeString:
                    return 18;
                case DataTypes.enuSDTypeCodes.TypeUCaseString:
                    return 24;
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                    return 25;
                case DataTypes.enuSDTypeCodes.TypeTime:
                    return 26;
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return 27;
                case DataTypes.enuSDTypeCodes.TypeMemo:
                    return 28;
                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                    return 29;
                case DataTypes.enuSDTypeCodes.TypeEncryptedString:
                    return 36;
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                    return 30;
                default:
                    return 0;
            }//switch
        }

        /// <summary>
        /// Unknown numbers give TypeObject. Here 11 means TypeSingle, whereas casting 11 to
        /// enuSDTypeCodes would give TypeInt64.
        /// </summary>
        public static DataTypes.enuSDTypeCodes CInt2SDType(int iType)
        {
            switch (iType)
            {
                case 1:
                    return DataTypes.enuSDTypeCodes.TypeBoolean;
                case 7:
                    return DataTypes.enuSDTypeCodes.TypeInt16;
                case 9:
                    return DataTypes.enuSDTypeCodes.TypeInt32;
                case 10:
                    return DataTypes.enuSDTypeCodes.TypeInt64;
                case 11:
                    return DataTypes.enuSDTypeCodes.TypeSingle;
                case 12:
                    return DataTypes.enuSDTypeCodes.TypeDouble;
                case 13:
                    return DataTypes.enuSDTypeCodes.TypeDecimal;
                case 14:
                    return DataTypes.enuSDTypeCodes.TypeDateTime;
                case 18:
                    return DataTypes.enuSDTypeCodes.TypeString;
                case 24:
                    return DataTypes.enuSDTypeCodes.TypeUCaseString;
                case 25:
                    return DataTypes.enuSDTypeCodes.TypeDateOrNull;
                case 26:
                    return DataTypes.enuSDTypeCodes.TypeTime;
                case 27:
                    return DataTypes.enuSDTypeCodes.TypeDate;
                case 28:
                    return DataTypes.enuSDTypeCodes.TypeMemo;
                case 29:
                    return DataTypes.enuSDTypeCodes.TypeDateTimeOrNull;
                case 30:
                    return DataTypes.enuSDTypeCodes.TypeUInt64;
                case 36:
                    return DataTypes.enuSDTypeCodes.TypeEncryptedString;
                default:
                    return DataTypes.enuSDTypeCodes.TypeObject;
            }//switch
        }
        #endregion DATATYPE CONVERSION FUNCTIONS

        #region OTHER FUNKTIONS

        /// <summary>
        /// Forces the value negative: "3,5" under a German culture gives -3.5f, and -2 gives -2f.
        /// Non-numeric input goes through CDouble's 0.
        /// </summary>
        public static float NegateValue(object value)
        {
            return Convert.ToSingle(Math.Abs(CDouble(value)) * -1);
        }

        /// <summary>
        /// Returns the absolute value of CDouble as a float, so -2.5 gives 2.5f.
        /// </summary>
        public static float PositiveValue(object value)
        {
            return Convert.ToSingle(Math.Abs(CDouble(value)));
        }

        #endregion OTHER FUNKTIONS

        #region MISC
        public static string SysDecimalSign
        {
            // Formats 1.1f with the current culture and removes the digits, which leaves the
            // decimal separator: "." under an English culture and "," under a German one.
            get { return Convert.ToString(1.1f).Replace("1",""); }
        }
        #region  INFRA CONVERT SDK FUNCTIONS
        /// <summary>
        /// Only text equal to "0" becomes empty; "0.00" and "00" keep their text. Null and DBNull
        /// already give empty text through CString.
        /// </summary>
        public static string Zero2Space(object vVal)
        {
            if (string.Compare(CString(vVal), "0") == 0)
            {
                return "";
            }
            return CString(vVal);
        }
        #endregion INFRA CONVERT SDK FUNCTIONS

        #endregion MISC
    }//class DataHandlerBase
}//namespace
