/*
 * Number-place puzzle on a 9×9 grid of text boxes built in code. Load creates the 81 cells once
 * and deals a puzzle, and New deals again into the same cells. A deal takes a fixed valid pattern,
 * relabels its digits and shuffles rows and columns within their bands and stacks. It then clears
 * MC_BLANK randomly chosen cells and makes them editable. Check reads the grid and reports a
 * duplicate in any row, column or block first, then any empty cell, and otherwise success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GMM_SUB
{
    /// <summary>
    /// ナンプレ（９×９の各行・各列・各ブロックに１～９を１つずつ入れる）フォーム
    /// </summary>
    public class FormNumberPlace : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.MenuItem mnuNew;
        private System.Windows.Forms.MenuItem mnuCheck;
        private System.Windows.Forms.MenuItem mnuClose;

        #region 初期化
        public FormNumberPlace()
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
            this.mnuNew = new System.Windows.Forms.MenuItem();
            this.mnuCheck = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuNew);
            this.mnuMain.MenuItems.Add(this.mnuCheck);
            this.mnuMain.MenuItems.Add(this.mnuClose);
            // 
            // mnuNew
            // 
            this.mnuNew.Text = "新規";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuCheck
            // 
            this.mnuCheck.Text = "判定";
            this.mnuCheck.Click += new System.EventHandler(this.mnuCheck_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // FormNumberPlace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mnuMain;
            this.Name = "FormNumberPlace";
            this.Text = "ナンプレ";
            this.Load += new System.EventHandler(this.FormNumberPlace_Load);
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// マス（左上から行ごとに 0～80）
        /// </summary>
        private System.Windows.Forms.TextBox[] txtCell;

        /// <summary>
        /// 問題の数字（太字・灰色）と入力欄の文字
        /// </summary>
        private Font m_fntGiven;
        private Font m_fntInput;

        /// <summary>
        /// マスの大きさと、ブロックの間のすき間
        /// </summary>
        const int MC_CELL_SIZE = 24;
        const int MC_CELL_GAP = 2;

        /// <summary>
        /// 新規のときに空けるマスの数
        /// </summary>
        const int MC_BLANK = 45;

        /// <summary>
        /// 判定の結果
        /// </summary>
        const string MC_MSG_OK = "正解です！";
        const string MC_MSG_EMPTY = "まだ空いているマスがあります。";
        const string MC_MSG_NG = "同じ数字が重なっている行・列・ブロックがあります。";
        #endregion

        #region イベント処理
        private void FormNumberPlace_Load(object sender, System.EventArgs e)
        {
            mCellMake();
            mNewGame();
        }

        private void mnuNew_Click(object sender, System.EventArgs e)
        {
            mNewGame();
        }

        private void mnuCheck_Click(object sender, System.EventArgs e)
        {
            string strMsg = mJudge();
            // The icon is chosen by comparing with MC_MSG_OK, so mJudge's message strings also act
            // as its result codes.
            MessageBoxIcon icon = (strMsg == MC_MSG_OK) ? MessageBoxIcon.Asterisk : MessageBoxIcon.Exclamation;
            MessageBox.Show(strMsg, ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 入力は１～９とバックスペースのみ
        /// </summary>
        private void txtCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every other key is swallowed; with MaxLength 1, a filled cell must be cleared with
            // backspace before a new digit fits.
            if (('1' <= e.KeyChar && e.KeyChar <= '9') || e.KeyChar == '\b') return;
            e.Handled = true;
        }
        #endregion

        #region ユーザ定義
        /// <summary>
        /// ８１マスを作る
        /// </summary>
        private void mCellMake()
        {
            // Both fonts are created once and shared by all cells; mNewGame only switches each
            // cell between them.
            this.m_fntGiven = new System.Drawing.Font("ＭＳ Ｐゴシック", 11F, System.Drawing.FontStyle.Bold);
            this.m_fntInput = new System.Drawing.Font("ＭＳ Ｐゴシック", 11F, System.Drawing.FontStyle.Regular);
            this.txtCell = new System.Windows.Forms.TextBox[81];
            this.SuspendLayout();
            for (int cnt = 0; cnt < this.txtCell.Length; cnt++)
            {
                int intRow = cnt / 9;
                int intCol = cnt % 9;
                this.txtCell[cnt] = new System.Windows.Forms.TextBox();
                this.txtCell[cnt].Name = "txtCell" + cnt.ToString();
                // ３マスごとにすき間を空けてブロックを分ける
                this.txtCell[cnt].Location = new System.Drawing.Point(10 + intCol * MC_CELL_SIZE + (intCol / 3) * MC_CELL_GAP, 10 + intRow * MC_CELL_SIZE + (intRow / 3) * MC_CELL_GAP);
                this.txtCell[cnt].Size = new System.Drawing.Size(MC_CELL_SIZE, MC_CELL_SIZE);
                this.txtCell[cnt].MaxLength = 1;
                this.txtCell[cnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // The tab order runs row by row, the same order as the array index.
                this.txtCell[cnt].TabIndex = cnt;
                this.txtCell[cnt].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCell_KeyPress);
                this.Controls.Add(this.txtCell[cnt]);
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 新しい問題を作る
        /// </summary>
        private void mNewGame()
        {
            System.Random rnd = new System.Random();
            int[] intNum = new int[9];
            int[] intRow = new int[9];
            int[] intCol = new int[9];
            int[] intIdx = new int[81];
            // intNum relabels the pattern values 0–8 as digits, intRow and intCol map grid
            // positions to pattern rows and columns, and intIdx lists every cell so the blanks can
            // be drawn without repeats.
            for (int cnt = 0; cnt < 9; cnt++)
            {
                intNum[cnt] = cnt + 1;
                intRow[cnt] = cnt;
                intCol[cnt] = cnt;
            }
            for (int cnt = 0; cnt < 81; cnt++)
            {
                intIdx[cnt] = cnt;
            }

            // 数字を入れ替え、行はバンドの中で、列はスタックの中で入れ替える
            mShuffle(intNum, 0, 9, rnd);
            // Swapping rows only inside a band of three, and columns only inside a stack, keeps
            // each block's cells together, so the shuffled grid stays valid.
            for (int cnt = 0; cnt < 9; cnt += 3)
            {
                mShuffle(intRow, cnt, 3, rnd);
                mShuffle(intCol, cnt, 3, rnd);
            }
            // 空けるマスは先頭の MC_BLANK 個
            mShuffle(intIdx, 0, 81, rnd);

            for (int cnt = 0; cnt < 81; cnt++)
            {
                int intR = intRow[cnt / 9];
                int intC = intCol[cnt % 9];
                // 基本の盤面 (r*3 + r/3 + c) % 9 はどの行・列・ブロックにも 0～8 が１つずつ
                this.txtCell[cnt].Text = intNum[(intR * 3 + intR / 3 + intC) % 9].ToString();
                // Every cell is first reset to a given, so cells left blank by the previous deal
                // do not stay editable.
                this.txtCell[cnt].ReadOnly = true;
                this.txtCell[cnt].TabStop = false;
                this.txtCell[cnt].Font = this.m_fntGiven;
                this.txtCell[cnt].BackColor = System.Drawing.Color.LightGray;
            }
            // intIdx is a shuffled permutation, so its first 45 entries are 45 distinct cells,
            // which leaves 36 givens.
            for (int cnt = 0; cnt < MC_BLANK; cnt++)
            {
                TextBox txt = this.txtCell[intIdx[cnt]];
                txt.Text = "";
                txt.ReadOnly = false;
                txt.TabStop = true;
                txt.Font = this.m_fntInput;
                txt.BackColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// 配列の intStart から intLen 個を並べ替える
        /// </summary>
        private void mShuffle(int[] intAry, int intStart, int intLen, System.Random rnd)
        {
            // Fisher–Yates shuffle over the slice: each step swaps slot cnt with a random slot
            // from 0 to cnt, so a slice of 3 takes two swaps.
            for (int cnt = intLen - 1; cnt > 0; cnt--)
            {
                int intSel = rnd.Next(cnt + 1);
                int intWk = intAry[intStart + cnt];
                intAry[intStart + cnt] = intAry[intStart + intSel];
                intAry[intStart + intSel] = intWk;
            }
        }

        /// <summary>
        /// 判定（重なりがあれば間違い、なければ空きマス、どちらもなければ正解）
        /// </summary>
        private string mJudge()
        {
            int[] intCell = new int[81];
            bool bolEmpty = false;
            for (int cnt = 0; cnt < 81; cnt++)
            {
                string strWk = this.txtCell[cnt].Text;
                // Anything other than a single digit 1–9 marks the grid as incomplete and leaves 0
                // in intCell.
                if (strWk.Length == 1 && '1' <= strWk[0] && strWk[0] <= '9')
                {
                    intCell[cnt] = strWk[0] - '0';
                }
                else
                {
                    bolEmpty = true;
                }
            }

            // 0～8 は行、9～17 は列、18～26 はブロック
            for (int intG = 0; intG < 27; intG++)
            {
                // Slot 0 is unused, so each digit indexes its own slot.
                bool[] bolUse = new bool[10];
                int intNo = intG % 9;
                for (int intK = 0; intK < 9; intK++)
                {
                    int intPos;
                    if (intG < 9)
                    {
                        intPos = intNo * 9 + intK;
                    }
                    else if (intG < 18)
                    {
                        intPos = intK * 9 + intNo;
                    }
                    else
                    {
                        // Example: block 5 starts at row 3, column 6; intK 4 gives row 4, column
                        // 7, which is position 4*9 + 7 = 43.
                        intPos = ((intNo / 3) * 3 + intK / 3) * 9 + (intNo % 3) * 3 + intK % 3;
                    }
                    int intWk = intCell[intPos];
                    // Empty cells are skipped, so a partly filled grid with no clash gets past
                    // this loop to the empty check.
                    if (intWk == 0) continue;
                    if (bolUse[intWk]) return MC_MSG_NG;
                    bolUse[intWk] = true;
                }
            }

            // A clash is reported before emptiness, even when some cells are still blank.
            if (bolEmpty) return MC_MSG_EMPTY;
            return MC_MSG_OK;
        }
        #endregion
    }
}
