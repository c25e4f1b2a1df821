/*
 * Dialog that collects a conversion kind and a target part of the file name, then hands them back
 * through public fields. Load fills both combo boxes. 変換 validates the kind, asks for
 * confirmation, copies the selections into p_intKind and p_intMode, sets p_bolOK and closes. キャンセル
 * closes without touching the fields, so p_bolOK stays false and the fields keep their defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NT_EXT;
using System.Net.Sockets;

namespace 極窓Mobile
{
    /// <summary>
    /// 一括変換フォーム
    /// </summary>
    public class FormFile_Change : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuOK;
        private System.Windows.Forms.MenuItem mnuNG;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboKind;

        #region 初期化
        public FormFile_Change()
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
            this.mnuOK = new System.Windows.Forms.MenuItem();
            this.mnuNG = new System.Windows.Forms.MenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuOK);
            this.mainMenu1.MenuItems.Add(this.mnuNG);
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
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(32, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 20);
            this.label3.Text = "対象：";
            // 
            // cboMode
            // 
            this.cboMode.Location = new System.Drawing.Point(72, 55);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(149, 22);
            this.cboMode.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 22);
            this.label1.Text = "変換種別：";
            // 
            // cboKind
            // 
            this.cboKind.Location = new System.Drawing.Point(72, 21);
            this.cboKind.Name = "cboKind";
            this.cboKind.Size = new System.Drawing.Size(149, 22);
            this.cboKind.TabIndex = 12;
            // 
            // FormFile_Change
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.cboKind);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboMode);
            this.Menu = this.mainMenu1;
            this.Name = "FormFile_Change";
            this.Text = "ファイル名変換";
            this.Load += new System.EventHandler(this.FormFile_Change_Load);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// The caller reads these after close: p_intKind is the 0-based cboKind index in the order
        /// Load adds the entries, and p_intMode is 1-based.
        /// </summary>
        public int p_intKind = 0;
        public int p_intMode = 0;
        public bool p_bolOK = false;
        #endregion

        #region イベント処理
        private void FormFile_Change_Load(object sender, System.EventArgs e)
        {
            this.cboMode.Items.Add("ファイル名のみ");
            this.cboMode.Items.Add("拡張子のみ");
            this.cboMode.Items.Add("ファイル名と拡張子");
            // The target defaults to the first entry while the kind list has no default, which is
            // why mInputCheck tests cboKind only.
            this.cboMode.SelectedIndex = 0;

            this.cboKind.Items.Add("大文字→小文字");
            this.cboKind.Items.Add("小文字→大文字");
            this.cboKind.Items.Add("全角英数→半角英数");
            this.cboKind.Items.Add("半角英数→全角英数");
            this.cboKind.Items.Add("半角カタカナ→全角カタカナ");
            this.cboKind.Items.Add("全角カタカナ→半角カタカナ");
            this.cboKind.Items.Add("全角カタカナ→全角ひらがな");
            this.cboKind.Items.Add("全角ひらがな→全角カタカナ");
        }

        private void mnuNG_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuOK_Click(object sender, System.EventArgs e)
        {
            if (!this.mInputCheck()) return;

            DialogResult dr = MessageBox.Show("変換しますか？。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Cancel)
            {
                return;
            }


            this.p_intKind = this.cboKind.SelectedIndex;

            // Shifted to 1-based: ファイル名のみ gives 1, 拡張子のみ 2, ファイル名と拡張子 3.
            this.p_intMode = this.cboMode.SelectedIndex + 1;

            // p_bolOK becomes true only on this path, after validation and confirmation.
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
            // cboKind's SelectedIndex stays -1 until the user picks an entry.
            if (this.cboKind.SelectedIndex == -1)
            {

                MessageBox.Show("変換種別を設定してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }
        #endregion
    }
}
