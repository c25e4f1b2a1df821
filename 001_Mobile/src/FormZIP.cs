/*
 * Lists the entries of a ZIP file and can extract it beside the archive. The caller sets
 * p_strZipPath before showing the form. Load opens the archive for reading and adds one row per
 * entry, with its full path and a size string from ClassFile.gByteChange. If opening or reading
 * fails, the extract menu is disabled and a warning is shown. Extract asks for confirmation,
 * builds the target folder from two ClassNT.gFilext results and extracts there, showing the
 * exception message on failure.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using NT_EXT;

namespace 極窓Mobile
{
    /// <summary>
    /// ZIPファイルの一覧と展開フォーム
    /// </summary>
    public class FormZIP : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuExtend;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.ListView lsvZip;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        #region 初期化
        public FormZIP()
        {
            InitializeComponent();
        }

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
            this.mnuExtend = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.lsvZip = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuExtend);
            this.mainMenu1.MenuItems.Add(this.mnuClose);
            // 
            // mnuExtend
            // 
            this.mnuExtend.Text = "展開";
            this.mnuExtend.Click += new System.EventHandler(this.mnuExtend_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // lsvZip
            // 
            this.lsvZip.Columns.Add(this.columnHeader1);
            this.lsvZip.Columns.Add(this.columnHeader2);
            this.lsvZip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvZip.FullRowSelect = true;
            this.lsvZip.Location = new System.Drawing.Point(0, 0);
            this.lsvZip.Name = "lsvZip";
            this.lsvZip.Size = new System.Drawing.Size(240, 268);
            this.lsvZip.TabIndex = 0;
            this.lsvZip.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ファイル名";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "サイズ";
            this.columnHeader2.Width = 60;
            // 
            // FormZIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lsvZip);
            this.Menu = this.mainMenu1;
            this.Name = "FormZIP";
            this.Text = "ZIPファイルの展開";
            this.Load += new System.EventHandler(this.FormZIP_Load);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// 呼び出し元が表示前にセットする、ZIPファイルのフルパス
        /// </summary>
        public string p_strZipPath = "";
        #endregion

        #region イベント処理
        private void FormZIP_Load(object sender, System.EventArgs e)
        {
            // 中のファイル名とサイズを一覧にする
            try
            {
                // The using block closes the archive once listing ends, so no handle stays open
                // while the form is shown; extraction reopens the file by its path.
                using (ZipArchive zip = ZipFile.OpenRead(this.p_strZipPath))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Entries inside subfolders show their relative path, and folder entries
                        // appear as rows of their own with zero length.
                        ListViewItem Item = new ListViewItem(entry.FullName);
                        Item.SubItems.Add(ClassFile.gByteChange(entry.Length));
                        this.lsvZip.Items.Add(Item);
                    }
                }
            }
            catch
            {
                // Rows added before a failure stay in the list, but extraction is no longer
                // offered for a file that could not be read through.
                this.mnuExtend.Enabled = false;
                MessageBox.Show("ZIPファイルを読み込めません。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuExtend_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = MessageBox.Show("展開しますか？", ClassConst.p_cAPP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Cancel)
            {
                return;
            }

            // ZIPファイルと同じ場所に、拡張子を除いた名前のフォルダを作って展開する
            string strDir = ClassNT.gFilext(this.p_strZipPath, 4) + ClassNT.gFilext(this.p_strZipPath, 1);
            try
            {
                // ExtractToDirectory creates the folder when needed but throws if a file it would
                // write already exists, so extracting twice into the same folder ends in the
                // failure message.
                ZipFile.ExtractToDirectory(this.p_strZipPath, strDir);
            }
            catch (Exception ex)
            {
                MessageBox.Show("展開に失敗しました。" + ex.Message, ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // Reached only when extraction threw nothing.
            MessageBox.Show("展開しました。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
        #endregion
    }
}
