/*
 * Shows one month as a 7-by-6 grid of day buttons, marks Japanese public holidays, and reports how
 * far the picked day is from today. The year, month and day fields hold the shown date. Load, the
 * today button and the four move buttons change those fields, call mSetDate to redraw the grid and
 * rebuild the per-day holiday names, then find the cell whose text equals the day and pass its
 * index to mMasu_Click. mMasu_Click highlights that cell and updates the date box, holiday name
 * and difference label. Holiday rules come from a fixed table that mSetDateData builds once at
 * load, and mGetHoliday estimates the spring and autumn equinox days separately.
 */
namespace 極窓Mobile
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormCalendar : Form
    {
        private IContainer components;
        private MainMenu mainMenu1;
        private int m_intYear;
        private int m_intMonth;
        private int m_intDay;
        /// <summary>
        /// Number of days in the shown month, set by mSetDate. mBtnMove_Click clamps the kept day
        /// to it, so day 31 becomes 28 when moving into a 28-day February.
        /// </summary>
        private int m_intMaxDate;
        private TextBox txtDayName;
        private Button btnToday;
        private Button btnMove1;
        private Button btnMove2;
        private Button btnMove4;
        private Button btnMove3;
        private TextBox txtDayNow;
        private MenuItem mnuClose;
        private Button btnWeek0;
        private Button btnWeek1;
        private Button btnWeek2;
        private Button btnWeek3;
        private Button btnWeek4;
        private Button btnWeek5;
        private Button btnWeek6;
        private Button btnDay06;
        private Button btnDay05;
        private Button btnDay04;
        private Button btnDay03;
        private Button btnDay02;
        private Button btnDay01;
        private Button btnDay00;
        private Button btnDay13;
        private Button btnDay12;
        private Button btnDay11;
        private Button btnDay10;
        private Button btnDay09;
        private Button btnDay08;
        private Button btnDay07;
        private Button btnDay20;
        private Button btnDay19;
        private Button btnDay18;
        private Button btnDay17;
        private Button btnDay16;
        private Button btnDay15;
        private Button btnDay14;
        private Button btnDay27;
        private Button btnDay26;
        private Button btnDay25;
        private Button btnDay24;
        private Button btnDay23;
        private Button btnDay22;
        private Button btnDay21;
        private Button btnDay34;
        private Button btnDay33;
        private Button btnDay32;
        private Button btnDay31;
        private Button btnDay30;
        private Button btnDay29;
        private Button btnDay28;
        private Button btnDay41;
        private Button btnDay40;
        private Button btnDay39;
        private Button btnDay38;
        private Button btnDay37;
        private Button btnDay36;
        private Button btnDay35;
        /// <summary>
        /// Holiday name for each day of the shown month, indexed by day number. An empty string
        /// means no holiday. mSetDate rebuilds days 1 to 31 for each month, and mMasu_Click reads
        /// the selected day's entry into the name box.
        /// </summary>
        private string[] m_strHoliday;
        private Label lblDiff;
        /// <summary>
        /// Equinox date from mGetHoliday. It is recomputed only when the month passed in is March
        /// or September.
        /// </summary>
        private DateTime m_dtHoliday;
        /// <summary>
        /// One rule matched for the shown month. intDate uses the same day encoding as
        /// T_DATEDATA.nDate.
        /// </summary>
        private struct ST_HolidayList
        {
            public int intDate;
            public string strName;
        }

        /// <summary>
        /// One holiday rule, applied in month nMonth for years nYear1 through nYear2 inclusive.
        /// nDate 1 to 31 is a fixed day. Values 40 to 76 encode an nth weekday: the tens digit
        /// minus 3 is the week number, and the units digit is the weekday with Sunday as 0.
        /// </summary>
        private struct T_DATEDATA
        {
            public int nMonth;
            public int nDate;
            public int nYear1;
            public int nYear2;
            public string strName;
        }
        private string[] strCalen;
        /// <summary>
        /// The 42 day cells in grid order, row by row from Sunday to Saturday. Each index equals
        /// the two-digit suffix of that button's name, which mButtons_Click relies on.
        /// </summary>
        private Button[] m_btnDayArray;
        private T_DATEDATA[] f_tDateData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCalendar()
        {
            this.InitializeComponent();
            // 32 slots so that day numbers 1 to 31 can be used directly as indexes.
            this.m_strHoliday = new string[32];
            this.strCalen = new string[30];
            this.m_btnDayArray = new Button[42];
            // Sized to the exact number of rows mSetDateData writes. Adding a rule needs a larger
            // array, or mSetDateData2 indexes past the end.
            this.f_tDateData = new T_DATEDATA[25];

        }

        /// <summary>
        /// 画面に表示されているリソースを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormCalendar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void FormCalendar_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The array must be filled before the click handlers are attached and before mSetDate,
            // which writes every cell through it.
            this.m_btnDayArray[0] = this.btnDay00;
            this.m_btnDayArray[1] = this.btnDay01;
            this.m_btnDayArray[2] = this.btnDay02;
            this.m_btnDayArray[3] = this.btnDay03;
            this.m_btnDayArray[4] = this.btnDay04;
            this.m_btnDayArray[5] = this.btnDay05;
            this.m_btnDayArray[6] = this.btnDay06;
            this.m_btnDayArray[7] = this.btnDay07;
            this.m_btnDayArray[8] = this.btnDay08;
            this.m_btnDayArray[9] = this.btnDay09;
            this.m_btnDayArray[10] = this.btnDay10;
            this.m_btnDayArray[11] = this.btnDay11;
            this.m_btnDayArray[12] = this.btnDay12;
            this.m_btnDayArray[13] = this.btnDay13;
            this.m_btnDayArray[14] = this.btnDay14;
            this.m_btnDayArray[15] = this.btnDay15;
            this.m_btnDayArray[16] = this.btnDay16;
            this.m_btnDayArray[17] = this.btnDay17;
            this.m_btnDayArray[18] = this.btnDay18;
            this.m_btnDayArray[19] = this.btnDay19;
            this.m_btnDayArray[20] = this.btnDay20;
            this.m_btnDayArray[21] = this.btnDay21;
            this.m_btnDayArray[22] = this.btnDay22;
            this.m_btnDayArray[23] = this.btnDay23;
            this.m_btnDayArray[24] = this.btnDay24;
            this.m_btnDayArray[25] = this.btnDay25;
            this.m_btnDayArray[26] = this.btnDay26;
            this.m_btnDayArray[27] = this.btnDay27;
            this.m_btnDayArray[28] = this.btnDay28;
            this.m_btnDayArray[29] = this.btnDay29;
            this.m_btnDayArray[30] = this.btnDay30;
            this.m_btnDayArray[31] = this.btnDay31;
            this.m_btnDayArray[32] = this.btnDay32;
            this.m_btnDayArray[33] = this.btnDay33;
            this.m_btnDayArray[34] = this.btnDay34;
            this.m_btnDayArray[35] = this.btnDay35;
            this.m_btnDayArray[36] = this.btnDay36;
            this.m_btnDayArray[37] = this.btnDay37;
            this.m_btnDayArray[38] = this.btnDay38;
            this.m_btnDayArray[39] = this.btnDay39;
            this.m_btnDayArray[40] = this.btnDay40;
            this.m_btnDayArray[41] = this.btnDay41;
            for (int i = 0; i <= 41; i++)
            {
                this.m_btnDayArray[i].Click += new EventHandler(this.mButtons_Click);
            }
            // The rule table must exist before mSetDate asks mGetHolidayData for this month's
            // holidays.
            this.mSetDateData();
            this.m_intYear = DateTime.Today.Year;
            this.m_intMonth = DateTime.Today.Month;
            this.m_intDay = DateTime.Today.Day;
            this.mSetDate();
            // mSetDate leaves cells outside the month blank and writes each day number once, so
            // the first text match is today's cell.
            for (int j = 0; j < 42; j++)
            {
                if (this.m_btnDayArray[j].Text == this.m_intDay.ToString())
                {
                    this.mMasu_Click(j);
                    break;
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// デザイナサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.mnuClose = new MenuItem();
            this.txtDayName = new TextBox();
            this.btnToday = new Button();
            this.btnMove1 = new Button();
            this.btnMove2 = new Button();
            this.btnMove4 = new Button();
            this.btnMove3 = new Button();
            this.txtDayNow = new TextBox();
            this.btnWeek0 = new Button();
            this.btnWeek1 = new Button();
            this.btnWeek2 = new Button();
            this.btnWeek3 = new Button();
            this.btnWeek4 = new Button();
            this.btnWeek5 = new Button();
            this.btnWeek6 = new Button();
            this.btnDay06 = new Button();
            this.btnDay05 = new Button();
            this.btnDay04 = new Button();
            this.btnDay03 = new Button();
            this.btnDay02 = new Button();
            this.btnDay01 = new Button();
            this.btnDay00 = new Button();
            this.btnDay13 = new Button();
            this.btnDay12 = new Button();
            this.btnDay11 = new Button();
            this.btnDay10 = new Button();
            this.btnDay09 = new Button();
            this.btnDay08 = new Button();
            this.btnDay07 = new Button();
            this.btnDay20 = new Button();
            this.btnDay19 = new Button();
            this.btnDay18 = new Button();
            this.btnDay17 = new Button();
            this.btnDay16 = new Button();
            this.btnDay15 = new Button();
            this.btnDay14 = new Button();
            this.btnDay27 = new Button();
            this.btnDay26 = new Button();
            this.btnDay25 = new Button();
            this.btnDay24 = new Button();
            this.btnDay23 = new Button();
            this.btnDay22 = new Button();
            this.btnDay21 = new Button();
            this.btnDay34 = new Button();
            this.btnDay33 = new Button();
            this.btnDay32 = new Button();
            this.btnDay31 = new Button();
            this.btnDay30 = new Button();
            this.btnDay29 = new Button();
            this.btnDay28 = new Button();
            this.btnDay41 = new Button();
            this.btnDay40 = new Button();
            this.btnDay39 = new Button();
            this.btnDay38 = new Button();
            this.btnDay37 = new Button();
            this.btnDay36 = new Button();
            this.btnDay35 = new Button();
            this.lblDiff = new Label();
            base.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.mnuClose);
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new EventHandler(this.mnuClose_Click);
            this.txtDayName.Location = new Point(3, 3);
            this.txtDayName.Name = "txtDayName";
            this.txtDayName.ReadOnly = true;
            this.txtDayName.Size = new Size(165, 21);
            this.txtDayName.TabIndex = 1;
            this.txtDayName.Text = "体育の日";
            this.btnToday.Location = new Point(165, 3);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new Size(42, 20);
            this.btnToday.TabIndex = 2;
            this.btnToday.Text = "本日";
            this.btnToday.Click += new EventHandler(this.btnToday_Click);
            this.btnMove1.Location = new Point(3, 26);
            this.btnMove1.Name = "btnMove1";
            this.btnMove1.Size = new Size(27, 20);
            this.btnMove1.TabIndex = 9;
            this.btnMove1.Text = "<<";
            this.btnMove1.Click += new EventHandler(this.btnMove1_Click);
            this.btnMove2.Location = new Point(29, 26);
            this.btnMove2.Name = "btnMove2";
            this.btnMove2.Size = new Size(27, 20);
            this.btnMove2.TabIndex = 10;
            this.btnMove2.Text = "<";
            this.btnMove2.Click += new EventHandler(this.btnMove2_Click);
            this.btnMove4.Location = new Point(180, 26);
            this.btnMove4.Name = "btnMove4";
            this.btnMove4.Size = new Size(27, 20);
            this.btnMove4.TabIndex = 11;
            this.btnMove4.Text = ">>";
            this.btnMove4.Click += new EventHandler(this.btnMove4_Click);
            this.btnMove3.Location = new Point(154, 26);
            this.btnMove3.Name = "btnMove3";
            this.btnMove3.Size = new Size(27, 20);
            this.btnMove3.TabIndex = 12;
            this.btnMove3.Text = ">";
            this.btnMove3.Click += new EventHandler(this.btnMove3_Click);
            this.txtDayNow.Location = new Point(55, 26);
            this.txtDayNow.Multiline = true;
            this.txtDayNow.Name = "txtDayNow";
            this.txtDayNow.ReadOnly = true;
            this.txtDayNow.Size = new Size(100, 20);
            this.txtDayNow.TabIndex = 13;
            this.txtDayNow.Text = "9999/99/99";
            this.txtDayNow.TextAlign = HorizontalAlignment.Center;
            this.btnWeek0.BackColor = Color.FromArgb(255, 255, 192);
            this.btnWeek0.ForeColor = Color.Red;
            this.btnWeek0.Location = new Point(3, 48);
            this.btnWeek0.Name = "btnWeek0";
            this.btnWeek0.Size = new Size(30, 20);
            this.btnWeek0.TabIndex = 14;
            this.btnWeek0.Text = "日";
            this.btnWeek1.BackColor = Color.FromArgb(255, 255, 192);
            this.btnWeek1.Location = new Point(32, 48);
            this.btnWeek1.Name = "btnWeek1";
            this.btnWeek1.Size = new Size(30, 20);
            this.btnWeek1.TabIndex = 15;
            this.btnWeek1.Text = "月";
            this.btnWeek2.BackColor = Color.FromArgb(255, 255, 192);
            this.btnWeek2.Location = new Point(61, 48);
            this.btnWeek2.Name = "btnWeek2";
            this.btnWeek2.Size = new Size(30, 20);
            this.btnWeek2.TabIndex = 16;
            this.btnWeek2.Text = "火";
            this.btnWeek3.BackColor = Color.FromArgb(255, 255, 192);
            this.btnWeek3.Location = new Point(90, 48);
            this.btnWeek3.Name = "btnWeek3";
            this.btnWeek3.Size = new Size(30, 20);
            this.btnWeek3.TabIndex = 17;
            this.btnWeek3.Text = "水";
            this.btnWeek4.BackColor = Color.FromArgb(255, 255, 192);
            this.btnWeek4.Location = new Point(119, 48);
            this.btnWeek4.Name = "btnWeek4";
            this.btnWeek4.Size = new Size(30, 20);
            this.btnWeek4.TabIndex = 18;
            this.btnWeek4.Text = "木";
            this.btnWeek5.BackColor = Color.FromArgb(255, 255, 192);
            this.btnWeek5.Location = new Point(148, 48);
            this.btnWeek5.Name = "btnWeek5";
            this.btnWeek5.Size = new Size(30, 20);
            this.btnWeek5.TabIndex = 19;
            this.btnWeek5.Text = "金";
            this.btnWeek6.BackColor = Color.FromArgb(255, 255, 192);
            this.btnWeek6.ForeColor = Color.Blue;
            this.btnWeek6.Location = new Point(177, 48);
            this.btnWeek6.Name = "btnWeek6";
            this.btnWeek6.Size = new Size(30, 20);
            this.btnWeek6.TabIndex = 20;
            this.btnWeek6.Text = "土";
            this.btnDay06.BackColor = Color.White;
            this.btnDay06.ForeColor = Color.Blue;
            this.btnDay06.Location = new Point(177, 67);
            this.btnDay06.Name = "btnDay06";
            this.btnDay06.Size = new Size(30, 20);
            this.btnDay06.TabIndex = 27;
            this.btnDay06.Text = "99";
            this.btnDay05.BackColor = Color.White;
            this.btnDay05.Location = new Point(148, 67);
            this.btnDay05.Name = "btnDay05";
            this.btnDay05.Size = new Size(30, 20);
            this.btnDay05.TabIndex = 26;
            this.btnDay05.Text = "99";
            this.btnDay04.BackColor = Color.White;
            this.btnDay04.Location = new Point(119, 67);
            this.btnDay04.Name = "btnDay04";
            this.btnDay04.Size = new Size(30, 20);
            this.btnDay04.TabIndex = 25;
            this.btnDay04.Text = "99";
            this.btnDay03.BackColor = Color.White;
            this.btnDay03.Location = new Point(90, 67);
            this.btnDay03.Name = "btnDay03";
            this.btnDay03.Size = new Size(30, 20);
            this.btnDay03.TabIndex = 24;
            this.btnDay03.Text = "99";
            this.btnDay02.BackColor = Color.White;
            this.btnDay02.Location = new Point(61, 67);
            this.btnDay02.Name = "btnDay02";
            this.btnDay02.Size = new Size(30, 20);
            this.btnDay02.TabIndex = 23;
            this.btnDay02.Text = "99";
            this.btnDay01.BackColor = Color.White;
            this.btnDay01.Location = new Point(32, 67);
            this.btnDay01.Name = "btnDay01";
            this.btnDay01.Size = new Size(30, 20);
            this.btnDay01.TabIndex = 22;
            this.btnDay01.Text = "99";
            this.btnDay00.BackColor = Color.White;
            this.btnDay00.ForeColor = Color.Red;
            this.btnDay00.Location = new Point(3, 67);
            this.btnDay00.Name = "btnDay00";
            this.btnDay00.Size = new Size(30, 20);
            this.btnDay00.TabIndex = 21;
            this.btnDay00.Text = "99";
            this.btnDay13.BackColor = Color.White;
            this.btnDay13.ForeColor = Color.Blue;
            this.btnDay13.Location = new Point(177, 86);
            this.btnDay13.Name = "btnDay13";
            this.btnDay13.Size = new Size(30, 20);
            this.btnDay13.TabIndex = 34;
            this.btnDay13.Text = "99";
            this.btnDay12.BackColor = Color.White;
            this.btnDay12.Location = new Point(148, 86);
            this.btnDay12.Name = "btnDay12";
            this.btnDay12.Size = new Size(30, 20);
            this.btnDay12.TabIndex = 33;
            this.btnDay12.Text = "99";
            this.btnDay11.BackColor = Color.White;
            this.btnDay11.Location = new Point(119, 86);
            this.btnDay11.Name = "btnDay11";
            this.btnDay11.Size = new Size(30, 20);
            this.btnDay11.TabIndex = 32;
            this.btnDay11.Text = "99";
            this.btnDay10.BackColor = Color.White;
            this.btnDay10.Location = new Point(90, 86);
            this.btnDay10.Name = "btnDay10";
            this.btnDay10.Size = new Size(30, 20);
            this.btnDay10.TabIndex = 31;
            this.btnDay10.Text = "99";
            this.btnDay09.BackColor = Color.White;
            this.btnDay09.Location = new Point(61, 86);
            this.btnDay09.Name = "btnDay09";
            this.btnDay09.Size = new Size(30, 20);
            this.btnDay09.TabIndex = 30;
            this.btnDay09.Text = "99";
            this.btnDay08.BackColor = Color.White;
            this.btnDay08.Location = new Point(32, 86);
            this.btnDay08.Name = "btnDay08";
            this.btnDay08.Size = new Size(30, 20);
            this.btnDay08.TabIndex = 29;
            this.btnDay08.Text = "99";
            this.btnDay07.BackColor = Color.White;
            this.btnDay07.ForeColor = Color.Red;
            this.btnDay07.Location = new Point(3, 86);
            this.btnDay07.Name = "btnDay07";
            this.btnDay07.Size = new Size(30, 20);
            this.btnDay07.TabIndex = 28;
            this.btnDay07.Text = "99";
            this.btnDay20.BackColor = Color.White;
            this.btnDay20.ForeColor = Color.Blue;
            this.btnDay20.Location = new Point(177, 105);
            this.btnDay20.Name = "btnDay20";
            this.btnDay20.Size = new Size(30, 20);
            this.btnDay20.TabIndex = 41;
            this.btnDay20.Text = "99";
            this.btnDay19.BackColor = Color.White;
            this.btnDay19.Location = new Point(148, 105);
            this.btnDay19.Name = "btnDay19";
            this.btnDay19.Size = new Size(30, 20);
            this.btnDay19.TabIndex = 40;
            this.btnDay19.Text = "99";
            this.btnDay18.BackColor = Color.White;
            this.btnDay18.Location = new Point(119, 105);
            this.btnDay18.Name = "btnDay18";
            this.btnDay18.Size = new Size(30, 20);
            this.btnDay18.TabIndex = 39;
            this.btnDay18.Text = "99";
            this.btnDay17.BackColor = Color.White;
            this.btnDay17.Location = new Point(90, 105);
            this.btnDay17.Name = "btnDay17";
            this.btnDay17.Size = new Size(30, 20);
            this.btnDay17.TabIndex = 38;
            this.btnDay17.Text = "99";
            this.btnDay16.BackColor = Color.White;
            this.btnDay16.Location = new Point(61, 105);
            this.btnDay16.Name = "btnDay16";
            this.btnDay16.Size = new Size(30, 20);
            this.btnDay16.TabIndex = 37;
            this.btnDay16.Text = "99";
            this.btnDay15.BackColor = Color.White;
            this.btnDay15.Location = new Point(32, 105);
            this.btnDay15.Name = "btnDay15";
            this.btnDay15.Size = new Size(30, 20);
            this.btnDay15.TabIndex = 36;
            this.btnDay15.Text = "99";
            this.btnDay14.BackColor = Color.White;
            this.btnDay14.ForeColor = Color.Red;
            this.btnDay14.Location = new Point(3, 105);
            this.btnDay14.Name = "btnDay14";
            this.btnDay14.Size = new Size(30, 20);
            this.btnDay14.TabIndex = 35;
            this.btnDay14.Text = "99";
            this.btnDay27.BackColor = Color.White;
            this.btnDay27.ForeColor = Color.Blue;
            this.btnDay27.Location = new Point(177, 124);
            this.btnDay27.Name = "btnDay27";
            this.btnDay27.Size = new Size(30, 20);
            this.btnDay27.TabIndex = 48;
            this.btnDay27.Text = "99";
            this.btnDay26.BackColor = Color.White;
            this.btnDay26.Location = new Point(148, 124);
            this.btnDay26.Name = "btnDay26";
            this.btnDay26.Size = new Size(30, 20);
            this.btnDay26.TabIndex = 47;
            this.btnDay26.Text = "99";
            this.btnDay25.BackColor = Color.White;
            this.btnDay25.Location = new Point(119, 124);
            this.btnDay25.Name = "btnDay25";
            this.btnDay25.Size = new Size(30, 20);
            this.btnDay25.TabIndex = 46;
            this.btnDay25.Text = "99";
            this.btnDay24.BackColor = Color.White;
            this.btnDay24.Location = new Point(90, 124);
            this.btnDay24.Name = "btnDay24";
            this.btnDay24.Size = new Size(30, 20);
            this.btnDay24.TabIndex = 45;
            this.btnDay24.Text = "99";
            this.btnDay23.BackColor = Color.White;
            this.btnDay23.Location = new Point(61, 124);
            this.btnDay23.Name = "btnDay23";
            this.btnDay23.Size = new Size(30, 20);
            this.btnDay23.TabIndex = 44;
            this.btnDay23.Text = "99";
            this.btnDay22.BackColor = Color.White;
            this.btnDay22.Location = new Point(32, 124);
            this.btnDay22.Name = "btnDay22";
            this.btnDay22.Size = new Size(30, 20);
            this.btnDay22.TabIndex = 43;
            this.btnDay22.Text = "99";
            this.btnDay21.BackColor = Color.White;
            this.btnDay21.ForeColor = Color.Red;
            this.btnDay21.Location = new Point(3, 124);
            this.btnDay21.Name = "btnDay21";
            this.btnDay21.Size = new Size(30, 20);
            this.btnDay21.TabIndex = 42;
            this.btnDay21.Text = "99";
            this.btnDay34.BackColor = Color.White;
            this.btnDay34.ForeColor = Color.Blue;
            this.btnDay34.Location = new Point(177, 143);
            this.btnDay34.Name = "btnDay34";
            this.btnDay34.Size = new Size(30, 20);
            this.btnDay34.TabIndex = 55;
            this.btnDay34.Text = "99";
            this.btnDay33.BackColor = Color.White;
            this.btnDay33.Location = new Point(148, 143);
            this.btnDay33.Name = "btnDay33";
            this.btnDay33.Size = new Size(30, 20);
            this.btnDay33.TabIndex = 54;
            this.btnDay33.Text = "99";
            this.btnDay32.BackColor = Color.White;
            this.btnDay32.Location = new Point(119, 143);
            this.btnDay32.Name = "btnDay32";
            this.btnDay32.Size = new Size(30, 20);
            this.btnDay32.TabIndex = 53;
            this.btnDay32.Text = "99";
            this.btnDay31.BackColor = Color.White;
            this.btnDay31.Location = new Point(90, 143);
            this.btnDay31.Name = "btnDay31";
            this.btnDay31.Size = new Size(30, 20);
            this.btnDay31.TabIndex = 52;
            this.btnDay31.Text = "99";
            this.btnDay30.BackColor = Color.White;
            this.btnDay30.Location = new Point(61, 143);
            this.btnDay30.Name = "btnDay30";
            this.btnDay30.Size = new Size(30, 20);
            this.btnDay30.TabIndex = 51;
            this.btnDay30.Text = "99";
            this.btnDay29.BackColor = Color.White;
            this.btnDay29.Location = new Point(32, 143);
            this.btnDay29.Name = "btnDay29";
            this.btnDay29.Size = new Size(30, 20);
            this.btnDay29.TabIndex = 50;
            this.btnDay29.Text = "99";
            this.btnDay28.BackColor = Color.White;
            this.btnDay28.ForeColor = Color.Red;
            this.btnDay28.Location = new Point(3, 143);
            this.btnDay28.Name = "btnDay28";
            this.btnDay28.Size = new Size(30, 20);
            this.btnDay28.TabIndex = 49;
            this.btnDay28.Text = "99";
            this.btnDay41.BackColor = Color.White;
            this.btnDay41.ForeColor = Color.Blue;
            this.btnDay41.Location = new Point(177, 162);
            this.btnDay41.Name = "btnDay41";
            this.btnDay41.Size = new Size(30, 20);
            this.btnDay41.TabIndex = 62;
            this.btnDay41.Text = "99";
            this.btnDay40.BackColor = Color.White;
            this.btnDay40.Location = new Point(148, 162);
            this.btnDay40.Name = "btnDay40";
            this.btnDay40.Size = new Size(30, 20);
            this.btnDay40.TabIndex = 61;
            this.btnDay40.Text = "99";
            this.btnDay39.BackColor = Color.White;
            this.btnDay39.Location = new Point(119, 162);
            this.btnDay39.Name = "btnDay39";
            this.btnDay39.Size = new Size(30, 20);
            this.btnDay39.TabIndex = 60;
            this.btnDay39.Text = "99";
            this.btnDay38.BackColor = Color.White;
            this.btnDay38.Location = new Point(90, 162);
            this.btnDay38.Name = "btnDay38";
            this.btnDay38.Size = new Size(30, 20);
            this.btnDay38.TabIndex = 59;
            this.btnDay38.Text = "99";
            this.btnDay37.BackColor = Color.White;
            this.btnDay37.Location = new Point(61, 162);
            this.btnDay37.Name = "btnDay37";
            this.btnDay37.Size = new Size(30, 20);
            this.btnDay37.TabIndex = 58;
            this.btnDay37.Text = "99";
            this.btnDay36.BackColor = Color.White;
            this.btnDay36.Location = new Point(32, 162);
            this.btnDay36.Name = "btnDay36";
            this.btnDay36.Size = new Size(30, 20);
            this.btnDay36.TabIndex = 57;
            this.btnDay36.Text = "99";
            this.btnDay35.BackColor = Color.White;
            this.btnDay35.ForeColor = Color.Red;
            this.btnDay35.Location = new Point(3, 162);
            this.btnDay35.Name = "btnDay35";
            this.btnDay35.Size = new Size(30, 20);
            this.btnDay35.TabIndex = 56;
            this.btnDay35.Text = "99";
            this.lblDiff.Location = new Point(3, 185);
            this.lblDiff.Name = "lblDiff";
            this.lblDiff.Size = new Size(204, 21);
            this.lblDiff.Text = "本日との差：10日(2007年12月12日)";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new Size(240, 268);
            base.ControlBox = false;
            base.Controls.Add(this.lblDiff);
            base.Controls.Add(this.btnDay41);
            base.Controls.Add(this.btnDay40);
            base.Controls.Add(this.btnDay39);
            base.Controls.Add(this.btnDay38);
            base.Controls.Add(this.btnDay37);
            base.Controls.Add(this.btnDay36);
            base.Controls.Add(this.btnDay35);
            base.Controls.Add(this.btnDay34);
            base.Controls.Add(this.btnDay33);
            base.Controls.Add(this.btnDay32);
            base.Controls.Add(this.btnDay31);
            base.Controls.Add(this.btnDay30);
            base.Controls.Add(this.btnDay29);
            base.Controls.Add(this.btnDay28);
            base.Controls.Add(this.btnDay27);
            base.Controls.Add(this.btnDay26);
            base.Controls.Add(this.btnDay25);
            base.Controls.Add(this.btnDay24);
            base.Controls.Add(this.btnDay23);
            base.Controls.Add(this.btnDay22);
            base.Controls.Add(this.btnDay21);
            base.Controls.Add(this.btnDay20);
            base.Controls.Add(this.btnDay19);
            base.Controls.Add(this.btnDay18);
            base.Controls.Add(this.btnDay17);
            base.Controls.Add(this.btnDay16);
            base.Controls.Add(this.btnDay15);
            base.Controls.Add(this.btnDay14);
            base.Controls.Add(this.btnDay13);
            base.Controls.Add(this.btnDay12);
            base.Controls.Add(this.btnDay11);
            base.Controls.Add(this.btnDay10);
            base.Controls.Add(this.btnDay09);
            base.Controls.Add(this.btnDay08);
            base.Controls.Add(this.btnDay07);
            base.Controls.Add(this.btnDay06);
            base.Controls.Add(this.btnDay05);
            base.Controls.Add(this.btnDay04);
            base.Controls.Add(this.btnDay03);
            base.Controls.Add(this.btnDay02);
            base.Controls.Add(this.btnDay01);
            base.Controls.Add(this.btnDay00);
            base.Controls.Add(this.btnWeek6);
            base.Controls.Add(this.btnWeek5);
            base.Controls.Add(this.btnWeek4);
            base.Controls.Add(this.btnWeek3);
            base.Controls.Add(this.btnWeek2);
            base.Controls.Add(this.btnWeek1);
            base.Controls.Add(this.btnWeek0);
            base.Controls.Add(this.txtDayNow);
            base.Controls.Add(this.btnMove3);
            base.Controls.Add(this.btnMove4);
            base.Controls.Add(this.btnMove2);
            base.Controls.Add(this.btnMove1);
            base.Controls.Add(this.btnToday);
            base.Controls.Add(this.txtDayName);
            base.KeyPreview = true;
            base.Menu = this.mainMenu1;
            base.Name = "FormCalendar";
            this.Text = "カレンダー";
            base.KeyDown += new KeyEventHandler(this.FormCalendar_KeyDown);
            base.Load += new EventHandler(this.FormCalendar_Load);
            base.ResumeLayout(false);
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnToday_Click(object sender, EventArgs e)
        {
            // Returns to the current month and selects today's cell, the same way Load does.
            this.m_intYear = DateTime.Today.Year;
            this.m_intMonth = DateTime.Today.Month;
            this.m_intDay = DateTime.Today.Day;
            this.mSetDate();
            for (int i = 0; i < 42; i++)
            {
                if (this.m_btnDayArray[i].Text == this.m_intDay.ToString())
                {
                    this.mMasu_Click(i);
                    break;
                }
            }
        }

        /// <summary>
        /// [　]マスが押された時の処理
        /// </summary>
        private void mMasu_Click(int intIndex)
        {
            // Blank cells lie outside the month, and clicking them does nothing.
            if (this.m_btnDayArray[intIndex].Text != "")
            {
                // Resets every filled cell to white to remove the previous highlight. Blank cells
                // keep their gray.
                for (int i = 0; i < 42; i++)
                {
                    if (this.m_btnDayArray[i].Text.Length > 0)
                    {
                        this.m_btnDayArray[i].BackColor = Color.White;
                    }
                }
                // Pads a one-digit day to two digits, so 7 becomes 07 and the text reads as
                // year/MM/dd.
                string strDay = ((this.m_btnDayArray[intIndex].Text.Length == 1) ? ("0" + this.m_btnDayArray[intIndex].Text) : this.m_btnDayArray[intIndex].Text);
                this.txtDayNow.Text = this.m_intYear + "/" + this.m_intMonth.ToString("00") + "/" + strDay;
                // Whole-day difference from today to the shown date: positive for later days,
                // negative for earlier ones, 0 for today. txtDayNow must be set first, because the
                // date is parsed back from it.
                long lngDiff = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day, DateTime.Today, DateTime.Parse(this.txtDayNow.Text), Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
                // The span text from ClassDate is appended in parentheses after the day count.
                string strSpan = ClassDate.gGetDateSpanYMD(DateTime.Today, DateTime.Parse(this.txtDayNow.Text));
                this.lblDiff.Text = "本日との差：" + lngDiff.ToString() + "日";
                this.lblDiff.Text += "(" + strSpan + ")";
                this.m_btnDayArray[intIndex].BackColor = Color.LightGreen;
                // Keeps the selected day number, so a month move can reselect the same day.
                this.m_intDay = int.Parse(this.m_btnDayArray[intIndex].Text);
                this.txtDayName.Text = this.m_strHoliday[this.m_intDay];
            }
        }

        private void mButtons_Click(object sender, EventArgs e)
        {
            // The last two characters of the button name give its cell index. For example,
            // btnDay07 gives 7, which matches its slot in m_btnDayArray.
            string name = ((Button)sender).Name;
            name = name.Substring(name.Length - 2, 2);
            this.mMasu_Click(int.Parse(name));
        }

        private void mBtnMove_Click(int intIndex)
        {
            // Codes 1 to 4 come from the <<, <, > and >> buttons: back a year, back a month,
            // forward a month, forward a year.
            switch (intIndex)
            {
                case 1:
                    this.m_intYear--;
                    // 1900 is the lowest year; stepping below it pins the state to January 1900,
                    // which is then shown.
                    if (this.m_intYear < 1900)
                    {
                        this.m_intYear = 1900;
                        this.m_intMonth = 1;
                    }
                    break;

                case 2:
                    this.m_intMonth--;
                    if (this.m_intMonth < 1)
                    {
                        this.m_intMonth = 12;
                        this.m_intYear--;
                    }
                    // This is reached only when stepping back from January 1900, which is already
                    // on screen. The state is pinned there and the method returns without
                    // redrawing.
                    if (this.m_intYear < 1900)
                    {
                        this.m_intYear = 1900;
                        this.m_intMonth = 1;
                        return;
                    }
                    break;

                case 3:
                    this.m_intMonth++;
                    if (this.m_intMonth > 12)
                    {
                        this.m_intMonth = 1;
                        this.m_intYear++;
                    }
                    break;

                case 4:
                    this.m_intYear++;
                    break;
            }
            // The grid is redrawn first so m_intMaxDate holds the new month's length before the
            // kept day is clamped. For example, day 31 becomes 30 when moving into a 30-day month.
            this.mSetDate();
            if (this.m_intMaxDate < this.m_intDay)
            {
                this.m_intDay = this.m_intMaxDate;
            }
            // Reselects the kept day number in the newly drawn grid.
            for (int i = 0; i < 42; i++)
            {
                if (this.m_btnDayArray[i].Text == this.m_intDay.ToString())
                {
                    this.mMasu_Click(i);
                    break;
                }
            }
        }

        private void mSetDateData2(int intID, int intMonth, int intDate, int intYear1, int intYear2, string strName)
        {
            // Writes one rule into row intID. intID must be below the table length of 25.
            this.f_tDateData[intID].nMonth = intMonth;
            this.f_tDateData[intID].nDate = intDate;
            this.f_tDateData[intID].nYear1 = intYear1;
            this.f_tDateData[intID].nYear2 = intYear2;
            this.f_tDateData[intID].strName = strName;
        }

        /// <summary>
        /// Rows with the same month and day but different year ranges give a holiday whose name
        /// changed over time. 9999 is the largest year DateTime allows, so it leaves a rule
        /// open-ended. The equinox rows use 90 and 91, which fall outside both ranges that mSetDate
        /// reads, so they add no day there; mGetHoliday supplies that date instead.
        /// </summary>
        private void mSetDateData()
        {
            // Row numbers follow call order from 0. mSetDate applies rules in this order, so a
            // later rule that lands on the same day overwrites an earlier name.
            int intID = 0;
            this.mSetDateData2(intID, 1, 1, 1901, 9999, "元日");
            this.mSetDateData2(++intID, 1, 15, 1901, 1999, "成人の日");
            // 51 decodes to week 5 - 3 = 2 and weekday 1, which is the second Monday.
            this.mSetDateData2(++intID, 1, 51, 2000, 9999, "成人の日");
            this.mSetDateData2(++intID, 2, 11, 1967, 9999, "建国記念の日");
            this.mSetDateData2(++intID, 2, 24, 1989, 1989, "昭和天皇大葬の礼");
            this.mSetDateData2(++intID, 3, 90, 1901, 9999, "春分の日");
            this.mSetDateData2(++intID, 4, 29, 1927, 1988, "天皇誕生日");
            this.mSetDateData2(++intID, 4, 29, 1989, 2006, "みどりの日");
            this.mSetDateData2(++intID, 4, 29, 2007, 9999, "昭和の日");
            this.mSetDateData2(++intID, 5, 3, 1901, 9999, "憲法記念日");
            this.mSetDateData2(++intID, 5, 4, 1901, 2006, "国民の休日");
            this.mSetDateData2(++intID, 5, 4, 2007, 9999, "みどりの日");
            this.mSetDateData2(++intID, 5, 5, 1948, 9999, "子供の日");
            this.mSetDateData2(++intID, 6, 9, 1993, 1993, "皇太子結婚の儀");
            this.mSetDateData2(++intID, 7, 20, 1995, 2002, "海の日");
            // 61 decodes to week 6 - 3 = 3 and weekday 1, which is the third Monday.
            this.mSetDateData2(++intID, 7, 61, 2003, 9999, "海の日");
            this.mSetDateData2(++intID, 9, 15, 1966, 2002, "敬老の日");
            this.mSetDateData2(++intID, 9, 61, 2003, 9999, "敬老の日");
            this.mSetDateData2(++intID, 9, 91, 1948, 9999, "秋分の日");
            this.mSetDateData2(++intID, 10, 10, 1966, 1999, "体育の日");
            this.mSetDateData2(++intID, 10, 51, 2000, 9999, "体育の日");
            this.mSetDateData2(++intID, 11, 3, 1868, 9999, "文化の日");
            this.mSetDateData2(++intID, 11, 12, 1990, 1990, "今上天皇即位の礼");
            this.mSetDateData2(++intID, 11, 23, 1948, 9999, "勤労感謝の日");
            this.mSetDateData2(++intID, 12, 23, 1989, 9999, "天皇誕生日");
        }

        /// <summary>
        /// Appends each rule whose year range contains nYear and whose month equals nMonth, in
        /// table order. Each ST_HolidayList is boxed into the list as a copy. Any exception is
        /// shown in a message box instead of being passed on.
        /// </summary>
        private void mGetHolidayData(int nYear, int nMonth, ref ArrayList alHolidayList)
        {
            try
            {
                ST_HolidayList stHoliday;
                for (int i = 0; i < this.f_tDateData.Length; i++)
                {
                    // The year range check is inclusive at both ends. Rows for the same day with
                    // different names have ranges that do not overlap, so at most one of them
                    // matches.
                    if (((this.f_tDateData[i].nYear1 <= nYear) && (this.f_tDateData[i].nYear2 >= nYear)) && (this.f_tDateData[i].nMonth == nMonth))
                    {
                        stHoliday.intDate = this.f_tDateData[i].nDate;
                        stHoliday.strName = this.f_tDateData[i].strName;
                        alHolidayList.Add(stHoliday);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void mGetHoliday(DateTime datDate)
        {
            // Estimates the equinox by counting years from a reference equinox instant and adding
            // 365.2422 days for each year. For other months m_dtHoliday is left unchanged.
            if ((datDate.Month == 3) || (datDate.Month == 9))
            {
                if (datDate.Month == 3)
                {
                    this.m_dtHoliday = DateTime.Parse("1996/03/20 05:14:13");
                }
                if (datDate.Month == 9)
                {
                    this.m_dtHoliday = DateTime.Parse("1996/09/23 02:58:25");
                }
                // DateDiff with Year counts changes of year number. lngYears is therefore the
                // target year minus the reference year, and it is negative for earlier years. For
                // example, four years on, 4 × 365.2422 = 1460.9688 days are added. That is about
                // 45 minutes short of the 1461 days that span one leap day, so the time of day
                // moves back while the day number stays the same.
                long lngYears = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Year, this.m_dtHoliday, datDate, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
                this.m_dtHoliday = this.m_dtHoliday.AddDays(365.2422 * lngYears);
            }
        }

        private void mSetDate()
        {
            int i;
            Color color;
            ArrayList alHolidayList;
            int intWeek;
            int intWeekDay;
            int intDay;
            DateTime dtDay;
            int intFirstWeekDay;
            // First day of the shown month. It sets the grid offset and is passed to mGetHoliday.
            DateTime dtFirst = DateTime.Parse(this.m_intYear + "/" + this.m_intMonth.ToString("00") + "/01");
            // Blanks and grays all 42 cells so that cells outside the month stay empty.
            // mMasu_Click and the day-text searches depend on this.
            for (i = 0; i < 42; i++)
            {
                this.m_btnDayArray[i].Text = "";
                this.m_btnDayArray[i].BackColor = Color.LightGray;
            }
            alHolidayList = new ArrayList();
            this.mGetHolidayData(this.m_intYear, this.m_intMonth, ref alHolidayList);
            // Clears days 1 to 31 so names from the previously shown month do not carry over.
            for (i = 1; i <= 31; i++)
            {
                this.m_strHoliday[i] = "";
            }
            for (i = 0; i < alHolidayList.Count; i++)
            {
                ST_HolidayList stHoliday = (ST_HolidayList)alHolidayList[i];
                // A fixed day: mark it, and if it falls on a Sunday, name the next day as a
                // substitute holiday, replacing any name already there.
                if ((stHoliday.intDate >= 1) && (stHoliday.intDate <= 31))
                {
                    this.m_strHoliday[stHoliday.intDate] = stHoliday.strName;
                    DateTime dtDate = DateTime.Parse(this.m_intYear + "/" + this.m_intMonth + "/" + stHoliday.intDate);
                    if (dtDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        this.m_strHoliday[stHoliday.intDate + 1] = "振り替え休日";
                    }
                }
                // An nth-weekday code: find the first day among 1 to 7 with the coded weekday,
                // then add 7 for each further week. For example, code 51 means week 2, Monday. If
                // the first Monday is the 3rd, the name goes on the 10th.
                if ((stHoliday.intDate >= 40) && (stHoliday.intDate <= 76))
                {
                    intWeek = int.Parse(stHoliday.intDate.ToString().Substring(0, 1)) - 3;
                    string strDate = stHoliday.intDate.ToString();
                    intWeekDay = int.Parse(strDate.Substring(strDate.Length - 1, 1));
                    for (intDay = 1; intDay <= 7; intDay++)
                    {
                        if (((int)DateTime.Parse(this.m_intYear + "/" + this.m_intMonth + "/" + intDay).DayOfWeek) == intWeekDay)
                        {
                            this.m_strHoliday[intDay + (7 * (intWeek - 1))] = stHoliday.strName;
                            if (intWeekDay == 0)
                            {
                                this.m_strHoliday[(intDay + (7 * (intWeek - 1))) + 1] = "振り替え休日";
                            }
                            break;
                        }
                    }
                }
            }
            // Equinox days are placed after the table rules, so they replace any name on the same
            // day. The month check keeps a date from another month out.
            this.mGetHoliday(dtFirst);
            if (this.m_dtHoliday.Month == dtFirst.Month)
            {
                if (dtFirst.Month == 3)
                {
                    this.m_strHoliday[this.m_dtHoliday.Day] = "春分の日";
                }
                if (dtFirst.Month == 9)
                {
                    this.m_strHoliday[this.m_dtHoliday.Day] = "秋分の日";
                }
                if (this.m_dtHoliday.DayOfWeek == DayOfWeek.Sunday)
                {
                    this.m_strHoliday[this.m_dtHoliday.Day + 1] = "振り替え休日";
                }
            }
            // Weekday of the 1st. Day d goes in cell d - 1 + intFirstWeekDay.
            intFirstWeekDay = (int)dtFirst.DayOfWeek;
            // Walks up to 31 days and stops at the first date in the next month, leaving i equal
            // to the month's length, such as 30 for a 30-day month. If the loop runs to the end,
            // the assignment after it stores 31.
            for (i = 0; i <= 30; i++)
            {
                dtDay = dtFirst.AddDays(i);
                if (dtFirst.Month != dtDay.Month)
                {
                    this.m_intMaxDate = i;
                    break;
                }
                switch (dtDay.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        color = Color.Red;
                        break;

                    case DayOfWeek.Saturday:
                        color = Color.Blue;
                        break;

                    default:
                        color = Color.Black;
                        break;
                }
                // Holidays and substitute days are drawn red whatever their weekday.
                if (this.m_strHoliday[dtDay.Day] != "")
                {
                    color = Color.Red;
                }
                // The highest cell reached is 30 + 6 = 36, when a 31-day month starts on a
                // Saturday, which is within the 42 cells.
                this.m_btnDayArray[i + intFirstWeekDay].ForeColor = color;
                this.m_btnDayArray[i + intFirstWeekDay].Text = (i + 1).ToString();
                this.m_btnDayArray[i + intFirstWeekDay].BackColor = Color.White;
            }
            this.m_intMaxDate = i;
        }

        private void btnMove1_Click(object sender, EventArgs e)
        {
            // Each arrow button passes its code to mBtnMove_Click, which shares the bounds, redraw
            // and reselect steps.
            this.mBtnMove_Click(1);
        }

        private void btnMove2_Click(object sender, EventArgs e)
        {
            this.mBtnMove_Click(2);
        }

        private void btnMove3_Click(object sender, EventArgs e)
        {
            this.mBtnMove_Click(3);
        }

        private void btnMove4_Click(object sender, EventArgs e)
        {
            this.mBtnMove_Click(4);
        }
    }
}
