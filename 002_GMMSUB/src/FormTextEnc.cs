/*
 * Encrypts and decrypts the text box contents in place with the password box contents. mEncrypt
 * draws a random salt, lets mMakeKey derive an AES key from password and salt with PBKDF2
 * (SHA-256, m_cITERATION rounds), and returns Base64 of salt, then IV, then ciphertext. mDecrypt
 * splits that layout again and turns bad Base64, a wrong length, a padding error or invalid UTF-8
 * into null, which btnDec_Click reports as a warning. Both buttons run mInputCheck first, so
 * neither method is reached with an empty password or text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace GMM_SUB
{
    /// <summary>
    /// テキスト暗号（パスワードによる暗号化・復号）
    /// </summary>
    public class FormTextEnc : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Button btnEnc;
        private System.Windows.Forms.Button btnDec;
        private System.Windows.Forms.TextBox txtText;

        #region 初期化
        public FormTextEnc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.btnEnc = new System.Windows.Forms.Button();
            this.btnDec = new System.Windows.Forms.Button();
            this.txtText = new System.Windows.Forms.TextBox();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuClose);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnDec);
            this.pnlTop.Controls.Add(this.btnEnc);
            this.pnlTop.Controls.Add(this.txtPass);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(240, 56);
            this.pnlTop.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 20);
            this.label1.Text = "パスワード：";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(78, 3);
            this.txtPass.Name = "txtPass";
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new System.Drawing.Size(158, 21);
            this.txtPass.TabIndex = 1;
            // 
            // btnEnc
            // 
            this.btnEnc.Location = new System.Drawing.Point(4, 28);
            this.btnEnc.Name = "btnEnc";
            this.btnEnc.Size = new System.Drawing.Size(114, 24);
            this.btnEnc.TabIndex = 2;
            this.btnEnc.Text = "暗号化";
            this.btnEnc.Click += new System.EventHandler(this.btnEnc_Click);
            // 
            // btnDec
            // 
            this.btnDec.Location = new System.Drawing.Point(122, 28);
            this.btnDec.Name = "btnDec";
            this.btnDec.Size = new System.Drawing.Size(114, 24);
            this.btnDec.TabIndex = 3;
            this.btnDec.Text = "復号";
            this.btnDec.Click += new System.EventHandler(this.btnDec_Click);
            // 
            // txtText
            // 
            this.txtText.AcceptsReturn = true;
            this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtText.Location = new System.Drawing.Point(0, 56);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(240, 212);
            this.txtText.TabIndex = 4;
            // 
            // FormTextEnc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.pnlTop);
            this.Menu = this.mnuMain;
            this.Name = "FormTextEnc";
            this.Text = "テキスト暗号";
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// ソルトとIVのバイト数（暗号文の先頭にこの順で置く）
        /// </summary>
        private const int m_cSALT_SIZE = 16;
        /// <summary>
        /// mDecrypt assigns this many bytes to Aes.IV, so it has to equal the AES block size of 16
        /// bytes. Both methods take the header offsets from these two constants.
        /// </summary>
        private const int m_cIV_SIZE = 16;

        /// <summary>
        /// パスワードから鍵を作るときの繰り返し回数
        /// </summary>
        private const int m_cITERATION = 10000;
        #endregion

        #region イベント処理
        private void btnEnc_Click(object sender, System.EventArgs e)
        {
            // mInputCheck shows its own message and sets focus, so the handler only has to return.
            if (!this.mInputCheck()) return;

            // The plaintext in the box is replaced by the result. Example: 5 UTF-8 bytes pad to
            // one 16-byte block, giving 16 + 16 + 16 = 48 bytes and 64 Base64 characters.
            this.txtText.Text = this.mEncrypt(this.txtText.Text, this.txtPass.Text);
        }

        private void btnDec_Click(object sender, System.EventArgs e)
        {
            if (!this.mInputCheck()) return;

            // null covers every kind of failure, so the handler cannot tell a wrong password from
            // text that is not ciphertext.
            string strRet = this.mDecrypt(this.txtText.Text, this.txtPass.Text);
            if (strRet == null)
            {
                // テキストはそのまま残し、パスワードを直せるようにする
                MessageBox.Show("復号できません。パスワードが違うか、暗号化されたテキストではありません。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.txtPass.Focus();
                return;
            }
            this.txtText.Text = strRet;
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
            // The password is checked first, so if both boxes are empty only the password message
            // appears.
            if (this.txtPass.Text.Length == 0)
            {
                MessageBox.Show("パスワードを入力してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.txtPass.Focus();
                return false;
            }

            if (this.txtText.Text.Length == 0)
            {
                MessageBox.Show("テキストを入力してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.txtText.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        /// <returns>ソルト＋IV＋暗号データをBase64にした文字列</returns>
        private string mEncrypt(string strText, string strPass)
        {
            // A fresh salt on every call means the same text and password give a different result
            // each time.
            byte[] bytSalt = new byte[m_cSALT_SIZE];
            using (RandomNumberGenerator objRnd = RandomNumberGenerator.Create())
            {
                objRnd.GetBytes(bytSalt);
            }

            byte[] bytPlain = Encoding.UTF8.GetBytes(strText);

            using (Aes objAes = Aes.Create())
            {
                // IVは暗号化のたびに乱数で作られる
                objAes.GenerateIV();
                // The key length comes from the default KeySize of a new Aes instance. mDecrypt
                // computes it the same way, so both sides derive keys of equal length.
                objAes.Key = this.mMakeKey(strPass, bytSalt, objAes.KeySize / 8);

                using (MemoryStream ms = new MemoryStream())
                {
                    // Salt at offset 0 and IV at offset 16, followed by the ciphertext at 32.
                    // mDecrypt reads these fixed offsets, so the write order must not change.
                    ms.Write(bytSalt, 0, bytSalt.Length);
                    ms.Write(objAes.IV, 0, objAes.IV.Length);
                    using (ICryptoTransform objEnc = objAes.CreateEncryptor())
                    {
                        // TransformFinalBlock pads the final block, so the ciphertext length is
                        // always a multiple of 16, even for exact multiples.
                        byte[] bytCipher = objEnc.TransformFinalBlock(bytPlain, 0, bytPlain.Length);
                        ms.Write(bytCipher, 0, bytCipher.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// 復号
        /// </summary>
        /// <returns>元のテキスト。パスワード違い・暗号文でないときは null</returns>
        private string mDecrypt(string strText, string strPass)
        {
            byte[] bytAll;
            try
            {
                // 改行や空白は読み飛ばされるので、折り返して貼り付けた暗号文も読める
                bytAll = Convert.FromBase64String(strText);
            }
            catch (FormatException)
            {
                // Text that is not Base64 is reported as a decryption failure, not as an
                // exception.
                return null;
            }

            // ソルトとIVの後に、少なくとも1ブロック（16バイト単位）の暗号データが要る
            int intLen = bytAll.Length - m_cSALT_SIZE - m_cIV_SIZE;
            // Example: 48 decoded bytes leave 16, which is accepted. 40 bytes leave 8 and 50 bytes
            // leave 18, and both are rejected before AES is touched.
            if (intLen < 16 || intLen % 16 != 0)
            {
                return null;
            }

            byte[] bytSalt = new byte[m_cSALT_SIZE];
            byte[] bytIV = new byte[m_cIV_SIZE];
            Array.Copy(bytAll, 0, bytSalt, 0, m_cSALT_SIZE);
            Array.Copy(bytAll, m_cSALT_SIZE, bytIV, 0, m_cIV_SIZE);

            try
            {
                using (Aes objAes = Aes.Create())
                {
                    objAes.IV = bytIV;
                    // The key is rebuilt from the stored salt with the same rounds and hash as in
                    // mEncrypt. Changing m_cITERATION would make earlier ciphertext return null.
                    objAes.Key = this.mMakeKey(strPass, bytSalt, objAes.KeySize / 8);
                    using (ICryptoTransform objDec = objAes.CreateDecryptor())
                    {
                        // Only the bytes after the 32-byte header are decrypted.
                        byte[] bytPlain = objDec.TransformFinalBlock(bytAll, m_cSALT_SIZE + m_cIV_SIZE, intLen);

                        // パスワード違いでもパディングが偶然合うことがあるため、
                        // UTF-8として正しくないバイト列も失敗として扱う
                        return new UTF8Encoding(false, true).GetString(bytPlain);
                    }
                }
            }
            catch (CryptographicException)
            {
                // Most wrong passwords end up here, as invalid padding in the last block.
                return null;
            }
            catch (DecoderFallbackException)
            {
                // Thrown by the strict UTF8Encoding above, for padding that matched by chance.
                return null;
            }
        }

        /// <summary>
        /// パスワードとソルトから鍵を作る
        /// </summary>
        private byte[] mMakeKey(string strPass, byte[] bytSalt, int intSize)
        {
            // Equal password, salt, rounds and hash always give equal bytes, which is why
            // decryption only needs the stored salt.
            using (Rfc2898DeriveBytes objDerive = new Rfc2898DeriveBytes(strPass, bytSalt, m_cITERATION, HashAlgorithmName.SHA256))
            {
                return objDerive.GetBytes(intSize);
            }
        }
        #endregion
    }
}
