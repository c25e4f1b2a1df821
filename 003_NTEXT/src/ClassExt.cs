/*
 * Identifies a file's type from its content rather than its name. gExtCheck reads the first bytes
 * through mGetFileByte as a hex string and passes it to a fixed sequence of signature checks in
 * ClassExt_Check, taking the first non-empty answer as a comma-separated list of candidate
 * extensions. The list is reordered so that the file's current extension comes first when it is a
 * candidate. The first entry is then described by one of three lookup tables, chosen by an ID that
 * some checks can change. Results go back through the ST_EXT struct and through static fields on
 * ClassMain, which gExtCheck sets at the start of each call and reads at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NT_EXT
{
    /// <summary>
    /// 本体クラス
    /// </summary>
    public class ClassExt
    {
        /// <summary>
        /// Category labels appended to the descriptions that the gGetExtName tables return. Entries
        /// without a label return the bare description. MC_ZIP and MC_ISO hold the same text.
        /// </summary>
        private const string MC_BMP = "「画像」";
        private const string MC_WMA = "「サウンド」";
        private const string MC_DAT = "「データ」";
        private const string MC_DOC = "「ドキュメント」";
        private const string MC_EXE = "「ＯＳ」";
        private const string MC_ZIP = "「アーカイブ」";
        private const string MC_WMV = "「動画」";
        private const string MC_ISO = "「アーカイブ」";
        private const string MC_SLN = "「開発」";
        private const string MC_APP = "「アプリケーション」";
        private const string MC_NET = "「インターネット」";
        private const string MC_MDB = "「データベース」";
        private const string MC_PAS = "「暗号」";
        private const string MC_EMU = "「エミュレータ」";
        private const string MC_PKG = "「パッケージ」";

        /// <summary>
        /// 構造体
        /// </summary>
        public struct ST_EXT
        {
            //拡張子
            public string strExt1;
            /// <summary>
            /// All candidate extensions, comma-separated, as returned by the first matching check,
            /// with the file's own extension moved to the front when it is among them. It holds "?"
            /// when no check recognised the content.
            /// </summary>
            public string strExts;
            /// <summary>
            /// gExtCheck sets this to 1 on every call that gets past the argument test.
            /// </summary>
            public int intNo;
            //拡張子情報
            public string strInfo;
            /// <summary>
            /// Copied from ClassMain.g_strExtInfo after the checks run; empty when no check set it.
            /// </summary>
            public string strInfoSub;
        }

        /// <summary>
        /// ファイルの中身チェック
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="stExt"></param>
        /// <returns></returns>
        public int gExtCheck(string strFilePath, ref ST_EXT stExt, string strPass)
        {
            // Stored in shared static state, so concurrent calls overwrite each other's original
            // extension; the dot is stripped further down. Lower case, as the candidates are.
            ClassMain.g_strMotoExt = Path.GetExtension(strFilePath).ToLower();//ドット付で返す
            // Cleared before the checks run so that a value left by an earlier call is not
            // reported. The checks may set it, and it is copied to strInfoSub at the end.
            ClassMain.g_strExtInfo = "";

            // The checks below run in a fixed order and stop at the first non-empty result. A
            // signature matched by an earlier group, such as archive before Office, therefore
            // hides any later match. An unreadable or empty file gives an empty hex string, and
            // all checks are skipped.
            string strExtName = "";//戻す拡張子
            string strExt1 = "";
            // Selects the description table at the end. It starts at 1, and only the archive and
            // OS checks receive it by reference and may change it.
            int intID = 1;
            string strExt;
            
            // Any third argument other than exactly "nt" returns -1 before the file is read, and
            // stExt is left untouched. Both static fields have already been set by this point, and
            // the extension still carries its dot.
            if(strPass != "nt")
            {
                return -1;
            }
            //ファイル情報 取得
            string strBuf = mGetFileByte(strFilePath);

            // GetExtension returns an empty string for a name with no extension, and the length
            // test keeps Substring from failing in that case. Otherwise the value starts with the
            // dot, which is removed so it can be compared directly with the candidate entries
            // below.
            if (ClassMain.g_strMotoExt.Length > 0)
            {
                if (ClassMain.g_strMotoExt.Substring(0, 1) == ".")
                {
                    ClassMain.g_strMotoExt = ClassMain.g_strMotoExt.Substring(1);
                }
            }
      
            //拡張子特定開始・・・
            if (strBuf.Length > 0)
            {
                //アーカイブ
                strExtName = ClassExt_Check.pCheckExt_Arc(strBuf, ref intID);
                //Office
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Office(strBuf);
                //OS
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_OS(strBuf, ref intID);
                //画像
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Pic(strBuf);
                //動画
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Movie(strBuf);
                //サウンド
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Sound(strBuf);
                //インターネット
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Internet(strBuf);
                //データ
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Data(strBuf);
                //データベース
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Database(strBuf);
                //エミュレータ
                if (strExtName == "") strExtName = ClassExt_Check.pCheckExt_Emulator(strBuf);
            }

            //それ以外はチェックしない
            //戻す
            if (strExtName.Length == 0)
            {
                // A single "?" stands for no match. It still counts as one candidate, and no table
                // has a description for it.
                strExtName = "?";
            }
            else
            {
                // A trailing comma is added so that every entry except the first is wrapped in
                // commas. This lets the original extension be found as a whole entry rather than
                // as part of a longer one.
                strExt = strExtName + ",";//自身を除いた拡張子だけ戻ってくる

                // Example: original "jpg" and list "jpeg,jpg,jpe" give "jpeg,jpg,jpe,", which
                // contains ",jpg,". Replacing that with "," leaves "jpeg,jpe,", and the prefix
                // makes "jpg,jpeg,jpe,". When the original is already first it has no leading
                // comma, so it is not found and the list stays as it is.
                if (strExt.IndexOf("," + ClassMain.g_strMotoExt + ",") > -1)
                {
                    strExt = ClassMain.g_strMotoExt + "," + strExt.Replace("," + ClassMain.g_strMotoExt + ",", ",");
                    // Drops the comma added above so the stored list ends on an entry.
                    strExtName = strExt.Substring(0, strExt.Length - 1);//一番後ろのカンマトル
                }
            }

            //コンボに一番先頭に戻したいので
            int intF = strExtName.IndexOf(",");
            // strExt1 becomes the entry before the first comma, so "jpg,jpeg,jpe" gives "jpg".
            if (intF > -1)
            {
                strExt1 = strExtName.Substring(0, intF);
            }
            else
            {
                // No comma means a single candidate, and that includes the "?" placeholder.
                strExt1 = strExtName;
            }

            stExt.strExts = strExtName;
            stExt.strExt1 = strExt1;

            //番号
            stExt.intNo = 1;//とりあえず
            
            // intID chooses which table describes strExt1. IDs 1, 2 and 52 have tables, and any
            // other value leaves strInfo as the caller passed it in the struct. The same extension
            // can read differently per table, as "lnk" does in tables 1 and 2.
            switch (intID)
            {
                case 1:
                    stExt.strInfo = gGetExtName_001(strExt1);
                    break;
                case 2:
                    stExt.strInfo = gGetExtName_002(strExt1);
                    break;
                case 52:
                    stExt.strInfo = gGetExtName_052(strExt1);
                    break;
                default:
                    //表示するもの無し
                    break;
            }

            stExt.strInfoSub = ClassMain.g_strExtInfo;
            // Returns the number of candidates: the commas, counted as the length lost when they
            // are removed, plus one. "jpg,jpeg,jpe" loses 2 characters and gives 3, and "?" gives
            // 1.
            return strExtName.Length - strExtName.Replace(",", "").Length + 1;
        }

        /// <summary>
        /// 拡張子情報を取得
        /// </summary>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public string gGetExtName_001(string strExt)
        {
            // Each branch is an exact string match, so the key must be lower case and without a
            // dot, as gExtCheck supplies it. A match returns a description, some followed by a
            // category label.
            if (strExt == "2bp")
            {
                return "Windows CE Bitmap File" + MC_BMP;
            }
            else if (strExt == "386")
            {
                return "Virtual Device Driver File" + MC_EXE;
            }
            else if (strExt == "3gr")
            {
                return "Screen Glover File" + MC_EXE;
            }
            else if (strExt == "7z")
            {
                return "7-Zip Archive File" + MC_ZIP;
            }
            else if (strExt == "aal")
            {
                return "Album Master File";
            }
            else if (strExt == "abc")
            {
                return "Kateru-Meishi File";
            }
            else if (strExt == "acm")
            {
                return "Sound CODECﾌｧｲﾙ" + MC_EXE;
            }
            else if (strExt == "ar")
            {
                return "AR Archive File" + MC_ZIP;
            }
            else if (strExt == "archtml")
            {
                return "ArcHTML File";
            }
            else if (strExt == "arx")
            {
                return "ARX Archive File" + MC_ZIP;
            }
            else if (strExt == "asf")
            {
                return "Active Streaming Format File" + MC_WMV;
            }
            else if (strExt == "avi")
            {
                return "Audio Visual Interleaved File" + MC_WMV;
            }
            else if (strExt == "ax")
            {
                return "AX Library File" + MC_EXE;
            }
            else if (strExt == "bk1")
            {
                return "Windows Mobile Backup File";
            }
            else if (strExt == "bll")
            {
                return "Reverse DLL File";
            }
            else if (strExt == "bmp")
            {
                return "Windows Bitmap File" + MC_BMP;
            }
            else if (strExt == "bz2")
            {
                return "BZip2 Archive File" + MC_ZIP;
            }
            else if (strExt == "cab")
            {
                return "Cabinet Archive File" + MC_ZIP;
            }
            else if (strExt == "cdf")
            {
                return "Internet Explorer Channel File" + MC_EXE;
            }
            else if (strExt == "cer" || strExt == "crt" || strExt == "der")
            {
                return "Internet Security Certificate File" + MC_NET;
            }
            else if (strExt == "com")
            {
                return "Command File" + MC_EXE;
            }
            else if (strExt == "cpl")
            {
                return "Windows Control Panel File" + MC_EXE;
            }
            else if (strExt == "crl")
            {
                return "Certificate Revocation List File" + MC_NET;
            }
            else if (strExt == "cry")
            {
                return "SecureLockWare File" + MC_PAS;
            }
            else if (strExt == "dll")
            {
                return "Dynamic Link Library File" + MC_EXE;
            }
            else if (strExt == "dib")
            {
                return "Windows DIB File" + MC_BMP;
            }
            else if (strExt == "divx")
            {
                return "DivX Movie File" + MC_WMV;
            }
            else if (strExt == "drv")
            {
                return "Device Driver File" + MC_EXE;
            }
            else if (strExt == "dwt")
            {
                return "Dynamic Web Template File" + MC_APP;
            }
            else if (strExt == "doc")
            {
                return "Microsoft Word/Document File" + MC_DOC;
            }
            else if (strExt == "docx")
            {
                return "Word Document File" + MC_DOC;
            }
            else if (strExt == "dot")
            {
                return "Microsoft Word Template File" + MC_DOC;
            }
            else if (strExt == "dotx")
            {
                return "Word Template File" + MC_DOC;
            }
            else if (strExt == "ear")
            {
                return "Enterprise Archive File";
            }
            else if (strExt == "ec7")
            {
                return "Business Card Filling DB File";
            }
            else if (strExt == "exe")
            {
                return "Execution File" + MC_EXE;
            }
            else if (strExt == "fam")
            {
                return "Nintendo Family Computer Rom File" + MC_EMU;
            }
            else if (strExt == "flv")
            {
                return "Flash Video File" + MC_WMV;
            }
            else if (strExt == "fon")
            {
                return "Bitmap Font File" + MC_EXE;
            }
            else if (strExt == "gif")
            {
                return "GIF File" + MC_BMP;
            }
            else if (strExt == "gta")
            {
                return "GTA：LCS Sound File" + MC_WMA;
            }
            else if (strExt == "gra")
            {
                return "Microsoft Graph File";
            }
            else if (strExt == "him")
            {
                return "Hangame Image File" + MC_BMP;
            }
            else if (strExt == "hhc")
            {
                return "Microsoft HTML Help Workshop Contents File";
            }
            else if (strExt == "hhk")
            {
                return "Microsoft HTML Help Workshop Index Key File";
            }
            else if (strExt == "hsa")
            {
                return "Hagaki Studio Address File";
            }
            else if (strExt == "hso")
            {
                return "Hangame Sound File" + MC_WMA;
            }
            else if (strExt == "hta")
            {
                return "HyperText Application File";
            }
            else if (strExt == "htm" || strExt == "html")
            {
                return "Hyper Text Markup Language File" + MC_DOC;
            }
            else if (strExt == "htt")
            {
                return "HyperText Template File";
            }
            else if (strExt == "icl")
            {
                return "Icon Library File";
            }
            else if (strExt == "ico")
            {
                return "Windows Icon File" + MC_BMP;
            }
            else if (strExt == "ime")
            {
                return "Input Method Editor File";
            }
            else if (strExt == "ins")
            {
                return "Internet Communications Settings File";
            }
            else if (strExt == "jar")
            {
                return "Java Archive File" + MC_ZIP;
            }
            else if (strExt == "jfif" || strExt == "jfi" || strExt == "jif")
            {
                // jfif, jfi and jif share one description and jpg, jpeg and jpe another. Two
                // candidates for the same content can therefore read differently depending on
                // which one ends up first.
                return "JPEG Interchange Format File" + MC_BMP;
            }
            else if (strExt == "jpg" || strExt == "jpeg" || strExt == "jpe")
            {
                return "Joint Photographic Coding Experts Group File" + MC_BMP;
            }
            else if (strExt == "kar")
            {
                return "MIDI Karaoke File" + MC_WMA;
            }
            else if (strExt == "kdt")
            {
                return "Miracle Household Account Book File";
            }
            else if (strExt == "kmz")
            {
                return "Google Earth Placemark Archive File";
            }
            else if (strExt == "lnk")
            {
                return "Windows Shortcut File" + MC_EXE;
            }
            else if (strExt == "lzh")
            {
                return "LZH(Lempel-Ziv & Huffman) Archive File" + MC_ZIP;
            }
            else if (strExt == "lzs")
            {
                return "LZS(Lempel-Ziv & Huffman) Archive File" + MC_ZIP;
            }
            else if (strExt == "m3d")
            {
                return "TECHNICAL SOFT Tekipaki-Kakeibo-Mamu Household Account Book File";
            }
            else if (strExt == "mdb")
            {
                return "Access Database File" + MC_MDB;
            }
            else if (strExt == "mde")
            {
                return "Access MDE Database File" + MC_MDB;
            }
            else if (strExt == "mds")
            {
                return "MIDI Stream File" + MC_WMA;
            }
            else if (strExt == "mdt")
            {
                return "Access Add-In Data File" + MC_MDB;
            }
            else if (strExt == "mdw")
            {
                return "Access Workgroup Information File" + MC_MDB;
            }
            else if (strExt == "mid")
            {
                return "Musical Instrument Digtal Interface File" + MC_WMA;
            }
            else if (strExt == "mld")
            {
                return "MET'S MediaLook Database File";
            }
            else if (strExt == "mod")
            {
                return "Modules File" + MC_EXE;
            }
            else if (strExt == "mp1" || strExt == "m1a")
            {
                return "MPEG Audio Layer-1 File" + MC_WMA;
            }
            else if (strExt == "mp2" || strExt == "m2a")
            {
                return "MPEG Audio Layer-2 File" + MC_WMA;
            }
            else if (strExt == "mp3")
            {
                return "MPEG Layer-3 Audio File" + MC_WMA;
            }
            else if (strExt == "mpa")
            {
                return "MPEG Audio File" + MC_WMA;
            }
            else if (strExt == "mpd")
            {
                return "Microsoft Project Database File";
            }
            else if (strExt == "mpg" || strExt == "mpeg" || strExt == "mpe")
            {
                return "Moving Picture Expert Group File" + MC_WMV;
            }
            else if (strExt == "mpj")
            {
                return "eHelp RoboHELP Project File";
            }
            else if (strExt == "msstyles")
            {
                return "Windows Visual Style File" + MC_EXE;
            }
            else if (strExt == "nar")
            {
                return "Nanika. Data Archive File";
            }
            else if (strExt == "nco")
            {
                return "Nero BackItUp Compressed File";
            }
            else if (strExt == "nes")
            {
                return "Nintendo Family Computer Rom File" + MC_EMU;
            }
            else if (strExt == "oca")
            {
                return "Control Typelib Cache File";
            }
            else if (strExt == "ocx")
            {
                return "ActiveX Control File";
            }
            else if (strExt == "odb")
            {
                return "OpenDocument Database File" + MC_MDB;
            }
            else if (strExt == "odf")
            {
                return "OpenDocument Formula Document File" + MC_DOC;
            }
            else if (strExt == "odg")
            {
                return "OpenDocument Graphics Document File" + MC_BMP;
            }
            else if (strExt == "odp")
            {
                return "OpenDocument Presentation File" + MC_DOC;
            }
            else if (strExt == "ods")
            {
                return "OpenDocument Spreadsheet Document File" + MC_DOC;
            }
            else if (strExt == "odt")
            {
                return "OpenDocument Text Document File" + MC_DOC;
            }
            else if (strExt == "otp")
            {
                return "OpenDocument Presentation Template File" + MC_DOC;
            }
            else if (strExt == "ots")
            {
                return "OpenDocument Spreadsheet Template File" + MC_DOC;
            }
            else if (strExt == "ott")
            {
                return "OpenDocument Text Template File" + MC_DOC;
            }
            else if (strExt == "p")
            {
                return "LightWave Plugin File";
            }
            else if (strExt == "p12" || strExt == "pfx")
            {
                return "Personal Information Exchange File" + MC_NET;
            }
            else if (strExt == "p7b")
            {
                return "PKCS #7 Certificate File" + MC_NET;
            }
            else if (strExt == "pbf")
            {
                return "Sprite Backup File";
            }
            else if (strExt == "pdf")
            {
                return "Portable Document Format File" + MC_DOC;
            }
            else if (strExt == "pem")
            {
                return "Privacy Enhanced Mail Security Certificate File" + MC_NET;
            }
            else if (strExt == "pib")
            {
                return "PIM Backup File";
            }
            else if (strExt == "png")
            {
                return "Portable Network Graphics File" + MC_BMP;
            }
            else if (strExt == "pptx")
            {
                return "PowerPoint Presentation File" + MC_DOC;
            }
            else if (strExt == "pspmask")
            {
                return "Paint Shop Pro Mask File" + MC_BMP;
            }
            else if (strExt == "psw")
            {
                return "Microsoft PocketWord Sentences File" + MC_DOC;
            }
            else if (strExt == "pwd")
            {
                return "Microsoft PocketWord File" + MC_DOC;
            }
            else if (strExt == "pwi")
            {
                return "Microsoft InkWriter File" + MC_DOC;
            }
            else if (strExt == "pxj")
            {
                return "ISIS Drivers File";
            }
            else if (strExt == "pxn")
            {
                return "ISIS Drivers File";
            }
            else if (strExt == "pxt")
            {
                return "Microsoft Pocket Exel Template File" + MC_DOC;
            }
            else if (strExt == "rar")
            {
                return "RAR Archive File" + MC_ZIP;
            }
            else if (strExt == "r00" || strExt == "r01" || strExt == "r02" || strExt == "r03" || strExt == "r04" || strExt == "r05" || strExt == "r06" || strExt == "r07" || strExt == "r08" || strExt == "r09" || strExt == "r10")
            {
                // Only r00 through r10 are listed, so a later number such as r11 returns an empty
                // string.
                return "RAR Archive Division File" + MC_ZIP;
            }
            else if (strExt == "rle")
            {
                return "Windows Bitmap(Run Length Encoded) File" + MC_BMP;
            }
            else if (strExt == "rmi")
            {
                return "RIFF MIDI File" + MC_WMA;
            }
            else if (strExt == "rsl")
            {
                return "Paradox Report File";
            }
            else if (strExt == "rtf")
            {
                return "Rich Text Format File" + MC_DOC;
            }
            else if (strExt == "rtx")
            {
                return "AOL Rich Text File" + MC_DOC;
            }
            else if (strExt == "sa1")
            {
                return "SD-AUDIO Sound File" + MC_WMA;
            }
            else if (strExt == "scr")
            {
                return "Windows Screensaver File" + MC_EXE;
            }
            else if (strExt == "shs")
            {
                return "Scrap File";
            }
            else if (strExt == "smzip")
            {
                return "stepmania Package File" + MC_DAT;
            }
            else if (strExt == "spi")
            {
                return "SUSIE Plugin File";
            }
            else if (strExt == "sys")
            {
                return "Windows System File" + MC_EXE;
            }
            else if (strExt == "stc")
            {
                return "OpenOffice.org Calc Template File" + MC_DOC;
            }
            else if (strExt == "std")
            {
                return "OpenOffice.org Draw Template File" + MC_BMP;
            }
            else if (strExt == "sti")
            {
                return "OpenOffice.org Impress Template File";
            }
            else if (strExt == "stw")
            {
                return "OpenOffice.org Web Template File";
            }
            else if (strExt == "sxc")
            {
                return "OpenOffice.org Calc File" + MC_DOC;
            }
            else if (strExt == "sxd")
            {
                return "OpenOffice.org Draw File" + MC_BMP;
            }
            else if (strExt == "sxg")
            {
                return "OpenOffice.org Master Document File" + MC_DOC;
            }
            else if (strExt == "sxi")
            {
                return "OpenOffice.org Impress File";
            }
            else if (strExt == "sxm")
            {
                return "OpenOffice.org Math File";
            }
            else if (strExt == "sxw")
            {
                return "OpenOffice.org Document File" + MC_DOC;
            }
            else if (strExt == "tar")
            {
                return "TAR Archive File" + MC_ZIP;
            }
            else if (strExt == "toc")
            {
                return "PSP Audio File" + MC_WMA;
            }
            else if (strExt == "tve")
            {
                return "Media Port Ex Virtual Blank Disc Export File" + MC_ZIP;
            }
            else if (strExt == "ulz")
            {
                return "Windows Updates Downloader Update List Zip File";
            }
            else if (strExt == "vbx")
            {
                return "Microsoft Visual Basic Custom Control File" + MC_SLN;
            }
            else if (strExt == "vsq")
            {
                return "VOCALOID Sequence File" + MC_WMA;
            }
            else if (strExt == "vxd")
            {
                return "Virtual Device Driver File" + MC_EXE;
            }
            else if (strExt == "wal")
            {
                return "Winamp Modern Skinz Archive File" + MC_ZIP;
            }
            else if (strExt == "wav")
            {
                return "Wave File" + MC_WMA;
            }
            else if (strExt == "wma")
            {
                return "Windows Media Audio File" + MC_WMA;
            }
            else if (strExt == "wmv")
            {
                return "Windows Media Video File" + MC_WMV;
            }
            else if (strExt == "war")
            {
                return "Java Web Archive File";
            }
            else if (strExt == "wmz")
            {
                return "Windows Media Player Skin Package File" + MC_ZIP;
            }
            else if (strExt == "wsz")
            {
                return "Winamp Classic Skinz Archive File" + MC_ZIP;
            }
            else if (strExt == "xjs")
            {
                return "Microsoft Excel WorkSheet File" + MC_DOC;
            }
            else if (strExt == "xla")
            {
                return "Microsoft Excel Add-in File" + MC_DOC;
            }
            else if (strExt == "xls")
            {
                return "Microsoft Excel File" + MC_DOC;
            }
            else if (strExt == "xlsx")
            {
                return "Excel WorkSheet File" + MC_DOC;
            }
            else if (strExt == "xlt")
            {
                return "Microsoft Excel Template File" + MC_DOC;
            }
            else if (strExt == "xltx")
            {
                return "Excel Template File" + MC_DOC;
            }
            else if (strExt == "zip")
            {
                return "ZIP Archive File" + MC_ZIP;
            }

            // Reached for any extension not listed, including "?", so strInfo ends up empty.
            return "";
        }

        /// <summary>
        /// Table used when a check sets intID to 2. It knows only "lnk", and everything else
        /// returns an empty string.
        /// </summary>
        public string gGetExtName_002(string strExt)
        {
            if (strExt == "lnk")
            {
                return "Windows CE Shortcut File" + MC_EXE;
            }
            return "";
        }

        /// <summary>
        /// Table used when intID is 52. Extensions 000 through 009 share one description, and a
        /// number outside that range, such as 010, returns an empty string.
        /// </summary>
        public string gGetExtName_052(string strExt)
        {
            if (strExt == "000" || strExt == "001" || strExt == "002" || strExt == "003" || strExt == "004" || strExt == "005" || strExt == "006" || strExt == "007" || strExt == "008" || strExt == "009")
            {
                return "Snes9x State Save File" + MC_EMU;
            }
            else if (strExt == "dgz")
            {
                return "Dega State File" + MC_EMU;
            }
            else if (strExt == "gz" || strExt == "tgz")
            {
                return "GNU ZIP Archive File" + MC_ZIP;
            }
            else if (strExt == "sgm")
            {
                return "VisualBoyAdvance Save Data File" + MC_EMU;
            }
            return "";
        }

        /// <summary>
        /// 指定ファイルをバイト化
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        private string mGetFileByte(string strFilePath)
        {
            // Any exception while opening or reading, such as a missing file or denied access,
            // returns an empty string. gExtCheck treats that as unrecognised content.
            try
            {
                // FileMode.Open requires the file to exist; if it does not, the exception goes to
                // the catch below.
                FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
                // At most the first 10000 bytes are read, so the checks only see the start of the
                // file. A shorter file is read whole, and an empty file gives an empty buffer.
                long lLenght = 10000;
                if (fs.Length < 10000)
                {
                    lLenght = fs.Length;
                }

                byte[] bBuf = new byte[lLenght];

                // The cast cannot overflow because lLenght is capped at 10000.
                fs.Read(bBuf, 0, (int)lLenght);
                fs.Close();

                //16進で文字列変換
                string strBuf = "";
                string strHex = "";
                // Each byte becomes exactly two upper-case hex digits, so byte n sits at
                // characters 2n and 2n+1. For example, 10 converts to "a", is upper-cased to "A"
                // and padded to "0A", and 255 gives "FF". A full 10000-byte read yields 20000
                // characters.
                for (int i = 0; i < bBuf.Length; i++)
                {
                    strHex = Convert.ToString(bBuf[i], 16).ToUpper();
                    if (strHex.Length == 1)
                    {
                        strBuf += "0" + strHex;
                    }
                    else
                    {
                        strBuf += strHex;
                    }
                }
                return strBuf;
            }
            catch
            {
                return "";
            }

        }
    }
}
