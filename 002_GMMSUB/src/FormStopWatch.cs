/*
 * Shows elapsed time for a stopwatch: the start button toggles a Stopwatch between running and
 * stopped, the reset button zeroes it, and a 100 ms timer only repaints the label while the watch
 * runs. The time shown is always read from the Stopwatch, so late or skipped ticks never change
 * the value. Every button handler ends with mDispTime, so the label matches the state even after
 * the timer has been turned off.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace GMM_SUB
{
    /// <summary>
    /// ストップウォッチ
    /// </summary>
    public class FormStopWatch : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Timer tmrDisp;

        #region 初期化
        public FormStopWatch()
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
            this.components = new System.ComponentModel.Container();
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tmrDisp = new System.Windows.Forms.Timer(this.components);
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
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Bold);
            this.lblTime.Location = new System.Drawing.Point(0, 40);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(240, 60);
            this.lblTime.Text = "0:00:00.0";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnStart.Location = new System.Drawing.Point(16, 130);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 40);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "スタート";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnReset.Location = new System.Drawing.Point(124, 130);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(100, 40);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "リセット";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tmrDisp
            // 
            this.tmrDisp.Interval = 100;
            this.tmrDisp.Tick += new System.EventHandler(this.tmrDisp_Tick);
            // 
            // FormStopWatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblTime);
            this.Menu = this.mnuMain;
            this.Name = "FormStopWatch";
            this.Text = "ストップウォッチ";
            this.ResumeLayout(false);

            #endregion
        }
        #endregion

        #region 変数
        /// <summary>
        /// 経過時間の計測。止めても値は残り、次のスタートで続きから加算される。
        /// タイマーは表示の更新だけに使い、時間はここから読む。
        /// </summary>
        private Stopwatch m_objWatch = new Stopwatch();
        #endregion

        #region イベント処理
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            // The button caption and the timer both follow IsRunning, so one button serves as
            // start and stop; Stop keeps Elapsed, and the next Start adds to it.
            if (m_objWatch.IsRunning)
            {
                // ストップ：計測を止め、止めた時点の時間を表示する
                m_objWatch.Stop();
                this.tmrDisp.Enabled = false;
                this.btnStart.Text = "スタート";
            }
            else
            {
                // スタート：これまでの時間に続けて計測する
                m_objWatch.Start();
                this.tmrDisp.Enabled = true;
                this.btnStart.Text = "ストップ";
            }
            // Called in both branches so that after a stop the label shows the exact stopped time,
            // not the last tick, which can be up to 100 ms old.
            mDispTime();
        }

        private void btnReset_Click(object sender, System.EventArgs e)
        {
            // 計測中でも止めて０に戻す
            m_objWatch.Reset();
            // Stopwatch.Reset also stops the watch, so the timer and caption are put back to the
            // stopped state to match.
            this.tmrDisp.Enabled = false;
            this.btnStart.Text = "スタート";
            mDispTime();
        }

        private void tmrDisp_Tick(object sender, System.EventArgs e)
        {
            mDispTime();
        }

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region ユーザ定義
        /// <summary>
        /// 経過時間表示（h:mm:ss.f）
        /// </summary>
        private void mDispTime()
        {
            // Example: 25 h 3 min 7.456 s gives TotalHours 25.05, which becomes 25, then Minutes
            // 3, Seconds 7 and 456/100 = 4, so the label shows "25:03:07.4".
            TimeSpan ts = m_objWatch.Elapsed;

            // 時は24を超えても日に繰り上げずにそのまま表示する。小数は1/10秒で切り捨て
            this.lblTime.Text = string.Format("{0}:{1:00}:{2:00}.{3}",
                (int)ts.TotalHours, ts.Minutes, ts.Seconds, ts.Milliseconds / 100);
        }
        #endregion
    }
}
