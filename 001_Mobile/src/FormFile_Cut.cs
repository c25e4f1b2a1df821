/*
 * Dialog that asks how many characters to cut from the start and end of file names and returns the
 * two counts through public fields. Both boxes start at "0". On convert, each text must pass
 * ClassString.pIsNarrowNumber before the confirmation prompt. After confirmation the texts are
 * converted to int, p_bolOK is set and the form closes. Cancel closes with p_bolOK still false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NT_EXT;

namespace 極窓Mobile
{
    /// <summary>
    /// 一括変換（ファイル名の前後を切り取り）フォーム
    /// </summary>
    public class FormFile_Cut : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.MenuItem mnuOK;
        private System.Windows.Forms.MenuItem mnuNG;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFoot;

        #region 初期化
        public FormFile_Cut()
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
            this.txtFoot = new System.Windows.Forms.TextBox();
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
            this.label1.Text = "先頭文字数：";
            // 
            // txtHed
            // 
            this.txtHed.Location = new System.Drawing.Point(85, 17);
            this.txtHed.Name = "txtHed";
            this.txtHed.Size = new System.Drawing.Size(92, 21);
            this.txtHed.TabIndex = 1;
            this.txtHed.Text = "0";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 19);
            this.label2.Text = "後尾文字数：";
            // 
            // txtFoot
            // 
            this.txtFoot.Location = new System.Drawing.Point(85, 55);
            this.txtFoot.Name = "txtFoot";
            this.txtFoot.Size = new System.Drawing.Size(92, 21);
            this.txtFoot.TabIndex = 3;
            this.txtFoot.Text = "0";
            // 
            // FormFile_Cut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtFoot);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHed);
            this.Controls.Add(this.label1);
            this.Menu = this.mnuMain;
            this.Name = "FormFile_Cut";
            this.Text = "ファイル名カット";
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// 呼び出し元が閉じた後に読む結果。p_bolOK が true のときだけ入力値を持ちます。
        /// </summary>
        public int p_intHed = 0;
        public int p_intFoot = 0;
        /// <summary>
        /// Only the confirmed convert path sets this; otherwise both counts keep 0.
        /// </summary>
        public bool p_bolOK = false;
        #endregion

        #region イベント処理
        private void mnuNG_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuOK_Click(object sender, System.EventArgs e)
        {
            // Validation runs before the prompt, so the confirmation only appears for inputs that
            // passed.
            if (!this.mInputCheck()) return;

            DialogResult dr = MessageBox.Show("変換しますか？", ClassConst.p_cAPP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // Declining keeps the dialog open with the inputs as typed.
            if (dr == DialogResult.Cancel)
            {
                return;
            }

            // mInputCheck で半角数字だけに限っている
            this.p_intHed = System.Convert.ToInt32(this.txtHed.Text);
            this.p_intFoot = System.Convert.ToInt32(this.txtFoot.Text);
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
            // The first failing box produces its own message and ends the check; txtFoot is not
            // examined when txtHed fails.
            if (!ClassString.pIsNarrowNumber(this.txtHed.Text))
            {
                MessageBox.Show("先頭文字数を半角数値で入力してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (!ClassString.pIsNarrowNumber(this.txtFoot.Text))
            {
                MessageBox.Show("後尾文字数を半角数値で入力してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }
        #endregion
    }
}
