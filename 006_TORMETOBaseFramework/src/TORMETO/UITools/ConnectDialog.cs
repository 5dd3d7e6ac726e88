/*
 * Shows a modal dialog for SQL Server connection settings that reads and writes the shared
 * SqlConnectionTool.Instance. The constructor loads the saved profile into the controls. When the
 * dialog closes with any result other than Cancel, the Closing handler copies the fields back,
 * runs a connection test, and saves the profile only if the test passes; otherwise it keeps the
 * dialog open. The login and password boxes are enabled only while SQL Server authentication is
 * selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework.DB;

namespace TORMETO.UITools
{
	/// <summary>
	/// SQL Server の接続ダイアログクラス
	/// </summary>
	public class ConnectDialog : Form
	{
		private System.Windows.Forms.Label m_lblDatabase;
		private System.Windows.Forms.TextBox m_txtDatabase;
		private System.Windows.Forms.Label m_line;
		private System.Windows.Forms.Label m_lblCertification;
		private System.Windows.Forms.RadioButton m_rdoWindows;
		private System.Windows.Forms.Label m_lblLoginName;
		private System.Windows.Forms.TextBox m_txtLoginName;
		private System.Windows.Forms.TextBox m_txtPassword;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Label m_line2;
		private System.Windows.Forms.Label m_lblSqlServer;
		private System.Windows.Forms.ComboBox m_cmbSqlServer;
		private System.Windows.Forms.RadioButton m_rdoSqlServer;
		private System.Windows.Forms.Label m_lblPassword;
		private System.ComponentModel.Container components = null;

		#region コンストラクタ・デストラクタ

		public ConnectDialog()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// The designer gives these Fixed3D labels a height of 8; shrinking them to 2 leaves a
			// thin sunken line as a separator.
			m_line.Height		= 2;
			m_line2.Height		= 2;

			// プロファイルを取り込む
			SqlConnectionTool.Instance.LoadProfile();

			// 取り込んだプロファイルを設定にセットする
			m_cmbSqlServer.Text		= SqlConnectionTool.Instance.SqlServer;
			m_txtDatabase.Text		= SqlConnectionTool.Instance.Database;
			// Certification true means Windows authentication, so the two radio buttons are always
			// set to opposite values.
			m_rdoWindows.Checked	= SqlConnectionTool.Instance.Certification;
			m_rdoSqlServer.Checked	= !SqlConnectionTool.Instance.Certification;
			m_txtLoginName.Text		= SqlConnectionTool.Instance.LoginName;
			m_txtPassword.Text		= SqlConnectionTool.Instance.Password;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblSqlServer = new System.Windows.Forms.Label();
			this.m_cmbSqlServer = new System.Windows.Forms.ComboBox();
			this.m_lblDatabase = new System.Windows.Forms.Label();
			this.m_txtDatabase = new System.Windows.Forms.TextBox();
			this.m_line = new System.Windows.Forms.Label();
			this.m_lblCertification = new System.Windows.Forms.Label();
			this.m_rdoWindows = new System.Windows.Forms.RadioButton();
			this.m_rdoSqlServer = new System.Windows.Forms.RadioButton();
			this.m_lblLoginName = new System.Windows.Forms.Label();
			this.m_lblPassword = new System.Windows.Forms.Label();
			this.m_txtLoginName = new System.Windows.Forms.TextBox();
			this.m_txtPassword = new System.Windows.Forms.TextBox();
			this.m_line2 = new System.Windows.Forms.Label();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblSqlServer
			// 
			this.m_lblSqlServer.Location = new System.Drawing.Point(16, 16);
			this.m_lblSqlServer.Name = "m_lblSqlServer";
			this.m_lblSqlServer.Size = new System.Drawing.Size(104, 24);
			this.m_lblSqlServer.TabIndex = 0;
			this.m_lblSqlServer.Text = "SQL Server(&S):";
			this.m_lblSqlServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_cmbSqlServer
			// 
			this.m_cmbSqlServer.Location = new System.Drawing.Point(120, 16);
			this.m_cmbSqlServer.Name = "m_cmbSqlServer";
			this.m_cmbSqlServer.Size = new System.Drawing.Size(160, 20);
			this.m_cmbSqlServer.TabIndex = 1;
			// 
			// m_lblDatabase
			// 
			this.m_lblDatabase.Location = new System.Drawing.Point(16, 40);
			this.m_lblDatabase.Name = "m_lblDatabase";
			this.m_lblDatabase.Size = new System.Drawing.Size(104, 24);
			this.m_lblDatabase.TabIndex = 2;
			this.m_lblDatabase.Text = "データベース(&D):";
			this.m_lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_txtDatabase
			// 
			this.m_txtDatabase.Location = new System.Drawing.Point(120, 40);
			this.m_txtDatabase.Name = "m_txtDatabase";
			this.m_txtDatabase.Size = new System.Drawing.Size(160, 19);
			this.m_txtDatabase.TabIndex = 3;
			this.m_txtDatabase.Text = "";
			// 
			// m_line
			// 
			this.m_line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_line.Location = new System.Drawing.Point(8, 72);
			this.m_line.Name = "m_line";
			this.m_line.Size = new System.Drawing.Size(336, 8);
			this.m_line.TabIndex = 4;
			// 
			// m_lblCertification
			// 
			this.m_lblCertification.Location = new System.Drawing.Point(16, 88);
			this.m_lblCertification.Name = "m_lblCertification";
			this.m_lblCertification.Size = new System.Drawing.Size(136, 24);
			this.m_lblCertification.TabIndex = 5;
			this.m_lblCertification.Text = "接続に使用する認証:";
			this.m_lblCertification.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_rdoWindows
			// 
			this.m_rdoWindows.Checked = true;
			this.m_rdoWindows.Location = new System.Drawing.Point(32, 112);
			this.m_rdoWindows.Name = "m_rdoWindows";
			this.m_rdoWindows.Size = new System.Drawing.Size(144, 24);
			this.m_rdoWindows.TabIndex = 6;
			this.m_rdoWindows.TabStop = true;
			this.m_rdoWindows.Text = "Windows 認証(&W)";
			this.m_rdoWindows.CheckedChanged += new System.EventHandler(this.m_rdoWindows_CheckedChanged);
			// 
			// m_rdoSqlServer
			// 
			this.m_rdoSqlServer.Location = new System.Drawing.Point(32, 136);
			this.m_rdoSqlServer.Name = "m_rdoSqlServer";
			this.m_rdoSqlServer.Size = new System.Drawing.Size(144, 24);
			this.m_rdoSqlServer.TabIndex = 7;
			this.m_rdoSqlServer.Text = "SQL Server 認証(&Q)";
			this.m_rdoSqlServer.CheckedChanged += new System.EventHandler(this.m_rdoSqlServer_CheckedChanged);
			// 
			// m_lblLoginName
			// 
			this.m_lblLoginName.Location = new System.Drawing.Point(56, 168);
			this.m_lblLoginName.Name = "m_lblLoginName";
			this.m_lblLoginName.Size = new System.Drawing.Size(88, 24);
			this.m_lblLoginName.TabIndex = 8;
			this.m_lblLoginName.Text = "ログイン名(&L):";
			this.m_lblLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblPassword
			// 
			this.m_lblPassword.Location = new System.Drawing.Point(56, 192);
			this.m_lblPassword.Name = "m_lblPassword";
			this.m_lblPassword.Size = new System.Drawing.Size(88, 24);
			this.m_lblPassword.TabIndex = 9;
			this.m_lblPassword.Text = "パスワード(&P):";
			this.m_lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_txtLoginName
			// 
			this.m_txtLoginName.Location = new System.Drawing.Point(152, 168);
			this.m_txtLoginName.Name = "m_txtLoginName";
			this.m_txtLoginName.Size = new System.Drawing.Size(192, 19);
			this.m_txtLoginName.TabIndex = 10;
			this.m_txtLoginName.Text = "";
			// 
			// m_txtPassword
			// 
			this.m_txtPassword.Location = new System.Drawing.Point(152, 192);
			this.m_txtPassword.Name = "m_txtPassword";
			this.m_txtPassword.PasswordChar = '*';
			this.m_txtPassword.Size = new System.Drawing.Size(192, 19);
			this.m_txtPassword.TabIndex = 11;
			this.m_txtPassword.Text = "";
			// 
			// m_line2
			// 
			this.m_line2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_line2.Location = new System.Drawing.Point(8, 224);
			this.m_line2.Name = "m_line2";
			this.m_line2.Size = new System.Drawing.Size(336, 8);
			this.m_line2.TabIndex = 12;
			// 
			// m_btnOK
			// 
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(160, 232);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(88, 24);
			this.m_btnOK.TabIndex = 13;
			this.m_btnOK.Text = "OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(256, 232);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(88, 24);
			this.m_btnCancel.TabIndex = 14;
			this.m_btnCancel.Text = "キャンセル";
			// 
			// ConnectDialog
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(354, 264);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_line2);
			this.Controls.Add(this.m_txtPassword);
			this.Controls.Add(this.m_txtLoginName);
			this.Controls.Add(this.m_lblPassword);
			this.Controls.Add(this.m_lblLoginName);
			this.Controls.Add(this.m_rdoSqlServer);
			this.Controls.Add(this.m_rdoWindows);
			this.Controls.Add(this.m_lblCertification);
			this.Controls.Add(this.m_line);
			this.Controls.Add(this.m_txtDatabase);
			this.Controls.Add(this.m_lblDatabase);
			this.Controls.Add(this.m_cmbSqlServer);
			this.Controls.Add(this.m_lblSqlServer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SQL Server の接続";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConnectDialog_Closing);
			this.Load += new System.EventHandler(this.ConnectDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// 終了イベント
		/// </summary>
		private void ConnectDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel ボタンが押されたら終了
			if (this.DialogResult == DialogResult.Cancel)
			{
				// 設定は変更しない
				return;
			}

			// 待機カーソルに
			Cursor = Cursors.WaitCursor;

			// ダイアログの情報を取得
			SqlConnectionTool.Instance.SqlServer		= m_cmbSqlServer.Text;
			// These values are written into the shared instance before the test, so they stay
			// there even when the test fails and the close is cancelled.
			SqlConnectionTool.Instance.Database			= m_txtDatabase.Text;
			SqlConnectionTool.Instance.Certification	= m_rdoWindows.Checked;
			SqlConnectionTool.Instance.LoginName		= m_txtLoginName.Text;
			SqlConnectionTool.Instance.Password			= m_txtPassword.Text;

			// 接続テストをする
			string retMessage = SqlConnectionTool.Instance.OpenTest();
			// OpenTest returns an empty string on success; any other string is the error text
			// shown to the user.
			if (retMessage == string.Empty)
			{
				// プロファイルを保存
				SqlConnectionTool.Instance.SaveProfile();
			}
			else
			{
				// エラーメッセージをだして、キャンセル
				MessageBox.Show(this, retMessage, "SQL Server へ接続",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Cancelling the close keeps the dialog open so the user can correct the settings
				// and press OK again.
				e.Cancel = true;
			}
			
			// カーソルを戻す
			Cursor = Cursors.Default;
		}


		/// <summary>
		/// ロードイベント
		/// </summary>
		private void ConnectDialog_Load(object sender, EventArgs e)
		{
			// Needed because setting Checked to the value it already has raises no CheckedChanged.
			// If the profile selects Windows authentication, which the designer already checked,
			// no event fires and the boxes would stay enabled.
			ChangeCertificationState();
		}

		/// <summary>
		/// 認証形式が変わった
		/// </summary>
		private void m_rdoWindows_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching the selection raises CheckedChanged on both radio buttons, and both
			// recompute the same state.
			ChangeCertificationState();
		}

		/// <summary>
		/// 認証形式が変わった
		/// </summary>
		private void m_rdoSqlServer_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangeCertificationState();
		}

		/// <summary>
		/// 認証形式ごとの状態変更
		/// </summary>
		private void ChangeCertificationState()
		{
			m_txtLoginName.Enabled	= m_rdoSqlServer.Checked;
			m_txtPassword.Enabled	= m_rdoSqlServer.Checked;
		}

	}
}
