/*
 * Defines enuSDTypeCodes, the type codes that DataHandlerBase converts, formats and maps to DbType
 * values and to stored integers.
 */
namespace ZallaFen
{
    public class DataTypes
    {
        /// <summary>
        /// Several members' numeric values differ from the integers that CSDType2Int assigns to
        /// them.
        /// </summary>
        public enum enuSDTypeCodes : uint
        {
            TypeObject = 1,
            TypeBoolean = 3,

            TypeInt16 = 7,
            TypeInt32 = 9,
            TypeInt64 = 11,

            TypeUInt64 = 12,

            TypeSingle = 13,
            TypeDouble = 14,
            TypeDecimal = 15,
            TypeDateTime = 16,

            TypeString = 18,
            TypeDateOrNull = 25,
            TypeTime = 26,
            TypeDate = 27,
            TypeDateTimeOrNull = 29,

            TypeUCaseString = 24,
            TypeMemo = 28,
            TypeEncryptedString = 36
        }//enum SDTypeCodes
    }//class DataType		
}//namespace
