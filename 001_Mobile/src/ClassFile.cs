/*
 * Static helpers the forms call for file work: native calls that read a file's small icon and set
 * its times, batch renames over a ListView, a file-name character check and a byte-size formatter.
 * Each batch rename has the same shape. It walks every row, acts only on checked ones, and splits
 * the row text with ClassNT.gFilext. It then builds a new path under strPath, calls File.Move and
 * refreshes three sub-item columns, swallowing any per-row failure. gSetFileTime chains
 * CreateFile, two time conversions, SetFileTime and CloseHandle. gFileIcon picks coredll or the
 * desktop libraries by platform.
 */
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using NT_EXT;
namespace 極窓Mobile
{
    class ClassFile
    {
        /// <summary>
        /// Desktop entry for the file-info query. gFileIcon calls it only when the platform is not
        /// WinCE and uses SHGetFileInfo_CE from coredll otherwise, since the same export lives in a
        /// different library there.
        /// </summary>
        [DllImport("shell32.dll",
               EntryPoint = "SHGetFileInfo")]
        private static extern IntPtr SHGetFileInfo
            (string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// Flag bits ORed for SHGetFileInfo. gFileIcon passes SHGFI_SMALLICON | SHGFI_ICON, which
        /// is 0x101, asking for a small icon handle in SHFILEINFO.hIcon. SHGFI_LARGEICON is zero,
        /// so it only names the default.
        /// </summary>
        private const uint SHGFI_ICON = 0x100;//!< icon
        private const uint SHGFI_LARGEICON = 0x0;    // !< large icon
        private const uint SHGFI_SMALLICON = 0x1;    // !< small icon

        [DllImport("coredll.dll", EntryPoint = "SHGetFileInfo")]
        private static extern IntPtr SHGetFileInfo_CE(
            string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// Frees the icon handle that SHGetFileInfo hands over, on the desktop and on WinCE.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// WinCE counterpart of DestroyIcon, chosen by the same platform test as SHGetFileInfo_CE,
        /// so a handle is freed through the library that made it.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIcon_CE(IntPtr hIcon);

        /// <summary>
        /// Managed mirror of the native SHFILEINFO, filled by reference. The sequential Unicode
        /// layout and fixed 260- and 80-character buffers make Marshal.SizeOf give the size passed
        /// as cbSizeFileInfo. Only hIcon is read afterwards.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };
        
        /// <summary>
        /// Mirror of the native SYSTEMTIME: eight 16-bit fields in native order, passed by
        /// reference to SystemTimeToFileTime. Callers here fill year through second and leave
        /// DayOfWeek and MilliSecond at zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SYSTEMTIME
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort MilliSecond;
        }

        /// <summary>
        /// Takes the int handle from CreateFile and three 64-bit file times by reference, in
        /// creation, last-access, last-write order.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SetFileTime")]
        private static extern bool SetFileTime(int hfile, ref long creationTime, ref long accessTime, ref long writeTime);

        /// <summary>
        /// Sets all three times of an existing file from local-time SYSTEMTIME values and returns
        /// what SetFileTime returned. Each value goes from SYSTEMTIME to a local file time, then to
        /// UTC. This method takes last write before last access, while the native call wants access
        /// before write; the arguments are swapped at the call below.
        /// </summary>
        public static bool gSetFileTime(
            string strFile,
            SYSTEMTIME timeCreationTime,
            SYSTEMTIME timeLastWriteTime,
            SYSTEMTIME timeLastAccessTime
            )
        {
            // Write access, no sharing and OPEN_EXISTING: the file must already exist, nothing is
            // created, and the handle is held exclusively until CloseHandle below.
            int fileHandle = CreateFile(strFile, GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);

            long localCreationTime, localLastWriteTime, localLastAccessTime = 0;
            long creationTime, lastWriteTime, lastAccessTime = 0;

            //更新時刻のセット
            SystemTimeToFileTime(ref timeCreationTime, out localCreationTime);
            SystemTimeToFileTime(ref timeLastWriteTime, out localLastWriteTime);
            SystemTimeToFileTime(ref timeLastAccessTime, out localLastAccessTime);

            // The conversions above read the fields as wall-clock values with no zone shift; these
            // steps turn each into UTC, the form SetFileTime stores.
            LocalFileTimeToFileTime(ref localCreationTime, out creationTime);
            LocalFileTimeToFileTime(ref localLastWriteTime, out lastWriteTime);
            LocalFileTimeToFileTime(ref localLastAccessTime, out lastAccessTime);

            // Argument order here is creation, access, write to match the native signature, so
            // lastAccessTime comes before lastWriteTime even though the parameters above are
            // ordered the other way.
            bool result = SetFileTime(fileHandle, ref creationTime, ref lastAccessTime, ref lastWriteTime);
            // The handle is closed whatever SetFileTime returned, and only then is the result
            // passed back.
            CloseHandle(fileHandle);
            return result;

        }
        /// <summary>
        /// Returns the native handle as an int, the type SetFileTime and CloseHandle take in this
        /// class.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateFile")]
        private static extern int CreateFile(
            string lpFileName,          								// ファイル名
            uint dwDesiredAccess,       								// アクセス モード
            uint dwShareMode,           								// 共有モード
            int lpSecurityAttributes,   								// セキュリティ属性
            uint dwCreationDisposition,  									// 作成方法
            uint dwFlagsAndAttributes,  								// ファイル属性
            int hTemplateFile        								// テンプレート ファイルのハンドル
            );
        /// アクセス モード
        ///  C#				C++
        ///  ===============================
        ///  GENERIC_READ		GENERIC_READ
        ///  GENERIC_WRITE		GENERIC_WRITE
        ///  GenericExecute		GENERIC_EXECUTE

        private const uint GENERIC_READ = 0x80000000;
        /// <summary>
        /// GENERIC_WRITE is the access mode gSetFileTime opens with, needed to change file times.
        /// </summary>
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint GENERIC_EXECUTE = 0x20000000;

        #region 共有モード
        //共有モード
        //  C#				C++
        //  ===============================
        //  FileShare.None		0 (共有しない)
        //  FileShare.Read		FILE_SHARE_READ
        //  FileShare.Write		FILE_SHARE_WRITE
        //  FileShare.ReadWrite	FILE_SHARE_READ | FILE_SHARE_WRITE
        //  FileShare.Delete	FILE_SHARE_DELETE

        private const uint FILE_SHARE_READ = 0x00000001;
        private const uint FILE_SHARE_WRITE = 0x00000002;
        private const uint FILE_SHARE_DELETE = 0x00000004;
        #endregion

        #region 作成方法
        //作成方法
        //  C#				C++
        //  ===============================
        //  FileMode.CreateNew		CREATE_NEW
        //  FileMode.Create		CREATE_ALWAYS
        //  FileMode.Open		OPEN_EXISTING  
        //  FileMode.OpenOrCreate	OPEN_ALWAYS
        //  FileMode.Truncate		TRUNCATE_EXISTING

        private const uint CREATE_NEW = 0x00000001;
        private const uint CREATE_ALWAYS = 0x00000002;
        /// <summary>
        /// OPEN_EXISTING is the disposition gSetFileTime passes, so a missing file is not created.
        /// </summary>
        private const uint OPEN_EXISTING = 0x00000003;
        private const uint OPEN_ALWAYS = 0x00000004;
        private const uint TRUNCATE_EXISTING = 0x00000005;
        #endregion

        #region ファイル属性
        //ファイル属性
        //  C#				C++
        //  ===============================
        //  FileAttributes.Archive		FILE_ATTRIBUTE_ARCHIVE
        //  FileAttributes.Encrypted		FILE_ATTRIBUTE_ENCRYPTED
        //  FileAttributes.Hidden		FILE_ATTRIBUTE_HIDDEN
        //  FileAttributes.Normal		FILE_ATTRIBUTE_NORMAL
        //  FileAttributes.NotContentIndexed	FILE_ATTRIBUTE_NOT_CONTENT_INDEXED
        //  FileAttributes.Offline		FILE_ATTRIBUTE_OFFLINE
        //  FileAttributes.Readonly		FILE_ATTRIBUTE_READONLY
        //  FileAttributes.System		FILE_ATTRIBUTE_SYSTEM
        //  FileAttributes.Temporary		FILE_ATTRIBUTE_TEMPORARY

        private const uint FILE_ATTRIBUTE_ARCHIVE = 0x00000020;
        private const uint FILE_ATTRIBUTE_ENCRYPTED = 0x00004000;
        private const uint FILE_ATTRIBUTE_HIDDEN = 0x00000002;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        private const uint FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000;
        private const uint FILE_ATTRIBUTE_OFFLINE = 0x00001000;
        private const uint FILE_ATTRIBUTE_READONLY = 0x00000001;
        private const uint FILE_ATTRIBUTE_SYSTEM = 0x00000004;
        private const uint FILE_ATTRIBUTE_TEMPORARY = 0x00000100;
        #endregion

        /// <summary>
        /// Releases the handle from CreateFile; gSetFileTime calls it once per open, after
        /// SetFileTime.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CloseHandle")]
        private static extern int CloseHandle(
                int hfile);


        /// <summary>
        /// Turns a SYSTEMTIME into a 64-bit file time count without any time-zone shift.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SystemTimeToFileTime")]
        private static extern bool SystemTimeToFileTime(
                   ref SYSTEMTIME lpSystemTime, out long lpFileTime);

        /// <summary>
        /// Converts the local file time passed in lpFileTime to UTC, returned through the out
        /// parameter; gSetFileTime uses it that way.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "LocalFileTimeToFileTime")]
        private static extern bool LocalFileTimeToFileTime(
                  ref long lpFileTime, out long lpLocalFileTime);

        #region ファイルアイコンの取得
        /// <summary>
        /// Returns the small icon associated with the path, or null when the shell call returns
        /// zero. Icon.FromHandle does not take ownership of hIcon, so a copy is returned and the
        /// handle is destroyed.
        /// </summary>
        public static Icon gFileIcon(string strPath)
        {
            //ファイルに関連付けされたアイコンを取得する 
            SHFILEINFO shfi = new SHFILEINFO();
            IntPtr hImgSmall;
            // The same platform test decides both the query library and, below, the library that
            // destroys the handle.
            if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                hImgSmall = SHGetFileInfo_CE(strPath, 0, ref shfi, (uint)Marshal.SizeOf(shfi), SHGFI_SMALLICON | SHGFI_ICON);
            }
            else
            {
                hImgSmall = SHGetFileInfo(strPath, 0, ref shfi, (uint)Marshal.SizeOf(shfi), SHGFI_SMALLICON | SHGFI_ICON);
            }

            // A zero return means the shell gave nothing back; no handle was produced, so nothing
            // is destroyed.
            if (hImgSmall != System.IntPtr.Zero)
            {
                Icon icoFile = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
                if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    DestroyIcon_CE(shfi.hIcon);
                }
                else
                {
                    DestroyIcon(shfi.hIcon);
                }
                return icoFile;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region ファイルの名前変更
        /// <summary>
        /// 一括ファイル名の変更
        /// 
        /// ※同じファイル名があると同じフォルダだけに法則変更ルールにのっとって変更されない場合がある
        /// </summary>
        /// <param name="strPath">ファイル名</param>
        /// <param name="lsvTemp">リストビューのリスト</param>
        /// <param name="strBefore">置き換え前</param>
        /// <param name="strAfter">置き換え後</param>
        /// <param name="intFlag">1：ファイル名のみ　2：拡張子のみ　3：全文</param>
        public static void gFileReplace(string strPath, ref ListView lsvTemp, string strBefore, string strAfter, int intFlag)
        {
            string strFile;
            string strNewFile = "";

            //マウスを待機カーソルへ
            Cursor.Current = Cursors.WaitCursor;

            // Every row is visited but only checked ones change. Indexes stay valid because
            // renaming edits rows in place and never adds or removes any.
            for (int cnt = 0; cnt < lsvTemp.Items.Count; cnt++)
            {
                if (lsvTemp.Items[cnt].Checked == true)
                {
                    // gFilext modes 1 and 2 give the two parts that the switch rejoins with a dot:
                    // the part before the extension and the extension itself.
                    string file = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 1);
                    string ext = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 2);

                    // strPath is prefixed directly with no separator added, so it must already end
                    // with one.
                    strFile = strPath + lsvTemp.Items[cnt].Text;
                    switch (intFlag)
                    {
                        // Replaces only inside the name part. For row "a_b.txt" split into "a_b"
                        // and "txt", before "_" and after "-" give strPath + "a-b.txt". With an
                        // empty extension no dot is added.
                        case 1:
                            if (ext.Length == 0)
                            {
                                strNewFile = strPath + file.Replace(strBefore, strAfter);
                            }
                            else {
                                strNewFile = strPath + file.Replace(strBefore, strAfter) + "." + ext;
                            }
                            break;
                        case 2:
                            // Starts equal to the old path, so a row without a dot or with nothing
                            // after it is moved onto itself.
                            strNewFile = strFile;
                            if (lsvTemp.Items[cnt].Text.IndexOf('.') > -1 && ext.Length > 0)
                            {
                                strNewFile = strPath + file + "." + ext.Replace(strBefore, strAfter);
                            }
                            break;
                        case 3:
                            // Replaces across the whole row text, dot and extension included, so a
                            // pattern spanning the dot can also match.
                            strNewFile = strPath + lsvTemp.Items[cnt].Text.Replace(strBefore, strAfter);
                            break;
                    }

                    try
                    {
                        // Any exception, such as a target name already taken, lands in the empty
                        // catch. The row keeps its old text and the loop goes on to the next row.
                        File.Move(strFile, strNewFile);

                        // Only after a successful move are the first two columns rebuilt from the
                        // new path by gFilext modes 3 and 2, and the third from the old path by
                        // mode 3.
                        lsvTemp.Items[cnt].SubItems[0].Text = ClassNT.gFilext(strNewFile, 3);
                        lsvTemp.Items[cnt].SubItems[1].Text = ClassNT.gFilext(strNewFile, 2);
                        lsvTemp.Items[cnt].SubItems[2].Text = ClassNT.gFilext(strFile, 3);
                    }
                    catch { }
                }
            }

            //マウスのカーソルを元に戻す
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// 
        /// 一括ファイル名の変更（前後に文字を追加）
        /// 
        /// ※同じファイル名があると同じフォルダだけに法則変更ルールにのっとって変更されない場合がある
        /// </summary>
        /// <param name="strPath">ファイル名</param>
        /// <param name="lsvTemp">リストビューのリスト</param>
        /// <param name="strHed">先頭に追加する文字</param>
        /// <param name="strFoot">後尾に追加する文字</param>
        /// <param name="intFlag">1：ファイル名のみ　2：拡張子のみ　3：全文</param>
        public static void gFileAdd(string strPath, ref ListView lsvTemp, string strHed, string strFoot, int intFlag)
        {

            string strFile;
            string strNewFile = "";

            //マウスを待機カーソルへ
            Cursor.Current = Cursors.WaitCursor;

            // Same row walk as gFileReplace: only checked rows are renamed, and failures are
            // skipped per row.
            for (int cnt = 0; cnt < lsvTemp.Items.Count; cnt++)
            {
                if (lsvTemp.Items[cnt].Checked == true)
                {
                    string file = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 1);
                    string ext = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 2);

                    strFile = strPath + lsvTemp.Items[cnt].Text;
                    switch (intFlag)
                    {
                        case 1:
                            if (ext.Length == 0)
                            {
                                // Wraps the name part and keeps the extension. For example,
                                // "a.txt" with head "[" and foot "]" gives "[a].txt".
                                strNewFile = strPath + strHed + file + strFoot;
                            }
                            else {
                                strNewFile = strPath + strHed + file + strFoot + "." + ext;
                            }
                            break;
                        case 2:
                            // Defaults to the old path, so a row without an extension is moved
                            // onto itself in this mode.
                            strNewFile = strFile;
                            if (lsvTemp.Items[cnt].Text.IndexOf('.') > -1 && ext.Length > 0)
                            {
                                // Wraps only the extension, so "a.txt" with "[" and "]" gives
                                // "a.[txt]".
                                strNewFile = strPath + file + "." + strHed + ext + strFoot;
                            }
                            break;
                        case 3:
                            // Wraps both parts and always writes a dot between them, so "a.txt"
                            // with "[" and "]" gives "[a].[txt]".
                            strNewFile = strPath + strHed + file + strFoot + "." + strHed + ext + strFoot;
                            break;
                    }

                    try
                    {
                        // A failing move is swallowed as in gFileReplace, and the row's columns
                        // are left untouched.
                        File.Move(strFile, strNewFile);

                        lsvTemp.Items[cnt].SubItems[0].Text = ClassNT.gFilext(strNewFile, 3);
                        lsvTemp.Items[cnt].SubItems[1].Text = ClassNT.gFilext(strNewFile, 2);
                        lsvTemp.Items[cnt].SubItems[2].Text = ClassNT.gFilext(strFile, 3);
                    }
                    catch { }
                }
            }

            //マウスのカーソルを元に戻す
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// 一括ファイル名の変更（切り取り）
        /// </summary>
        /// <param name="strPath">ファイル名</param>
        /// <param name="lsvTemp">リストビューのリスト</param>
        /// <param name="intHed">先頭の文字数</param>
        /// <param name="intFoot">後尾の文字数</param>
        public static void gFileCut(string strPath, ref ListView lsvTemp, int intHed, int intFoot)
        {

            string strFile;
            string strNewFile = "";

            //マウスを待機カーソルへ
            Cursor.Current = Cursors.WaitCursor;

            for (int cnt = 0; cnt < lsvTemp.Items.Count; cnt++)
            {
                if (lsvTemp.Items[cnt].Checked == true)
                {
                    string file = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 1);
                    string ext = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 2);

                    strFile = strPath + lsvTemp.Items[cnt].Text;
                    // Defaults to the old path, so a name too short to trim yields a move onto
                    // itself.
                    strNewFile = strFile;
                    // Trims only when at least one character would remain. For name "abcdef" with
                    // head 2 and foot 1, Substring(2, 3) gives "cde"; with head 3 and foot 3
                    // nothing is trimmed.
                    if (intHed + intFoot < file.Length)
                    {
                        strNewFile = strPath + file.Substring(intHed, file.Length - (intHed + intFoot));

                        if (ext.Length > 0)
                        {
                            // The extension is kept unchanged and appended after the trimmed name.
                            strNewFile += "." + ext;
                        }
                    }

                    try
                    {
                        //切り取りでファイル名と同じ場合はSheildException発生
                        if (strFile.Length > 0)
                        {
                            File.Move(strFile, strNewFile);
                        }

                        // When the move threw, these updates are skipped as well, so the row shows
                        // its old name.
                        lsvTemp.Items[cnt].SubItems[0].Text = ClassNT.gFilext(strNewFile, 3);
                        lsvTemp.Items[cnt].SubItems[1].Text = ClassNT.gFilext(strNewFile, 2);
                        lsvTemp.Items[cnt].SubItems[2].Text = ClassNT.gFilext(strFile, 3);
                    }
                    catch { }
                }
            }

            //マウスのカーソルを元に戻す
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// 一括ファイル名の変更（連番で前後に数値を追加）
        /// </summary>
        /// <param name="strPath">ファイル名</param>
        /// <param name="lsvTemp">リストビューのリスト</param>
        /// <param name="strHed">先頭の文字列</param>
        /// <param name="strNo">連番Ｎｏ</param>
        /// <param name="intFlag">1：先頭に数値を入れる　2：後尾に数値を入れる</param>
        public static void gFileNumber(string strPath, ref ListView lsvTemp, string strHed, string strNo, int intFlag)
        {
            string strFile;
            string strNewFile = "";
            // strNo must be an integer string. Convert.ToInt32 runs outside any try, so input like
            // "a1" throws out of the method before any row is touched.
            int intNo = System.Convert.ToInt32(strNo);

            //書式
            string strFormat = "";
            // One "0" per character of strNo keeps its leading zeros. strNo "007" gives format
            // "000", so numbers print as 007, 008, and so on.
            for (int cnt = 1; cnt <= strNo.Length; cnt++)
            {
                strFormat += "0";
            }

            //マウスを待機カーソルへ
            Cursor.Current = Cursors.WaitCursor;

            for (int cnt = 0; cnt < lsvTemp.Items.Count; cnt++)
            {
                if (lsvTemp.Items[cnt].Checked == true)
                {
                    string file = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 1);
                    string ext = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 2);

                    strFile = strPath + lsvTemp.Items[cnt].Text;
                    switch (intFlag)
                    {
                        case 1:
                            if (ext.Length == 0)
                            {
                                // Replaces the whole name part with strHed plus the number. With
                                // head "img", number 7 and format "000", "x.txt" becomes
                                // "img007.txt".
                                strNewFile = strPath + strHed + intNo.ToString(strFormat);
                            }
                            else {
                                strNewFile = strPath + strHed + intNo.ToString(strFormat) + "." + ext;
                            }
                            break;
                        case 2:
                            strNewFile = strFile;
                            if (lsvTemp.Items[cnt].Text.IndexOf('.') > -1 && ext.Length > 0)
                            {
                                // Replaces the extension with the number, so "a.txt" with number 7
                                // and format "000" becomes "a.007".
                                strNewFile = strPath + file + "." + intNo.ToString(strFormat);
                            }
                            break;
                    }

                    // An unchanged path skips the move, so mode 2 on a row without an extension
                    // does no file work.
                    if (strFile != strNewFile)
                    {
                        try
                        {
                            File.Move(strFile, strNewFile);
                            lsvTemp.Items[cnt].SubItems[0].Text = ClassNT.gFilext(strNewFile, 3);
                            lsvTemp.Items[cnt].SubItems[1].Text = ClassNT.gFilext(strNewFile, 2);
                            lsvTemp.Items[cnt].SubItems[2].Text = ClassNT.gFilext(strFile, 3);
                        }
                        catch { }
                    }
                    //ファイル名を変更しなくても数値はインクリメントする
                    intNo++;
                }
            }

            //マウスのカーソルを元に戻す
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// 一括ファイル名の変更（文字列変換）
        /// </summary>
        /// <param name="strPath">ファイル名</param>
        /// <param name="lsvTemp">リストビューのリスト</param>
        /// <param name="intKind">変化するモード「ClassString」</param>
        /// <param name="intFlag">1：ファイル名のみ　2：拡張子のみ　3：全文</param>
        public static void gFileChange(string strPath, ref ListView lsvTemp, int intKind, int intFlag)
        {
            string strFile;
            string strNewFile = "";

            //マウスを待機カーソルへ
            Cursor.Current = Cursors.WaitCursor;

            for (int cnt = 0; cnt < lsvTemp.Items.Count; cnt++)
            {
                if (lsvTemp.Items[cnt].Checked == true)
                {
                    string file = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 1);
                    string ext = ClassNT.gFilext(lsvTemp.Items[cnt].Text, 2);

                    strFile = strPath + lsvTemp.Items[cnt].Text;
                    switch (intFlag)
                    {
                        case 1:
                            if (ext.Length == 0)
                            {
                                // ClassString.pStrConv converts text according to intKind; in this
                                // mode only the name part goes through it.
                                strNewFile = strPath + ClassString.pStrConv(file, intKind);
                            }
                            else {
                                strNewFile = strPath + ClassString.pStrConv(file, intKind) + "." + ext;
                            }
                            break;
                        case 2:
                            // Defaults to the old path; unlike the other batch methods, only a
                            // non-empty extension is required here, with no separate dot test on
                            // the row text.
                            strNewFile = strFile;
                            //ドットが１個でドットの後ろの文字列があるとき
                            if (ext.Length > 0)
                            {
                                strNewFile = strPath + file + "." + ClassString.pStrConv(ext, intKind);
                            }
                            break;
                        case 3:
                            // The whole row text, dot and extension included, goes through
                            // pStrConv.
                            strNewFile = strPath + ClassString.pStrConv(lsvTemp.Items[cnt].Text, intKind);
                            break;
                    }

                    // Rows whose converted path is unchanged are skipped without calling
                    // File.Move.
                    if (strFile != strNewFile)
                    {
                        try
                        {
                            File.Move(strFile, strNewFile);

                            lsvTemp.Items[cnt].SubItems[0].Text = ClassNT.gFilext(strNewFile, 3);
                            lsvTemp.Items[cnt].SubItems[1].Text = ClassNT.gFilext(strNewFile, 2);
                            lsvTemp.Items[cnt].SubItems[2].Text = ClassNT.gFilext(strFile, 3);
                        }
                        catch { }
                    }
                }
            }

            //マウスのカーソルを元に戻す
            Cursor.Current = Cursors.Default;

        }


        #endregion

        #region ファイル名チェック
        /// <summary>
        /// Returns false when the name contains any of the nine characters in aFORBID, otherwise
        /// true, so an empty string passes. Backslash and colon are rejected, so a full path fails.
        /// </summary>
        public static bool pFileNameCheck(string strFileName)
        {
            char[] aFORBID = { '\\', '/', '<', '>', '?', '*', '|', ':', '\"' };

            //禁止文字が含まれている場合はエラーとする
            if (strFileName.IndexOfAny(aFORBID) > -1) { return false; }
            return true;
        }
        #endregion

        #region ファイルサイズを自然な２桁単位に変換する
        /// <summary>
        /// ファイルサイズを自然な２桁単位に変換する
        /// </summary>
        /// <param name="dByte"></param>
        /// <returns></returns>
        public static string gByteChange(Double dByte)
        {
            // Values below 1024 are printed as they are, for example 512 gives "512B".
            if (dByte < 1024)
            {
                return dByte.ToString() + "B";
            }
            else
            {
                Double gByte = (dByte / 1024);
                if (gByte < 1024)
                {
                    // The digit count of the rounded value picks the format. Convert.ToInt32
                    // rounds halves to even, so 1536 bytes gives 1.5 and prints "2KB".
                    int intLength = System.Convert.ToString(System.Convert.ToInt32(gByte)).Length;
                    switch (intLength)
                    {
                        case 1: case 2: case 3:
                            return System.Convert.ToInt32(gByte).ToString() + "KB";
                        // A four-digit rounded value (1000 to 1024) is shown in the next unit, cut
                        // to four characters. For example, 1,048,000 bytes is 1023.4375 KB, and
                        // 1023.4375 / 1024 = 0.99945..., so the result is "0.99MB".
                        case 4:
                            return System.Convert.ToString(gByte / 1024).Substring(0, 4) + "MB";
                        default:
                            break;
                    }
                }
                // Reached once the value is 1024 KB or more; the same rounding and digit test are
                // applied one unit higher.
                gByte = (dByte / 1024) / 1024;
                if (gByte < 1024)
                {
                    int intLength = System.Convert.ToString(System.Convert.ToInt32(gByte)).Length;
                    switch (intLength)
                    {
                        case 1: case 2: case 3:
                            return System.Convert.ToInt32(gByte).ToString() + "MB";
                        case 4:
                            return System.Convert.ToString(gByte / 1024).Substring(0, 4) + "GB";
                        default:
                            break;
                    }
                }
                // Reached once the value is 1024 MB or more; the GB step follows the same pattern.
                gByte = (dByte / 1024) / 1024;
                gByte = gByte / 1024;
                if (gByte < 1024)
                {
                    int intLength = System.Convert.ToString(System.Convert.ToInt32(gByte)).Length;
                    switch (intLength)
                    {
                        case 1: case 2: case 3:
                            return System.Convert.ToInt32(gByte).ToString() + "GB";
                        case 4:
                            return System.Convert.ToString(gByte / 1024).Substring(0, 4) + "TB";
                        default:
                            break;
                    }
                }
                // Reached once the value is 1024 GB or more; this is the last unit tried.
                gByte = (dByte / 1024 / 1024 / 1024 / 1024);
                if (gByte < 1024)
                {
                    int intLength = System.Convert.ToString(System.Convert.ToInt32(gByte)).Length;
                    switch (intLength)
                    {
                        case 1: case 2: case 3:
                            return System.Convert.ToInt32(gByte).ToString() + "TB";
                        case 4:
                            return System.Convert.ToString(gByte / 1024).Substring(0, 4) + "PB";
                        default:
                            break;
                    }
                }
                // Sizes of 1024 TB and up fall through every step to this fixed text.
                return "測定不能";
            }
        }
        #endregion
    }
}
