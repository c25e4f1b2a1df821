/*
 * Dialog for one file: it shows the file's name, four attribute flags, size, and creation and
 * last-write times, and on confirmation writes changes back. The caller fills p_strTrvPath and
 * p_strOld before showing it, and Load reads the file at their concatenation. After the form
 * closes, the caller reads p_bolOK, p_strNew and p_faAttr. In mnuOK, attributes and times are
 * written to the old path before the file is moved to the new name.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace 極窓Mobile
{
    public partial class FormFile_Rename : Form
    {
        /// <summary>
        /// Folder joined directly in front of file names, so it must end with a separator.
        /// </summary>
        public string p_strTrvPath;
        public string p_strOld;
        /// <summary>
        /// False after Load; true only when OK is confirmed and the rename does not throw.
        /// </summary>
        public bool p_bolOK;
        public string p_strNew;
        /// <summary>
        /// Built from the four attribute rows on each OK and then written to the file as the whole
        /// attribute set.
        /// </summary>
        public FileAttributes p_faAttr;
        public FormFile_Rename()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing here leaves p_bolOK at the false that Load set.
        /// </summary>
        private void mnuNG_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormFile_Rename_Load(object sender, EventArgs e)
        {
            // Reset on every Load so a reopened form never reports an earlier OK.
            this.p_bolOK = false;

            //現在ファイル名
            this.txtOld.Text = p_strOld;
            //新しいファイル名の初期化
            this.txtNew.Text = p_strOld;

            //属性の表示
            ListViewItem lsvItem = new ListViewItem();
            // Row order is read-only, hidden, system, archive; Load and mnuOK use the same indexes
            // 0 to 3, so the order must stay in step.
            lsvItem.Text = "読み取り専用";
            this.lsvAttr.Items.Add(lsvItem);
            lsvItem = new ListViewItem();
            lsvItem.Text = "隠しファイル";
            this.lsvAttr.Items.Add(lsvItem);
            lsvItem = new ListViewItem();
            lsvItem.Text = "システムファイル";
            this.lsvAttr.Items.Add(lsvItem);
            lsvItem = new ListViewItem();
            lsvItem.Text = "アーカイブ";
            this.lsvAttr.Items.Add(lsvItem);

            FileInfo fi = new FileInfo(p_strTrvPath + p_strOld);
            // Each flag is tested by masking, so other attribute bits do not affect the four
            // boxes.
            if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                this.lsvAttr.Items[0].Checked = true;
            }
            if ((fi.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                this.lsvAttr.Items[1].Checked = true;
            }
            if ((fi.Attributes & FileAttributes.System) == FileAttributes.System)
            {
                this.lsvAttr.Items[2].Checked = true;
            }
            if ((fi.Attributes & FileAttributes.Archive) == FileAttributes.Archive)
            {
                this.lsvAttr.Items[3].Checked = true;
            }
            //ファイルサイズ
            this.lblSize.Text += ClassFile.gByteChange(fi.Length );
            //作成日時
            this.dtpCreation.Value = File.GetCreationTime(p_strTrvPath + p_strOld);
            //更新日時
            this.dtpLastWrite.Value = File.GetLastWriteTime(p_strTrvPath + p_strOld);
            this.txtNew.Focus();
        }

        /// <summary>
        /// 条件チェック
        /// 
        /// </summary>
        /// <returns></returns>
        private bool mInputCheck()
        {
            //「文字チェック」
            if (!ClassFile.pFileNameCheck(txtNew.Text))
            {
                // The form stays open after this warning, so the user can edit the name and try
                // again.
                MessageBox.Show("ファイル名に" + ClassConst.p_cMSG_NO_FILENAME, ClassConst.p_cAPP_NAME
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }


            return true;
        }
        private void mnuOK_Click(object sender, EventArgs e)
        {
            // Validation runs before the confirm prompt, so an invalid name is never offered for
            // confirmation.
            if (!mInputCheck()) { return; }
            //「OKボタン」

            DialogResult dlgYN;

            //メッセージボックスを表示する
            dlgYN = MessageBox.Show("変更しますか？。", ClassConst.p_cAPP_NAME,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            //何が選択されたか調べる
            if (dlgYN == DialogResult.Cancel)
            {
                return;
            }

            //画面データを設定する
            this.p_bolOK = true;
            this.p_strNew = txtNew.Text;
            //リストビューの項目の設定
            // Built afresh on each OK, so an attribute unticked after a failed try is not kept.
            this.p_faAttr = 0;
            if (lsvAttr.Items[0].Checked) { this.p_faAttr |= FileAttributes.ReadOnly; }
            if (lsvAttr.Items[1].Checked) { this.p_faAttr |= FileAttributes.Hidden; }
            if (lsvAttr.Items[2].Checked) { this.p_faAttr |= FileAttributes.System; }
            if (lsvAttr.Items[3].Checked) { this.p_faAttr |= FileAttributes.Archive; }

            // A fresh FileInfo on the old path, whose attributes are compared with the set just
            // built.
            FileInfo fi = new FileInfo(p_strTrvPath + p_strOld);

            //属性の変更
            if(fi.Attributes != this.p_faAttr){ fi.Attributes = this.p_faAttr; }

            // Refresh reloads cached data after the attribute write, so the last-access time and
            // the comparisons below see current values.
            fi.Refresh();

            // Pickers supply year to second only, so MilliSecond stays zero. The last-access time
            // is copied from the file itself, so gSetFileTime writes it back unchanged to the
            // second.
            ClassFile.SYSTEMTIME timeCreationTime;
            ClassFile.SYSTEMTIME timeLastWriteTime;
            ClassFile.SYSTEMTIME timeLastAccessTime;
            timeCreationTime = new ClassFile.SYSTEMTIME();
            timeLastWriteTime = new ClassFile.SYSTEMTIME();
            timeLastAccessTime = new ClassFile.SYSTEMTIME();

            timeCreationTime.Year = (ushort)this.dtpCreation.Value.Year;
            timeCreationTime.Month = (ushort)this.dtpCreation.Value.Month;
            timeCreationTime.Day = (ushort)this.dtpCreation.Value.Day;
            timeCreationTime.Hour = (ushort)this.dtpCreation.Value.Hour;
            timeCreationTime.Minute = (ushort)this.dtpCreation.Value.Minute;
            timeCreationTime.Second = (ushort)this.dtpCreation.Value.Second;

            timeLastWriteTime.Year = (ushort)this.dtpLastWrite.Value.Year;
            timeLastWriteTime.Month = (ushort)this.dtpLastWrite.Value.Month;
            timeLastWriteTime.Day = (ushort)this.dtpLastWrite.Value.Day;
            timeLastWriteTime.Hour = (ushort)this.dtpLastWrite.Value.Hour;
            timeLastWriteTime.Minute = (ushort)this.dtpLastWrite.Value.Minute;
            timeLastWriteTime.Second = (ushort)this.dtpLastWrite.Value.Second;

            timeLastAccessTime.Year = (ushort)fi.LastAccessTime.Year;
            timeLastAccessTime.Month = (ushort)fi.LastAccessTime.Month;
            timeLastAccessTime.Day =(ushort)fi.LastAccessTime.Day;
            timeLastAccessTime.Hour = (ushort)fi.LastAccessTime.Hour;
            timeLastAccessTime.Minute = (ushort)fi.LastAccessTime.Minute;
            timeLastAccessTime.Second = (ushort)fi.LastAccessTime.Second;


            //ファイル時間の変更
            if ((fi.CreationTime != this.dtpCreation.Value) ||
                (fi.LastWriteTime != this.dtpLastWrite.Value))
            {
                // Runs only when either picker differs from the file's time, and must come before
                // the rename because it opens the old path.
                ClassFile.gSetFileTime(
                    this.p_strTrvPath + this.p_strOld,
                    timeCreationTime, timeLastWriteTime, timeLastAccessTime);
            }

            //ファイル名の変更
            if (p_strOld != p_strNew)
            {
                // An existing target name fails after the attributes and times are already
                // written; that is shown, the form stays open and the list keeps the old name.
                try
                {
                    // Source and target share p_strTrvPath, so this renames within the same
                    // folder.
                    File.Move(this.p_strTrvPath + p_strOld, this.p_strTrvPath + p_strNew);
                }
                catch
                {
                    this.p_bolOK = false;
                    MessageBox.Show(ClassConst.p_cMSG_RENAME_ERR, ClassConst.p_cAPP_NAME
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Reached only when no rename was needed or the move succeeded, with p_bolOK still
            // true.
            this.Close();
        }

    }
}
