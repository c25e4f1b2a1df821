namespace 極窓Mobile
{
    partial class FormFile_Rename
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOld;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNew;
        private System.Windows.Forms.MenuItem mnuOK;
        private System.Windows.Forms.MenuItem mnuNG;
        private System.Windows.Forms.ListView lsvAttr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpLastWrite;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpCreation;
        private System.Windows.Forms.Label lblSize;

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuOK = new System.Windows.Forms.MenuItem();
            this.mnuNG = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOld = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNew = new System.Windows.Forms.TextBox();
            this.lsvAttr = new System.Windows.Forms.ListView();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpLastWrite = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpCreation = new System.Windows.Forms.DateTimePicker();
            this.lblSize = new System.Windows.Forms.Label();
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
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 20);
            this.label1.Text = "現在のファイル名：";
            // 
            // txtOld
            // 
            this.txtOld.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtOld.Location = new System.Drawing.Point(4, 26);
            this.txtOld.Name = "txtOld";
            this.txtOld.ReadOnly = true;
            this.txtOld.Size = new System.Drawing.Size(228, 21);
            this.txtOld.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 20);
            this.label2.Text = "新しいファイル名：";
            // 
            // txtNew
            // 
            this.txtNew.Location = new System.Drawing.Point(5, 78);
            this.txtNew.Name = "txtNew";
            this.txtNew.Size = new System.Drawing.Size(227, 21);
            this.txtNew.TabIndex = 4;
            // 
            // lsvAttr
            // 
            this.lsvAttr.CheckBoxes = true;
            this.lsvAttr.Location = new System.Drawing.Point(6, 111);
            this.lsvAttr.Name = "lsvAttr";
            this.lsvAttr.Size = new System.Drawing.Size(226, 59);
            this.lsvAttr.TabIndex = 9;
            this.lsvAttr.View = System.Windows.Forms.View.List;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 218);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 22);
            this.label3.Text = "更新日時：";
            // 
            // dtpLastWrite
            // 
            this.dtpLastWrite.CustomFormat = "yyyy/MM/dd  HH:mm:ss";
            this.dtpLastWrite.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLastWrite.Location = new System.Drawing.Point(86, 214);
            this.dtpLastWrite.Name = "dtpLastWrite";
            this.dtpLastWrite.Size = new System.Drawing.Size(146, 22);
            this.dtpLastWrite.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(17, 187);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 20);
            this.label4.Text = "作成日時：";
            // 
            // dtpCreation
            // 
            this.dtpCreation.CustomFormat = "yyyy/MM/dd  HH:mm:ss";
            this.dtpCreation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCreation.Location = new System.Drawing.Point(86, 185);
            this.dtpCreation.Name = "dtpCreation";
            this.dtpCreation.Size = new System.Drawing.Size(146, 22);
            this.dtpCreation.TabIndex = 16;
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(21, 245);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(175, 15);
            this.lblSize.Text = "ファイルサイズ：";
            // 
            // FormFile_Rename
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.dtpCreation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpLastWrite);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lsvAttr);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOld);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "FormFile_Rename";
            this.Text = "ファイル名の変更";
            this.Load += new System.EventHandler(this.FormFile_Rename_Load);
            this.ResumeLayout(false);

        }
    }
}
