/*
 * Lists supported file extensions and describes the one selected. Load splits ClassExtList's
 * comma-separated list into ListBox entries. Each selection change looks up that entry's text
 * through ClassExt and shows it in a read-only text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NT_EXT;
using System.Net.Sockets;

namespace 極窓Mobile
{
    /// <summary>
    /// 対応拡張子一覧フォーム
    /// </summary>
    public class FormExtList : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.ListBox lstExt;
        private System.Windows.Forms.TextBox txtExt;
        private System.Windows.Forms.MenuItem mnuClose;

        #region 初期化
        public FormExtList()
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
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.lstExt = new System.Windows.Forms.ListBox();
            this.txtExt = new System.Windows.Forms.TextBox();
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
            // lstExt
            // 
            this.lstExt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstExt.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.lstExt.Location = new System.Drawing.Point(3, 3);
            this.lstExt.Name = "lstExt";
            this.lstExt.Size = new System.Drawing.Size(234, 205);
            this.lstExt.TabIndex = 0;
            this.lstExt.SelectedIndexChanged += new System.EventHandler(this.lstExt_SelectedIndexChanged);
            // 
            // txtExt
            // 
            this.txtExt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExt.Location = new System.Drawing.Point(3, 210);
            this.txtExt.Multiline = true;
            this.txtExt.Name = "txtExt";
            this.txtExt.ReadOnly = true;
            this.txtExt.Size = new System.Drawing.Size(234, 58);
            this.txtExt.TabIndex = 1;
            // 
            // FormExtList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtExt);
            this.Controls.Add(this.lstExt);
            this.Menu = this.mainMenu1;
            this.Name = "FormExtList";
            this.Text = "対応拡張子";
            this.Load += new System.EventHandler(this.FormExtList_Load);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region イベント処理
        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void FormExtList_Load(object sender, System.EventArgs e)
        {
            ClassExtList cExtList = new ClassExtList();

            string strExtList = cExtList.gExtList();

            // Each comma-separated piece becomes one entry, so an empty piece becomes an empty
            // entry.
            string[] strList = strExtList.Split(",".ToCharArray());

            foreach (string str in strList)
            {
                this.lstExt.Items.Add(str);
            }
        }

        private void lstExt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ClassExt cExt = new ClassExt();

            // The first lookup always replaces the box text, so the previous selection's text is
            // dropped.
            this.txtExt.Text = cExt.gGetExtName_001(this.lstExt.Items[this.lstExt.SelectedIndex].ToString());

            string strExtDefModi = cExt.gGetExtName_002(this.lstExt.Items[this.lstExt.SelectedIndex].ToString());

            // The second text is appended after a blank line only when it is non-empty.
            if (strExtDefModi.Length > 0)
            {
                this.txtExt.Text = this.txtExt.Text + "\r\n\r\n" + strExtDefModi;
            }

        }
        #endregion
    }
}
