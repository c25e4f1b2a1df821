/*
 * Notepad form that keeps titled memos in one XML file next to the executing assembly. Load
 * deserializes that file into m_objMemo, or starts empty, and fills the title combo; picking a
 * title shows its memo. Save replaces the memo of a matching title or appends a new pair, writes
 * the whole object back, rebuilds the combo and reselects the entry. Delete removes the pair at
 * the typed title's position and saves the same way, so every change rewrites the complete file.
 */
using System;
using System.Windows.Forms;

namespace GMM_SUB
{
    /// <summary>
    /// メモ帳フォーム
    /// </summary>
    public class FormMemo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.MenuItem mnuMenu;
        private System.Windows.Forms.MenuItem mnuSave;
        private System.Windows.Forms.MenuItem mnuDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboTitle;
        private System.Windows.Forms.TextBox txtMemo;

        #region 初期化
        public FormMemo()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            #region Windows フォーム デザイナで生成されたコード 
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.cboTitle = new System.Windows.Forms.ComboBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuClose);
            this.mnuMain.MenuItems.Add(this.mnuMenu);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuSave);
            this.mnuMenu.MenuItems.Add(this.mnuDelete);
            this.mnuMenu.Text = "メニュー";
            // 
            // mnuSave
            // 
            this.mnuSave.Text = "保存";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Text = "削除";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 18);
            this.label1.Text = "タイトル：";
            // 
            // cboTitle
            // 
            this.cboTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboTitle.Location = new System.Drawing.Point(64, 2);
            this.cboTitle.Name = "cboTitle";
            this.cboTitle.Size = new System.Drawing.Size(176, 22);
            this.cboTitle.TabIndex = 1;
            this.cboTitle.SelectedIndexChanged += new System.EventHandler(this.cboTitle_SelectedIndexChanged);
            // 
            // txtMemo
            // 
            this.txtMemo.AcceptsReturn = true;
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMemo.Location = new System.Drawing.Point(0, 28);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMemo.Size = new System.Drawing.Size(240, 240);
            this.txtMemo.TabIndex = 2;
            // 
            // FormMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.cboTitle);
            this.Controls.Add(this.label1);
            this.Menu = this.mnuMain;
            this.Name = "FormMemo";
            this.Text = "メモ帳";
            this.Load += new System.EventHandler(this.FormMemo_Load);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// 保存済みのメモ。p_colTitle と p_colMemo は同じ添字で対応し、
        /// cboTitle の項目もこの並びのまま表示する。
        /// </summary>
        private ClassNTMEMO m_objMemo = new ClassNTMEMO();
        #endregion

        #region イベント処理
        private void FormMemo_Load(object sender, System.EventArgs e)
        {
            mXmlLoad();
            mTitleSet();
        }

        private void cboTitle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // 項目の並びは p_colTitle と同じなので、選択位置がそのままメモの添字になる。
            if (cboTitle.SelectedIndex < 0)
            {
                // With no selected item there is no memo to show, and -1 would not be a valid
                // index into p_colMemo.
                return;
            }
            // XML の読込で改行は LF だけになるため、テキストボックスで改行されるよう CR+LF に揃える。
            txtMemo.Text = m_objMemo.p_colMemo[cboTitle.SelectedIndex].Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            if (!mInputCheck())
            {
                return;
            }

            // 同じタイトルがあればそのメモを置き換え、なければ末尾に追加する。
            int intIndex = m_objMemo.p_colTitle.IndexOf(cboTitle.Text);
            if (intIndex >= 0)
            {
                m_objMemo.p_colMemo[intIndex] = txtMemo.Text;
            }
            else
            {
                m_objMemo.p_colTitle.Add(cboTitle.Text);
                m_objMemo.p_colMemo.Add(txtMemo.Text);
                // The new pair is last in both lists, so Count - 1 is its index in each.
                intIndex = m_objMemo.p_colTitle.Count - 1;
            }
            mXmlSave();

            mTitleSet();
            // mTitleSet cleared the items, so the entry is selected again; this raises
            // cboTitle_SelectedIndexChanged, which reloads txtMemo from the stored text.
            cboTitle.SelectedIndex = intIndex;
        }

        private void mnuDelete_Click(object sender, System.EventArgs e)
        {
            // Delete looks up the typed title rather than SelectedIndex, so an exactly typed title
            // is deleted even if it was not picked from the list.
            int intIndex = m_objMemo.p_colTitle.IndexOf(cboTitle.Text);
            if (intIndex < 0)
            {
                MessageBox.Show("削除するタイトルを選択してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                cboTitle.Focus();
                return;
            }

            // The same position is removed from both lists, which keeps titles and memos paired.
            m_objMemo.p_colTitle.RemoveAt(intIndex);
            m_objMemo.p_colMemo.RemoveAt(intIndex);
            mXmlSave();

            mTitleSet();
            // The deleted entry no longer exists, so both inputs are cleared rather than left
            // showing it.
            cboTitle.Text = "";
            txtMemo.Text = "";
        }

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region ユーザ定義
        /// <summary>
        /// 入力チェック
        /// </summary>
        private bool mInputCheck()
        {
            // Whitespace alone counts as empty: "  " fails, while " a" passes and is stored with
            // its leading space.
            if (cboTitle.Text.Trim() == "")
            {
                MessageBox.Show("タイトルを入力してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                cboTitle.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// タイトル一覧表示
        /// </summary>
        private void mTitleSet()
        {
            // Items are added in list order, which is what lets SelectedIndex serve as the index
            // into p_colMemo.
            cboTitle.Items.Clear();
            foreach (string strTitle in m_objMemo.p_colTitle)
            {
                cboTitle.Items.Add(strTitle);
            }
        }

        /// <summary>
        /// XMLファイルのパス
        /// </summary>
        private string mXmlPath()
        {
            // 実行中のアセンブリと同じフォルダに置く。
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\NTMEMO.xml";
        }

        /// <summary>
        /// XML保存
        /// </summary>
        private void mXmlSave()
        {
            // The application name and version 1 are written into every saved file along with the
            // memos.
            m_objMemo.p_strApp = ClassConst.p_cAPP_NAME;
            m_objMemo.p_intVer = 1;

            System.Xml.Serialization.XmlSerializer objXmlS = new System.Xml.Serialization.XmlSerializer(typeof(ClassNTMEMO));
            // FileMode.Create truncates an existing file, so after each save the file holds only
            // the current contents.
            System.IO.FileStream fXmlFs = new System.IO.FileStream(mXmlPath(), System.IO.FileMode.Create);
            objXmlS.Serialize(fXmlFs, m_objMemo);
            fXmlFs.Close();
        }

        /// <summary>
        /// XML読込
        /// </summary>
        private void mXmlLoad()
        {
            string strXml = mXmlPath();

            // ファイルがまだなければ空の一覧のまま始める。
            m_objMemo = new ClassNTMEMO();
            if (System.IO.File.Exists(strXml))
            {
                System.Xml.Serialization.XmlSerializer objXmlS = new System.Xml.Serialization.XmlSerializer(typeof(ClassNTMEMO));
                System.IO.FileStream fXmlFs = new System.IO.FileStream(strXml, System.IO.FileMode.Open);
                // The loaded object replaces the fresh one created above, so any memos held before
                // the call are discarded.
                m_objMemo = (ClassNTMEMO)objXmlS.Deserialize(fXmlFs);
                fXmlFs.Close();
            }
        }
        #endregion
    }
}
