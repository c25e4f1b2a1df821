/*
 * Runs a mine-finding grid game in a Windows Forms window. It can be played alone (m_intPlay of 1)
 * or as a turn-based match in which players score a star for each hidden bomb they uncover; the
 * code handles up to four players. On load, mXmlLoad reads the player count, board size and bomb
 * count from an XML file or falls back to defaults. mReset then calls mScreenSet to rebuild the
 * button grid, scatters bombs and stores each cell's value in its button's Tag: -1 for a bomb,
 * otherwise the number of adjacent bombs. btnButtons_Click opens cells, using mNeerRet for
 * neighbour indexes and mFill to spread through empty cells, while m_intOpenPanelNum and m_intStar
 * hold the shared progress that mInfoText shows; mSetEnd reveals and locks the board when a game
 * ends.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NT_EXT;

namespace GMM_SUB
{
    public class FormMS : System.Windows.Forms.Form
    {
        #region コントロールの定義＆初期化
        int[,] c = new int[10,10];
        /// <summary>
        /// Board width and height in cells. mScreenSet overwrites both with 5 or 10 before every
        /// game, and cell index cnt maps to column cnt % m_intLenX and row cnt / m_intLenX.
        /// </summary>
        int m_intLenX = 10;
        int m_intLenY = 10;
        /// <summary>
        /// Number of bombs placed by mReset. It is also the target of the all-bombs-found end check
        /// in match play and the basis of m_intPlayWinNum.
        /// </summary>
        int m_intBom = 15;
        /// <summary>
        /// Stars one player needs to win a match outright. mScreenSet recomputes it from m_intBom
        /// on each reset, so the initial 8 matters only before the first reset.
        /// </summary>
        int m_intPlayWinNum = 8;
        /// <summary>
        /// Unscaled cell edge in pixels. Each grid button is this value times m_intScreen wide and
        /// tall, for example 21 * 2 = 42 on a large screen.
        /// </summary>
        int m_intBtnSize = 22;
        /// <summary>
        /// Font shared by every grid button of the current board. mScreenSet disposes it and
        /// creates a new one each time it rebuilds the buttons.
        /// </summary>
        Font m_fntTemp;
        /// <summary>
        /// Star tallies for match play. Index 0 counts bombs found by anyone, and indexes 1 to 4
        /// count each player's bombs, matching the values m_intTurn takes.
        /// </summary>
        int[] m_intStar = new int[5];

        /// <summary>
        /// 地雷マーク
        /// </summary>
        const string MC_MARK_STAR = "★";

        /// <summary>
        /// 地雷マーク
        /// </summary>
        const string MC_MARK_BOM = "●";

        /// <summary>
        /// クエスチョンマーク
        /// </summary>
        const string MC_MARK_QUE = "？";

        /// <summary>
        /// 感嘆符マーク
        /// </summary>
        const string MC_MARK_EXC = "！";

        /// <summary>
        /// プレイヤー名
        /// </summary>
        const string MC_NAME_P1 = "RED"; //赤
        const string MC_NAME_P2 = "BLUE"; //青
        const string MC_NAME_P3 = "GREEN"; //緑
        const string MC_NAME_P4 = "YELLOW"; //黄

        /// <summary>
        /// プレイヤー人数
        /// </summary>
        int m_intPlay = 0;

        /// <summary>
        /// 盤面のサイズ
        /// </summary>
        int m_intSize  = 0;

        /// <summary>
        /// どのプレイヤーのターンか
        /// </summary>
        int m_intTurn = 0;

        /// <summary>
        /// 画面により拡大
        /// </summary>
        int m_intScreen = 0 ;

        /// <summary>
        /// 色
        /// </summary>
        Color M_CLR_NO = Color.Gray; //まだ選んでいない
        Color M_CLR_OK = Color.WhiteSmoke; //爆弾以外
        Color M_CLR_BM = Color.Pink; //爆弾
        Color M_CLR_NG = Color.LightGray; //強制的に終了したとき

        /// <summary>
        /// Player colours, used both for the bomb cell a player uncovers and for the form
        /// background while it is that player's turn.
        /// </summary>
        Color M_CLR_P1 = Color.Red; //RED
        Color M_CLR_P2 = Color.Blue; //BLUE
        Color M_CLR_P3 = Color.Green; //GREEN
        Color M_CLR_P4 = Color.Yellow; //YELLOW

        /// <summary>
        /// フォームコントロール
        /// 親コントロール＆リセット＆ゲーム＆タイマー
        /// </summary>
        private System.Windows.Forms.Button[] btnButtons;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// メニュー
        /// </summary>
        private System.Windows.Forms.MainMenu mnuMain;
        /// <summary>
        /// Shows the bomb count of the current game; mReset writes m_intBom into it.
        /// </summary>
        private System.Windows.Forms.TextBox txtNum;
        private System.Windows.Forms.Button btnReset;
        /// <summary>
        /// Elapsed seconds kept as text. tmrSecond_Tick parses and increments it, so it must always
        /// hold an integer.
        /// </summary>
        private System.Windows.Forms.TextBox txtTime;
        /// <summary>
        /// Started by the first opened cell of a game, and stopped on a win, a loss or a reset.
        /// </summary>
        private System.Windows.Forms.Timer tmrSecond;

        /// <summary>
        /// マーク
        /// </summary>
        private System.Windows.Forms.CheckBox chkMark;

        /// <summary>
        /// ボタン配置の基準位置
        /// </summary>
        private System.Windows.Forms.Button btnPos;

        /// <summary>
        /// 閉じる＆設定
        /// </summary>
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.MenuItem mnuEdit;


        /// <summary>
        /// 開いたパネル数
        /// </summary>
        private int m_intOpenPanelNum = 0;

        /// <summary>
        /// 対戦時比較アイテム
        /// </summary>
        private System.Windows.Forms.Label lblInfo;


        #endregion
        /// <summary>
        /// The fixed controls come from InitializeComponent; the cell grid is built later, by
        /// mReset, when the form loads.
        /// </summary>
        public FormMS()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        #region リセットボタンのクリック
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            mReset();
        }

        /// <summary>
        /// Rebuilds the grid, resets the counters and the mode-specific display, then places bombs
        /// and precomputes every cell's value, so the board is fully settled before any click.
        /// </summary>
        private void mReset() {
            //子画面から呼んでる
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            int chk;
            //8方向
            int[] intAry = new int[8];

            //初期化
            mScreenSet();

            // The open counter drives the timer start, the single-player win check and the
            // remaining-cells display, so it must restart at zero.
            m_intOpenPanelNum = 0;
            this.txtNum.Text = m_intBom.ToString();

            //マルチ用のやつは初期化
            if (m_intPlay == 1)
            {
                // Marking is offered only when playing alone. In a match chkMark is disabled and
                // its text shows the current player's name instead.
                this.chkMark.Enabled = true;
                this.chkMark.Text = "マーク";
                this.BackColor = System.Drawing.Color.White;
            } else {
                this.chkMark.Enabled = false;
                // Clears index 0 (bombs found overall) and each player's tally from 1 to
                // m_intPlay. Player 1 always starts.
                for(int cnt = 0 ; cnt <= m_intPlay ; cnt++)
                {
                    m_intStar[cnt] = 0 ;
                }
                m_intTurn = 1 ;
                this.BackColor = M_CLR_P1 ;
                this.chkMark.Text  = MC_NAME_P1 ;
            }
            // Runs after the counters are cleared so the label shows the fresh totals.
            mInfoText() ;

            this.tmrSecond.Enabled = false ;
            this.txtTime.Text = "0" ;
            // If mark mode were left on, the first clicks of the new game would only set marks.
            this.chkMark.Checked = false ;
            //開始位置を設定
            System.Random rnd = new System.Random();
            int[] intBom = new int[m_intBom];
            int intWk;
            string strBom = "";
            //同じ場所がないように
            int intReset = 0;
            // Draws distinct random cell indexes in [0, m_intLenX * m_intLenY). strBom keeps them
            // as ",a,b", and a candidate is rejected when ",n," appears in strBom with a trailing
            // comma added. With strBom ",3,17", a draw of 17 is found and retried, while 1 is not
            // mistaken for part of 17.
            while(intReset < m_intBom) {
                intWk = rnd.Next(m_intLenX * m_intLenY);
                if(-1 < (strBom + ",").IndexOf("," + intWk + ",")) continue;
                intBom[intReset] = intWk;
                strBom = strBom + "," + intWk ;
                intReset++ ;
            }

            //爆弾のセット
            for(int cnt = 0 ; cnt < this.btnButtons.Length ; cnt++)
            {
                // Tag 0 means no adjacent bomb so far and -1 means a bomb; the inner loop scans
                // the drawn list for this index. Each cell also starts blank, clickable and grey.
                btnButtons[cnt].Tag = 0;
                for(int chk2 = 0 ; chk2 < m_intBom ; chk2++)
                {
                    if(intBom[chk2] == cnt)
                    {
                        btnButtons[cnt].Tag = -1 ;
                        break ;
                    }
                }
                btnButtons[cnt].Text = "";
                btnButtons[cnt].Enabled = true ;
                btnButtons[cnt].BackColor = M_CLR_NO ;
            }
            
            //周囲の爆弾の個数
            for(int cnt = 0 ; cnt < this.btnButtons.Length ; cnt++)
            {
                // mNeerRet fills the eight neighbour indexes, using -1 for positions off the
                // board. Bombs keep their -1 Tag, and safe cells get the number of neighbouring
                // bombs, staying 0 when there are none.
                mNeerRet(cnt , ref intAry);
                // Tag holds a boxed int, so it is compared through ToString against the text "-1".
                if(this.btnButtons[cnt].Tag.ToString() == "-1") continue ;
                chk = 0 ;
                for(int chk2 = 0 ; chk2 < 8 ; chk2++)
                {
                    if (intAry[chk2] != -1 && this.btnButtons[intAry[chk2]].Tag.ToString() == "-1"){
                        chk = chk + 1;
                    }
                }
                if (0 < chk) btnButtons[cnt].Tag = chk ;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region ボタンのロック解除
        /// <summary>
        /// リセットを押さずに終わったとき用を強制的にするメソッド
        /// </summary>
        private void mSetEnd() {
            // The still-enabled buttons are exactly the unopened ones, because opening a cell
            // always disables it. Each one is locked, greyed and shows its Tag: a bomb mark (●
            // alone, ★ in a match), nothing for 0, or its count.
            for(int cnt = 0 ; cnt<this.btnButtons.Length ; cnt++ ) {
                if( this.btnButtons[cnt].Enabled == true) {
                    //中身をリセット
                    this.btnButtons[cnt].Enabled = false ;
                    this.btnButtons[cnt].BackColor = M_CLR_NG ;
                    switch (this.btnButtons[cnt].Tag.ToString())
                    {
                        case "-1":
                            if ( m_intPlay == 1 )
                            {
                                this.btnButtons[cnt].Text = MC_MARK_BOM ;
                            }else{
                                this.btnButtons[cnt].Text = MC_MARK_STAR;
                            }
                            break;
                        case "0":
                            this.btnButtons[cnt].Text = "";
                            break;
                        default:
                            this.btnButtons[cnt].Text = btnButtons[cnt].Tag.ToString();
                            break;
                    }
                    this.btnButtons[cnt].Enabled = false ;
                }

            }
        }
        #endregion

        #region 起動時の処理
        private void FormMinesweeper_Load(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            int intWidth ;
            int intHeight ;
            Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            intWidth = r.Width;
            intHeight = r.Height;
            //全画面時が 1200 , 960 を考慮
            mXmlLoad();
            // A primary screen whose width plus height reaches 1100 pixels doubles every cell. For
            // example, 800 + 600 = 1400 gives m_intScreen 2, and 320 + 240 = 560 gives 1.
            if (intWidth + intHeight >= 1100) {
                this.m_intScreen = 2;
            }else {
                this.m_intScreen = 1;
            }
            // btnPos serves only as a placement marker. mScreenSet uses its Top as the y origin of
            // the grid, so the button is hidden rather than removed.
            this.btnPos.Visible = false;
            mReset();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// 画面のサイズ変更
        /// </summary>
        private void mScreenSet() {
            double dblHalf;
            // m_intPlayWinNum is half of m_intBom, passed through ClassNT.gToRoundDown with 0
            // digits, plus one. It is recomputed on every reset, so it follows changes to the
            // settings.
            dblHalf = Convert.ToDouble(m_intBom);
            dblHalf = dblHalf / 2;
            m_intPlayWinNum = Convert.ToInt32(ClassNT.gToRoundDown(dblHalf, 0)) + 1;

            int intIndex;
            int intRow;
            int intCol;

            // The previous game's font goes with its buttons, which are disposed below.
            if(this.m_fntTemp != null) this.m_fntTemp.Dispose();
            //小さい方
            if(m_intSize == 1)
            {
                //5 x 5
                this.m_intBtnSize = 42;
                this.m_intLenX = 5;
                this.m_intLenY = 5;
                this.m_fntTemp = new System.Drawing.Font("ＭＳ Ｐゴシック", 24, System.Drawing.FontStyle.Regular);

            } else {
                //10 x 10
                this.m_intBtnSize = 21;
                this.m_intLenX = 10;
                this.m_intLenY = 10;
                this.m_fntTemp = new System.Drawing.Font("ＭＳ Ｐゴシック", 12, System.Drawing.FontStyle.Regular);
            }

            // The old buttons are hidden and disposed before the array is replaced; btnButtons is
            // null only before the first call.
            if( btnButtons != null)
            {
                for(intIndex=0 ; intIndex < this.btnButtons.Length ; intIndex++)
                {
                    this.btnButtons[intIndex].Visible = false ;
                    this.btnButtons[intIndex].Dispose() ;
                }
            }

            
            this.btnButtons = new System.Windows.Forms.Button[m_intLenX * m_intLenY];
            // Layout is suspended while up to 100 buttons are added and is resumed once at the
            // end.
            this.SuspendLayout();

            for(int cnt = 0 ; cnt < this.btnButtons.Length; cnt++){
                this.btnButtons[cnt] = new System.Windows.Forms.Button();
                // Name and TabIndex both carry the cell index; btnButtons_Click passes TabIndex to
                // mFill to locate the clicked cell.
                this.btnButtons[cnt].Name = cnt.ToString();
                this.btnButtons[cnt].Size = new System.Drawing.Size(this.m_intBtnSize * this.m_intScreen , this.m_intBtnSize * this.m_intScreen);
                this.btnButtons[cnt].TabIndex = cnt;
                this.btnButtons[cnt].Font = this.m_fntTemp ;

                // For cnt 23 on a 10 wide board that is column 3, row 2, so x = 10*s + 3*21*s,
                // where s is m_intScreen.
                intCol = (cnt + m_intLenX) % m_intLenX;
                intRow = (cnt / m_intLenX);
                this.btnButtons[cnt].Location = new System.Drawing.Point(10 * this.m_intScreen + (intCol * this.m_intBtnSize) * this.m_intScreen, (intRow * this.m_intBtnSize) * this.m_intScreen + this.btnPos.Top );
                this.btnButtons[cnt].Click += new System.EventHandler(this.btnButtons_Click);
                // With TabStop off, keyboard focus does not cycle through the grid.
                this.btnButtons[cnt].TabStop = false ;
                this.Controls.Add(this.btnButtons[cnt]);
            }
            this.ResumeLayout(false);
        }
        #endregion

        #region ボタンのクリックイベント
        /// <summary>
        /// クリックイベント
        /// </summary>
        private void btnButtons_Click(object sender, System.EventArgs e) {
            int intOpenNum;
            int intPlayer;
            int intMax;
            int intWin;
            int intKazu;
            int chk;
            // In mark mode a click only cycles the label through blank, ！ and ？, then returns
            // without opening the cell.
            switch (this.chkMark.Checked)
            {
                case true:
                    switch(((Button)sender).Text ) {
                        case "":
                            ((Button)sender).Text = MC_MARK_EXC;
                            break;
                        case MC_MARK_EXC:
                            ((Button)sender).Text = MC_MARK_QUE;
                            break;
                        case MC_MARK_QUE :
                            ((Button)sender).Text = "";
                            break;
                    }
                    return ;
                default:
                    break;
            }
            // The first opened cell of a game starts the clock.
            if(this.m_intOpenPanelNum == 0)
            {
                this.tmrSecond.Enabled = true ;
            }
            ((Button)sender).Enabled = false;
            ((Button)sender).BackColor = M_CLR_OK;

            // When playing alone, a bomb ends the game at once. A 0 cell spreads through mFill,
            // which counts the cells it opens, and the clicked cell itself is counted afterwards.
            if( m_intPlay == 1 ) {
                //対戦でないとき
                switch(((Button)sender).Tag.ToString())
                {
                    case "-1":
                        this.tmrSecond.Enabled = false ;
                        // intOpenNum is taken before the increment, so the message reports the
                        // safe cells that were opened before the bomb.
                        intOpenNum = m_intOpenPanelNum;
                        m_intOpenPanelNum = m_intOpenPanelNum + 1;
                        mInfoText() ;
                        ((Button)sender).Text = MC_MARK_BOM;
                        MessageBox.Show("YOU LOSE (" + intOpenNum.ToString() + "パネル)",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        mSetEnd();
                        ((Button)sender).BackColor = M_CLR_BM ;
                        return ;
                    case "0":
                        ((Button)sender).Text = "";
                        mFill(((Button)sender).TabIndex);
                        break;
                    default:
                        ((Button)sender).Text = ((Button)sender).Tag.ToString();
                        break;
                }
                m_intOpenPanelNum = m_intOpenPanelNum + 1;
                // Winning needs every safe cell open. On a 5 x 5 board with 5 bombs that is 25 - 5
                // = 20 cells, counting both clicks and the cells opened by mFill.
                if(m_intOpenPanelNum == (m_intLenX * m_intLenY) - m_intBom) {
                    this.tmrSecond.Enabled = false;
                    MessageBox.Show("YOU WIN (" + this.txtTime.Text + "秒)",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    mSetEnd();
                }
                mInfoText() ;
                return ;
            }

            //以下対戦時の処理
            m_intOpenPanelNum = m_intOpenPanelNum + 1;
            // In a match the cell is counted before its contents are handled. A bomb scores a star
            // for the current player and skips mNextTurn, so that player moves again; a safe cell
            // passes the turn.
            switch(((Button)sender).Tag.ToString()) {
                case "-1":
                    ((Button)sender).Text = MC_MARK_STAR;
                    m_intStar[0] = m_intStar[0] + 1;
                    // Each case does the same work with its own colour, tally index and message.
                    // Reaching m_intPlayWinNum wins outright, even while bombs are still hidden.
                    switch (m_intTurn)
                    {
                        case 1:
                            ((Button)sender).BackColor = M_CLR_P1;
                            m_intStar[1] = m_intStar[1] + 1;
                            if(m_intStar[1]==m_intPlayWinNum)
                            {
                                    this.tmrSecond.Enabled = false ;
                                    mInfoText() ;
                                    MessageBox.Show("RED WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    this.mSetEnd();
                            }
                            break ;
                        case 2:
                            ((Button)sender).BackColor = M_CLR_P2;
                            m_intStar[2] = m_intStar[2] + 1;
                            if(m_intStar[2]==m_intPlayWinNum)
                            {
                                    this.tmrSecond.Enabled = false ;
                                    mInfoText() ;
                                    MessageBox.Show("BLUE WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    this.mSetEnd();
                            }
                            break ;
                        case 3:
                            ((Button)sender).BackColor = M_CLR_P3;
                            m_intStar[3] = m_intStar[3] + 1;
                            if(m_intStar[3]==m_intPlayWinNum)
                            {
                                    this.tmrSecond.Enabled = false ;
                                    mInfoText() ;
                                    MessageBox.Show("GREEN WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    this.mSetEnd();
                            }
                            break ;
                        case 4:
                            ((Button)sender).BackColor = M_CLR_P4;
                            m_intStar[4] = m_intStar[4] + 1;
                            if(m_intStar[4]==m_intPlayWinNum)
                            {
                                    this.tmrSecond.Enabled = false ;
                                    mInfoText() ;
                                    MessageBox.Show("YELLOW WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    this.mSetEnd();
                            }
                            break ;
                    }
                    break;
                case "0":
                    ((Button)sender).Text = "";
                    mFill(((Button)sender).TabIndex);
                    mNextTurn();
                    break;
                default:
                    ((Button)sender).Text = ((Button)sender).Tag.ToString();
                    mNextTurn();
                    break;
            }
            //引き分け時の処理
            // A game already won at the threshold has stopped the timer and is not announced again.
            if(this.tmrSecond.Enabled && (m_intOpenPanelNum == m_intLenX * m_intLenY || m_intStar[0] == m_intBom)){
                // First the highest tally among players 1 to m_intPlay is found, then the players
                // who hold it are counted. With tallies 4, 4, 2, chk is 2 and the game is a draw,
                // while 5, 3, 2 names player 1.
                chk = 0 ;
                intMax = 0 ;
                intWin = 0 ;
                for(intKazu=1 ; intKazu<=m_intPlay ; intKazu++){
                    if(intMax < m_intStar[intKazu])intMax = m_intStar[intKazu];
                }
                for(intPlayer=1 ; intPlayer <= m_intPlay ; intPlayer++) {
                    if ( intMax == m_intStar[intPlayer]) {
                        chk += 1;
                        intWin =  intPlayer ;
                    }
                }
                if(1 < chk) {
                    MessageBox.Show("DRAW",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
                else {
                    switch(intWin)
                    {
                        case 1:
                            MessageBox.Show("RED WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            break;
                        case 2:
                            MessageBox.Show("BLUE WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            break;
                        case 3:
                            MessageBox.Show("GREEN WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            break;
                        case 4:
                            MessageBox.Show("YELLOW WIN",ClassConst.p_cAPP_NAME,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            break;
                    }
                    mSetEnd() ;
                }
            }
            // The background colour and the chkMark label follow m_intTurn, which mNextTurn may
            // have moved on.
            switch (m_intTurn)
            {
                case 1:
                    this.BackColor = M_CLR_P1 ;
                    chkMark.Text   = MC_NAME_P1 ;
                    break;
                case 2:
                    this.BackColor = M_CLR_P2 ;
                    chkMark.Text   = MC_NAME_P2 ;
                    break;
                case 3:
                    this.BackColor = M_CLR_P3 ;
                    chkMark.Text   = MC_NAME_P3 ;
                    break;
                case 4:
                    this.BackColor = M_CLR_P4 ;
                    chkMark.Text   = MC_NAME_P4 ;
                    break;
            }
            mInfoText() ;

        }

        #region 情報の表示
        /// <summary>
        /// 対戦時比較アイテムの書き換え
        /// </summary>
        private void mInfoText() {
            // When playing alone, the label shows the unopened cells, bombs included, for example
            // 100 - 30 = 70. In a match it shows the bombs not yet found, then each player's stars
            // in turn order.
            switch (m_intPlay)
            {
                case 1:
                    lblInfo.Text = "残=" + Convert.ToString(m_intLenX * m_intLenY - m_intOpenPanelNum) ;
                    break;
                case 2:
                    lblInfo.Text = "残=" + Convert.ToString(m_intBom  - m_intStar[0]) + "/赤="+ m_intStar[1] + "/青=" + m_intStar[2];
                    break;
                case 3:
                    lblInfo.Text = "残=" + Convert.ToString(m_intBom  - m_intStar[0]) + "/赤="+ m_intStar[1] + "/青=" + m_intStar[2] + "/緑=" + m_intStar[3];
                    break;
                case 4:
                    lblInfo.Text = "残=" + Convert.ToString(m_intBom  - m_intStar[0]) + "/赤="+ m_intStar[1] + "/青=" + m_intStar[2] + "/緑=" + m_intStar[3] + "/黄=" + m_intStar[4];
                    break;
            }
        }

        /// <summary>
        /// 次のプレイヤーの番
        /// </summary>
        private void mNextTurn() {
            // Turns run from 1 to m_intPlay and wrap back to 1.
            m_intTurn = m_intTurn + 1;
            if( m_intPlay < m_intTurn)m_intTurn = 1 ;

            //四人の時は fill で他の人の順番が飛ぶとき
            if( m_intPlay > 2 ){
                // With three or more players, a player who could not reach the top tally even by
                // taking every bomb still hidden is skipped. With 10 bombs, 6 found and a top of
                // 5, a player on 0 has 0 + 4 < 5 and loses the turn. Only one player is skipped
                // per call; the next player is not checked.
                int max = 0 ;
                for (int cnt=1 ; cnt<=m_intPlay ; cnt++ ){
                    if( max < m_intStar[cnt])max = m_intStar[cnt];
                }
                if(m_intStar[m_intTurn] + m_intBom - m_intStar[0] <max) {
                    m_intTurn++;
                    if( m_intPlay < m_intTurn)m_intTurn = 1 ;
                }
            }
        }
        #endregion

        #region 周りの番地
        /// <summary>
        /// intID の周りの8を配列として返す(枠外は-1)
        /// </summary>
        /// <param name="intID">番地</param>
        /// <param name="intAry">周りの8</param>
        private void mNeerRet(int intID , ref int[] intAry) {
            // Slots run clockwise from the left: 0 left, 1 up-left, 2 up, 3 up-right, 4 right, 5
            // down-right, 6 down, 7 down-left. Left and right are cut off at column 0 and at
            // column m_intLenX - 1, up and down when the index leaves the board. Each diagonal is
            // built from its vertical neighbour only when the matching side neighbour also exists.
            int re;
            re = intID -1;
            if((m_intLenX + intID) % m_intLenX == 0) {
                intAry[0]=-1;
            }else{
                intAry[0]= re;
            }
            re = intID- m_intLenX ;
            if(re < 0) {
                intAry[2]=-1;
            }else{
                intAry[2]= re;
            }
            re = intID+1;
            if((m_intLenX + intID) % m_intLenX == m_intLenX-1) {
                intAry[4]=-1;
            }else{
                intAry[4]= re;
            }
            re = intID+ m_intLenX ;
            if(re < (m_intLenX * m_intLenY)) {
                intAry[6]= re;
            }else {
                intAry[6]=-1;
            }

            // For index 10 on a 10-wide board (column 0, row 1), the straight neighbours are left
            // -1, up 0, right 11 and down 20, so the diagonals come out as -1, 1, 21 and -1.
            if(intAry[2] == -1 || intAry[0]==-1)
            {
                intAry[1]= -1;
            }else{
                intAry[1]= intAry[2] -1;
            }
            if(intAry[2] == -1 || intAry[4]==-1)
            {
                intAry[3]= -1;
            }else{
                intAry[3]= intAry[2] +1;
            }
            if(intAry[6] == -1 || intAry[4]==-1)
            {
                intAry[5]= -1;
            }else{
                intAry[5]= intAry[6] +1;
            }
            if(intAry[6] == -1 ) {
                intAry[7] = -1;
            }else if (intAry[0]== -1) {
                intAry[7] = -1;
            }else {
                intAry[7]= intAry[6] -1;
            }
        }

        /// <summary>
        /// Tag=0 のときのボタンを Enabled = false にしていきます
        /// </summary>
        /// <param name="intPos">番地</param>
        private void mFill(int intPos){
            int[] intAry = new int[8];
            // Recursive flood fill: from a 0 cell, every neighbour that is still enabled is
            // opened, counted in m_intOpenPanelNum and, if it is also 0, expanded in turn. The
            // Enabled check stops any cell from being visited twice, which is why the caller
            // disables the clicked cell first. Bombs are never opened, because a 0 cell has no
            // bomb beside it.
            if(this.btnButtons[intPos].Tag.ToString() == "0") {
                mNeerRet(intPos , ref intAry) ;
                for(int loop1 = 0 ; loop1 < 8 ; loop1 ++ ){
                    if(intAry[loop1] != -1 && this.btnButtons[intAry[loop1]].Enabled == true){
                        this.btnButtons[intAry[loop1]].Enabled = false ;
                        this.btnButtons[intAry[loop1]].BackColor = M_CLR_OK ;
                        m_intOpenPanelNum = m_intOpenPanelNum + 1 ;
                        if(this.btnButtons[intAry[loop1]].Tag.ToString() == "0") {
                            // A mark set on the cell before it was opened is cleared.
                            this.btnButtons[intAry[loop1]].Text = "";
                            mFill(intAry[loop1]) ;
                        }else{
                            // Numbered cells on the edge of the filled area show their count,
                            // replacing any mark.
                            this.btnButtons[intAry[loop1]].Text = this.btnButtons[intAry[loop1]].Tag.ToString() ;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 経過秒数を1秒毎に増やす
        /// </summary>
        private void tmrSecond_Tick(object sender, System.EventArgs e)
        {
            int cnt ;
            // With an Interval of 1000 ms this runs once per second. The text is parsed back on
            // each tick, so the count lives only in txtTime.
            cnt = int.Parse(this.txtTime.Text) + 1 ;
            this.txtTime.Text = cnt.ToString() ;
        }

        #region メニュー処理
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            Close() ;
        }

        /// <summary>
        /// 設定画面
        /// </summary>
        private void mnuEdit_Click(object sender, System.EventArgs e)
        {
            FormMS_Custom cls = new FormMS_Custom();
            cls.ShowDialog();
            // The settings apply only when the dialog reports OK, and mReset then rebuilds the
            // board at once; after a cancel the current game keeps running.
            if(cls.p_bolOK)
            {
                m_intPlay = cls.p_intPlay;
                m_intSize = cls.p_intSize;
                m_intBom = cls.p_intBom;
                mReset();
            }
            // The dialog is disposed in either case, after its values have been read.
            cls.Dispose();
        }
        #endregion

        #region 起動時の処理
        /// <summary>
        /// 起動時の初期設定
        /// </summary>
        private void mXmlLoad()
        {
            //実行ファイルパス
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\極窓Mobile.xml"  ;

            //パスの読み込み
            if(!System.IO.File.Exists(appPath))
            {
                //1人用 5 x 5  5
                m_intPlay = 1 ;
                m_intSize = 1 ;
                m_intBom  = 5 ;
                return ;
            }
            //System.Xml.Serialization.XmlSerializer をインスタンス化
            XmlSerializer serializer = new XmlSerializer(typeof(ClassNTMS));
            //FileStream型変数 strmの宣言
            FileStream strm = new FileStream(appPath, FileMode.Open);
            ClassNTMS cNTMS;
            // The stream is closed in finally whether or not deserialization succeeds. An
            // exception still reaches the caller, which is the form's Load handler.
            try
            {
                //指定されたストリームを使用して、指定した型の seri を逆シリアル化
                cNTMS = (ClassNTMS)serializer.Deserialize(strm);
            }
            finally
            {
                //ファイルストリームを閉じる
                strm.Close();
            }

            // Only these three values are taken from the file; mReset later turns them into a
            // board.
            m_intPlay = cNTMS.intPlay;
            m_intSize = cNTMS.intSize;
            m_intBom = cNTMS.intBom;
        }
        #endregion

        #region 残り

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true. The grid buttons sit in
			// Controls and are released with the form by base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.txtNum = new System.Windows.Forms.TextBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.tmrSecond = new System.Windows.Forms.Timer();
            this.chkMark = new System.Windows.Forms.CheckBox();
            this.btnPos = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // mnuMain
            //
            this.mnuMain.MenuItems.Add(mnuEdit);
            this.mnuMain.MenuItems.Add(mnuClose);
            //
            // mnuEdit
            //
            this.mnuEdit.Text = "設定";
            this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
            //
            // mnuClose
            //
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            //
            // txtNum
            //
            this.txtNum.Location = new System.Drawing.Point(76, 2);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(24, 21);
            this.txtNum.TabIndex = 1002;
            this.txtNum.TabStop = false;
            this.txtNum.Text = "4";
            this.txtNum.ReadOnly = true;
            //
            // btnReset
            //
            this.btnReset.BackColor = System.Drawing.Color.Aquamarine;
            this.btnReset.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold);
            this.btnReset.Location = new System.Drawing.Point(106, 2);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(78, 21);
            this.btnReset.TabIndex = 1000;
            this.btnReset.Text = "d(^-^*)";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            //
            // txtTime
            //
            this.txtTime.Location = new System.Drawing.Point(190, 2);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(34, 21);
            this.txtTime.TabIndex = 1001;
            this.txtTime.TabStop = false;
            this.txtTime.Text = "1";
            this.txtTime.ReadOnly = true;
            //
            // tmrSecond
            //
            this.tmrSecond.Interval = 1000;
            this.tmrSecond.Tick += new System.EventHandler(this.tmrSecond_Tick);
            //
            // chkMark
            //
            this.chkMark.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.chkMark.Location = new System.Drawing.Point(3, 2);
            this.chkMark.Name = "chkMark";
            this.chkMark.Size = new System.Drawing.Size(67, 18);
            this.chkMark.TabIndex = 1003;
            this.chkMark.Text = "マーク";
            //
            // btnPos
            //
            this.btnPos.Location = new System.Drawing.Point(3, 50);
            this.btnPos.Name = "btnPos";
            this.btnPos.Size = new System.Drawing.Size(221, 208);
            this.btnPos.TabIndex = 1004;
            this.btnPos.Text = "button1";
            //
            // lblInfo
            //
            this.lblInfo.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.lblInfo.Location = new System.Drawing.Point(3, 25);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(221, 20);
            this.lblInfo.Text = "●" ;
            //
            // FormMS
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnPos);
            this.Controls.Add(this.chkMark);
            this.Controls.Add(this.txtTime);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.txtNum);
            this.Menu = mnuMain;
            this.Name = "FormMS";
            this.Text = "MS++";
            this.Load += new System.EventHandler(this.FormMinesweeper_Load);
            this.ResumeLayout(false);

		}

        #endregion ここまで
        #endregion
    }
}
