/*
 * Lets the user pick which columns the H2600 report prints and whether amounts include tax,
 * reading from and writing back to the controller's CurrentCondition. On load, the list items are
 * built once, and then the radio button and every item's check state are filled from the
 * condition. On OK, the selection is validated. Only when it passes are the tax choice and all
 * check states copied back into that same condition object. String keys such as "SeiyakuKensu" tie
 * list items to condition flags, so they must match across CreateOutputItemCollection,
 * UpdateItemCollection, SetOutputItemValue and CheckErr.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
	internal class ItemSelectDialog : PelrinixItemSelectDialog
	{
        /// <summary>
        /// Supplies CurrentCondition, the SysInfo item names and total settings, and the Title used
        /// in the warning box. It is set once, in the constructor.
        /// </summary>
        private ReportController m_Controller { get; set; }

        public ItemSelectDialog(ReportController controller)
		{
			InitializeComponent();

            m_Controller = controller;
		}

        protected override void ClickOkButton()
        {
            // 必須チェック
            if (!CheckErr())
            {
                // Shown when no countable item is checked.
                System.Windows.Forms.MessageBox.Show(this, "出力項目の指定が正しくありません。",
                                                   this.m_Controller.Title,
                                                   System.Windows.Forms.MessageBoxButtons.OK,
                                                   System.Windows.Forms.MessageBoxIcon.Warning);
                // None keeps the dialog open so the user can correct the selection. Returning here
                // also skips the base handler and leaves the condition untouched.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // The condition is written only after the base handler has run.
            base.ClickOkButton();

            // 金額表示
            m_Controller.CurrentCondition.InKomiFlg = (InKomiFlg)MultiRadioButton.SelectedIndex;

            // 出力項目設定
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        protected override void OnLoad(EventArgs e)
		{
			// Items and check states are filled before the base OnLoad runs.
			UpdateItems();

			base.OnLoad(e);
		}

        /// <summary>
        /// Guards list creation, so a later UpdateItems call refreshes check states without adding
        /// the items a second time.
        /// </summary>
        private bool m_ItemCreated;

		private void UpdateItems()
		{
            if (!m_ItemCreated)
            {
                // 出力項目作成
                m_ItemCreated = true;
                // Adds all 17 items in the order CreateOutputItemCollection returns them.
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }

            // 金額表示
            MultiRadioButton.SelectedIndex = (int)m_Controller.CurrentCondition.InKomiFlg;

            // 出力項目
            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// The seven count and amount items have fixed labels. The other ten take their labels from
        /// SysInfo, so they follow the system's configured names.
        /// </summary>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
		{
			return new List<PelrinixListBoxItem> {
				new PelrinixListBoxItem("SyohinCode", "商品コード"),
				new PelrinixListBoxItem("SeiyakuKensu", "成約数"),
				new PelrinixListBoxItem("Seiyakudaka", "成約高"),
				new PelrinixListBoxItem("CancelKensu", "ｷｬﾝｾﾙ数"),
				new PelrinixListBoxItem("Canceldaka", "ｷｬﾝｾﾙ高"),
				new PelrinixListBoxItem("MitsumoriZanKensu", "見積残数"),
				new PelrinixListBoxItem("MitsumoriZandaka", "見積残高"),
				new PelrinixListBoxItem("SyohinKomoku1", this.m_Controller.SysInfo.SyohinKomoku1Mei),
				new PelrinixListBoxItem("SyohinKomoku2", this.m_Controller.SysInfo.SyohinKomoku2Mei),
				new PelrinixListBoxItem("SyohinKomoku3", this.m_Controller.SysInfo.SyohinKomoku3Mei),
				new PelrinixListBoxItem("UriageKomoku1", this.m_Controller.SysInfo.UriageKomoku1Mei),
				new PelrinixListBoxItem("UriageKomoku2", this.m_Controller.SysInfo.UriageKomoku2Mei),
				new PelrinixListBoxItem("UriageKomoku3", this.m_Controller.SysInfo.UriageKomoku3Mei),
				new PelrinixListBoxItem("SyohinMei2", this.m_Controller.SysInfo.SyohinMei2Mei),
				new PelrinixListBoxItem("Kikaku", this.m_Controller.SysInfo.KikakuMei),
				new PelrinixListBoxItem("Color", this.m_Controller.SysInfo.ColorMei),
				new PelrinixListBoxItem("Size", this.m_Controller.SysInfo.SizeMei)
			};
		}

        protected virtual void UpdateItemCollection(BEH2600Condition targetCondition)
		{
            // The third UpdateItem argument is true for the six count and amount measures. For
            // SyohinCode, SyohinMei2, Kikaku, Color and Size, it is true only when Key3 is Syohin.
            // For each item column, it is true only when that column's SysInfo total setting is
            // On. The second argument is always the condition's stored flag.
            bool hasSyohinOption = targetCondition.Key3 == KomokuID.Syohin;
            bool syohinGokei1 = this.m_Controller.SysInfo.SyohinKomoku1Gokei == OnOffType.On;
            bool syohinGokei2 = this.m_Controller.SysInfo.SyohinKomoku2Gokei == OnOffType.On;
            bool syohinGokei3 = this.m_Controller.SysInfo.SyohinKomoku3Gokei == OnOffType.On;
            bool uriageGokei1 = this.m_Controller.SysInfo.UriageKomoku1Gokei == OnOffType.On;
            bool uriageGokei2 = this.m_Controller.SysInfo.UriageKomoku2Gokei == OnOffType.On;
            bool uriageGokei3 = this.m_Controller.SysInfo.UriageKomoku3Gokei == OnOffType.On;

            UpdateItem("SyohinCode", targetCondition.IsScd, hasSyohinOption);
            UpdateItem("SeiyakuKensu", targetCondition.IsSeiyakusu, true);
            UpdateItem("Seiyakudaka", targetCondition.IsSeiyakudaka, true);
            UpdateItem("CancelKensu", targetCondition.IsCancelsu, true);
            UpdateItem("Canceldaka", targetCondition.IsCanceldaka, true);
            UpdateItem("MitsumoriZanKensu", targetCondition.IsMitsumoriZansu, true);
            UpdateItem("MitsumoriZandaka", targetCondition.IsMitsumoriZandaka, true);
            UpdateItem("SyohinKomoku1", targetCondition.IsSyohinKomoku1, syohinGokei1);
            UpdateItem("SyohinKomoku2", targetCondition.IsSyohinKomoku2, syohinGokei2);
            UpdateItem("SyohinKomoku3", targetCondition.IsSyohinKomoku3, syohinGokei3);
            UpdateItem("UriageKomoku1", targetCondition.IsUriageKomoku1, uriageGokei1);
            UpdateItem("UriageKomoku2", targetCondition.IsUriageKomoku2, uriageGokei2);
            UpdateItem("UriageKomoku3", targetCondition.IsUriageKomoku3, uriageGokei3);
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, hasSyohinOption);
            UpdateItem("Kikaku", targetCondition.IsKikaku, hasSyohinOption);
            UpdateItem("Color", targetCondition.IsColor, hasSyohinOption);
            UpdateItem("Size", targetCondition.IsSize, hasSyohinOption);
        }

        protected virtual void SetOutputItemValue(BEH2600Condition itemCondition)
        {
            if (itemCondition == null)
                return;

            // Every flag is overwritten with GetItemChecked's result, including items whose
            // UpdateItem third argument was false.
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            itemCondition.IsSeiyakusu = GetItemChecked("SeiyakuKensu");
            itemCondition.IsSeiyakudaka  = GetItemChecked("Seiyakudaka");
            itemCondition.IsCancelsu = GetItemChecked("CancelKensu");
            itemCondition.IsCanceldaka = GetItemChecked("Canceldaka");
            itemCondition.IsMitsumoriZansu = GetItemChecked("MitsumoriZanKensu");
            itemCondition.IsMitsumoriZandaka = GetItemChecked("MitsumoriZandaka");
            itemCondition.IsSyohinKomoku1 = GetItemChecked("SyohinKomoku1");
            itemCondition.IsSyohinKomoku2 = GetItemChecked("SyohinKomoku2");
            itemCondition.IsSyohinKomoku3 = GetItemChecked("SyohinKomoku3");
            itemCondition.IsUriageKomoku1 = GetItemChecked("UriageKomoku1");
            itemCondition.IsUriageKomoku2 = GetItemChecked("UriageKomoku2");
            itemCondition.IsUriageKomoku3 = GetItemChecked("UriageKomoku3");
            itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = GetItemChecked("Kikaku");
            itemCondition.IsColor = GetItemChecked("Color");
            itemCondition.IsSize = GetItemChecked("Size");
        }

        private bool CheckErr()
        {
            // The check passes when at least one of the six measures is checked, or an item column
            // whose SysInfo total is On is checked. SyohinCode, SyohinMei2, Kikaku, Color and Size
            // never count. For example, with only SyohinCode and Size checked, all twelve entries
            // are false and the check fails.
            List<bool> sChkItemList = new List<bool>() { 
                this.GetItemChecked("SeiyakuKensu"),
                this.GetItemChecked("Seiyakudaka"),
                this.GetItemChecked("CancelKensu"),
                this.GetItemChecked("Canceldaka"),
                this.GetItemChecked("MitsumoriZanKensu"),
                this.GetItemChecked("MitsumoriZandaka"),
                this.m_Controller.SysInfo.SyohinKomoku1Gokei == OnOffType.On && this.GetItemChecked("SyohinKomoku1"),
                this.m_Controller.SysInfo.SyohinKomoku2Gokei == OnOffType.On && this.GetItemChecked("SyohinKomoku2"),
                this.m_Controller.SysInfo.SyohinKomoku3Gokei == OnOffType.On && this.GetItemChecked("SyohinKomoku3"),
                this.m_Controller.SysInfo.UriageKomoku1Gokei == OnOffType.On && this.GetItemChecked("UriageKomoku1"),
                this.m_Controller.SysInfo.UriageKomoku2Gokei == OnOffType.On && this.GetItemChecked("UriageKomoku2"),
                this.m_Controller.SysInfo.UriageKomoku3Gokei == OnOffType.On && this.GetItemChecked("UriageKomoku3")
            };

            // A single true entry is enough.
            return sChkItemList.Contains(true);
        }

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, before the base class
            // disposes the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(175, 243);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(66, 262);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(144, 262);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(222, 262);
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTextSize = false;
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.MultiRadioButton.GroupBoxVisible = true;
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税抜"));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込"));
            this.MultiRadioButton.Location = new System.Drawing.Point(204, 199);
            this.MultiRadioButton.MaxLabelLength = 16;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size(90, 56);
            this.MultiRadioButton.TabIndex = 2;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "金額表示(&J)";
            this.MultiRadioButton.Vertical = true;
            this.MultiRadioButton.XMargin = 12;
            this.MultiRadioButton.YMargin = 6;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 296);
            this.Controls.Add(this.MultiRadioButton);
            this.MaxItemCount = 13;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.MultiRadioButton, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// A two-item amount display choice whose SelectedIndex is cast to and from InKomiFlg.
        /// Index 0 (税抜) corresponds to the InKomiFlg value 0 and index 1 (税込) to the value 1, so
        /// the item order in InitializeComponent decides what is stored.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
    }
}
