/*
 * Converts a value between units of length, weight or area. On Load, mSetData builds m_colData as
 * one list per category. Each list holds Hashtables with NAME, UNIT and CALC keys, where CALC is
 * the unit's size in the base unit of that list (metre, gram, square metre). The category combo
 * indexes m_colData directly, so its three entries must stay in the same order as the lists, and
 * changing it refills the unit combo. The convert button turns the input into the base unit,
 * divides that by every unit's factor in the category and fills the list view. The context menu
 * copies the selected row's value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using NT_EXT;

namespace GMM_SUB
{
	public class FormUnitConvert : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mnuMain;
        private ComboBox cboType;
        private ComboBox cboUnit;
        private Button btnCalc;
        private ListView lsvRet;
        private MenuItem mnuClose;
        private ContextMenu mnuContext;
        private MenuItem mnuCopy;
        private TextBox txtValue;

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
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboUnit = new System.Windows.Forms.ComboBox();
            this.btnCalc = new System.Windows.Forms.Button();
            this.lsvRet = new System.Windows.Forms.ListView();
            this.mnuContext = new System.Windows.Forms.ContextMenu();
            this.mnuCopy = new System.Windows.Forms.MenuItem();
            this.txtValue = new System.Windows.Forms.TextBox();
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
            // cboType
            // 
            this.cboType.Location = new System.Drawing.Point(0, 2);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(120, 22);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // cboUnit
            // 
            this.cboUnit.Location = new System.Drawing.Point(0, 26);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(120, 22);
            this.cboUnit.TabIndex = 2;
            // 
            // btnCalc
            // 
            this.btnCalc.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnCalc.Location = new System.Drawing.Point(124, 26);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(116, 22);
            this.btnCalc.TabIndex = 3;
            this.btnCalc.Text = "変換";
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // lsvRet
            // 
            this.lsvRet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lsvRet.ContextMenu = this.mnuContext;
            this.lsvRet.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lsvRet.FullRowSelect = true;
            this.lsvRet.Location = new System.Drawing.Point(0, 49);
            this.lsvRet.Name = "lsvRet";
            this.lsvRet.Size = new System.Drawing.Size(240, 217);
            this.lsvRet.TabIndex = 4;
            this.lsvRet.View = System.Windows.Forms.View.Details;
            // 
            // mnuContext
            // 
            this.mnuContext.MenuItems.Add(this.mnuCopy);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Text = "コピー";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(124, 2);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(116, 21);
            this.txtValue.TabIndex = 5;
            this.txtValue.Text = "1";
            // 
            // FormUnitConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lsvRet);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.cboUnit);
            this.Controls.Add(this.cboType);
            this.Menu = this.mnuMain;
            this.Name = "FormUnitConvert";
            this.Text = "単位変換";
            this.Load += new System.EventHandler(this.FormUnitConvert_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// One ArrayList per category, indexed by cboType.SelectedIndex. Each entry is a Hashtable
        /// of NAME, UNIT and CALC.
        /// </summary>
        private ArrayList  m_colData = new ArrayList();

        public FormUnitConvert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 定義作成
        /// </summary>
        private void mSetData()
        {

            Hashtable h = new Hashtable();
            ArrayList c1 = new ArrayList();
            h.Add("NAME", "ミリメートル");
            h.Add("UNIT", "mm");
            h.Add("CALC", 0.001);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "センチメートル");
            h.Add("UNIT", "cm");
            h.Add("CALC", 0.01);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "メートル");
            h.Add("UNIT", "m");
            // The metre is the base unit (factor 1). Example: 1 km is 1 × 1000 = 1000 m, which is
            // 1000 / 0.3048 ≈ 3280.84 ft.
            h.Add("CALC", 1);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "キロメートル");
            h.Add("UNIT", "km");
            h.Add("CALC", 1000);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "ミクロン");
            h.Add("UNIT", "μ");
            h.Add("CALC", 0.000001);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "インチ");
            h.Add("UNIT", "in");
            h.Add("CALC", 0.0254);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "フィート");
            h.Add("UNIT", "ft");
            h.Add("CALC", 0.3048);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "ヤード");
            h.Add("UNIT", "yd");
            h.Add("CALC", 0.9144);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "マイル");
            h.Add("UNIT", "mi");
            h.Add("CALC", 1609.344);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "海里(かいり)");
            // An empty UNIT makes cboUnit show the name alone and leaves the result's unit column
            // blank.
            h.Add("UNIT", "");
            h.Add("CALC", 1852);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "間(けん)");
            h.Add("UNIT", "");
            h.Add("CALC", 1.8182);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "鯨尺(くじらじゃく)");
            h.Add("UNIT", "尺");
            h.Add("CALC", 0.3788);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "曲尺(かねじゃく)");
            h.Add("UNIT", "尺");
            h.Add("CALC", 0.303);
            c1.Add(h);
            h = null;
            // This fresh Hashtable is not added yet. It carries over as the first entry of the
            // next list, filled below as the gram, so no entry is lost.
            h = new Hashtable();
            m_colData.Add(c1);

            c1 = null;
            c1 = new ArrayList();

            // Second list: weight, with the gram as base. Example: 1 kg is 1000 g, which is 1000 /
            // 453.59237 ≈ 2.2046 lb.
            h.Add("NAME", "グラム");
            h.Add("UNIT", "g");
            h.Add("CALC", 1);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "キログラム");
            h.Add("UNIT", "ｋｇ");
            h.Add("CALC", 1000);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "ミリグラム");
            h.Add("UNIT", "mg");
            h.Add("CALC", 0.001);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "マイクログラム");
            h.Add("UNIT", "μg");
            h.Add("CALC", 0.000001);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "トン");
            h.Add("UNIT", "t");
            h.Add("CALC", 1000000);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "ポンド");
            h.Add("UNIT", "lb");
            h.Add("CALC", 453.59237);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "貫(かん)");
            h.Add("UNIT", "貫");
            h.Add("CALC", 3750);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "斤(きん)");
            h.Add("UNIT", "斤");
            h.Add("CALC", 600);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "匁(もんめ)");
            h.Add("UNIT", "匁");
            h.Add("CALC", 3.75);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            m_colData.Add(c1);

            c1 = null;
            c1 = new ArrayList();
            h.Add("NAME", "平方メートル");
            h.Add("UNIT", "㎡");
            // Third list: area, with the square metre as base. Each tatami size gives the area of
            // one mat in square metres, and 坪 is 3.3058 m².
            h.Add("CALC", 1);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "団地間(だんちま)");
            h.Add("UNIT", "帖");
            h.Add("CALC", 1.45);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "五八間(ごはちま)");
            h.Add("UNIT", "帖");
            h.Add("CALC", 1.55);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "中京間(ちゅうきょうま)");
            h.Add("UNIT", "帖");
            h.Add("CALC", 1.66);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "本間(ほんま)");
            h.Add("UNIT", "帖");
            h.Add("CALC", 1.83);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            h.Add("NAME", "坪(つぼ)");
            h.Add("UNIT", "坪");
            h.Add("CALC", 3.3058);
            c1.Add(h);
            h = null;
            h = new Hashtable();
            m_colData.Add(c1);

            c1 = new ArrayList();



        }

        private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ArrayList c1;
            Hashtable h;

            // Picks the list for the new category and rebuilds cboUnit in list order, so a cboUnit
            // index is also a position in that list.
            c1 = (ArrayList)m_colData[cboType.SelectedIndex];
            cboUnit.Items.Clear();
            for (int i = 0; i <= c1.Count - 1; i++)
            {
                h = (Hashtable)c1[i];
                // Entries with a symbol read as NAME[UNIT], for example "メートル[m]". Entries without
                // one show the name only.
                if (h["UNIT"].ToString() == "")
                {
                    cboUnit.Items.Add(h["NAME"]);
                }
                else
                {
                    cboUnit.Items.Add(h["NAME"] + "[" + h["UNIT"] + "]");
                }
            }
            // Clearing the items removes the selection, so the first unit is reselected and
            // btnCalc finds a valid unit index.
            cboUnit.SelectedIndex = 0;
        }

        private void btnCalc_Click(object sender, System.EventArgs e)
        {
            // Input that fails the NT_EXT check shows a message and leaves the previous results
            // unchanged.
            if (!ClassString.pIsNarrowNumber(txtValue.Text))
            {
                MessageBox.Show("半角数値で入力してください。", ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                txtValue.Focus();
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            double dblRet;
            ArrayList c1;
            Hashtable h;

            // Category and unit indexes select the source unit's entry, because cboUnit was filled
            // in the same order as the list.
            c1 = (ArrayList)m_colData[cboType.SelectedIndex];
            h = (Hashtable)c1[cboUnit.SelectedIndex];
            // Converts the input into the base unit. Example: 2 ft gives 2 × 0.3048 = 0.6096 m.
            dblRet = Convert.ToDouble(txtValue.Text) * Convert.ToDouble(h["CALC"]);

            lsvRet.Items.Clear();
            // Each row is the base amount divided by that unit's factor. Example: 0.6096 / 0.0254
            // = 24 in. The source unit's own row gives back the input, apart from floating-point
            // rounding.
            for (int i = 0; i <= c1.Count - 1; i++)
            {
                ListViewItem l;
                l = new ListViewItem();
                h = (Hashtable)c1[i];
                l.Text = h["NAME"].ToString();
                // Convert.ToString uses default double formatting, so long fractions appear
                // unrounded.
                l.SubItems.Add(System.Convert.ToString(dblRet / Convert.ToDouble(h["CALC"])));
                l.SubItems.Add(h["UNIT"].ToString());
                lsvRet.Items.Add(l);
            }
            Cursor.Current = Cursors.Default;
        }

        private void FormUnitConvert_Load(object sender, System.EventArgs e)
        {

            // Must come before cboType.SelectedIndex is set, because that raises
            // cboType_SelectedIndexChanged, which reads m_colData.
            mSetData();

            // Order must match the lists built in mSetData: length, weight, area.
            cboType.Items.Add("長さ");
            cboType.Items.Add("重さ");
            cboType.Items.Add("面積");

            cboType.SelectedIndex = 0;
            // Column widths are 25 %, 55 % and 15 % of the list view's width at load time. They
            // are not recomputed later, even though the list view is anchored to resize with the
            // form.
            lsvRet.Columns.Add("タイプ", (int)(lsvRet.Width * 0.25), HorizontalAlignment.Left);
            lsvRet.Columns.Add("値", (int)(lsvRet.Width * 0.55), HorizontalAlignment.Right);
            lsvRet.Columns.Add("単位", (int)(lsvRet.Width * 0.15), HorizontalAlignment.Left);

        }

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void mnuCopy_Click(object sender, System.EventArgs e)
        {
            // With no row selected, nothing is copied.
            if (lsvRet.SelectedIndices.Count == 0)
            {
                return;
            }
            // Copies only the value column of the first selected row, without the unit name or
            // symbol.
            Clipboard.SetDataObject(lsvRet.Items[lsvRet.SelectedIndices[0]].SubItems[1].Text);
        }


    }
}
