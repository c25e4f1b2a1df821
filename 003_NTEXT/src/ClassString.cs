/*
 * Provides two static string helpers. One checks that a string consists only of the ASCII digits 0
 * to 9. The other, selected by a kind code, changes case or converts between full-width and
 * half-width letters and digits, half-width and full-width katakana, or katakana and hiragana. The
 * converter builds parallel lookup tables on each call and applies them as whole-string
 * replacements in table order.
 */
using System;

namespace NT_EXT
{
    /// <summary>
    /// 文字列操作クラス
    /// </summary>
    public class ClassString
    {
        /// <summary>
        /// 半角数値チェック
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool pIsNarrowNumber(string str)
        {
            // Only ASCII 0 to 9 are accepted, so full-width digits, signs and decimal points all
            // make the result false.
            char[] numbers = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

            // 文字列長が0の場合は数値以外と判定
            if (str.Length == 0) 
            {
                // An empty string is not treated as a number.
                return false;
            }

            //全ての文字について調べる
            for (int p = 0; p < str.Length; p++)
            {
                // Each one-character substring is searched for any of the digits, and -1 means the
                // character is not one. "12a" returns false at index 2.
                if (str.Substring(p,1).LastIndexOfAny(numbers) == -1)
                {
                    return false;
                }
            }

            return true;//指定文字に一致
        }

        /// <summary>
        /// 全角半角変換
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="intKind"></param>
        /// <returns></returns>
        public static string pStrConv(string strData, int intKind)
        {
            // Its index order must match ary_Katakana and ary_Hiragana entry for entry.
            string[] ary_HalfKatakana = {
             //半角カナ
              "ｶﾞ","ｷﾞ","ｸﾞ","ｹﾞ","ｺﾞ"
            , "ｻﾞ","ｼﾞ","ｽﾞ","ｾﾞ","ｿﾞ"
            , "ﾀﾞ","ﾁﾞ","ﾂﾞ","ﾃﾞ","ﾄﾞ"
            , "ﾊﾞ","ﾋﾞ","ﾌﾞ","ﾍﾞ","ﾎﾞ"
            , "ﾊﾟ","ﾋﾟ","ﾌﾟ","ﾍﾟ","ﾎﾟ"
            , "ｱ","ｲ","ｳ","ｴ","ｵ"
            , "ｶ","ｷ","ｸ","ｹ","ｺ"
            , "ｻ","ｼ","ｽ","ｾ","ｿ"
            , "ﾀ","ﾁ","ﾂ","ﾃ","ﾄ"
            , "ﾅ","ﾆ","ﾇ","ﾈ","ﾉ"
            , "ﾊ","ﾋ","ﾌ","ﾍ","ﾎ"
            , "ﾏ","ﾐ","ﾑ","ﾒ","ﾓ"
            , "ﾔ","ﾕ","ﾖ"
            , "ﾜ"
            , "ｦ"
            , "ﾝ"
            , "ｧ"
            , "ｨ"
            , "ｩ"
            , "ｪ"
            , "ｫ"
            , "ｬ"
            , "ｭ"
            , "ｮ"
            , "ｯ"
            , "ｰ" 
            };
            string[] ary_Katakana = {
              //Katakana
             "ガ","ギ","グ","ゲ","ゴ"
            , "ザ","ジ","ズ","ゼ","ゾ"
            , "ダ","ヂ","ヅ","デ","ド"
            , "バ","ビ","ブ","ベ","ボ"
            , "パ","ピ","プ","ペ","ポ"
            , "ア","イ","ウ","エ","オ"
            , "カ","キ","ク","ケ","コ"
            , "サ","シ","ス","セ","ソ"
            , "タ","チ","ツ","テ","ト"
            , "ナ","ニ","ヌ","ネ","ノ"
            , "ハ","ヒ","フ","ヘ","ホ"
            , "マ","ミ","ム","メ","モ"
            , "ヤ","ユ","ヨ"
            , "ワ"
            , "ヲ"
            , "ン"
            , "ァ"
            , "ィ"
            , "ゥ"
            , "ェ"
            , "ォ"
            , "ャ"
            , "ュ"
            , "ョ"
            , "ッ"
            , "ー" 
                  };
            string[] ary_Hiragana = {
             //ひらがな
               "が","ぎ","ぐ","げ","ご"
             , "ざ","じ","ず","ぜ","ぞ"
             , "だ","ぢ","づ","で","ど"
             , "ば","び","ぶ","べ","ぼ"
             , "ぱ","ぴ","ぷ","ぺ","ぽ"
             , "あ","い","う","え","お"
             , "か","き","く","け","こ"
             , "さ","し","す","せ","そ"
             , "た","ち","つ","て","と"
             , "な","に","ぬ","ね","の"
             , "は","ひ","ふ","へ","ほ"
             , "ま","み","む","め","も"
             , "や","ゆ","よ"
             , "わ"
             , "を"
             , "ん"
             , "ぁ"
             , "ぃ"
             , "ぅ"
             , "ぇ"
             , "ぉ"
             , "ゃ"
             , "ゅ"
             , "ょ"
             , "っ"
             , "ー"
          };
          // ary_Alphabet and ary_Eisuu are paired by index. Only digits and upper-case letters are
          // listed, so kinds 2 and 3 leave lower-case letters as they are.
          string[] ary_Alphabet = {
             //半角英数
               "1"
             , "2"
             , "3"
             , "4"
             , "5"
             , "6"
             , "7"
             , "8"
             , "9"
             , "0"
             , "A"
             , "B"
             , "C"
             , "D"
             , "E"
             , "F"
             , "G"
             , "H"
             , "I"
             , "J"
             , "K"
             , "L"
             , "M"
             , "N"
             , "O"
             , "P"
             , "Q"
             , "R"
             , "S"
             , "T"
             , "U"
             , "V"
             , "W"
             , "X"
             , "Y"
             , "Z"
          };
          string[] ary_Eisuu = {
            //全角英数
              "１"
             , "２"
             , "３"
             , "４"
             , "５"
             , "６"
             , "７"
             , "８"
             , "９"
             , "０"
             , "Ａ"
             , "Ｂ"
             , "Ｃ"
             , "Ｄ"
             , "Ｅ"
             , "Ｆ"
             , "Ｇ"
             , "Ｈ"
             , "Ｉ"
             , "Ｊ"
             , "Ｋ"
             , "Ｌ"
             , "Ｍ"
             , "Ｎ"
             , "Ｏ"
             , "Ｐ"
             , "Ｑ"
             , "Ｒ"
             , "Ｓ"
             , "Ｔ"
             , "Ｕ"
             , "Ｖ"
             , "Ｗ"
             , "Ｘ"
             , "Ｙ"
             , "Ｚ"
         };
            // Kinds 0 to 7 are handled, and any other value returns the input unchanged.
            switch (intKind)
            {
                // ToLower and ToUpper follow the current culture.
                case 0://小文字
                    strData = strData.ToLower();
                    break;
                case 1://大文字
                    strData = strData.ToUpper();
                    break;
                case 2://ＡＢＣ→ABC
                    for (int i = 0; i < ary_Eisuu.Length; i++)
                    {
                        strData = strData.Replace(ary_Eisuu[i], ary_Alphabet[i]);
                    }
                    break;
                case 3:
                    for (int i = 0; i < ary_Alphabet.Length; i++)
                    {
                        strData = strData.Replace(ary_Alphabet[i], ary_Eisuu[i]);
                    }
                    break;
                // The voiced and semi-voiced pairs come first in the table. A two-character form
                // such as "ｶﾞ" is therefore replaced as a unit by "ガ" before "ｶ" alone could turn
                // it into "カﾞ".
                case 4:
                    for (int i = 0; i < ary_HalfKatakana.Length; i++)
                    {
                        strData = strData.Replace(ary_HalfKatakana[i], ary_Katakana[i]);
                    }
                    break;
                // Full-width katakana to half-width. Voiced letters such as "ガ" become two
                // characters, "ｶﾞ".
                case 5:
                    for (int i = 0; i < ary_Katakana.Length; i++)
                    {
                        strData = strData.Replace(ary_Katakana[i], ary_HalfKatakana[i]);
                    }
                    break;
                // Katakana to hiragana. "ー" maps to itself, and letters absent from the tables
                // pass through unchanged.
                case 6:
                    for (int i = 0; i < ary_Katakana.Length; i++)
                    {
                        strData = strData.Replace(ary_Katakana[i], ary_Hiragana[i]);
                    }
                    break;
                // Hiragana back to katakana through the same index pairs, so the table order also
                // fixes this direction.
                case 7:
                    for (int i = 0; i < ary_Hiragana.Length; i++)
                    {
                        strData = strData.Replace(ary_Hiragana[i], ary_Katakana[i]);
                    }
                    break;

            }
            return strData;
        }
    }
}
