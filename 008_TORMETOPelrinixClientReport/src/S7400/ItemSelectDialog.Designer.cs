using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.Client.Report;
using System;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    internal class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        private bool m_ItemCreated;

        private ReportController m_Controller
        {
            get; set;
        }

        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();

            this.m_Controller = controller;

            this.InitializeUchiwakeControls();

        }

        private void InitializeUchiwakeControls()
        {
            this.LabelCaptionSyubetu.ForeColor = TORMETO.Controls.DefaultLabelStyle.ForeColor;
            this.LabelCaptionSyubetu.BackColor = TORMETO.Controls.DefaultLabelStyle.BackColor;
            this.LabelCaptionSyubetu.BorderStyle = TORMETO.Controls.DefaultLabelStyle.BorderStyle;
            this.LabelCaptionSyubetu.GradientMode = TORMETO.Controls.DefaultLabelStyle.GradientMode;

            this.LabelCaptionUchiwake.ForeColor = TORMETO.Controls.DefaultLabelStyle.ForeColor;
            this.LabelCaptionUchiwake.BackColor = TORMETO.Controls.DefaultLabelStyle.BackColor;
            this.LabelCaptionUchiwake.BorderStyle = TORMETO.Controls.DefaultLabelStyle.BorderStyle;
            this.LabelCaptionUchiwake.GradientMode = TORMETO.Controls.DefaultLabelStyle.GradientMode;

            this.TextBoxKomoku1.Tag = this.CheckBoxKomoku1;
            this.TextBoxKomoku2.Tag = this.CheckBoxKomoku2;
            this.TextBoxKomoku3.Tag = this.CheckBoxKomoku3;
            this.TextBoxKomoku4.Tag = this.CheckBoxKomoku4;
            this.TextBoxKomoku5.Tag = this.CheckBoxKomoku5;
            this.TextBoxKomoku6.Tag = this.CheckBoxKomoku6;
            this.TextBoxKomoku7.Tag = this.CheckBoxKomoku7;
            this.TextBoxKomoku8.Tag = this.CheckBoxKomoku8;
        }

        /// <summary>
        /// ロードイベントハンドラです。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        protected override void OnLoad(EventArgs e)
        {
            this.UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// OKボタン押下時の処理を行います。
        /// </summary>
        /// <remarks>
        /// OKボタン押下時の処理を追加する場合、このメソッドをオーバーライドしてください。
        /// </remarks>
        protected override void ClickOkButton()
        {
            if (!ValidateFormItemValues())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            base.ClickOkButton();
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// チェックボックスアイテムのチェックが変更された時に実行する処理を記述します
        /// </summary>
        public override void OnCheckedChanged(TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem item)
        {
            if (item.Text == "支払内訳")
            {
                this.SetEnabledAllUchiwakeKomoku(item.Checked);
            }
            this.Update();
        }

        private void TextBoxKomoku_TextChanged(object sender, EventArgs e)
        {
            Controls.TormetoLabeledTextBox textbox = sender as Controls.TormetoLabeledTextBox;
            SetEnabledUchiwakeKomoku(textbox);
        }

        private void TextBoxKomoku_EnabledChanged(object sender, EventArgs e)
        {
            (sender as Controls.TormetoLabeledTextBox).LabelForeColor = (sender as Controls.TormetoLabeledTextBox).Enabled ? System.Drawing.SystemColors.ControlText : System.Drawing.SystemColors.GrayText;
        }

        /// <summary>
        /// アイテムを更新します。
        /// </summary>
        private void UpdateItems()
        {
            // 項目の作成
            if (!this.m_ItemCreated)
            {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());

                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku1);
                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku2);
                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku3);
                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku4);
                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku5);
                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku6);
                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku7);
                this.CreateControlUchiwakeKomoku(this.CheckBoxKomoku8);
            }

            // 作成項目一覧
            var targetCondition = this.m_Controller.CurrentCondition;
            this.UpdateItemCollection(targetCondition);
        }

        /// <summary>
        /// 出力項目の項目一覧を設定します
        /// </summary>
        protected virtual List<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem> CreateOutputItemCollection()
        {
            this.m_ItemCreated = true;
            // ＜データ作成方法＞
            return new List<Pelrinix.UIParts.ListBox.PelrinixListBoxItem>() {
                //すべての項目を追加
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Shiharai", "支払内訳"),
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("TegataZandaka", string.Format("{0}・{1}残高", m_Controller.SysInfo.ShiharaiSyubetsuTegataMei, m_Controller.SysInfo.ShiharaiSyubetsuDensaiMei)) ,
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("MibaraiSaimu", string.Format("未払債務＜差引残＋{0}・{1}残＞", m_Controller.SysInfo.ShiharaiSyubetsuTegataMei, m_Controller.SysInfo.ShiharaiSyubetsuDensaiMei)),
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("MibaraiZandaka", "未払残高＜繰越残－支払＞"),
            };
        }

        /// <summary>
        /// 出力項目の項目の値を設定します
        /// </summary>
        protected virtual void UpdateItemCollection(TORMETO.Pelrinix.BusinessEntity.BES7400Condition targetCondition)
        {
            this.UpdateItem("Shiharai", targetCondition.IsShiharaiUchiwake, true);
            this.UpdateItem("TegataZandaka", targetCondition.IsTegata, true);
            this.UpdateItem("MibaraiSaimu", targetCondition.IsMibaraiSaimu, true);
            this.UpdateItem("MibaraiZandaka", targetCondition.IsMibarai, true);
            this.LabeledComboBoxShire.SelectedIndex = m_Controller.GetShireSelectedIndex( targetCondition.AmountDisplayType);
            this.CheckBoxZeiritsuUchiwake.Checked = targetCondition.IsZeiritsuUchiwake;

            int index = 0;
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku1);
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku2);
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku3);
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku4);
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku5);
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku6);
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku7);
            InitilizeUchiwakeKomokuValue(targetCondition.UchiwakeList[index++], this.TextBoxKomoku8);

            SetEnabledAllUchiwakeKomoku(targetCondition.IsShiharaiUchiwake);
        }

        /// <summary>
        /// 項目一覧より出力項目の値を抜き出します
        /// </summary>
        protected virtual void SetOutputItemValue(TORMETO.Pelrinix.BusinessEntity.BES7400Condition itemCondition)
        {
            // 出力項目の取得
            if (itemCondition == null)
            {
                return;
            }
            itemCondition.IsShiharaiUchiwake = this.GetItemChecked("Shiharai");
            itemCondition.IsTegata = this.GetItemChecked("TegataZandaka");
            itemCondition.IsMibaraiSaimu = this.GetItemChecked("MibaraiSaimu");
            itemCondition.IsMibarai = this.GetItemChecked("MibaraiZandaka");
            itemCondition.IsZeiritsuUchiwake = this.CheckBoxZeiritsuUchiwake.Checked;

            itemCondition.AmountDisplayType = m_Controller.GetShireAmountDisplayType(this.LabeledComboBoxShire.SelectedIndex);
            this.RetrieveUchiwake(itemCondition);
        }

        private void CreateControlUchiwakeKomoku(Controls.TormetoMultiCheckBox checkBox)
        {
            checkBox.ItemList.Clear();
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Genkin, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuGenkinMei), 10));
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Kogitte, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuKogiteMei), 10));
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Furikomi, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuFurikomiMei), 10));
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Tegata, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuTegataMei), 10));
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Sosai, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuSosaiMei), 10));
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Nebiki, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuNebikiMei), 10));
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Sonota, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuSonotaMei), 10));
            checkBox.ItemList.Add(new Controls.TormetoMultiCheckBox.Item(TORMETO.Pelrinix.BusinessEntity.PaymentType.Densai, Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.ShiharaiSyubetsuDensaiMei), 10));
        }

        private void InitilizeUchiwakeKomokuValue(TORMETO.Pelrinix.BusinessEntity.BES7400Condition.Uchiwake uchiwake, Controls.TormetoLabeledTextBox textbox)
        {
            var checkBox = textbox.Tag as Controls.TormetoMultiCheckBox;
            var checkBoxIndex = 0;
            textbox.Text = uchiwake.Name;
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Genkin);
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Kogitte);
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Furikomi);
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Tegata);
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Sosai);
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Nebiki);
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Sonota);
            checkBox.SetSelected(checkBoxIndex++, uchiwake.Densai);
        }

        /// <summary>
        /// 支払内訳フィールドの有効状態を変更します。
        /// </summary>
        private void SetEnabledAllUchiwakeKomoku(bool enabled)
        {
            this.GroupBoxUchiwake.Enabled = enabled;
            this.FlowLayoutPanelUchiwake.Enabled = enabled;

            if (enabled)
            {
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku1);
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku2);
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku3);
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku4);
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku5);
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku6);
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku7);
                this.SetEnabledUchiwakeKomoku(this.TextBoxKomoku8);
            }


        }
        private void SetEnabledUchiwakeKomoku(Controls.TormetoLabeledTextBox textbox)
        {
            var checkBox = textbox.Tag as Controls.TormetoMultiCheckBox;

            if (Pelrinix.Tools.PelrinixStringTool.IsNullOrEmpty(textbox.Text))
            {
                for (int i = 0; i < checkBox.ItemList.Count; i++)
                {
                    checkBox.SetSelected(i, false);
                }
                checkBox.Enabled = false;
            }
            else
            {
                checkBox.Enabled = true;
            }
        }

        private void RetrieveUchiwake(TORMETO.Pelrinix.BusinessEntity.BES7400Condition itemCondition)
        {
            int index = 0;
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku1);
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku2);
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku3);
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku4);
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku5);
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku6);
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku7);
            SetUchiwake(itemCondition.UchiwakeList[index++], this.TextBoxKomoku8);
        }

        private void SetUchiwake(TORMETO.Pelrinix.BusinessEntity.BES7400Condition.Uchiwake uchiwake, Controls.TormetoLabeledTextBox textbox)
        {
            var checkBox = textbox.Tag as Controls.TormetoMultiCheckBox;
            var checkBoxIndex = 0;
            uchiwake.Name = textbox.Text;
            uchiwake.Genkin = checkBox.GetSelected(checkBoxIndex++);
            uchiwake.Kogitte = checkBox.GetSelected(checkBoxIndex++);
            uchiwake.Furikomi = checkBox.GetSelected(checkBoxIndex++);
            uchiwake.Tegata = checkBox.GetSelected(checkBoxIndex++);
            uchiwake.Sosai = checkBox.GetSelected(checkBoxIndex++);
            uchiwake.Nebiki = checkBox.GetSelected(checkBoxIndex++);
            uchiwake.Sonota = checkBox.GetSelected(checkBoxIndex++);
            uchiwake.Densai = checkBox.GetSelected(checkBoxIndex++);

        }


        private bool ValidateFormItemValues()
        {
            TORMETO.Pelrinix.BusinessEntity.BES7400Condition itemCondition = new TORMETO.Pelrinix.BusinessEntity.BES7400Condition();
            this.SetOutputItemValue(itemCondition);

            // 支払内訳のキチントしたデータであるかをチェック
            // 選択されているのに集計種別を全部埋めていないチェック
            if (itemCondition.IsShiharaiUchiwake)
            {
                List<TORMETO.Pelrinix.BusinessEntity.BES7400Condition.Uchiwake> uchiwakeList = itemCondition.UchiwakeList;
                if (uchiwakeList.Any(
                    uchiwake => !Pelrinix.Tools.PelrinixStringTool.IsNullOrEmpty(uchiwake.Name)
                        && !uchiwake.Genkin
                        && !uchiwake.Kogitte
                        && !uchiwake.Furikomi
                        && !uchiwake.Tegata
                        && !uchiwake.Sosai
                        && !uchiwake.Nebiki
                        && !uchiwake.Sonota
                        && !uchiwake.Densai))
                {
                    MessageBox.Show(this, "集計種別が設定されていません。", m_Controller.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // 選択されている集計種別が重複している場合のチェック
                if ((uchiwakeList.Count(uchiwake => uchiwake.Genkin) <= 1
                    && uchiwakeList.Count(uchiwake => uchiwake.Kogitte) <= 1
                    && uchiwakeList.Count(uchiwake => uchiwake.Furikomi) <= 1
                    && uchiwakeList.Count(uchiwake => uchiwake.Tegata) <= 1
                    && uchiwakeList.Count(uchiwake => uchiwake.Sosai) <= 1
                    && uchiwakeList.Count(uchiwake => uchiwake.Nebiki) <= 1
                    && uchiwakeList.Count(uchiwake => uchiwake.Sonota) <= 1
                    && uchiwakeList.Count(uchiwake => uchiwake.Densai) <= 1)
                    == false)
                {
                    MessageBox.Show(this, "集計種別が重複しています。", m_Controller.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        // メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // 変更には Windows フォーム デザイナを使用してください。 
        // コード エディタでは、変更できないようになっています。
        private void InitializeComponent()
        {
            this.LabeledComboBoxShire = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanelUchiwake = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelCaptionUchiwake = new TORMETO.Controls.TormetoLabel();
            this.LabelCaptionSyubetu = new TORMETO.Controls.TormetoLabel();
            this.TextBoxKomoku1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku1 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.TextBoxKomoku2 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku2 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.TextBoxKomoku3 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku3 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.TextBoxKomoku4 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku4 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.TextBoxKomoku5 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku5 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.TextBoxKomoku6 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku6 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.TextBoxKomoku7 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku7 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.TextBoxKomoku8 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.CheckBoxKomoku8 = new TORMETO.Controls.TormetoMultiCheckBox();
            this.GroupBoxUchiwake = new TORMETO.Controls.TormetoGroupBox();
            this.CheckBoxZeiritsuUchiwake = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoGroupBox.SuspendLayout();
            this.FlowLayoutPanelUchiwake.SuspendLayout();
            this.GroupBoxUchiwake.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(328, 98);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.MaxItemCount = 4;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(304, 68);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(328, 18);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(449, 338);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(527, 338);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(605, 338);
            // 
            // LabeledComboBoxShire
            // 
            this.LabeledComboBoxShire.ClientProcess = null;
            this.LabeledComboBoxShire.DropDownWidth = 228;
            this.LabeledComboBoxShire.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxShire.Items.AddRange(new object[] {
            "税抜仕入等、消費税等、税込仕入等",
            "税抜仕入等、消費税等",
            "税込仕入等、内消費税等",
            "税込仕入等"});
            this.LabeledComboBoxShire.LabelText = "仕入等の表示方法(&B)";
            this.LabeledComboBoxShire.LabelTopAlign = true;
            this.LabeledComboBoxShire.Location = new System.Drawing.Point(352, 30);
            this.LabeledComboBoxShire.Margin = new Padding(12, 12, 0, 0);
            this.LabeledComboBoxShire.MaxLabelLength = 38;
            this.LabeledComboBoxShire.MaxTextLength = 38;
            this.LabeledComboBoxShire.Name = "LabeledComboBoxShire";
            this.LabeledComboBoxShire.SelectedIndex = -1;
            this.LabeledComboBoxShire.SelectedItem = null;
            this.LabeledComboBoxShire.SelectedText = "";
            this.LabeledComboBoxShire.SelectedValue = null;
            this.LabeledComboBoxShire.Size = new System.Drawing.Size(228, 40);
            this.LabeledComboBoxShire.TabIndex = 2;
            this.LabeledComboBoxShire.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FlowLayoutPanelUchiwake
            // 
            this.FlowLayoutPanelUchiwake.AutoSize = true;
            this.FlowLayoutPanelUchiwake.Controls.Add(this.LabelCaptionUchiwake);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.LabelCaptionSyubetu);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku1);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku1);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku2);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku2);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku3);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku3);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku4);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku4);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku5);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku5);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku6);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku6);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku7);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku7);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.TextBoxKomoku8);
            this.FlowLayoutPanelUchiwake.Controls.Add(this.CheckBoxKomoku8);
            this.FlowLayoutPanelUchiwake.Location = new System.Drawing.Point(12, 18);
            this.FlowLayoutPanelUchiwake.Margin = new Padding(12, 0, 0, 0);
            this.FlowLayoutPanelUchiwake.Name = "FlowLayoutPanelUchiwake";
            this.FlowLayoutPanelUchiwake.Size = new System.Drawing.Size(635, 172);
            this.FlowLayoutPanelUchiwake.TabIndex = 0;
            // 
            // LabelCaptionUchiwake
            // 
            this.LabelCaptionUchiwake.GradientMode = TORMETO.Controls.LabelGradientMode.TopToBottom;
            this.LabelCaptionUchiwake.Location = new System.Drawing.Point(0, 0);
            this.LabelCaptionUchiwake.Name = "LabelCaptionUchiwake";
            this.LabelCaptionUchiwake.Size = new System.Drawing.Size(120, 20);
            this.LabelCaptionUchiwake.TabIndex = 0;
            this.LabelCaptionUchiwake.Text = "項目名称";
            this.LabelCaptionUchiwake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelCaptionSyubetu
            // 
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.LabelCaptionSyubetu, true);
            this.LabelCaptionSyubetu.GradientMode = TORMETO.Controls.LabelGradientMode.TopToBottom;
            this.LabelCaptionSyubetu.Location = new System.Drawing.Point(119, 0);
            this.LabelCaptionSyubetu.MaxTextLength = 86;
            this.LabelCaptionSyubetu.Name = "LabelCaptionSyubetu";
            this.LabelCaptionSyubetu.Size = new System.Drawing.Size(516, 20);
            this.LabelCaptionSyubetu.TabIndex = 1;
            this.LabelCaptionSyubetu.Text = "集計種別";
            this.LabelCaptionSyubetu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBoxKomoku1
            // 
            this.TextBoxKomoku1.ClientProcess = null;
            this.TextBoxKomoku1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku1.LabelText = "1";
            this.TextBoxKomoku1.LimitLength = 10;
            this.TextBoxKomoku1.Location = new System.Drawing.Point(0, 19);
            this.TextBoxKomoku1.MaxLabelLength = 3;
            this.TextBoxKomoku1.MaxLength = 10;
            this.TextBoxKomoku1.MaxTextLength = 17;
            this.TextBoxKomoku1.Name = "TextBoxKomoku1";
            this.TextBoxKomoku1.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku1.TabIndex = 2;
            this.TextBoxKomoku1.TrimEndMode = true;
            this.TextBoxKomoku1.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku1.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku1
            // 
            this.CheckBoxKomoku1.AutoTopMargin = false;
            this.CheckBoxKomoku1.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku1, true);
            this.CheckBoxKomoku1.GroupBoxVisible = false;
            this.CheckBoxKomoku1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku1.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku1.Location = new System.Drawing.Point(119, 19);
            this.CheckBoxKomoku1.MaxLabelLength = 0;
            this.CheckBoxKomoku1.MaxTextLength = 86;
            this.CheckBoxKomoku1.Name = "CheckBoxKomoku1";
            this.CheckBoxKomoku1.SelectedIndices = new int[0];
            this.CheckBoxKomoku1.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku1.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku1.TabIndex = 3;
            this.CheckBoxKomoku1.XMargin = 15;
            this.CheckBoxKomoku1.YMargin = 0;
            // 
            // TextBoxKomoku2
            // 
            this.TextBoxKomoku2.ClientProcess = null;
            this.TextBoxKomoku2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku2.LabelText = "2";
            this.TextBoxKomoku2.LimitLength = 10;
            this.TextBoxKomoku2.Location = new System.Drawing.Point(0, 38);
            this.TextBoxKomoku2.MaxLabelLength = 3;
            this.TextBoxKomoku2.MaxLength = 10;
            this.TextBoxKomoku2.MaxTextLength = 17;
            this.TextBoxKomoku2.Name = "TextBoxKomoku2";
            this.TextBoxKomoku2.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku2.TabIndex = 4;
            this.TextBoxKomoku2.TrimEndMode = true;
            this.TextBoxKomoku2.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku2.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku2
            // 
            this.CheckBoxKomoku2.AutoTopMargin = false;
            this.CheckBoxKomoku2.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku2, true);
            this.CheckBoxKomoku2.GroupBoxVisible = false;
            this.CheckBoxKomoku2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku2.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku2.Location = new System.Drawing.Point(119, 38);
            this.CheckBoxKomoku2.MaxLabelLength = 0;
            this.CheckBoxKomoku2.MaxTextLength = 86;
            this.CheckBoxKomoku2.Name = "CheckBoxKomoku2";
            this.CheckBoxKomoku2.SelectedIndices = new int[0];
            this.CheckBoxKomoku2.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku2.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku2.TabIndex = 5;
            this.CheckBoxKomoku2.XMargin = 15;
            this.CheckBoxKomoku2.YMargin = 0;
            // 
            // TextBoxKomoku3
            // 
            this.TextBoxKomoku3.ClientProcess = null;
            this.TextBoxKomoku3.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku3.LabelText = "3";
            this.TextBoxKomoku3.LimitLength = 10;
            this.TextBoxKomoku3.Location = new System.Drawing.Point(0, 57);
            this.TextBoxKomoku3.MaxLabelLength = 3;
            this.TextBoxKomoku3.MaxLength = 10;
            this.TextBoxKomoku3.MaxTextLength = 17;
            this.TextBoxKomoku3.Name = "TextBoxKomoku3";
            this.TextBoxKomoku3.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku3.TabIndex = 6;
            this.TextBoxKomoku3.TrimEndMode = true;
            this.TextBoxKomoku3.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku3.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku3
            // 
            this.CheckBoxKomoku3.AutoTopMargin = false;
            this.CheckBoxKomoku3.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku3, true);
            this.CheckBoxKomoku3.GroupBoxVisible = false;
            this.CheckBoxKomoku3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku3.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku3.Location = new System.Drawing.Point(119, 57);
            this.CheckBoxKomoku3.MaxLabelLength = 0;
            this.CheckBoxKomoku3.MaxTextLength = 86;
            this.CheckBoxKomoku3.Name = "CheckBoxKomoku3";
            this.CheckBoxKomoku3.SelectedIndices = new int[0];
            this.CheckBoxKomoku3.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku3.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku3.TabIndex = 7;
            this.CheckBoxKomoku3.XMargin = 15;
            this.CheckBoxKomoku3.YMargin = 0;
            // 
            // TextBoxKomoku4
            // 
            this.TextBoxKomoku4.ClientProcess = null;
            this.TextBoxKomoku4.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku4.LabelText = "4";
            this.TextBoxKomoku4.LimitLength = 10;
            this.TextBoxKomoku4.Location = new System.Drawing.Point(0, 76);
            this.TextBoxKomoku4.MaxLabelLength = 3;
            this.TextBoxKomoku4.MaxLength = 10;
            this.TextBoxKomoku4.MaxTextLength = 17;
            this.TextBoxKomoku4.Name = "TextBoxKomoku4";
            this.TextBoxKomoku4.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku4.TabIndex = 8;
            this.TextBoxKomoku4.TrimEndMode = true;
            this.TextBoxKomoku4.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku4.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku4
            // 
            this.CheckBoxKomoku4.AutoTopMargin = false;
            this.CheckBoxKomoku4.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku4, true);
            this.CheckBoxKomoku4.GroupBoxVisible = false;
            this.CheckBoxKomoku4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku4.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku4.Location = new System.Drawing.Point(119, 76);
            this.CheckBoxKomoku4.MaxLabelLength = 0;
            this.CheckBoxKomoku4.MaxTextLength = 86;
            this.CheckBoxKomoku4.Name = "CheckBoxKomoku4";
            this.CheckBoxKomoku4.SelectedIndices = new int[0];
            this.CheckBoxKomoku4.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku4.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku4.TabIndex = 9;
            this.CheckBoxKomoku4.XMargin = 15;
            this.CheckBoxKomoku4.YMargin = 0;
            // 
            // TextBoxKomoku5
            // 
            this.TextBoxKomoku5.ClientProcess = null;
            this.TextBoxKomoku5.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku5.LabelText = "5";
            this.TextBoxKomoku5.LimitLength = 10;
            this.TextBoxKomoku5.Location = new System.Drawing.Point(0, 95);
            this.TextBoxKomoku5.MaxLabelLength = 3;
            this.TextBoxKomoku5.MaxLength = 10;
            this.TextBoxKomoku5.MaxTextLength = 17;
            this.TextBoxKomoku5.Name = "TextBoxKomoku5";
            this.TextBoxKomoku5.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku5.TabIndex = 10;
            this.TextBoxKomoku5.TrimEndMode = true;
            this.TextBoxKomoku5.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku5.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku5
            // 
            this.CheckBoxKomoku5.AutoTopMargin = false;
            this.CheckBoxKomoku5.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku5, true);
            this.CheckBoxKomoku5.GroupBoxVisible = false;
            this.CheckBoxKomoku5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku5.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku5.Location = new System.Drawing.Point(119, 95);
            this.CheckBoxKomoku5.MaxLabelLength = 0;
            this.CheckBoxKomoku5.MaxTextLength = 86;
            this.CheckBoxKomoku5.Name = "CheckBoxKomoku5";
            this.CheckBoxKomoku5.SelectedIndices = new int[0];
            this.CheckBoxKomoku5.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku5.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku5.TabIndex = 11;
            this.CheckBoxKomoku5.XMargin = 15;
            this.CheckBoxKomoku5.YMargin = 0;
            // 
            // TextBoxKomoku6
            // 
            this.TextBoxKomoku6.ClientProcess = null;
            this.TextBoxKomoku6.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku6.LabelText = "6";
            this.TextBoxKomoku6.LimitLength = 10;
            this.TextBoxKomoku6.Location = new System.Drawing.Point(0, 114);
            this.TextBoxKomoku6.MaxLabelLength = 3;
            this.TextBoxKomoku6.MaxLength = 10;
            this.TextBoxKomoku6.MaxTextLength = 17;
            this.TextBoxKomoku6.Name = "TextBoxKomoku6";
            this.TextBoxKomoku6.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku6.TabIndex = 12;
            this.TextBoxKomoku6.TrimEndMode = true;
            this.TextBoxKomoku6.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku6.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku6
            // 
            this.CheckBoxKomoku6.AutoTopMargin = false;
            this.CheckBoxKomoku6.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku6, true);
            this.CheckBoxKomoku6.GroupBoxVisible = false;
            this.CheckBoxKomoku6.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku6.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku6.Location = new System.Drawing.Point(119, 114);
            this.CheckBoxKomoku6.MaxLabelLength = 0;
            this.CheckBoxKomoku6.MaxTextLength = 86;
            this.CheckBoxKomoku6.Name = "CheckBoxKomoku6";
            this.CheckBoxKomoku6.SelectedIndices = new int[0];
            this.CheckBoxKomoku6.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku6.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku6.TabIndex = 13;
            this.CheckBoxKomoku6.XMargin = 15;
            this.CheckBoxKomoku6.YMargin = 0;
            // 
            // TextBoxKomoku7
            // 
            this.TextBoxKomoku7.ClientProcess = null;
            this.TextBoxKomoku7.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku7.LabelText = "7";
            this.TextBoxKomoku7.LimitLength = 10;
            this.TextBoxKomoku7.Location = new System.Drawing.Point(0, 133);
            this.TextBoxKomoku7.MaxLabelLength = 3;
            this.TextBoxKomoku7.MaxLength = 10;
            this.TextBoxKomoku7.MaxTextLength = 17;
            this.TextBoxKomoku7.Name = "TextBoxKomoku7";
            this.TextBoxKomoku7.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku7.TabIndex = 14;
            this.TextBoxKomoku7.TrimEndMode = true;
            this.TextBoxKomoku7.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku7.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku7
            // 
            this.CheckBoxKomoku7.AutoTopMargin = false;
            this.CheckBoxKomoku7.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku7, true);
            this.CheckBoxKomoku7.GroupBoxVisible = false;
            this.CheckBoxKomoku7.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku7.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku7.Location = new System.Drawing.Point(119, 133);
            this.CheckBoxKomoku7.MaxLabelLength = 0;
            this.CheckBoxKomoku7.MaxTextLength = 86;
            this.CheckBoxKomoku7.Name = "CheckBoxKomoku7";
            this.CheckBoxKomoku7.SelectedIndices = new int[0];
            this.CheckBoxKomoku7.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku7.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku7.TabIndex = 15;
            this.CheckBoxKomoku7.XMargin = 15;
            this.CheckBoxKomoku7.YMargin = 0;
            // 
            // TextBoxKomoku8
            // 
            this.TextBoxKomoku8.ClientProcess = null;
            this.TextBoxKomoku8.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxKomoku8.LabelText = "8";
            this.TextBoxKomoku8.LimitLength = 10;
            this.TextBoxKomoku8.Location = new System.Drawing.Point(0, 152);
            this.TextBoxKomoku8.MaxLabelLength = 3;
            this.TextBoxKomoku8.MaxLength = 10;
            this.TextBoxKomoku8.MaxTextLength = 17;
            this.TextBoxKomoku8.Name = "TextBoxKomoku8";
            this.TextBoxKomoku8.Size = new System.Drawing.Size(120, 20);
            this.TextBoxKomoku8.TabIndex = 16;
            this.TextBoxKomoku8.TrimEndMode = true;
            this.TextBoxKomoku8.TextChanged += new System.EventHandler(this.TextBoxKomoku_TextChanged);
            this.TextBoxKomoku8.EnabledChanged += new System.EventHandler(this.TextBoxKomoku_EnabledChanged);
            // 
            // CheckBoxKomoku8
            // 
            this.CheckBoxKomoku8.AutoTopMargin = false;
            this.CheckBoxKomoku8.ClientProcess = null;
            this.FlowLayoutPanelUchiwake.SetFlowBreak(this.CheckBoxKomoku8, true);
            this.CheckBoxKomoku8.GroupBoxVisible = false;
            this.CheckBoxKomoku8.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.CheckBoxKomoku8.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.CheckBoxKomoku8.Location = new System.Drawing.Point(119, 152);
            this.CheckBoxKomoku8.MaxLabelLength = 0;
            this.CheckBoxKomoku8.MaxTextLength = 86;
            this.CheckBoxKomoku8.Name = "CheckBoxKomoku8";
            this.CheckBoxKomoku8.SelectedIndices = new int[0];
            this.CheckBoxKomoku8.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckBoxKomoku8.Size = new System.Drawing.Size(516, 20);
            this.CheckBoxKomoku8.TabIndex = 17;
            this.CheckBoxKomoku8.XMargin = 15;
            this.CheckBoxKomoku8.YMargin = 0;
            // 
            // GroupBoxUchiwake
            // 
            this.GroupBoxUchiwake.AutoTopMargin = false;
            this.GroupBoxUchiwake.BottomControl = null;
            this.GroupBoxUchiwake.Controls.Add(this.FlowLayoutPanelUchiwake);
            this.GroupBoxUchiwake.Location = new System.Drawing.Point(12, 121);
            this.GroupBoxUchiwake.Name = "GroupBoxUchiwake";
            this.GroupBoxUchiwake.Size = new System.Drawing.Size(662, 205);
            this.GroupBoxUchiwake.TabIndex = 4;
            this.GroupBoxUchiwake.TabStop = false;
            this.GroupBoxUchiwake.Text = "支払内訳（&C）";
            // 
            // CheckBoxZeiritsuUchiwake
            // 
            this.CheckBoxZeiritsuUchiwake.Location = new System.Drawing.Point(352, 78);
            this.CheckBoxZeiritsuUchiwake.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxZeiritsuUchiwake.MaxTextLength = 30;
            this.CheckBoxZeiritsuUchiwake.Name = "CheckBoxZeiritsuUchiwake";
            this.CheckBoxZeiritsuUchiwake.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxZeiritsuUchiwake.TabIndex = 3;
            this.CheckBoxZeiritsuUchiwake.Text = "税率別内訳を出力する(&D)";
            this.CheckBoxZeiritsuUchiwake.UseVisualStyleBackColor = true;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(689, 372);
            this.Controls.Add(this.GroupBoxUchiwake);
            this.Controls.Add(this.LabeledComboBoxShire);
            this.Controls.Add(this.CheckBoxZeiritsuUchiwake);
            this.MaxItemCount = 4;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.CheckBoxZeiritsuUchiwake, 0);
            this.Controls.SetChildIndex(this.LabeledComboBoxShire, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.GroupBoxUchiwake, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.FlowLayoutPanelUchiwake.ResumeLayout(false);
            this.GroupBoxUchiwake.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku1;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku1;

        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku2;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku2;

        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku3;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku3;

        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku4;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku4;

        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku5;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku5;

        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku6;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku6;

        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku7;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku7;

        private TORMETO.Controls.TormetoGroupBox GroupBoxUchiwake;

        private TORMETO.Controls.TormetoLabeledTextBox TextBoxKomoku8;

        private TORMETO.Controls.TormetoMultiCheckBox CheckBoxKomoku8;

        private TORMETO.Controls.TormetoCheckBox CheckBoxZeiritsuUchiwake;
        #endregion


        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxShire;

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelUchiwake;

        private TORMETO.Controls.TormetoLabel LabelCaptionUchiwake;

        private TORMETO.Controls.TormetoLabel LabelCaptionSyubetu;

    }
}
