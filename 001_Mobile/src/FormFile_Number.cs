/*
 * Dialog that collects a file-name prefix, a start number and a target part for sequential
 * renaming, and returns them through public fields. 変換 validates the prefix and number, then asks
 * for confirmation. It then stores the text box values as typed and the 1-based target, sets
 * p_bolOK and closes. キャンセル closes with p_bolOK left false, and with the control box hidden the
 * menu items are what close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NT_EXT;
using System.Net.Sockets;

namespace 極窓Mobile
{
    /// <summary>
    /// 一括変換（番号つきの新規ファイル名に変換）フォーム
    /// </summary>
    public class FormFile_Number : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.MenuItem mnuOK;
        private System.Windows.Forms.MenuItem mnuNG;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboMode;

        #region 初期化
        public FormFile_Number()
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
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuOK = new System.Windows.Forms.MenuItem();
            this.mnuNG = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHed = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuOK);
            this.mnuMain.MenuItems.Add(this.mnuNG);
            // 
            // mnuOK
            // 
            this.mnuOK.Text = "変換";
            this.mnuOK.Click += new System.EventHandler(this.mnuOK_Click);
            // 
            // mnuNG
            // 
            this.mnuNG.Text = "キャンセル";
            this.mnuNG.Click += new System.EventHandler(this.mnuNG_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 20);
            this.label1.Text = "先頭文字：";
            // 
            // txtHed
            // 
            this.txtHed.Location = new System.Drawing.Point(75, 17);
            this.txtHed.Name = "txtHed";
            this.txtHed.Size = new System.Drawing.Size(147, 21);
            this.txtHed.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 19);
            this.label2.Text = "開始番号：";
            // 
            // txtNo
            // 
            this.txtNo.Location = new System.Drawing.Point(75, 55);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(92, 21);
            this.txtNo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(35, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 20);
            this.label3.Text = "対象：";
            // 
            // cboMode
            // 
            this.cboMode.Location = new System.Drawing.Point(75, 93);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(149, 22);
            this.cboMode.TabIndex = 10;
            // 
            // FormFile_Number
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboMode);
            this.Controls.Add(this.txtNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHed);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Menu = this.mnuMain;
            this.Name = "FormFile_Number";
            this.Text = "ファイル名連番";
            this.Load += new System.EventHandler(this.FormFile_Number_Load);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// The start number stays a string; this form checks only that it is half-width digits and
        /// does no numeric conversion.
        /// </summary>
        public string p_strHed = "";
        public string p_strNo = "";
        public int p_intMode = 0;
        public bool p_bolOK = false;
        #endregion

        #region イベント処理
        private void FormFile_Number_Load(object sender, System.EventArgs e)
        {
            this.cboMode.Items.Add("ファイル名のみ");
            this.cboMode.Items.Add("拡張子のみ");
            // Only two targets are offered here, so p_intMode is 1 for ファイル名のみ or 2 for 拡張子のみ.
            this.cboMode.SelectedIndex = 0;

        }

        private void mnuNG_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuOK_Click(object sender, System.EventArgs e)
        {
            if (!this.mInputCheck()) return;

            DialogResult dr = MessageBox.Show("変換しますか？", ClassConst.p_cAPP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Cancel)
            {
                return;
            }

            // Values are stored as entered, without trimming.
            this.p_strHed = this.txtHed.Text;

			this.p_strNo = this.txtNo.Text;

            this.p_intMode = this.cboMode.SelectedIndex + 1;

            this.p_bolOK = true;
            this.Close();
        }
        #endregion

        #region ユーザ定義
        /// <summary>
        /// 入力チェック
        /// </summary>
        private bool mInputCheck()
        {
            // The prefix is checked first, so when both inputs are invalid only the prefix warning
            // appears.
            if (!ClassFile.pFileNameCheck(this.txtHed.Text))
            {
                MessageBox.Show("先頭文字に" + ClassConst.p_cMSG_NO_FILENAME, ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // ClassString.pIsNarrowNumber decides whether the start number is accepted, and a
            // rejection keeps the dialog open for correction.
            if (!ClassString.pIsNarrowNumber(this.txtNo.Text))
            {
                MessageBox.Show("開始番号を半角数値で入力してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }
        #endregion
    }
}
