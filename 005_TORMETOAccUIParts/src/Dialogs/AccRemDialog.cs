/*
 * Shows a read-only dialog with the details behind a journal line's description: entry and
 * deletion dates, partner and own department and sub-account, two numbers, the sticky-note fields,
 * and the journal classes. Callers set the string properties, which write straight into the
 * designer-built text boxes, then show the dialog. On load, InitializeLayout uses the company
 * settings and program ID passed to the constructor to size the code boxes and hide rows. When
 * rows are hidden it shrinks the dialog height by the space they used. DelDateEnabled must be set
 * before the dialog loads to take effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 摘要ダイアログ
    /// </summary>
    public class AccRemDialog : UITools.TormetoDialog
    {
        #region メンバ変数

        /// <summary>
        /// Company settings that give the code lengths and the department management mode;
        /// InitializeLayout dereferences it without a null check.
        /// </summary>
        private BEComp m_Comp;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Chooses which rows InitializeLayout hides; when empty, only the code-box widths are
        /// adjusted.
        /// </summary>
        private string m_ProgramID = string.Empty;
        private TormetoFlowLayoutPanel FlowLayoutPanelWhole;
        private TormetoLabeledTextBox LabeledTextBoxDate;     //入力日時
        private TormetoLabeledTextBox LabeledTextBoxRem;      //摘要
        private TormetoLabeledTextBox LabeledTextBoxNum1;     //数字1
        private TormetoLabeledTextBox LabeledTextBoxNum2;     //数字2
        private TormetoLabeledTextBox LabeledTextBoxLabel;    //注意書き
        private TormetoLabeledTextBox LabeledTextBoxPBuCode;         //相手部門コード
        private TormetoLabeledTextBox LabeledTextBoxPHojoSName;      //相手補助科目名
        private TormetoLabeledTextBox LabeledTextBoxPHojoCode;       //相手補助科目コード
        private TormetoLabeledTextBox LabeledTextBoxPBuName;         //相手部門名
        private TormetoLabeledTextBox LabeledTextBoxSHojoSName;      //自分補助科目名
        private TormetoLabeledTextBox LabeledTextBoxSBuCode;         //自分部門コード
        private TormetoLabeledTextBox LabeledTextBoxSHojoCode;       //自分補助科目コード
        private TormetoLabeledTextBox LabeledTextBoxSBuName;         //自分部門名
        private TormetoFlowLayoutPanel FlowLayoutPanelPartner;
        private TormetoLabel LabelPartner;
        private TormetoFlowLayoutPanel FlowLayoutPanelSelf;
        private TormetoLabel LabelSelf;
        private TormetoLabeledTextBox LabeledTextBoxLabelClass;   //フセン区分名称
        private TormetoFlowLayoutPanel FlowLayoutPanelNumber;
        private TormetoLabel LabelNumber;
        private TormetoFlowLayoutPanel FlowLayoutPanelLabel;
        private TormetoLabel LabelLabel;            //フセン
        private TormetoLabeledTextBox LabeledTextBoxDelDate;  //削除日時
        private TormetoLabeledTextBox LabeledTextBoxJournalClass; // 仕訳区分
        private TormetoLabeledTextBox LabeledTextBoxManageClass; // 管理仕訳区分
        /// <summary>
        /// This blank label and LabelBleak2 sit after the sub-account name box in their panels and
        /// carry no text.
        /// </summary>
        private TormetoLabel LabelBlank1;
        private TormetoLabel LabelBleak2;

        /// <summary>
        /// Tracks whether the department rows are currently shown, so the height is only shrunk or
        /// restored when that state actually changes.
        /// </summary>
        private Boolean m_BuEnabled = true;

        #endregion

        #region プロパティ

        /// <summary>
        /// 更新日時をセットします。
        /// </summary>
        public string InputDate
        {
            // Each property reads and writes the text box directly and stores nothing itself; the
            // boxes exist once the constructor has run, so values can be set before the dialog is
            // shown.
            get { return LabeledTextBoxDate.Text; }
            set { LabeledTextBoxDate.Text = value; }
        }

        /// <summary>
        /// 削除日時の表示有無をセットします。
        /// </summary>
        public bool DelDateEnabled { get; set; }

        /// <summary>
        /// 削除日時をセットします。
        /// </summary>
        public string DelDate
        {
            get { return LabeledTextBoxDelDate.Text; }
            set { LabeledTextBoxDelDate.Text = value; }
        }

        /// <summary>
        /// 摘要をセットします。
        /// </summary>
        public string RemText
        {
            get { return LabeledTextBoxRem.Text; }
            set { LabeledTextBoxRem.Text = value; }
        }
        /// <summary>
        /// 相手部門コードをセットします。
        /// </summary>
        public string PartnerBuCode
        {
            get { return LabeledTextBoxPBuCode.Text; }
            set { LabeledTextBoxPBuCode.Text = value; }
        }
        /// <summary>
        /// 相手部門名をセットします。
        /// </summary>
        public string PartnerBuSName
        {
            get { return LabeledTextBoxPBuName.Text; }
            set { LabeledTextBoxPBuName.Text = value; }
        }
        /// <summary>
        /// 相手補助科目コードをセットします。
        /// </summary>
        public string PartnerHojoCode
        {
            get { return LabeledTextBoxPHojoCode.Text; }
            set { LabeledTextBoxPHojoCode.Text = value; }
        }
        /// <summary>
        /// 相手補助科目名をセットします。
        /// </summary>
        public string PartnerHojoSName
        {
            get { return LabeledTextBoxPHojoSName.Text; }
            set { LabeledTextBoxPHojoSName.Text = value; }
        }

        /// <summary>
        /// 自分部門コードをセットします。
        /// </summary>
        public string SelfBuCode
        {
            get { return LabeledTextBoxSBuCode.Text; }
            set { LabeledTextBoxSBuCode.Text = value; }
        }
        /// <summary>
        /// 自分部門名をセットします。
        /// </summary>
        public string SelfBuSName
        {
            get { return LabeledTextBoxSBuName.Text; }
            set { LabeledTextBoxSBuName.Text = value; }
        }
        /// <summary>
        /// 自分補助科目コードをセットします。
        /// </summary>
        public string SelfHojoCode
        {
            get { return LabeledTextBoxSHojoCode.Text; }
            set { LabeledTextBoxSHojoCode.Text = value; }
        }
        /// <summary>
        /// 自分補助科目名をセットします。
        /// </summary>
        public string SelfHojoSName
        {
            get { return LabeledTextBoxSHojoSName.Text; }
            set { LabeledTextBoxSHojoSName.Text = value; }
        }

        /// <summary>
        /// 数字1をセットします。
        /// </summary>
        public string Number1
        {
            get { return LabeledTextBoxNum1.Text; }
            set { LabeledTextBoxNum1.Text = value; }
        }
        /// <summary>
        /// 数字2をセットします。
        /// </summary>
        public string Number2
        {
            get { return LabeledTextBoxNum2.Text; }
            set { LabeledTextBoxNum2.Text = value; }
        }

        /// <summary>
        /// フセン区分名称をセットします。
        /// </summary>
        public string LabelClass
        {
            get { return LabeledTextBoxLabelClass.Text; }
            set { LabeledTextBoxLabelClass.Text = value; }
        }
        /// <summary>
        /// 注意書きをセットします。
        /// </summary>
        public string LabelText
        {
            get { return LabeledTextBoxLabel.Text; }
            set { LabeledTextBoxLabel.Text = value; }
        }

        /// <summary>
        /// 仕訳区分をセットします。
        /// </summary>
        public string JournalClass
        {
            get { return LabeledTextBoxJournalClass.Text; }
            set { LabeledTextBoxJournalClass.Text = value; }
        }

        /// <summary>
        /// 管理仕訳区分をセットします。
        /// </summary>
        public string ManageClass
        {
            get { return LabeledTextBoxManageClass.Text; }
            set { LabeledTextBoxManageClass.Text = value; }
        }

        #endregion

        #region 初期化
        /// <summary>
        /// 摘要ダイアログを表示します。
        /// </summary>
        /// <param name="programID">プログラムID</param>
        /// <param name="comp">会社情報</param>
        public AccRemDialog(string programID, BEComp comp)
        {

            // Controls must exist before the fields below are used and before any property setter
            // is called.
            InitializeComponent();

            m_ProgramID = programID;
            m_Comp = comp;
            // Hidden by default; a caller that wants the deletion date shown must set this to true
            // between construction and load.
            this.DelDateEnabled = false;//初期表示時は削除日時非表示
        }


        /// <summary>
        /// ダイアログがロードされた時に発生します。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnLoad(EventArgs e)
        {
            // The layout is adjusted before base.OnLoad, so the size change is made before the
            // base dialog does its own load processing.
            this.InitializeLayout();
            base.OnLoad(e);
        }

        /// <summary>
        /// レイアウトを初期化します。
        /// </summary>
        private void InitializeLayout()
        {
            // Code boxes are widened to the company's code length plus 2; for example, a
            // department code length of 4 gives a width of 6, replacing the designer's 8.
            this.LabeledTextBoxPBuCode.MaxTextLength = m_Comp.BuCodeLength + 2;
            this.LabeledTextBoxPHojoCode.MaxTextLength = m_Comp.HojoCodeLength + 2;
            this.LabeledTextBoxSBuCode.MaxTextLength = m_Comp.BuCodeLength + 2;
            this.LabeledTextBoxSHojoCode.MaxTextLength = m_Comp.HojoCodeLength + 2;


            // With no program ID, the method stops here, so the deletion-date box stays visible
            // whatever DelDateEnabled says and all panels keep the designer layout.
            if (string.IsNullOrEmpty(m_ProgramID))
            {
                return;
            }

            // Supplies the height of one control row, used below to shrink or restore the dialog
            // by whole rows.
            ControlSizeUnit sizeUnit = new ControlSizeUnit(this);

            // A hidden control takes no space in the flow panel, so the line break set on the
            // deletion-date box would be lost. Moving the break to the date box keeps the
            // description box on a new row.
            if (this.DelDateEnabled == false)
            {
                LabeledTextBoxDelDate.Enabled = false;
                LabeledTextBoxDelDate.Visible = false;
                FlowLayoutPanelWhole.SetFlowBreak(LabeledTextBoxDelDate, false);
                FlowLayoutPanelWhole.SetFlowBreak(LabeledTextBoxDate, true);
            }

            // For these program IDs, both the partner and own panels are hidden.
            if ((m_ProgramID == "A2A0")
                || (m_ProgramID == "A310")
                || (m_ProgramID == "A320")
                || (m_ProgramID == "A430")
                || (m_ProgramID == "A4A0")
                || (m_ProgramID == "A780")
                || (m_ProgramID == "AG10")
                || (m_ProgramID == "A820")
                || (m_ProgramID == "A870")
                || (m_ProgramID == "A880")
                || (m_ProgramID == "AB40"))
            {
                // The partner and own panels sit side by side on one row (both at y 82 in the
                // designer), so hiding both frees only one panel's height.
                FlowLayoutPanelPartner.Enabled = false;
                FlowLayoutPanelPartner.Visible = false;

                FlowLayoutPanelSelf.Enabled = false;
                FlowLayoutPanelSelf.Visible = false;

                //コントロールの表示数に合わせてサイズを調整
                int opMax = Height - FlowLayoutPanelPartner.Height;
                // The height drops by the partner panel's height alone, 97 pixels in the designer
                // layout, because the own panel shared that row.
                this.Size = new Size(Width, opMax);
            }
            else
            {
                // The first load starts with m_BuEnabled true, so a company whose department mode
                // is NotManage always takes this branch and loses the department code and name
                // rows in both panels.
                if (m_BuEnabled == true && m_Comp.BuManageMode == BuManageMode.NotManage)
                {
                    //部門管理モードが「共通」だった場合にのみ、サイズ（高さ）を調整する
                    LabeledTextBoxSBuCode.Enabled = false;
                    LabeledTextBoxSBuCode.Visible = false;
                    LabeledTextBoxSBuName.Enabled = false;
                    LabeledTextBoxSBuName.Visible = false;
                    LabeledTextBoxPBuCode.Enabled = false;
                    LabeledTextBoxPBuCode.Visible = false;
                    LabeledTextBoxPBuName.Enabled = false;
                    LabeledTextBoxPBuName.Visible = false;
                    // The sub-account code box becomes the first row under each heading, so it
                    // takes over the 1-pixel top margin the department code box had.
                    LabeledTextBoxPHojoCode.Margin = new Padding(0, 1, 0, 0);
                    LabeledTextBoxSHojoCode.Margin = new Padding(0, 1, 0, 0);

                    //コントロールの表示数に合わせてサイズを調整
                    int opMax = Height - (sizeUnit.ControlHeight * 2);
                    // Two rows (code and name) vanish from each column; because the columns are
                    // side by side, the dialog shrinks by two control heights, not four.
                    this.Size = new Size(Width, opMax);

                    // Records the hidden state so the restore branch below can undo exactly this
                    // change.
                    m_BuEnabled = false;
                }
                else if (m_BuEnabled == false && m_Comp.BuManageMode != BuManageMode.NotManage)
                {
                    //部門管理モードが「共通」以外に変更されたら、サイズ（高さ）を戻す
                    LabeledTextBoxSBuCode.Enabled = true;
                    LabeledTextBoxSBuCode.Visible = true;
                    LabeledTextBoxSBuName.Enabled = true;
                    LabeledTextBoxSBuName.Visible = true;
                    LabeledTextBoxPBuCode.Enabled = true;
                    LabeledTextBoxPBuCode.Visible = true;
                    LabeledTextBoxPBuName.Enabled = true;
                    LabeledTextBoxPBuName.Visible = true;
                    // With the department code box visible again, it gets the top spacing back and
                    // the sub-account code boxes return to zero margin.
                    LabeledTextBoxPHojoCode.Margin = new Padding(0, 0, 0, 0);
                    LabeledTextBoxSHojoCode.Margin = new Padding(0, 0, 0, 0);

                    //コントロールの表示数に合わせてサイズを調整
                    int opMax = Height + (sizeUnit.ControlHeight * 2);
                    // Adds back the same two control heights removed above, so the size returns to
                    // what it was before the rows were hidden.
                    this.Size = new Size(Width, opMax);

                    m_BuEnabled = true;
                }
            }
        }

        #endregion

        #region コントロールの初期化

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose; finalizer calls with
            // disposing false skip them and just reach the base.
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
            this.FlowLayoutPanelWhole = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxDate = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxDelDate = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxRem = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelPartner = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelPartner = new TORMETO.Controls.TormetoLabel();
            this.LabeledTextBoxPBuCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxPBuName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxPHojoCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxPHojoSName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabelBlank1 = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanelSelf = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelSelf = new TORMETO.Controls.TormetoLabel();
            this.LabeledTextBoxSBuCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxSBuName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxSHojoCode = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxSHojoSName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabelBleak2 = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanelNumber = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelNumber = new TORMETO.Controls.TormetoLabel();
            this.LabeledTextBoxNum1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxNum2 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelLabel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelLabel = new TORMETO.Controls.TormetoLabel();
            this.LabeledTextBoxLabelClass = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxLabel = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxJournalClass = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxManageClass = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelWhole.SuspendLayout();
            this.FlowLayoutPanelPartner.SuspendLayout();
            this.FlowLayoutPanelSelf.SuspendLayout();
            this.FlowLayoutPanelNumber.SuspendLayout();
            this.FlowLayoutPanelLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Enabled = false;
            this.ButtonOK.Location = new System.Drawing.Point(507, 333);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Visible = false;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(585, 333);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "閉じる";
            //
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(585, 342);
            // 
            // FlowLayoutPanelWhole
            // 
            this.FlowLayoutPanelWhole.AutoSize = true;
            this.FlowLayoutPanelWhole.Controls.Add(this.LabeledTextBoxDate);
            this.FlowLayoutPanelWhole.Controls.Add(this.LabeledTextBoxDelDate);
            this.FlowLayoutPanelWhole.Controls.Add(this.LabeledTextBoxRem);
            this.FlowLayoutPanelWhole.Controls.Add(this.FlowLayoutPanelPartner);
            this.FlowLayoutPanelWhole.Controls.Add(this.FlowLayoutPanelSelf);
            this.FlowLayoutPanelWhole.Controls.Add(this.FlowLayoutPanelNumber);
            this.FlowLayoutPanelWhole.Controls.Add(this.FlowLayoutPanelLabel);
            this.FlowLayoutPanelWhole.Controls.Add(this.LabeledTextBoxJournalClass);
            this.FlowLayoutPanelWhole.Controls.Add(this.LabeledTextBoxManageClass);
            this.FlowLayoutPanelWhole.Location = new System.Drawing.Point(9, 9);
            this.FlowLayoutPanelWhole.Name = "FlowLayoutPanelWhole";
            this.FlowLayoutPanelWhole.Size = new System.Drawing.Size(648, 303);
            this.FlowLayoutPanelWhole.TabIndex = 0;
            // 
            // LabeledTextBoxDate
            // 
            this.LabeledTextBoxDate.ClientProcess = null;
            this.LabeledTextBoxDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxDate.LabelText = "登録・修正日時(&D)";
            this.LabeledTextBoxDate.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxDate.MaxTextLength = 30;
            this.LabeledTextBoxDate.Name = "LabeledTextBoxDate";
            this.LabeledTextBoxDate.ReadOnly = true;
            this.LabeledTextBoxDate.Size = new System.Drawing.Size(300, 20);
            this.LabeledTextBoxDate.TabIndex = 0;
            this.LabeledTextBoxDate.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxDelDate
            // 
            this.LabeledTextBoxDelDate.ClientProcess = null;
            this.FlowLayoutPanelWhole.SetFlowBreak(this.LabeledTextBoxDelDate, true);
            this.LabeledTextBoxDelDate.LabelText = "削除日時(&E)";
            this.LabeledTextBoxDelDate.Location = new System.Drawing.Point(299, 0);
            this.LabeledTextBoxDelDate.MaxTextLength = 30;
            this.LabeledTextBoxDelDate.Name = "LabeledTextBoxDelDate";
            this.LabeledTextBoxDelDate.ReadOnly = true;
            this.LabeledTextBoxDelDate.Size = new System.Drawing.Size(300, 20);
            this.LabeledTextBoxDelDate.TabIndex = 1;
            this.LabeledTextBoxDelDate.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxRem
            // 
            this.LabeledTextBoxRem.ClientProcess = null;
            this.FlowLayoutPanelWhole.SetFlowBreak(this.LabeledTextBoxRem, true);
            this.LabeledTextBoxRem.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxRem.LabelText = "摘要(&R)";
            this.LabeledTextBoxRem.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxRem.MaxLength = 254;
            this.LabeledTextBoxRem.MaxLine = 4;
            this.LabeledTextBoxRem.MaxTextLength = 88;
            this.LabeledTextBoxRem.Multiline = true;
            this.LabeledTextBoxRem.Name = "LabeledTextBoxRem";
            this.LabeledTextBoxRem.ReadOnly = true;
            this.LabeledTextBoxRem.Size = new System.Drawing.Size(648, 56);
            this.LabeledTextBoxRem.TabIndex = 2;
            this.LabeledTextBoxRem.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // FlowLayoutPanelPartner
            // 
            this.FlowLayoutPanelPartner.AutoSize = true;
            this.FlowLayoutPanelPartner.Controls.Add(this.LabelPartner);
            this.FlowLayoutPanelPartner.Controls.Add(this.LabeledTextBoxPBuCode);
            this.FlowLayoutPanelPartner.Controls.Add(this.LabeledTextBoxPBuName);
            this.FlowLayoutPanelPartner.Controls.Add(this.LabeledTextBoxPHojoCode);
            this.FlowLayoutPanelPartner.Controls.Add(this.LabeledTextBoxPHojoSName);
            this.FlowLayoutPanelPartner.Controls.Add(this.LabelBlank1);
            this.FlowLayoutPanelPartner.Location = new System.Drawing.Point(0, 82);
            this.FlowLayoutPanelPartner.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.FlowLayoutPanelPartner.Name = "FlowLayoutPanelPartner";
            this.FlowLayoutPanelPartner.Size = new System.Drawing.Size(318, 97);
            this.FlowLayoutPanelPartner.TabIndex = 3;
            // 
            // LabelPartner
            // 
            this.FlowLayoutPanelPartner.SetFlowBreak(this.LabelPartner, true);
            this.LabelPartner.Location = new System.Drawing.Point(0, 0);
            this.LabelPartner.Name = "LabelPartner";
            this.LabelPartner.Size = new System.Drawing.Size(120, 20);
            this.LabelPartner.TabIndex = 0;
            this.LabelPartner.Text = "相手(&P):";
            // 
            // LabeledTextBoxPBuCode
            // 
            this.LabeledTextBoxPBuCode.ClientProcess = null;
            this.FlowLayoutPanelPartner.SetFlowBreak(this.LabeledTextBoxPBuCode, true);
            this.LabeledTextBoxPBuCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxPBuCode.LabelText = "部門コード";
            this.LabeledTextBoxPBuCode.Location = new System.Drawing.Point(0, 20);
            this.LabeledTextBoxPBuCode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledTextBoxPBuCode.MaxLength = 6;
            this.LabeledTextBoxPBuCode.MaxTextLength = 8;
            this.LabeledTextBoxPBuCode.Name = "LabeledTextBoxPBuCode";
            this.LabeledTextBoxPBuCode.ReadOnly = true;
            this.LabeledTextBoxPBuCode.Size = new System.Drawing.Size(168, 20);
            this.LabeledTextBoxPBuCode.TabIndex = 1;
            this.LabeledTextBoxPBuCode.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxPBuName
            // 
            this.LabeledTextBoxPBuName.ClientProcess = null;
            this.FlowLayoutPanelPartner.SetFlowBreak(this.LabeledTextBoxPBuName, true);
            this.LabeledTextBoxPBuName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxPBuName.LabelText = "部門名";
            this.LabeledTextBoxPBuName.Location = new System.Drawing.Point(0, 39);
            this.LabeledTextBoxPBuName.MaxLength = 15;
            this.LabeledTextBoxPBuName.MaxTextLength = 33;
            this.LabeledTextBoxPBuName.Name = "LabeledTextBoxPBuName";
            this.LabeledTextBoxPBuName.ReadOnly = true;
            this.LabeledTextBoxPBuName.Size = new System.Drawing.Size(318, 20);
            this.LabeledTextBoxPBuName.TabIndex = 2;
            this.LabeledTextBoxPBuName.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxPHojoCode
            // 
            this.LabeledTextBoxPHojoCode.ClientProcess = null;
            this.FlowLayoutPanelPartner.SetFlowBreak(this.LabeledTextBoxPHojoCode, true);
            this.LabeledTextBoxPHojoCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxPHojoCode.LabelText = "補助科目コード";
            this.LabeledTextBoxPHojoCode.Location = new System.Drawing.Point(0, 58);
            this.LabeledTextBoxPHojoCode.MaxLength = 5;
            this.LabeledTextBoxPHojoCode.MaxTextLength = 8;
            this.LabeledTextBoxPHojoCode.Name = "LabeledTextBoxPHojoCode";
            this.LabeledTextBoxPHojoCode.ReadOnly = true;
            this.LabeledTextBoxPHojoCode.Size = new System.Drawing.Size(168, 20);
            this.LabeledTextBoxPHojoCode.TabIndex = 3;
            this.LabeledTextBoxPHojoCode.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxPHojoSName
            // 
            this.LabeledTextBoxPHojoSName.ClientProcess = null;
            this.LabeledTextBoxPHojoSName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxPHojoSName.LabelText = "補助科目名";
            this.LabeledTextBoxPHojoSName.Location = new System.Drawing.Point(0, 77);
            this.LabeledTextBoxPHojoSName.MaxLength = 7;
            this.LabeledTextBoxPHojoSName.MaxTextLength = 16;
            this.LabeledTextBoxPHojoSName.Name = "LabeledTextBoxPHojoSName";
            this.LabeledTextBoxPHojoSName.ReadOnly = true;
            this.LabeledTextBoxPHojoSName.Size = new System.Drawing.Size(216, 20);
            this.LabeledTextBoxPHojoSName.TabIndex = 4;
            this.LabeledTextBoxPHojoSName.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabelBlank1
            // 
            this.FlowLayoutPanelPartner.SetFlowBreak(this.LabelBlank1, true);
            this.LabelBlank1.Location = new System.Drawing.Point(215, 77);
            this.LabelBlank1.MaxTextLength = 17;
            this.LabelBlank1.Name = "LabelBlank1";
            this.LabelBlank1.Size = new System.Drawing.Size(102, 20);
            this.LabelBlank1.TabIndex = 103;
            // 
            // FlowLayoutPanelSelf
            // 
            this.FlowLayoutPanelSelf.AutoSize = true;
            this.FlowLayoutPanelSelf.Controls.Add(this.LabelSelf);
            this.FlowLayoutPanelSelf.Controls.Add(this.LabeledTextBoxSBuCode);
            this.FlowLayoutPanelSelf.Controls.Add(this.LabeledTextBoxSBuName);
            this.FlowLayoutPanelSelf.Controls.Add(this.LabeledTextBoxSHojoCode);
            this.FlowLayoutPanelSelf.Controls.Add(this.LabeledTextBoxSHojoSName);
            this.FlowLayoutPanelSelf.Controls.Add(this.LabelBleak2);
            this.FlowLayoutPanelWhole.SetFlowBreak(this.FlowLayoutPanelSelf, true);
            this.FlowLayoutPanelSelf.Location = new System.Drawing.Point(329, 82);
            this.FlowLayoutPanelSelf.Margin = new System.Windows.Forms.Padding(12, 8, 0, 0);
            this.FlowLayoutPanelSelf.Name = "FlowLayoutPanelSelf";
            this.FlowLayoutPanelSelf.Size = new System.Drawing.Size(318, 97);
            this.FlowLayoutPanelSelf.TabIndex = 4;
            // 
            // LabelSelf
            // 
            this.FlowLayoutPanelSelf.SetFlowBreak(this.LabelSelf, true);
            this.LabelSelf.Location = new System.Drawing.Point(0, 0);
            this.LabelSelf.Name = "LabelSelf";
            this.LabelSelf.Size = new System.Drawing.Size(120, 20);
            this.LabelSelf.TabIndex = 0;
            this.LabelSelf.Text = "自分(&S):";
            // 
            // LabeledTextBoxSBuCode
            // 
            this.LabeledTextBoxSBuCode.ClientProcess = null;
            this.FlowLayoutPanelSelf.SetFlowBreak(this.LabeledTextBoxSBuCode, true);
            this.LabeledTextBoxSBuCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxSBuCode.LabelText = "部門コード";
            this.LabeledTextBoxSBuCode.Location = new System.Drawing.Point(0, 20);
            this.LabeledTextBoxSBuCode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledTextBoxSBuCode.MaxLength = 6;
            this.LabeledTextBoxSBuCode.MaxTextLength = 8;
            this.LabeledTextBoxSBuCode.Name = "LabeledTextBoxSBuCode";
            this.LabeledTextBoxSBuCode.ReadOnly = true;
            this.LabeledTextBoxSBuCode.Size = new System.Drawing.Size(168, 20);
            this.LabeledTextBoxSBuCode.TabIndex = 1;
            this.LabeledTextBoxSBuCode.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxSBuName
            // 
            this.LabeledTextBoxSBuName.ClientProcess = null;
            this.FlowLayoutPanelSelf.SetFlowBreak(this.LabeledTextBoxSBuName, true);
            this.LabeledTextBoxSBuName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxSBuName.LabelText = "部門名";
            this.LabeledTextBoxSBuName.Location = new System.Drawing.Point(0, 39);
            this.LabeledTextBoxSBuName.MaxLength = 15;
            this.LabeledTextBoxSBuName.MaxTextLength = 33;
            this.LabeledTextBoxSBuName.Name = "LabeledTextBoxSBuName";
            this.LabeledTextBoxSBuName.ReadOnly = true;
            this.LabeledTextBoxSBuName.Size = new System.Drawing.Size(318, 20);
            this.LabeledTextBoxSBuName.TabIndex = 2;
            this.LabeledTextBoxSBuName.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxSHojoCode
            // 
            this.LabeledTextBoxSHojoCode.ClientProcess = null;
            this.FlowLayoutPanelSelf.SetFlowBreak(this.LabeledTextBoxSHojoCode, true);
            this.LabeledTextBoxSHojoCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxSHojoCode.LabelText = "補助科目コード";
            this.LabeledTextBoxSHojoCode.Location = new System.Drawing.Point(0, 58);
            this.LabeledTextBoxSHojoCode.MaxLength = 5;
            this.LabeledTextBoxSHojoCode.MaxTextLength = 8;
            this.LabeledTextBoxSHojoCode.Name = "LabeledTextBoxSHojoCode";
            this.LabeledTextBoxSHojoCode.ReadOnly = true;
            this.LabeledTextBoxSHojoCode.Size = new System.Drawing.Size(168, 20);
            this.LabeledTextBoxSHojoCode.TabIndex = 3;
            this.LabeledTextBoxSHojoCode.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxSHojoSName
            // 
            this.LabeledTextBoxSHojoSName.ClientProcess = null;
            this.LabeledTextBoxSHojoSName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxSHojoSName.LabelText = "補助科目名";
            this.LabeledTextBoxSHojoSName.Location = new System.Drawing.Point(0, 77);
            this.LabeledTextBoxSHojoSName.MaxLength = 7;
            this.LabeledTextBoxSHojoSName.MaxTextLength = 16;
            this.LabeledTextBoxSHojoSName.Name = "LabeledTextBoxSHojoSName";
            this.LabeledTextBoxSHojoSName.ReadOnly = true;
            this.LabeledTextBoxSHojoSName.Size = new System.Drawing.Size(216, 20);
            this.LabeledTextBoxSHojoSName.TabIndex = 4;
            this.LabeledTextBoxSHojoSName.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabelBleak2
            // 
            this.FlowLayoutPanelSelf.SetFlowBreak(this.LabelBleak2, true);
            this.LabelBleak2.Location = new System.Drawing.Point(215, 77);
            this.LabelBleak2.MaxTextLength = 17;
            this.LabelBleak2.Name = "LabelBleak2";
            this.LabelBleak2.Size = new System.Drawing.Size(102, 20);
            this.LabelBleak2.TabIndex = 103;
            // 
            // FlowLayoutPanelNumber
            // 
            this.FlowLayoutPanelNumber.AutoSize = true;
            this.FlowLayoutPanelNumber.Controls.Add(this.LabelNumber);
            this.FlowLayoutPanelNumber.Controls.Add(this.LabeledTextBoxNum1);
            this.FlowLayoutPanelNumber.Controls.Add(this.LabeledTextBoxNum2);
            this.FlowLayoutPanelNumber.Location = new System.Drawing.Point(0, 186);
            this.FlowLayoutPanelNumber.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.FlowLayoutPanelNumber.Name = "FlowLayoutPanelNumber";
            this.FlowLayoutPanelNumber.Size = new System.Drawing.Size(318, 59);
            this.FlowLayoutPanelNumber.TabIndex = 5;
            // 
            // LabelNumber
            // 
            this.FlowLayoutPanelNumber.SetFlowBreak(this.LabelNumber, true);
            this.LabelNumber.Location = new System.Drawing.Point(0, 0);
            this.LabelNumber.Name = "LabelNumber";
            this.LabelNumber.Size = new System.Drawing.Size(120, 20);
            this.LabelNumber.TabIndex = 0;
            this.LabelNumber.Text = "数字(&N):";
            // 
            // LabeledTextBoxNum1
            // 
            this.LabeledTextBoxNum1.ClientProcess = null;
            this.FlowLayoutPanelNumber.SetFlowBreak(this.LabeledTextBoxNum1, true);
            this.LabeledTextBoxNum1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNum1.LabelText = "数字１";
            this.LabeledTextBoxNum1.Location = new System.Drawing.Point(0, 20);
            this.LabeledTextBoxNum1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledTextBoxNum1.MaxLength = 6;
            this.LabeledTextBoxNum1.MaxTextLength = 8;
            this.LabeledTextBoxNum1.Name = "LabeledTextBoxNum1";
            this.LabeledTextBoxNum1.ReadOnly = true;
            this.LabeledTextBoxNum1.Size = new System.Drawing.Size(168, 20);
            this.LabeledTextBoxNum1.TabIndex = 1;
            this.LabeledTextBoxNum1.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxNum2
            // 
            this.LabeledTextBoxNum2.ClientProcess = null;
            this.FlowLayoutPanelNumber.SetFlowBreak(this.LabeledTextBoxNum2, true);
            this.LabeledTextBoxNum2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNum2.LabelText = "数字２";
            this.LabeledTextBoxNum2.Location = new System.Drawing.Point(0, 39);
            this.LabeledTextBoxNum2.MaxLength = 23;
            this.LabeledTextBoxNum2.MaxTextLength = 33;
            this.LabeledTextBoxNum2.Name = "LabeledTextBoxNum2";
            this.LabeledTextBoxNum2.ReadOnly = true;
            this.LabeledTextBoxNum2.Size = new System.Drawing.Size(318, 20);
            this.LabeledTextBoxNum2.TabIndex = 2;
            this.LabeledTextBoxNum2.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // FlowLayoutPanelLabel
            // 
            this.FlowLayoutPanelLabel.AutoSize = true;
            this.FlowLayoutPanelLabel.Controls.Add(this.LabelLabel);
            this.FlowLayoutPanelLabel.Controls.Add(this.LabeledTextBoxLabelClass);
            this.FlowLayoutPanelLabel.Controls.Add(this.LabeledTextBoxLabel);
            this.FlowLayoutPanelWhole.SetFlowBreak(this.FlowLayoutPanelLabel, true);
            this.FlowLayoutPanelLabel.Location = new System.Drawing.Point(329, 186);
            this.FlowLayoutPanelLabel.Margin = new System.Windows.Forms.Padding(12, 8, 0, 0);
            this.FlowLayoutPanelLabel.Name = "FlowLayoutPanelLabel";
            this.FlowLayoutPanelLabel.Size = new System.Drawing.Size(318, 59);
            this.FlowLayoutPanelLabel.TabIndex = 6;
            // 
            // LabelLabel
            // 
            this.FlowLayoutPanelLabel.SetFlowBreak(this.LabelLabel, true);
            this.LabelLabel.Location = new System.Drawing.Point(0, 0);
            this.LabelLabel.Name = "LabelLabel";
            this.LabelLabel.Size = new System.Drawing.Size(120, 20);
            this.LabelLabel.TabIndex = 0;
            this.LabelLabel.Text = "フセン(&L):";
            // 
            // LabeledTextBoxLabelClass
            // 
            this.LabeledTextBoxLabelClass.ClientProcess = null;
            this.FlowLayoutPanelLabel.SetFlowBreak(this.LabeledTextBoxLabelClass, true);
            this.LabeledTextBoxLabelClass.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxLabelClass.LabelText = "フセン区分";
            this.LabeledTextBoxLabelClass.Location = new System.Drawing.Point(0, 20);
            this.LabeledTextBoxLabelClass.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledTextBoxLabelClass.MaxTextLength = 16;
            this.LabeledTextBoxLabelClass.Name = "LabeledTextBoxLabelClass";
            this.LabeledTextBoxLabelClass.ReadOnly = true;
            this.LabeledTextBoxLabelClass.Size = new System.Drawing.Size(216, 20);
            this.LabeledTextBoxLabelClass.TabIndex = 1;
            this.LabeledTextBoxLabelClass.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxLabel
            // 
            this.LabeledTextBoxLabel.ClientProcess = null;
            this.FlowLayoutPanelLabel.SetFlowBreak(this.LabeledTextBoxLabel, true);
            this.LabeledTextBoxLabel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxLabel.LabelText = "注意書き";
            this.LabeledTextBoxLabel.Location = new System.Drawing.Point(0, 39);
            this.LabeledTextBoxLabel.MaxLength = 15;
            this.LabeledTextBoxLabel.MaxTextLength = 33;
            this.LabeledTextBoxLabel.Name = "LabeledTextBoxLabel";
            this.LabeledTextBoxLabel.ReadOnly = true;
            this.LabeledTextBoxLabel.Size = new System.Drawing.Size(318, 20);
            this.LabeledTextBoxLabel.TabIndex = 2;
            this.LabeledTextBoxLabel.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxJournalClass
            // 
            this.LabeledTextBoxJournalClass.ClientProcess = null;
            this.FlowLayoutPanelWhole.SetFlowBreak(this.LabeledTextBoxJournalClass, true);
            this.LabeledTextBoxJournalClass.LabelText = "仕訳区分(&J)";
            this.LabeledTextBoxJournalClass.Location = new System.Drawing.Point(0, 264);
            this.LabeledTextBoxJournalClass.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledTextBoxJournalClass.MaxTextLength = 33;
            this.LabeledTextBoxJournalClass.Name = "LabeledTextBoxJournalClass";
            this.LabeledTextBoxJournalClass.ReadOnly = true;
            this.LabeledTextBoxJournalClass.Size = new System.Drawing.Size(318, 20);
            this.LabeledTextBoxJournalClass.TabIndex = 7;
            this.LabeledTextBoxJournalClass.TextBackColor = System.Drawing.SystemColors.Control;

            this.FlowLayoutPanelWhole.SetTopBlank(this.LabeledTextBoxJournalClass, 1);

            // 
            // LabeledTextBoxManageClass
            // 
            this.LabeledTextBoxManageClass.ClientProcess = null;
            this.FlowLayoutPanelWhole.SetFlowBreak(this.LabeledTextBoxManageClass, true);
            this.LabeledTextBoxManageClass.LabelText = "管理仕訳区分(&M)";
            this.LabeledTextBoxManageClass.Location = new System.Drawing.Point(0, 283);
            this.LabeledTextBoxManageClass.MaxTextLength = 33;
            this.LabeledTextBoxManageClass.Name = "LabeledTextBoxManageClass";
            this.LabeledTextBoxManageClass.ReadOnly = true;
            this.LabeledTextBoxManageClass.Size = new System.Drawing.Size(318, 20);
            this.LabeledTextBoxManageClass.TabIndex = 8;
            this.LabeledTextBoxManageClass.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // AccRemDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.CancelText = "閉じる";
            this.ClientSize = new System.Drawing.Size(669, 376);
            this.Controls.Add(this.FlowLayoutPanelWhole);
            this.HelpVisible = false;
            this.Name = "AccRemDialog";
            this.StatusBarVisible = false;
            this.Text = "摘要";
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelWhole, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanelWhole.ResumeLayout(false);
            this.FlowLayoutPanelPartner.ResumeLayout(false);
            this.FlowLayoutPanelSelf.ResumeLayout(false);
            this.FlowLayoutPanelNumber.ResumeLayout(false);
            this.FlowLayoutPanelLabel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
