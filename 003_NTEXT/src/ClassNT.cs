using System;
using System.IO;

namespace NT_EXT
{
    public class ClassNT
    {
        /// <summary>
        /// ¥追加
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static string gYen(string strPath)
        {
            // Throws on an empty string, because Substring gets a negative start.
            if (strPath.Substring(strPath.Length-1,1) != "\\")
            {
                strPath = strPath + "\\";
            }
            return strPath;
        }

        /// <summary>
        /// 数値を切り上げることができます。
        /// </summary>
        /// <param name="dValue">切り上げる値を指定してください。</param>
        /// <param name="intDigits">小数点以下の桁数を指定してください。</param>
        /// <returns></returns>
        public static double gToRoundUp(double dValue, int intDigits)
        {
            double dCoefficient = System.Math.Pow(10, intDigits);

            // Rounds away from zero. Example: 1.231 to 2 digits is ceil(123.1)/100 = 1.24, and
            // -1.231 gives -1.24. Binary doubles can push an exact value up one step, for example
            // 1.1*100.
            return dValue > 0
                       ? System.Math.Ceiling(dValue * dCoefficient) / dCoefficient
                       : System.Math.Floor(dValue * dCoefficient) / dCoefficient;
        }

        /// <summary>
        /// 数値を切り捨てることができます。
        /// </summary>
        /// <param name="dValue">切り捨てる値を指定してください</param>
        /// <param name="iDigits">小数点以下の桁数を指定してください</param>
        /// <returns></returns>
        public static double gToRoundDown(double dValue, int iDigits)
        {
            double dCoefficient = System.Math.Pow(10, iDigits);

            // Truncates toward zero. Example: -1.239 to 2 digits is ceil(-123.9)/100 = -1.23.
            return dValue > 0
                       ? System.Math.Floor(dValue * dCoefficient) / dCoefficient
                       : System.Math.Ceiling(dValue * dCoefficient) / dCoefficient;
        }

        /// <summary>
        /// ファイルの拡張子、ファイル名、ディレクトリを返す
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="intMode"></param>
        /// <returns></returns>
        public static string gFilext(string strPath, int intMode)
        {
            // Modes other than 1 to 4 return "".
            string strNt = "";
            switch (intMode)
            {
                case 1://ファイル名（拡張子なし）
                    strNt = Path.GetFileNameWithoutExtension(strPath);
                    break;
                case 2://拡張子
                    strNt = Path.GetExtension(strPath);//ドット付
                    if (strNt.Length > 0)
                    {
                        if (strNt.Substring(0, 1) == ".")
                        {
                            strNt = strNt.Substring(1);//ドット除去
                        }
                    }
                    break;
                case 3://ファイル名
                    strNt = Path.GetFileName(strPath);
                    break;
                case 4://ディレクトリ
                    strNt = Path.GetDirectoryName(strPath) ?? strPath;
                    // GetDirectoryName returns null for a root path such as "C:\", which is then
                    // its own directory, or an empty string for a bare file name, which is kept.
                    if (strNt.Length > 0 && strNt.Substring(strNt.Length-1, 1) != "\\")
                    {
                        strNt = strNt + "\\";
                    }
                    break;
            }

            return strNt;
        }
    }
}
