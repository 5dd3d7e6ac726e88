namespace TORMETO.Acc.Client.Journal.AI40
{
    using System;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.UIParts.CondSetting;
    using TORMETO.Acc.UIParts.Date;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.UITools;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 受入設定ダイアログのクラスです。
    /// </summary>
    internal sealed class TransferSettingDialog
        : TormetoDialog
    {
        /// <summary>
        /// TransferSettingDialog のインスタンスを初期化します。
        /// </summary>
        /// <param name="transferSettingParams">受入設定パラメータ。</param>
        public TransferSettingDialog(TransferSettingParams transferSettingParams)
        {
            this.InitializeComponent();

            this.GuideLabel3.Text = "伝票は" + TermTool.会計区分 + "単位で作成されます。";

            this.m_TransferSettingParams = transferSettingParams;
        }

        protected override void OnCreateControl()
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.MultiRadioButtonAggregateSlipType.BindingEntity = this.m_TransferSettingParams;
                this.MultiRadioButtonAggregateSlipType.BindData(DataBindingDirection.BindEntity);

                this.CheckBoxConfirm.Checked = this.m_TransferSettingParams.IsCheckCreatedSlip;

                bool isExistsValidDateDealDataSelect = this.m_TransferSettingParams.DealDataSimpleDictinary.All(pair =>
                    pair.Value.Date.CompareTo(this.m_TransferSettingParams.Comp.StartDate) >= 0 &&
                    pair.Value.Date.CompareTo(this.m_TransferSettingParams.Comp.EndDate) <= 0);

                if (!isExistsValidDateDealDataSelect)
                {
                    // 有効開始日付が会計期間開始-終了日に収まらないなら、「伝票日付を指定する」を選択します。
                    this.m_TransferSettingParams.CreateSlipDateType = CreateSlipDateType.AnyDate;
                }

                this.MultiRadioButtonCreateSlipDateType.BindingEntity = this.m_TransferSettingParams;
                this.MultiRadioButtonCreateSlipDateType.BindData(DataBindingDirection.BindEntity);

                // 伝票日付は会計期間内でなければならない。
                this.MultiRadioButtonCreateSlipDateType.SetEnabled(0, isExistsValidDateDealDataSelect);
                this.GuideLabel1.Visible = !isExistsValidDateDealDataSelect;

                // ガイドラベルの締め日付表示。
                if (this.m_TransferSettingParams.Comp.JournalLockDate != IntDate.Empty)
                {
                    this.GuideLabel2.Visible = true;
                    this.GuideLabel2.Text = string.Format(GUIDE_LABEL_MESSAGE,
                        this.m_TransferSettingParams.Comp.JournalLockDate.ToDisplayString(this.m_TransferSettingParams.Comp.KoyomiMode, IntDateDisplayStyle.YYYYMMDD_JST_GengouMark_Nengappi));
                }
                else
                {
                    this.GuideLabel2.Visible = false;
                }

                IntDate intDate = IntDate.Today;
                // 制限付き追加画面の編集可能条件を守る。
                intDate = ClTool.AdjustRestrictDate(intDate, this.m_TransferSettingParams.AreaUser);
                // 仕訳締切日付以前の伝票は追加できないので、仕訳締切日付によって編集可能日付を調整する。
                if (this.m_TransferSettingParams.Comp.JournalLockDate != IntDate.Empty && intDate <= this.m_TransferSettingParams.Comp.JournalLockDate)
                {
                    intDate = this.m_TransferSettingParams.Comp.JournalLockDate.AddDays(1);
                }
                if (intDate.CompareTo(this.m_TransferSettingParams.Comp.StartDate) < 0)
                {
                    intDate = this.m_TransferSettingParams.Comp.StartDate;
                }
                if (intDate.CompareTo(this.m_TransferSettingParams.Comp.EndDate) > 0)
                {
                    intDate = this.m_TransferSettingParams.Comp.EndDate;
                }
                ConditionEx param = new ConditionEx
                {
                    CalcDateFrom = intDate,
                    ConditionData = new ConditionData() { Comp = this.m_TransferSettingParams.Comp },
                };

                this.ComboDate.BindingEntity = param;
                this.ComboDate.BindData(DataBindingDirection.BindEntity);
            }

            // リサイズ
            if (!this.GuideLabel1.Visible) { this.Height -= this.GuideLabel1.Height; }
            if (!this.GuideLabel2.Visible) { this.Height -= this.GuideLabel2.Height; }

            // create base
            base.OnCreateControl();
        }

        protected override void ClickOkButton()
        {
            AggregateSlipType aggregateSlipType = (AggregateSlipType)this.MultiRadioButtonAggregateSlipType.SelectedItem.Tag;

            CreateSlipDateType createSlipDateType = (CreateSlipDateType)this.MultiRadioButtonCreateSlipDateType.SelectedItem.Tag;

            // 発生日付にチェックが入っている場合は伝票日毎に履歴として登録されるため、日付チェックはすべての日付が有効かチェックする必要がある。
            // ただし、発生日付が無効な場合は強制的に伝票日付のみチェックを行うため、伝票日付または出荷日、入荷日毎の１伝票の場合はそのまま表示されている日付のみチェックする。
            var validateTargetDateList = this.GetValidateTargetDateList(createSlipDateType, aggregateSlipType);

            if (this.m_TransferSettingParams.Comp.JournalLockDate != IntDate.Empty &&
                validateTargetDateList.Any(data => data <= this.m_TransferSettingParams.Comp.JournalLockDate))
            {
                // - [伝票締切]処理などにより、仕訳締切日付が設定されている場合で、
                // - 伝票日付が仕訳締切日付以前の場合はエラーとする。

                TormetoMessageBox.ShowExclamation(this,
                    string.Format(ERROR_MESSAGE_1, this.m_TransferSettingParams.Comp.JournalLockDate.ToDisplayString(this.m_TransferSettingParams.Comp.KoyomiMode, IntDateDisplayStyle.YYYYMMDD_JST_GengouMark_Nengappi)), this.Text);

                this.DialogResult = DialogResult.None;
                return;
            }

            IntDate firstInvalidDate = validateTargetDateList.FirstOrDefault(date => ClTool.RestrictsDate(date, this.m_TransferSettingParams.AreaUser));

            if (!firstInvalidDate.IsEmpty())
            {
                // 登録権限のない期間にて伝票の作成が行われないように制限

                TormetoMessageBox.ShowExclamation(this,
                    string.Format(ERROR_MESSAGE_2, firstInvalidDate.ToDisplayString(this.m_TransferSettingParams.Comp.KoyomiMode, IntDateDisplayStyle.YYYYMMDD_JST_GengouMark_Nengappi)), this.Text);

                this.DialogResult = DialogResult.None;
                return;
            }

            this.MultiRadioButtonCreateSlipDateType.BindData(DataBindingDirection.ControlToEntity);
            this.m_TransferSettingParams.DesignatedDay =
                createSlipDateType == CreateSlipDateType.AnyDate ? this.ComboDate.IntDate : IntDate.Empty;
            this.MultiRadioButtonAggregateSlipType.BindData(DataBindingDirection.ControlToEntity);
            this.m_TransferSettingParams.IsCheckCreatedSlip = this.CheckBoxConfirm.Checked;

            if (!TormetoMessageBox.ShowQuestion(this,
                "設定された内容で受入を実行します。" + Environment.NewLine + "よろしいですか？",
                this.Text, false))
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// 日付のチェック対象リストを返します。
        /// </summary>
        private List<IntDate> GetValidateTargetDateList(CreateSlipDateType createSlipDateType, AggregateSlipType aggregateSlipType)
        {
            if (createSlipDateType == CreateSlipDateType.DealDate)
            {
                // - 受入設定ページにて
                // - 伝票日付は、発生日を伝票日付とする

                if (aggregateSlipType == AggregateSlipType.VoucherNumber)
                {
                    // - 伝票集約単位は、証憑番号
                    // - チェック対象は伝票日付の最大値

                    var v = this.m_TransferSettingParams.DealDataSimpleDictinary
                        .Values
                        .GroupBy(dealDataSimple => dealDataSimple.Number)
                        .Select(dealDataSimple => dealDataSimple.Max(d => d.Date))
                        .Distinct()
                        .ToList();

                    return v;
                }
                else
                {
                    // - 伝票集約単位は、証憑番号以外
                    // - チェック対象は発生日のすべて

                    var k = this.m_TransferSettingParams.DealDataSimpleDictinary.Values
                        .Select(dealDataSimple => dealDataSimple.Date)
                        .Distinct()
                        .ToList();

                    return k;
                }
            }
            else
            {
                // - 受入設定ページにて
                // - 「発生日を伝票日付とする」以外である場合
                // - チェック対象は選択された日付のみ

                return new List<IntDate>() { this.ComboDate.IntDate };
            }
        }

        /// <summary>
        /// 「伝票日付」のコントロールユーザー操作時のハンドラです。
        /// </summary>
        private void MultiRadioButtonCreateSlipDateType_SelectedIndexChanged(object sender, AccMultiRadioButtonSelectedIndexChangedEventArgs e)
        {
            this.ComboDate.Enabled = (CreateSlipDateType)this.MultiRadioButtonCreateSlipDateType.SelectedItem.Tag == CreateSlipDateType.AnyDate;
        }

        /// <summary>
        /// リソースの破棄を行います。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledLineOtherSetting = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxConfirm = new TORMETO.Controls.TormetoCheckBox();
            this.FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.GuideLabel3 = new TORMETO.Controls.TormetoGuideLabel();
            this.FlowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.GuideLabel1 = new TORMETO.Controls.TormetoGuideLabel();
            this.GuideLabel2 = new TORMETO.Controls.TormetoGuideLabel();
            this.MultiRadioButtonAggregateSlipType = new TORMETO.Acc.UIParts.CondSetting.AccMultiRadioButton();
            this.MultiRadioButtonCreateSlipDateType = new TORMETO.Acc.UIParts.CondSetting.AccMultiRadioButton();
            this.ComboDate = new TORMETO.Acc.UIParts.Date.AccDate();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(194, 293);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(272, 293);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(350, 293);
            // 
            // LabeledLineOtherSetting
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineOtherSetting, true);
            this.LabeledLineOtherSetting.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineOtherSetting.Location = new System.Drawing.Point(3, 142);
            this.LabeledLineOtherSetting.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.LabeledLineOtherSetting.Name = "LabeledLineOtherSetting";
            this.LabeledLineOtherSetting.Size = new System.Drawing.Size(410, 20);
            this.LabeledLineOtherSetting.TabIndex = 2;
            this.LabeledLineOtherSetting.Text = "その他の設定(&O)";
            this.LabeledLineOtherSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxConfirm
            // 
            this.CheckBoxConfirm.Checked = true;
            this.CheckBoxConfirm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxConfirm, true);
            this.CheckBoxConfirm.Location = new System.Drawing.Point(0, 162);
            this.CheckBoxConfirm.MaxTextLength = 30;
            this.CheckBoxConfirm.Name = "CheckBoxConfirm";
            this.CheckBoxConfirm.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxConfirm.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxConfirm.TabIndex = 3;
            this.CheckBoxConfirm.Text = "転送した伝票を確認する ";
            this.CheckBoxConfirm.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonAggregateSlipType);
            this.FlowLayoutPanel.Controls.Add(this.GuideLabel3);
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonCreateSlipDateType);
            this.FlowLayoutPanel.Controls.Add(this.ComboDate);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineOtherSetting);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxConfirm);
            this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanel1);
            this.FlowLayoutPanel.Controls.Add(this.GuideLabel1);
            this.FlowLayoutPanel.Controls.Add(this.GuideLabel2);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(410, 268);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // GuideLabel3
            // 
            this.GuideLabel3.AutoTextSize = false;
            this.GuideLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.FlowLayoutPanel.SetFlowBreak(this.GuideLabel3, true);
            this.GuideLabel3.ForeColor = System.Drawing.Color.Black;
            this.GuideLabel3.Location = new System.Drawing.Point(100, 45);
            this.GuideLabel3.Margin = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.GuideLabel3.MaxTextLength = 58;
            this.GuideLabel3.Name = "GuideLabel3";
            this.GuideLabel3.Size = new System.Drawing.Size(310, 20);
            this.GuideLabel3.TabIndex = 8;
            this.GuideLabel3.Text = "伝票は{0}単位で作成されます。";
            // 
            // FlowLayoutPanel1
            // 
            this.FlowLayoutPanel1.AutoSize = true;
            this.FlowLayoutPanel1.Location = new System.Drawing.Point(0, 192);
            this.FlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanel1.TabIndex = 0;
            // 
            // GuideLabel1
            // 
            this.GuideLabel1.AutoTextSize = false;
            this.GuideLabel1.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
            this.FlowLayoutPanel.SetFlowBreak(this.GuideLabel1, true);
            this.GuideLabel1.ForeColor = System.Drawing.Color.Black;
            this.GuideLabel1.Location = new System.Drawing.Point(0, 192);
            this.GuideLabel1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.GuideLabel1.MaxLine = 2;
            this.GuideLabel1.MaxTextLength = 58;
            this.GuideLabel1.Name = "GuideLabel1";
            this.GuideLabel1.Size = new System.Drawing.Size(410, 35);
            this.GuideLabel1.TabIndex = 0;
            this.GuideLabel1.Text = "転送対象の取引データに会計期間外の発生日が含まれていた場合、\r\n「発生日を伝票日付とする」" +
    "は指定できません。";
            // 
            // GuideLabel2
            // 
            this.GuideLabel2.AutoTextSize = false;
            this.GuideLabel2.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
            this.GuideLabel2.ForeColor = System.Drawing.Color.Black;
            this.GuideLabel2.Location = new System.Drawing.Point(0, 227);
            this.GuideLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.GuideLabel2.MaxLine = 2;
            this.GuideLabel2.MaxTextLength = 70;
            this.GuideLabel2.Name = "GuideLabel2";
            this.GuideLabel2.Size = new System.Drawing.Size(410, 40);
            this.GuideLabel2.TabIndex = 0;
            this.GuideLabel2.Text = "仕訳締切日付が \'{0} 月次仕訳\' で設定されています。\r\n仕訳締切日付以前の伝票は登録できずにエラーとなります。";
            // 
            // MultiRadioButtonAggregateSlipType
            // 
            this.MultiRadioButtonAggregateSlipType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MultiRadioButtonAggregateSlipType.ControlText = "伝票集約単位(&B)";
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonAggregateSlipType, true);
            this.MultiRadioButtonAggregateSlipType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonAggregateSlipType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("NotAggregate", "まとめない", 0, ""));
            this.MultiRadioButtonAggregateSlipType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("DealDate", "発生日付", 0, ""));
            this.MultiRadioButtonAggregateSlipType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("VoucherNumber", "証憑番号", 0, ""));
            this.MultiRadioButtonAggregateSlipType.Location = new System.Drawing.Point(3, 0);
            this.MultiRadioButtonAggregateSlipType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.MultiRadioButtonAggregateSlipType.MessageCaption = "";
            this.MultiRadioButtonAggregateSlipType.MultiRadioButtonConditionItemType = TORMETO.Acc.UIParts.CondSetting.MultiRadioButtonConditionItemType.AggregateSlipType;
            this.MultiRadioButtonAggregateSlipType.Name = "MultiRadioButtonAggregateSlipType";
            this.MultiRadioButtonAggregateSlipType.ProgramName = "";
            this.MultiRadioButtonAggregateSlipType.SelectedItem = null;
            this.MultiRadioButtonAggregateSlipType.Size = new System.Drawing.Size(407, 45);
            this.MultiRadioButtonAggregateSlipType.TabIndex = 0;
            // 
            // MultiRadioButtonCreateSlipDateType
            // 
            this.MultiRadioButtonCreateSlipDateType.ControlText = "伝票日付(&D)";
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonCreateSlipDateType, true);
            this.MultiRadioButtonCreateSlipDateType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonCreateSlipDateType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("DealDate", "発生日を伝票日付とする", 0, ""));
            this.MultiRadioButtonCreateSlipDateType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("AnyDate", "伝票日付を指定する", 0, ""));
            this.MultiRadioButtonCreateSlipDateType.Location = new System.Drawing.Point(3, 65);
            this.MultiRadioButtonCreateSlipDateType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.MultiRadioButtonCreateSlipDateType.MessageCaption = "";
            this.MultiRadioButtonCreateSlipDateType.MultiRadioButtonConditionItemType = TORMETO.Acc.UIParts.CondSetting.MultiRadioButtonConditionItemType.CreateSlipDateType;
            this.MultiRadioButtonCreateSlipDateType.Name = "MultiRadioButtonCreateSlipDateType";
            this.MultiRadioButtonCreateSlipDateType.ProgramName = "";
            this.MultiRadioButtonCreateSlipDateType.SelectedItem = null;
            this.MultiRadioButtonCreateSlipDateType.Size = new System.Drawing.Size(407, 45);
            this.MultiRadioButtonCreateSlipDateType.TabIndex = 1;
            this.MultiRadioButtonCreateSlipDateType.SelectedIndexChanged += new System.EventHandler<TORMETO.Acc.UIParts.CondSetting.AccMultiRadioButtonSelectedIndexChangedEventArgs>(this.MultiRadioButtonCreateSlipDateType_SelectedIndexChanged);
            // 
            // ComboDate
            // 
            this.ComboDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.ComboDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.ComboDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ComboDate.Enabled = false;
            this.ComboDate.GengoEnabled = false;
            this.ComboDate.Holidays = null;
            this.ComboDate.Location = new System.Drawing.Point(175, 112);
            this.ComboDate.Margin = new System.Windows.Forms.Padding(175, 2, 0, 0);
            this.ComboDate.MessageCaption = "";
            this.ComboDate.Name = "ComboDate";
            this.ComboDate.ProgramName = "";
            this.ComboDate.Size = new System.Drawing.Size(118, 20);
            this.ComboDate.TabIndex = 1;
            // 
            // TransferSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 349);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TransferSettingDialog";
            this.OkText = "実行";
            this.ShowIcon = false;
            this.Text = "クイック仕訳転送";
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// イベント ハンドラによって使用されるすべてのリソースをクリーンアップします。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 結果
        /// </summary>
        private readonly TransferSettingParams m_TransferSettingParams;

        /// <summary>
        /// 伝票日付コントロールに設定されたデータ
        /// </summary>
        private AccDate ComboDate;

        /// <summary>
        /// その他の設定ラベル
        /// </summary>
        private TormetoLabeledLine LabeledLineOtherSetting;

        /// <summary>
        /// 転送した伝票を確認するチェックボックス
        /// </summary>
        private TormetoCheckBox CheckBoxConfirm;

        /// <summary>
        /// FlowLayoutPanel
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel1;

        /// <summary>
        /// ガイドラベル
        /// </summary>
        private TormetoGuideLabel GuideLabel1;

        /// <summary>
        /// FlowLayoutPanel
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel;

        /// <summary>
        /// ガイドラベル
        /// </summary>
        private TormetoGuideLabel GuideLabel2;

        /// <summary>
        /// ガイドラベル
        /// </summary>
        private TormetoGuideLabel GuideLabel3;

        /// <summary>
        /// 伝票集約単位
        /// </summary>
        private AccMultiRadioButton MultiRadioButtonAggregateSlipType;

        /// <summary>
        /// 伝票日付
        /// </summary>
        private AccMultiRadioButton MultiRadioButtonCreateSlipDateType;

        /// <summary>
        /// ガイドメッセージ
        /// </summary>
        private readonly string GUIDE_LABEL_MESSAGE = "仕訳締切日付が '{0}' で設定されています。" + Environment.NewLine + "仕訳締切日付以前の伝票は登録できずにエラーとなります。";

        /// <summary>
        /// 仕訳締日以前の日付を設定した場合のエラーメッセージ。
        /// </summary>
        private readonly string ERROR_MESSAGE_1 =
            "仕訳締切日付が設定されています。" + Environment.NewLine +
            "'{0}' 以前の仕訳は登録できません。";

        /// <summary>
        /// 伝票日付に制限がかかっているのにも関わらず、伝票日付で制限外の日付を設定した場合のエラーメッセージです。
        /// 「伝票日付」[2017/**/**] の入力は許可されていないため、登録できません。
        /// </summary>
        private readonly string ERROR_MESSAGE_2 =
            "伝票日付 '{0}' の入力は許可されていないため、登録できません。";
    }
}
