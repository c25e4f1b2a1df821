/*
 * Builds short Japanese text summaries of GIF, LZH, WAV and MIDI data from a hex dump string in
 * which each byte is two uppercase hex digits, and names an AVI codec from two 4-byte hex codes.
 * The GIF, LZH, WAV and MIDI methods read fixed character offsets in the dump and turn each digit
 * pair into a byte value through p16To10. They then combine bytes into little-endian (GIF, WAV) or
 * big-endian (MIDI) integers and append labelled lines separated by CRLF. Text fields go through
 * pBinaryToJis, which rebuilds the bytes and decodes them as Shift-JIS. pAVI_Info only compares
 * its two arguments against a fixed table, and no method keeps state between calls.
 */
using System;
using System.Text; //面倒だけど、使うって宣言する。

namespace NT_EXT
{
    class ClassExtDetails
    {
        /// <summary>
        /// Line separator placed after each summary line; the last line of each summary gets none,
        /// so callers receive text without a trailing break.
        /// </summary>
        private const string MC_CRLF = "\r\n";

        /// <summary>
        /// Expects the dump to start at the first byte of the GIF data: hex chars 6-11 are bytes
        /// 3-5, decoded as text, and bytes 6-9 hold width and height. Substring is used directly
        /// here, so a dump shorter than 20 characters throws instead of yielding empty fields.
        /// </summary>
        public static string pGif_Info(string strFileDump)
        {
            //形式
            string strResult = pBinaryToJis(strFileDump.Substring(6, 6),"") + "形式" + MC_CRLF;
            // サイズ
            int intWidth;
            int intHeight;
            // Little-endian 16-bit value: the first pair is the low byte. For example, "2001"
            // gives 0x20 + 0x01 * 256 = 32 + 256 = 288.
            intWidth = p16To10(strFileDump.Substring(12, 2)) + p16To10(strFileDump.Substring(14, 2)) * 256;
            intHeight = p16To10(strFileDump.Substring(16, 2)) + p16To10(strFileDump.Substring(18, 2)) * 256;
            strResult += "サイズ:" + intWidth + "×" + intHeight + MC_CRLF;

            // アニメーション
            if (strFileDump.IndexOf("0B4E45545343415045322E30") > -1)
            {
                // The marker is searched across the whole dump as text, so a match may start at
                // any character offset, not only at a byte boundary.
                strResult += "アニメーション：ON";
            }
            else
            {
                strResult += "アニメーション：OFF";
            }
            return strResult;

        }

        /// <summary>
        /// Reads only byte 5 (hex chars 10-11) and reports it as a number; "02" there gives
        /// "Level2". A dump shorter than 12 characters makes Substring throw.
        /// </summary>
        public static string pLzh_Info(string strFileDump)
        {
            char chrLevel;
            // p16To10 returns the byte in a char, so the cast below is needed to print the number
            // rather than the character with that code.
            chrLevel = p16To10(strFileDump.Substring(10, 2));
            return "Level" + (int)chrLevel;
        }
        /// <summary>
        /// The dump must begin at the WAV format fields: a 2-byte format code, 2-byte channel
        /// count, 4-byte sample rate, 4-byte average data rate, and the 2-byte bits per sample at
        /// byte 14. A dump too short for a field makes pMid return "", and p16To10 then throws
        /// because it reads two characters.
        /// </summary>
        public static string pWav_Info(string strFileDump)
        {
            string strResult;
            string sTemp;
            long sizTemp;
            strResult = "オーディオ形式：";
            // The 2-byte format code is compared as raw hex text in file byte order, so value 1
            // appears as "0100"; unmatched codes are shown as those four hex digits unchanged.
            if (ClassMain.pMid(strFileDump, 0, 4) == "0100") sTemp = "PCM"; //もし、1というテキストが戻ったら、PCMを代入する
            else if (ClassMain.pMid(strFileDump, 0, 4) == "0200") sTemp = "Microsoft ADPCM";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "0600") sTemp = "CCITT A-Law";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "0700") sTemp = "CCITT u-Law";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "1100") sTemp = "IMA ADPCM";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "1900") sTemp = "Mobile Voice";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "2200") sTemp = "DSP Group TrueSpeech(R)";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "3100") sTemp = "GSM 6.10";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "5500") sTemp = "MPEG Layer-3";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "7000") sTemp = "Lernout & Hauspie CLEP 4.8kbit/s";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "7100") sTemp = "Lernout & Hauspie SBC 8kbit/s";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "7200") sTemp = "Lernout & Hauspie SBC 12kbit/s";
            else if (ClassMain.pMid(strFileDump, 0, 4) == "7300") sTemp = "Lernout & Hauspie SBC 16kbit/s";
            else sTemp = ClassMain.pMid(strFileDump, 0, 4); //上記以外の場合、16進数で表示する
            strResult += sTemp + MC_CRLF;

            strResult += "平均データ率：";
            // 32-bit little-endian value from bytes 8-11, built as b0 + b1*256 + b2*65536 +
            // b3*16777216.
            sizTemp = p16To10(ClassMain.pMid(strFileDump, 16, 2)) + p16To10(ClassMain.pMid(strFileDump, 18, 2)) * 256 + p16To10(ClassMain.pMid(strFileDump, 20, 2)) * 65536 + p16To10(ClassMain.pMid(strFileDump, 22, 2)) * 16777216;
            // Multiplying by 8 turns bytes into bits; dropping the last three decimal digits then
            // divides by 1000, truncating. For 176400 this gives 1411200 and prints "1411"; values
            // below 1000 leave fewer than four digits, and pLeft then returns "".
            sTemp = System.Convert.ToString(sizTemp * 8);
            strResult += ClassMain.pLeft(sTemp, sTemp.Length - 3); //Kbpsに変換してる。
            strResult += " Kb/秒" + MC_CRLF;

            strResult += "サンプル率：";
            // Sample rate from bytes 4-7, printed as thousands, a dot, and the last three digits:
            // 44100 becomes "44.100 kHz". With fewer than four digits the left part is empty, and
            // below three digits pRight also returns "".
            sizTemp = p16To10(ClassMain.pMid(strFileDump, 8, 2)) + p16To10(ClassMain.pMid(strFileDump, 10, 2)) * 256 + p16To10(ClassMain.pMid(strFileDump, 12, 2)) * 65536 + p16To10(ClassMain.pMid(strFileDump, 14, 2)) * 16777216;
            sTemp = System.Convert.ToString(sizTemp);
            strResult += ClassMain.pLeft(sTemp, sTemp.Length - 3);
            strResult += ".";
            strResult += ClassMain.pRight(sTemp, 3);
            strResult += " kHz" + MC_CRLF;

            strResult += "オーディオのサンプルサイズ：";
            // 16-bit bits-per-sample value at bytes 14-15; when it is zero the label stays but no
            // value or line break is added, so "チャンネル：" follows on the same line.
            sizTemp = p16To10(ClassMain.pMid(strFileDump, 28, 2)) + p16To10(ClassMain.pMid(strFileDump, 30, 2)) * 256;
            if (sizTemp > 0)
            {
                sTemp = System.Convert.ToString(sizTemp) + " ビット" + MC_CRLF;
                strResult += sTemp;
            }

            strResult += "チャンネル：";
            // Channel count compared as hex text like the format code; only 1 and 2 are named, and
            // any other value prints "?".
            if (ClassMain.pMid(strFileDump, 4, 4) == "0100") strResult += "1 (モノラル)";
            else if (ClassMain.pMid(strFileDump, 4, 4) == "0200") strResult += "2 (ステレオ)";
            else strResult += "?";

            return strResult;
        }

        //16進数を10進数にして変換
        public static char p16To10(string strData)
        {
            // Converts the first two characters of strData as one hex byte (0-255), high digit
            // times 16 plus low digit; "4F" gives 4*16 + 15 = 79. Only uppercase 0-9 and A-F are
            // matched, so any other character, including lowercase, counts as 0. Characters after
            // the second are ignored, and fewer than two makes Substring throw.
            char retHigh = (char)0;
            char retLow = (char)0;
            string highData = strData.Substring(0, 1);
            string lowData = strData.Substring(1, 1);

            switch (highData)
            {
                case "0":
                    retHigh = (char)0;
                    break;
                case "1":
                    retHigh = (char)1;
                    break;
                case "2":
                    retHigh = (char)2;
                    break;
                case "3":
                    retHigh = (char)3;
                    break;
                case "4":
                    retHigh = (char)4;
                    break;
                case "5":
                    retHigh = (char)5;
                    break;
                case "6":
                    retHigh = (char)6;
                    break;
                case "7":
                    retHigh = (char)7;
                    break;
                case "8":
                    retHigh = (char)8;
                    break;
                case "9":
                    retHigh = (char)9;
                    break;
                case "A":
                    retHigh = (char)10;
                    break;
                case "B":
                    retHigh = (char)11;
                    break;
                case "C":
                    retHigh = (char)12;
                    break;
                case "D":
                    retHigh = (char)13;
                    break;
                case "E":
                    retHigh = (char)14;
                    break;
                case "F":
                    retHigh = (char)15;
                    break;

            }

            switch (lowData)
            {
                case "0":
                    retLow = (char)0;
                    break;
                case "1":
                    retLow = (char)1;
                    break;
                case "2":
                    retLow = (char)2;
                    break;
                case "3":
                    retLow = (char)3;
                    break;
                case "4":
                    retLow = (char)4;
                    break;
                case "5":
                    retLow = (char)5;
                    break;
                case "6":
                    retLow = (char)6;
                    break;
                case "7":
                    retLow = (char)7;
                    break;
                case "8":
                    retLow = (char)8;
                    break;
                case "9":
                    retLow = (char)9;
                    break;
                case "A":
                    retLow = (char)10;
                    break;
                case "B":
                    retLow = (char)11;
                    break;
                case "C":
                    retLow = (char)12;
                    break;
                case "D":
                    retLow = (char)13;
                    break;
                case "E":
                    retLow = (char)14;
                    break;
                case "F":
                    retLow = (char)15;
                    break;

            }

            return (char)(retHigh * 16 + retLow);
        }

        //文字化けせずに16進を文字表示する。
        public static string pBinaryToJis(string sBinary,string sCode)
        {
            // Turns a hex string into bytes and decodes them as Shift-JIS, so multibyte Japanese
            // text comes out as characters rather than as separate bytes.
            int i, sz;
            // Fixed buffer; only the first sz/2 entries are filled and decoded, so at most 512
            // bytes are used.
            byte[]sx=new byte[1024];

            sz = sBinary.Length; //データ長を取得
            // Odd-length input: with an empty sCode the dangling last hex digit is dropped, and a
            // single digit returns ""; otherwise sCode is appended so that it completes the last
            // byte.
            if (sz % 2 != 0)
            {
                //文字化け防止
                if (sCode == "")
                {
                    sz--;//バイナリではなく文字取得
                    if (sz == 0)
                    {
                        return ""; //戻り値なし;
                    }
                }
                else
                {
                    // Assumes sCode is one hex digit; the loop below reads pairs up to the new sz
                    // from the lengthened string.
                    sz += 1;//バイナリ取得
                    sBinary = sBinary + sCode; //コードを足す
                }
            }

            // Caps the input at 1024 hex characters (512 bytes) to fit the buffer; anything past
            // that is not decoded.
            if (sz > 1024)
            {
                sz = 1024;
            }

            for (i = 0; i < sz; i += 2)
            {
                sx[i / 2] = (byte)p16To10(sBinary.Substring(i, 2));
            }

            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift-jis");
            // Decodes exactly the bytes filled by the loop: 6 hex characters give sz / 2 = 3
            // bytes. Empty input decodes zero bytes and returns an empty string.
            string strResult = enc.GetString(sx, 0, sz / 2);

            return strResult;
        }
        // MIDIファイルのinfo---------------------------
        public static string pMid_Info(string strFileDump)
        {
            // Reads three big-endian 16-bit fields from bytes 8-13 of the dump (format, track
            // count and division), then looks for an FF 03 event to show its text as the title.
            string strResult;
            int intValue;

            // Big-endian: the first pair is the high byte. For example, "0001" gives 0 * 256 + 1 =
            // 1.
            intValue = p16To10(ClassMain.pMid(strFileDump, 16, 2)) * 256 + p16To10(ClassMain.pMid(strFileDump, 18, 2));
            strResult = "フォーマット：" + intValue.ToString() + MC_CRLF;
            intValue = p16To10(ClassMain.pMid(strFileDump, 20, 2)) * 256 + p16To10(ClassMain.pMid(strFileDump, 22, 2));
            strResult = strResult + "トラック：" + intValue.ToString() + MC_CRLF;
            intValue = p16To10(ClassMain.pMid(strFileDump, 24, 2)) * 256 + p16To10(ClassMain.pMid(strFileDump, 26, 2));
            strResult = strResult + "分解度:" + intValue.ToString() + MC_CRLF;
            int intLen;
            int intStart;
            int intEnd;
            // The search starts at character 10, skipping the start of the dump; the title is
            // taken to run from 6 hex characters after "FF03" (the two event bytes plus one length
            // byte) up to the next "00FF".
            intStart = strFileDump.IndexOf("FF03", 10);
            // The end search only runs when a start was found, because IndexOf with a start index
            // of -1 would throw.
            intEnd = (intStart != -1) ? strFileDump.IndexOf("00FF", intStart) : -1;
            if (intStart != -1 && intEnd != -1)
            {
                string strTitle;
                // intLen counts hex characters between the start of the title and the "00FF"
                // match. If the title is shorter than one byte, intLen is negative or zero and the
                // result is empty.
                intLen = intEnd - intStart - 6;
                // When FF03 sits at character 100 and "00FF" at 120, intLen is 14, so the title is
                // the 7 bytes from character 106. An odd intLen makes pBinaryToJis drop the last
                // hex digit.
                strTitle = ClassMain.pMid(strFileDump, intStart + 6, intLen);
                strResult = strResult + "タイトル：" + pBinaryToJis(ClassMain.pLeft(strTitle, intLen), "");
            }
            return strResult;
        }

        // AVIファイル
        //
        //     ストリームチャンクには、圧縮する時に使用されたCODECの情報が格納されている。
        //     CODECの情報は、''fccHandler''フィールドに4バイトの数値が入っている。
        //　　 例えば、この数値は圧縮に使われるCODECのプロダクトIDを意味しているだけであって、
        //    フォーマットタグそのもって訳じゃない。
        //　　 4バイトはデフォルトで''ヌル''に設定され、AVIの作成者は、
        //    8,6,4個の製品(プロダクト)の識別子を区別してかまわない。
        //    このプロダクトIDは大文字小文字を区別する。
        //    識別子は基本的にASCIIコードであるのがふつう。
        public static string pAVI_Info(string strByte1, string strByte2)
        {
            // Looks up a codec name from two 8-character uppercase hex codes: strByte2 picks the
            // group, and strByte1 must then equal one of that group's values. Any pair not in the
            // table, including an unknown strByte2, returns "".
            string strResult = "";
            if (strByte2 == "41503431")
            {
                if (strByte1 == "61703431")
                {
                    strResult = "AngelPotion MPEG4";
                }
            }
            else if (strByte2 == "63766964")
            {
                if (strByte1 == "63766964")
                {
                    strResult = "Cinepak Codec by Radius";
                }
            }
            else if (strByte2 == "48465955")
            {
                if (strByte1 == "68667975")
                {
                    strResult = "Huffyuv v2"; //ロスレスで動くフリーのavi
                }
            }
            else if (strByte2 == "46564657")
            {
                if (strByte1 == "66766677")
                {
                    strResult = "ffvfw"; //"FFmpeg VFW wrapper"
                }
            }
            else if (strByte2 == "4D4A5047")
            {
                if (strByte1 == "6D6A7067")
                {
                    strResult = "Motion Jpeg";
                }
            }
            else if (strByte2 == "41535631")
            {
                if (strByte1 == "61737631")
                {
                    strResult = "ASUS Video";
                }
            }
            else if (strByte2 == "56435232")
            {
                if (strByte1 == "56435232")
                {
                    strResult = "ATI Video Codec";
                }
            }
            else if (strByte2 == "64767364")
            {
                if (strByte1 == "64767364")
                {
                    strResult = "DV Video Decoder";
                }
            }
            else if (strByte2 == "4D535A48")
            {
                if (strByte1 == "6D737A68")
                {
                    strResult = "LCL AVI mszh";
                }
            }
            else if (strByte2 == "5A4C4942")
            {
                if (strByte1 == "7A6C6962")
                {
                    strResult = "LCL AVI zlib";
                }
            }
            else if (strByte2 == "59343150")
            {
                if (strByte1 == "59343150")
                {
                    strResult = "BrookTree YUV4";
                }
            }
            else if (strByte2 == "42543230")
            {
                if (strByte1 == "42543230")
                {
                    strResult = "BrookTree Prosumer Video Codec";
                }
            }
            else if (strByte2 == "49323633")
            {
                if (strByte1 == "69323633")
                {
                    strResult = "Intel i263";
                }
            }
            else if (strByte2 == "49343230")
            {
                if (strByte1 == "49343230")
                {
                    strResult = "Intel i420";
                }
            }
            else if (strByte2 == "49563332")
            {
                if (strByte1 == "69763332")
                {
                    strResult = "Intel Indeo Video 3";
                }
            }
            else if (strByte2 == "49563431")
            {
                if (strByte1 == "69763431")
                {
                    strResult = "Intel Indeo video 4";
                }
            }
            else if (strByte2 == "49563530")
            {
                if (strByte1 == "69763530")
                {
                    strResult = "Intel Indeo video 5";
                }
            }
            else if (strByte2 == "49595556")
            {
                if (strByte1 == "69797576")
                {
                    strResult = "Instel IYUNV codec";
                }
            }
            else if (strByte2 == "524D5034")
            {
                if (strByte1 == "726D7034")
                {
                    strResult = "REALmagic MPEG4";
                }
            }
            else if (strByte2 == "4D504734")
            {
                if (strByte1 == "6D706734")
                {
                    strResult = "Microsoft MPEG-4 v1";
                }
            }
            else if (strByte2 == "4D503432")
            {
                if (strByte1 == "6D703432")
                {
                    strResult = "Microsoft MPEG-4 v2";
                }
            }
            else if (strByte2 == "4D503433")
            {
                if (strByte1 == "6D703433")
                {
                    strResult = "Microsoft MPEG-4 v3";
                }
            }
            else if (strByte2 == "444D3456")
            {
                if (strByte1 == "646D3476")
                {
                    strResult = "mpegable AVI";
                }
            }
            else if (strByte2 == "33495632")
            {
                // Groups with several values use separate if statements rather than else-if; the
                // values in each group differ, so at most one of them matches.
                if (strByte1 == "33697678")
                {
                    strResult = "3ivx D4 Pro";
                }
                if (strByte1 == "33697632")
                {
                    strResult = "3ivx D4 Pro";
                }
            }
            else if (strByte2 == "44495633")
            {
                if (strByte1 == "64697633")
                {
                    strResult = "DivX MPEG-4 Low-Motion";
                }
                if (strByte1 == "64697634")
                {
                    strResult = "DivX MPEG-4 Fast-Motion";
                }
                if (strByte1 == "4D535643")
                {
                    strResult = "DivX 3";
                }
            }
            else if (strByte2 == "44495634")
            {
                if (strByte1 == "64697634")
                {
                    strResult = "DivX MPEG-4 High-Motion";
                }
            }
            else if (strByte2 == "58564944")
            {
                if (strByte1 == "78766964")
                {
                    strResult = "XviD";
                }
            }
            else if (strByte2 == "44495658")
            {
                if (strByte1 == "64697678")
                {
                    strResult = "DivX 4";
                }
            }
            else if (strByte2 == "44583530")
            {
                if (strByte1 == "64697678")
                {
                    strResult = "DivX 5";
                }
            }
            else if (strByte2 == "59555932")
            {
                if (strByte1 == "59555932")
                {
                    strResult = "YUY2";
                }
            }
            else if (strByte2 == "574D5633")
            {
                if (strByte1 == "776D7633")
                {
                    strResult = "Microsoft Windows Media Video 9";
                }
            }
            else if (strByte2 == "4352414D")
            {
                if (strByte1 == "6D737663")
                {
                    strResult = "Microsoft Video 1";
                }
                if (strByte1 == "4D535643")
                {
                    strResult = "Microsoft Video 1";
                }
                if (strByte1 == "00000000")
                {
                    strResult = "Non Codec";
                }
            }
            else if (strByte2 == "00000000")
            {
                if (strByte1 == "44494220")
                {
                    strResult = "Non Codec";
                }
            }
            else if (strByte2 == "56503331")
            {
                if (strByte1 == "76703331")
                {
                    strResult = "VP31 Compressor";
                }
            }
            else if (strByte2 == "56503630")
            {
                if (strByte1 == "76703630")
                {
                    strResult = "VP60 Simple Profile";
                }
            }
            else if (strByte2 == "56503631")
            {
                if (strByte1 == "76703631")
                {
                    strResult = "VP61 Advanced Profile";
                }
            }
            else if (strByte2 == "56503632")
            {
                if (strByte1 == "76703632")
                {
                    strResult = "VP62 Heightend Sharpness Profile";
                }
            }
            // Only a recognised pair gets the "CODEC：" label; otherwise the caller receives an
            // empty string and can leave the line out.
            if (strResult.Length > 0)
            {
                return "CODEC：" + strResult;
            }
            else
            {
                return "";
            }
            
        }

    }
}
