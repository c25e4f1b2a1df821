/*
 * Dialog for choosing player count, board size and target count, prefilled from an XML file stored
 * beside the executable. On Load the three combo boxes are filled first, and then mXmlLoad selects
 * the stored values, or 1, 1 and 5 when no file exists. The Set menu runs mInputCheck, then
 * mXmlSave writes the file and copies the choices into the public p_int fields, and finally
 * p_bolOK is set to true. Cancel closes without saving and leaves p_bolOK false, so a caller
 * should read the p_int fields only when p_bolOK is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GMM_SUB
{
	public class FormMS_Custom : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mnuMain;
        private MenuItem mnuSet;
        private MenuItem mnuCancel;
        private Label label1;
        private Label label2;
        private ComboBox cboPlay;
        private ComboBox cboSize;
        private Label label3;
        private ComboBox cboBom;
        /// <summary>
        /// Results for the caller. Only mXmlSave updates these, so after Cancel they keep whatever
        /// they held before.
        /// </summary>
        public int p_intPlay = 1;
        public int p_intSize = 1;
        public int p_intBom = 5;
        /// <summary>
        /// Reset on every Load and set to true only after Set passes validation and the file has
        /// been written.
        /// </summary>
        public  bool    p_bolOK = false;

        public FormMS_Custom()
        {
            InitializeComponent();
        }
        private void FormMS_Custom_Load(object sender, System.EventArgs e)
        {
            p_bolOK = false;
            cboPlay.Items.Add("１人用");
            cboPlay.Items.Add("２人用");
            cboPlay.Items.Add("３人用");
            cboPlay.Items.Add("４人用");
            cboSize.Items.Add("5×5");
            cboSize.Items.Add("10×10");
            cboBom.Items.Add("5");
            cboBom.Items.Add("10");
            cboBom.Items.Add("15");
            cboBom.Items.Add("20");
            cboBom.Items.Add("25");
            cboBom.Items.Add("30");
            cboBom.Items.Add("35");
            cboBom.Items.Add("40");
            cboBom.Items.Add("45");
            cboBom.Items.Add("50");
            // Must run after the items are added, because it selects entries by index and by
            // matching item text.
            mXmlLoad();
        }
        private void mnuCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void mnuSet_Click(object sender, System.EventArgs e)
        {
            // Invalid input keeps the dialog open and writes nothing.
            if (!mInputCheck())
            {
                return;
            }
            mXmlSave();
            p_bolOK = true;
            Close();
        }
        /// <summary>
        /// XML保存
        /// </summary>
        /// <remarks></remarks>
        private void mXmlSave()
        {
            string strXml;

            // Same path as in mXmlLoad: the two must stay in sync, or saved settings will never be
            // read back.
            strXml = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\極窓Mobile.xml";
            ClassNTMS objNT = new ClassNTMS();
            // Stored values are 1-based. For example, index 0 (one player, 5×5) is saved as 1.
            objNT.intPlay = cboPlay.SelectedIndex + 1;
            objNT.intSize = cboSize.SelectedIndex + 1;
            // The target count is taken from the displayed text rather than the index, so "15" is
            // stored as 15.
            objNT.intBom = Int32.Parse(cboBom.Text);
            p_intPlay = objNT.intPlay;
            p_intSize = objNT.intSize;
            p_intBom = objNT.intBom;

            System.Xml.Serialization.XmlSerializer objXmlS = new System.Xml.Serialization.XmlSerializer(typeof(ClassNTMS));
            // FileMode.Create overwrites any earlier settings file.
            System.IO.FileStream fXmlFs = new System.IO.FileStream(strXml, System.IO.FileMode.Create);
            objXmlS.Serialize(fXmlFs, objNT);
            fXmlFs.Close();
            return;
        }
        /// <summary>
        /// XML読込
        /// </summary>
        /// <remarks></remarks>
        private void mXmlLoad()
        {
            string strXml;
            ClassNTMS objNT;

            strXml = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\極窓Mobile.xml";
            objNT = new ClassNTMS();
            // When the file is missing, the defaults below apply. When it is present, the
            // deserialized object replaces the fresh one.
            if (System.IO.File.Exists(strXml))
            {
                System.Xml.Serialization.XmlSerializer objXmlS = new System.Xml.Serialization.XmlSerializer(typeof(ClassNTMS));
                System.IO.FileStream fXmlFs = new System.IO.FileStream(strXml, System.IO.FileMode.Open);
                try
                {
                    objNT = (ClassNTMS)objXmlS.Deserialize(fXmlFs);
                }
                finally
                {
                    fXmlFs.Close();
                }
            }
            else
            {
                objNT.intPlay = 1;
                objNT.intSize = 1;
                objNT.intBom = 5;
            }

            // Converts the 1-based stored values back to indexes. For example, intPlay 2 selects
            // index 1, the two-player entry.
            cboPlay.SelectedIndex = objNT.intPlay - 1;
            cboSize.SelectedIndex = objNT.intSize - 1;
            // Matches by text: intBom 15 finds "15" at index 2. A value with no matching item,
            // such as 12, leaves cboBom's selection unchanged.
            for (int i = 0; i < cboBom.Items.Count; i++)
            {
                if (cboBom.Items[i].ToString() == objNT.intBom.ToString())
                {
                    cboBom.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// カスタムチェック
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool mInputCheck()
        {
            // Applies only to the 5×5 size at index 0, whose 25 cells allow at most 24 targets.
            // With that size, 25 and higher are refused while 20 passes. 10×10 accepts every
            // listed count.
            if (cboSize.SelectedIndex == 0 && Convert.ToInt32(cboBom.Text) > 24)
            {
                MessageBox.Show("目的数を２４以下で設定してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // Focus moves to the target combo so the user can correct the value straight away.
                cboBom.Focus();
                return false;
            }
            return true;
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

        #region Windows フォーム デザイナで生成されたコード 

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuSet = new System.Windows.Forms.MenuItem();
            this.mnuCancel = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboPlay = new System.Windows.Forms.ComboBox();
            this.cboSize = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboBom = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuSet);
            this.mnuMain.MenuItems.Add(this.mnuCancel);
            // 
            // mnuSet
            // 
            this.mnuSet.Text = "設定";
            this.mnuSet.Click += new System.EventHandler(this.mnuSet_Click);
            // 
            // mnuCancel
            // 
            this.mnuCancel.Text = "キャンセル";
            this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 18);
            this.label1.Text = "プレイ人数：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(34, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 26);
            this.label2.Text = "サイズ：";
            // 
            // cboPlay
            // 
            this.cboPlay.Location = new System.Drawing.Point(82, 18);
            this.cboPlay.Name = "cboPlay";
            this.cboPlay.Size = new System.Drawing.Size(85, 22);
            this.cboPlay.TabIndex = 2;
            // 
            // cboSize
            // 
            this.cboSize.Location = new System.Drawing.Point(82, 51);
            this.cboSize.Name = "cboSize";
            this.cboSize.Size = new System.Drawing.Size(85, 22);
            this.cboSize.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(27, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 21);
            this.label3.Text = "目的数：";
            // 
            // cboBom
            // 
            this.cboBom.Location = new System.Drawing.Point(82, 87);
            this.cboBom.Name = "cboBom";
            this.cboBom.Size = new System.Drawing.Size(84, 22);
            this.cboBom.TabIndex = 7;
            // 
            // FormMS_Custom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.cboBom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboSize);
            this.Controls.Add(this.cboPlay);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mnuMain;
            this.Name = "FormMS_Custom";
            this.Text = "MS++設定";
            this.Load += new System.EventHandler(this.FormMS_Custom_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
