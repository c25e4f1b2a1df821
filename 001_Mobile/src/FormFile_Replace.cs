/*                                *
 * 極窓Mobile  FormFile_Replace   *
 * Ver 2.10.00  100628 Newly Write*
 * Update 100628 < 100628         *
 *                                *
 *************** For Visual-C# ***/

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GMM_SUB;


namespace 極窓Mobile
{
	/// <summary>
	/// ファイル名置換
	/// </summary>
	public class FormFile_Replace : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBefore;
		private System.Windows.Forms.TextBox txtAfter;
        private System.Windows.Forms.ComboBox cboMode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuOK;
		private System.Windows.Forms.MenuItem mnuNG;
		/// <summary>
		/// These fields carry the result to the caller after the form closes. p_bolOK becomes true
		/// only after input passes the checks and the user confirms.
		/// </summary>
		public string p_strAfter;
		public string p_strBefore;
		public int p_intMode;
		public bool p_bolOK = false;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtBefore = new System.Windows.Forms.TextBox();
			this.txtAfter = new System.Windows.Forms.TextBox();
			this.cboMode = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuOK = new System.Windows.Forms.MenuItem();
			this.mnuNG = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point ( 5, 22 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 22);
			this.label1.Text = "検索文字：";
			
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point ( 6, 62 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.Text = "置換文字：";
			
			// 
			// txtBefore
			// 
			this.txtBefore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtBefore.Location = new System.Drawing.Point ( 72, 22 );
			this.txtBefore.Name = "txtBefore";
			this.txtBefore.Size = new System.Drawing.Size(149, 21);
			this.txtBefore.TabIndex = 2;	/* :R02:100617 */
			
			// 
			// txtAfter
			// 
			this.txtAfter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtAfter.Location = new System.Drawing.Point ( 72, 61 );
			this.txtAfter.Name = "txtAfter";
			this.txtAfter.Size = new System.Drawing.Size(149, 21);
			this.txtAfter.TabIndex = 3;	/* :R02:100617 */
			
			// 
			// cboMode
			// 
			this.cboMode.Location = new System.Drawing.Point ( 72, 98 );
			this.cboMode.Name = "cboMode";
			this.cboMode.Size = new System.Drawing.Size(149, 22);
            this.cboMode.TabIndex = 8;	/* :R02:100617 */
			
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point ( 32, 101 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 20);
			this.label3.Text = "対象：";
			
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add( this.mnuOK );
			this.mainMenu1.MenuItems.Add( this.mnuNG );
			
			// 
			// mnuOK
			// 
			this.mnuOK.Text = "変換";
			this.mnuOK.Click += new System.EventHandler(this.mnuOK_Click);
			
			// 
			// mnuNG
			// 
			this.mnuNG.Text = "キャンセル";
			this.mnuNG.Click += new System.EventHandler( this.mnuNG_Click );
			
			// 
			// FormFile_Replace
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;	/* :R02:100617 */
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.cboMode );
			this.Controls.Add( this.txtAfter );
			this.Controls.Add( this.txtBefore );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Menu = this.mainMenu1;
			this.Name = "FormFile_Replace";
			this.Text = "ファイル名置換";
			this.Load += new System.EventHandler(this.FormFile_Replace_Load);
			this.ResumeLayout( false );
		}
		#endregion

		public FormFile_Replace()
		{
			InitializeComponent();
		}

		#region フォームロード
		private void FormFile_Replace_Load ( object sender, System.EventArgs e )
		{
            // The order of these items fixes the mode numbers 1 to 3 that are handed back in
            // p_intMode.
            cboMode.Items.Add( "ファイル名のみ" );
            cboMode.Items.Add( "拡張子のみ" );
            cboMode.Items.Add( "ファイル名と拡張子" );
            cboMode.SelectedIndex = 0;
        }

		#endregion

		#region OKボタン処理
		private void mnuOK_Click ( object sender, System.EventArgs e )
		{
			/* 入力チェック */
			if ( mInputCheck() == false ) {
				return;
			}
			// Input is checked first, then the user confirms, and only then are the results
			// copied.
			DialogResult dlgR = MessageBox.Show( "変換しますか？",
				ClassConst.p_cAPP_NAME,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1
			);
			// Cancel leaves the form open with nothing stored.
			if ( dlgR == DialogResult.Cancel ) {
				return;
			}
			
			p_strBefore = txtBefore.Text;	
			p_strAfter = txtAfter.Text;
			// Example: picking the second item (index 1) gives mode 2.
			p_intMode = cboMode.SelectedIndex + 1;		/* 0は無効、1～3が有効 */
			p_bolOK = true;
			Close();
		}
		#endregion

		#region 入力チェック
		/// <summary>
		/// Three checks run in order. The first one that fails shows its warning and returns false,
		/// so later checks are skipped.
		/// </summary>
		private bool mInputCheck()
		{
			if ( ClassFile.pFileNameCheck( txtBefore.Text ) == false ) {
				MessageBox.Show( "検索文字に" + ClassConst.p_cMSG_NO_FILENAME,
					ClassConst.p_cAPP_NAME,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1
				);
				return false;
			}

			if ( ClassFile.pFileNameCheck( txtAfter.Text ) == false ) {
				MessageBox.Show( "置換文字に" + ClassConst.p_cMSG_NO_FILENAME,
					ClassConst.p_cAPP_NAME,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1
				);
				return false;
			}

			// An ordinary case-sensitive comparison, so "a" and "A" count as different.
			if ( txtBefore.Text == txtAfter.Text ) {
				MessageBox.Show( "検索文字と置換文字が同じです。",
					ClassConst.p_cAPP_NAME,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1
				);
				return false;
			}
			return true;
		}
		#endregion
		
		#region キャンセル
		/// <summary>
		/// Closes without setting the fields, so p_bolOK stays false.
		/// </summary>
		private void mnuNG_Click ( object sender, System.EventArgs e )
		{
			Close();
		}
		#endregion
	}
}
