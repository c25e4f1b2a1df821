/*
 * Shows a read-only list of version and system information. On Load it fills one ListBox with the
 * assembly version, supported-extension counts from ClassExtList, OS name and version, host name
 * and first IP address, screen size, memory figures and time since system start. Each line is
 * built by a private helper that returns or outputs strings. The memory helpers call
 * GlobalMemoryStatus through CoreDll.dll on Windows CE or KERNEL32.dll elsewhere. The menu's
 * single item closes the form, since the control box is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NT_EXT;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net.Sockets;
using System.Net;

namespace 極窓Mobile
{
    /// <summary>
    /// バージョンフォーム
    /// </summary>
    public class FormAbout : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.ListBox lstInfo;
        private System.Windows.Forms.MenuItem mnuClose;

        #region 初期化
        public FormAbout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true, not on the
        /// finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            #region Windows フォーム デザイナで生成されたコード 
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.lstInfo = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuClose);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // lstInfo
            // 
            this.lstInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstInfo.Location = new System.Drawing.Point(0, 0);
            this.lstInfo.Name = "lstInfo";
            this.lstInfo.Size = new System.Drawing.Size(240, 268);
            this.lstInfo.TabIndex = 1;
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lstInfo);
            this.Menu = this.mainMenu1;
            this.Name = "FormAbout";
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.ResumeLayout(false);

            #endregion
        }

        /// <summary>
        /// このプログラムが使っているメモリ情報を格納する構造体
        /// </summary>
        public struct MEMORYSTATUS
        {
            /// <summary>
            /// The eight uint fields in this order follow the native MEMORYSTATUS layout, and
            /// Marshal.SizeOf of this struct supplies dwLength before each call.
            /// </summary>
            public uint dwLength;			// size of this structure 
            public uint dwMemoryLoad;		// percent of memory in use
            public uint dwTotalPhys;		// bytes of physical memory
            public uint dwAvailPhys;		// free physical memory bytes
            public uint dwTotalPageFile;	// bytes of paging file
            public uint dwAvailPageFile;	// free bytes of paging file
            public uint dwTotalVirtual;		// user bytes of address space
            public uint dwAvailVirtual;		// free user bytes 
        }

        /// <summary>
        /// 物理メモリと空きメモリ量を取得する
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "GlobalMemoryStatus")]
        public static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

        /// <summary>
        /// 物理メモリと空きメモリ量を取得する
        /// </summary>
        [DllImport("CoreDll.dll", EntryPoint = "GlobalMemoryStatus")]
        public static extern void GlobalMemoryStatus_CE(ref MEMORYSTATUS lpBuffer);
        #endregion

        #region イベント処理
        /// <summary>
        /// Adds lines in a fixed order, so the list reads top to bottom as version, extensions, OS,
        /// network, screen, memory and uptime.
        /// </summary>
        private void FormAbout_Load(object sender, System.EventArgs e)
        {
            string strVer;
            // No dot is placed between Minor and Revision, so version 1.2 with revision 3 shows as
            // v1.23.
            strVer = Assembly.GetExecutingAssembly().GetName().Version.Major + ".";
            strVer = strVer + Assembly.GetExecutingAssembly().GetName().Version.Minor;
            strVer = strVer + Assembly.GetExecutingAssembly().GetName().Version.Revision;
            this.lstInfo.Items.Add("─────────────────────");
            this.lstInfo.Items.Add("極窓Mobile v" + strVer);
            this.lstInfo.Items.Add("─────────────────────");

            ClassExtList cExtList = new ClassExtList();
            // Both counts come from a fresh ClassExtList and are shown as kinds first, then
            // patterns.
            this.lstInfo.Items.Add("対応拡張子数：" + cExtList.gExtNumKind().ToString() + "種類/" + cExtList.gExtNumPattern().ToString() + "パターン");

            string strOS;
            string strVerOS;
            mOS(out strOS, out strVerOS);
            this.lstInfo.Items.Add("OS名：" + strOS);
            this.lstInfo.Items.Add("OSバージョン：" + strVerOS);
            this.lstInfo.Items.Add(".NET Compact Framework：" + Environment.Version.ToString());

            string strHost;
            string strIP;
            string strCon;
            // strCon is the text of a bool, so the brackets show True or False.
            mHost(out strHost, out strIP, out strCon);
            this.lstInfo.Items.Add("ホスト名：" + strHost);
            this.lstInfo.Items.Add("IPアドレス：" + strIP + " [" + strCon + "]");

            string str;
            // Uses the full primary screen bounds, not the form's client area.
            str = "画面サイズ：" + Screen.PrimaryScreen.Bounds.Width;
            str = str + "*" + Screen.PrimaryScreen.Bounds.Height;
            this.lstInfo.Items.Add(str);

            // Each line shows the total with the free amount in parentheses, in whole megabytes.
            this.lstInfo.Items.Add("プログラムメモリ(空き)：" + mGetMemory());
            this.lstInfo.Items.Add("データメモリ(空き)：" + mGetMemoryVirtual());

            this.lstInfo.Items.Add("PC起動時間：" + mOsTime());


        }

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region ユーザ定義
        /// <summary>
        /// 起動時間
        /// </summary>
        private string mOsTime()
        {
            // TickCount is milliseconds since system start. For example, 90061000 ms gives
            // 1日1時間1分1秒. It is read as unsigned, so it does not turn negative after 24.8 days.
            int iOsTime = System.Environment.TickCount;

            TimeSpan ts = new TimeSpan((uint)iOsTime * TimeSpan.TicksPerMillisecond);
            // Under one day the day part is dropped, so 3723000 ms gives 1時間2分3秒.
            if (ts.Days > 0)
            {
                return ts.Days + "日" + ts.Hours + "時間" + ts.Minutes + "分" + ts.Seconds + "秒";
            }
            else
            {
                return ts.Hours + "時間" + ts.Minutes + "分" + ts.Seconds + "秒";
            }

        }

        /// <summary>
        /// OS情報取得
        /// </summary>
        private void mOS(out string strOS, out string strVer)
        {
            // Only the platform ID plus the major and minor numbers pick the name; any combination
            // not listed, such as Win32NT major 6, leaves 不明.
            Version version = Environment.OSVersion.Version;//バージョン

            PlatformID pid = Environment.OSVersion.Platform;
            string OSname = "不明";
            if (pid == PlatformID.WinCE)
            {
                OSname = "Windows CE";
            }
            else if (pid == PlatformID.Win32Windows)
            {
                // Win32Windows names require major 4, and minor 0, 10 and 90 map to 95, 98 and Me.
                if (version.Major == 4)
                {
                    switch (version.Minor)
                    {
                        case 0:
                            OSname = "Windows 95";
                            break;
                        case 10:
                            OSname = "Windows 98";
                            break;
                        case 90:
                            OSname = "Windows Me";
                            break;
                    }
                }
            }
            else if (pid == PlatformID.Win32NT)
            {
                switch (version.Major)
                {
                    case 4:
                        OSname = "Windows NT 4.0";
                        break;
                    case 5:
                        switch (version.Minor)
                        {
                            case 0:
                                OSname = "Windows 2000";
                                break;
                            case 1:
                                OSname = "Windows XP";
                                break;
                            case 2:
                                OSname = "Windows Server 2003";
                                break;
                        }
                        break;
                }
            }
			strOS = OSname;
			// Version text uses Major.Minor.Build, for example 5.1.2600, with no revision.
			strVer=version.Major +"."+version.Minor+"."+version.Build;
        }

        /// <summary>
        /// ホスト情報取得
        /// </summary>
        private void mHost(out string strHost, out string strIP, out string strCon)
        {
            string strHostName;
            string strIpAddress;

            // Resolves the local host name, then takes only the first address in its entry as the
            // IP shown.
            strHostName = System.Net.Dns.GetHostName();

            // ホストのアドレスを取得する
            System.Net.IPHostEntry iphostentry;
            iphostentry = System.Net.Dns.GetHostEntry(strHostName);
            strIpAddress = iphostentry.AddressList[0].ToString();

            bool blnCon = true;
            if (System.Net.IPAddress.Parse("127.0.0.1").ToString().Equals(strIpAddress))
            {
                blnCon = false;
            }

            strIP = strIpAddress;
            strHost = strHostName;
            strCon = blnCon.ToString();
        }

        /// <summary>
        /// メモリ情報取得
        /// </summary>
        private string mGetMemory()
        {
            MEMORYSTATUS ms = new MEMORYSTATUS();
            // dwLength must hold the struct size before the native call fills the rest.
            ms.dwLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(ms);
            // WinCE exposes GlobalMemoryStatus from CoreDll.dll and desktop Windows from
            // KERNEL32.dll, so the import is chosen at run time by platform.
            if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                FormAbout.GlobalMemoryStatus_CE(ref ms);
            }
            else
            {
                FormAbout.GlobalMemoryStatus(ref ms);
            }
            // Integer division truncates to whole megabytes: 33554432 total and 10485760 free give
            // 32MB(10MB).
            return ms.dwTotalPhys / (1024 * 1024) + "MB(" + ms.dwAvailPhys / (1024 * 1024) + "MB)";
        }

        /// <summary>
        /// メモリ情報取得
        /// </summary>
        private string mGetMemoryVirtual()
        {
            MEMORYSTATUS ms = new MEMORYSTATUS();
            ms.dwLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(ms);
            // Same call as mGetMemory; only the virtual address space fields are read here.
            if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                FormAbout.GlobalMemoryStatus_CE(ref ms);
            }
            else
            {
                FormAbout.GlobalMemoryStatus(ref ms);
            }
            // Virtual figures are truncated the same way, so 33554432 and 3145728 bytes give
            // 32MB(3MB).
            return ms.dwTotalVirtual / (1024 * 1024) + "MB(" + ms.dwAvailVirtual / (1024 * 1024) + "MB)";
        }
        #endregion
    }
}
