/*
 * Holds two static string fields and the Left, Mid and Right substring helpers that
 * ClassExtDetails uses to cut fields out of hex dumps.
 */
namespace NT_EXT
{
    class ClassMain
    {
        public static string g_strExtInfo = "";
        public static string g_strMotoExt = "";

        //---文字列を切り出すモノ-------
        public static string pLeft(string strData, int intLen)
        {
            // Any exception from Substring, such as a negative or too-large length or a null
            // string, is caught, and "" is returned in its place.
            try
            {
                return strData.Substring(0, intLen);
            }
            catch
            {
                return "";
            }

        }

        //VBの MID(s,intPos)と同じ
        public static string pMid(string strData, int intPos, int intLen)
        {
            // intPos is zero-based; a range past the end or a negative value returns "" rather
            // than throwing.
            try
            {
                return strData.Substring(intPos, intLen);
            }
            catch
            {
                return "";
            }
        }

        //右から文字列を切り出す
        public static string pRight(string strData, int intLen)
        {
            try
            {
                // Takes the last intLen characters; if intLen exceeds the string length, the start
                // is negative and "" is returned.
                return strData.Substring(strData.Length - intLen, intLen);
            }
            catch
            {
                return "";
            }
        }
    }
}
