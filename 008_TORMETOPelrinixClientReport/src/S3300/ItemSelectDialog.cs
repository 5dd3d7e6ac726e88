/*
 * Lets the user choose which columns a report prints and how amounts are shown, reading from and
 * writing back to the controller's CurrentCondition. On load, the seventeen list items are built
 * once, and then their checked states and the amount radio are refreshed from the condition and
 * SysInfo settings. On OK, the selection is validated. If no countable column is checked, a
 * warning is shown and a flag makes the next FormClosing cancel, so the dialog stays open. Only
 * after validation passes are the radio choice and every item's checked state copied into the
 * condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;


namespace TORMETO.Pelrinix.Client.Report.S3300
{
    /// <summary>
    /// Class ItemSelectDialog
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        private IContainer components;
        private TormetoMultiRadioButton tormetoMultiRadioButton1;
        /// <summary>
        /// Supplies SysInfo for item labels and settings, the CurrentCondition the dialog reads and
        /// writes, and the Title used in the warning box; it must be non-null by load time, since
        /// OnLoad dereferences it through UpdateItems.
        /// </summary>
        public ReportController m_Controller { get; set; }

        private BESysInfo SysInfo { get { return m_Controller.SysInfo; } }

        /// <summary>
        /// Set inside CreateOutputItemCollection, so a later load refreshes checked states without
        /// adding the items a second time.
        /// </summary>
        private bool m_ItemCreated;
        /// <summary>
        /// Cleared when OK validation fails so that ItemSelectDialog_FormClosing cancels one close;
        /// it starts true, so an ordinary close or cancel is not blocked.
        /// </summary>
        private bool m_CheckValue = true;

        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();
            // Storing the controller after InitializeComponent is harmless because nothing in
            // InitializeComponent reads SysInfo or CurrentCondition.
            m_Controller = controller;
        }

        protected override void ClickOkButton()
        {
            // On failure the method returns before base.ClickOkButton and before any write, so
            // CurrentCondition keeps its previous values.
            if (CheckErr() == false)
            {
                MessageBox.Show(this, "出力項目の指定が正しくありません。", m_Controller.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_CheckValue = false;
                return;
            }

            base.ClickOkButton();
            // The radio index is cast straight to InKomiFlg, so the radio item order must match
            // the enum's underlying values: index 0 gives the value 0, and index 1 gives the value
            // 1.
            m_Controller.CurrentCondition.InKomiFlg = (InKomiFlg)tormetoMultiRadioButton1.SelectedIndex;
            SetOutputItemValue(m_Controller.CurrentCondition);
        }


        protected override void OnLoad(EventArgs e)
        {
            // Items are filled and checked before base.OnLoad runs, so the list already holds them
            // when the base load handling executes.
            UpdateItems();
            base.OnLoad(e);
        }


        private void UpdateItems()
        {
            // Only the first load builds the list; later calls reuse the items already added and
            // only re-apply the condition.
            if (!m_ItemCreated)
            {
                this.AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }

            // This is the inverse of the cast in ClickOkButton: the stored enum value selects the
            // radio index.
            tormetoMultiRadioButton1.SelectedIndex = (int)m_Controller.CurrentCondition.InKomiFlg;
            UpdateItemCollection(m_Controller.CurrentCondition);
        }


        /// <summary>
        /// An override must still set m_ItemCreated, or UpdateItems will add the items again on
        /// every load. The keys given here are the ones that UpdateItemCollection,
        /// SetOutputItemValue and CheckErr look up.
        /// </summary>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            m_ItemCreated = true;
            List<PelrinixListBoxItem> list = new List<PelrinixListBoxItem>()
			{
				new PelrinixListBoxItem("SyohinCode", "商品コード"),
				new PelrinixListBoxItem("Hachusu", "発注数"),
				new PelrinixListBoxItem("HachuKingaku", "発注金額"),
				new PelrinixListBoxItem("Syohizei", "消費税"),
				new PelrinixListBoxItem("Nyukasu", "入荷数"),
				new PelrinixListBoxItem("HachuZansu", "発注残数"),
				new PelrinixListBoxItem("HachuZandaka", "発注残高"),
				new PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei),
				new PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei),
				new PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei),
				new PelrinixListBoxItem("ShireKomoku1", SysInfo.ShireKomoku1Mei),
				new PelrinixListBoxItem("ShireKomoku2", SysInfo.ShireKomoku2Mei),
				new PelrinixListBoxItem("ShireKomoku3", SysInfo.ShireKomoku3Mei),
				new PelrinixListBoxItem("SyohinMei2",  SysInfo.SyohinMei2Mei),
				new PelrinixListBoxItem("Kikaku",  SysInfo.KikakuMei),
				new PelrinixListBoxItem("Color", SysInfo.ColorMei),
				new PelrinixListBoxItem("Size", SysInfo.SizeMei)
			};
            return list;
        }

        protected virtual void UpdateItemCollection(BES3300Condition targetCondition)
        {
            // Each UpdateItem call passes the key, the stored checked value and a flag. SyohinCode
            // needs both InjiTypeSyohin and Key3 == Syohin. The quantity items follow
            // InjiTypeSyohin, the six Komoku items follow their Gokei setting being ON, and the
            // last four follow Key3 == Syohin alone. The three amount items always get true. For
            // example, with Key3 Syohin and InjiTypeSyohin false, SyohinCode gets false while
            // Kikaku gets true.
            bool InjiTypeSyohin = targetCondition.InjiTypeSyohin;
            bool isEnableScd = InjiTypeSyohin && targetCondition.Key3 == KomokuID.Syohin;
            bool Syohinkomoku1Gokei = SysInfo.SyohinKomoku1Gokei == OnOffType.ON;
            bool Syohinkomoku2Gokei = SysInfo.SyohinKomoku2Gokei == OnOffType.ON;
            bool Syohinkomoku3Gokei = SysInfo.SyohinKomoku3Gokei == OnOffType.ON;
            bool Shirekomoku1Gokei = SysInfo.ShireKomoku1Gokei == OnOffType.ON;
            bool Shirekomoku2Gokei = SysInfo.ShireKomoku2Gokei == OnOffType.ON;
            bool Shirekomoku3Gokei = SysInfo.ShireKomoku3Gokei == OnOffType.ON;
            bool IsEnableColSi = targetCondition.Key3 == KomokuID.Syohin;
            //UpdateItem
            UpdateItem("SyohinCode", targetCondition.IsScd, isEnableScd);
            UpdateItem("Hachusu", targetCondition.IsHacSu, InjiTypeSyohin);
            UpdateItem("HachuKingaku", targetCondition.IsHacKingaku, true);
            UpdateItem("Syohizei", targetCondition.IsZei, true);
            UpdateItem("Nyukasu", targetCondition.IsNyukaSu, InjiTypeSyohin);
            UpdateItem("HachuZansu", targetCondition.IsHacZansu, InjiTypeSyohin);
            UpdateItem("HachuZandaka", targetCondition.IsHacZandaka, true);
            UpdateItem("SyohinKomoku1", targetCondition.IsSKomoku1, Syohinkomoku1Gokei);
            UpdateItem("SyohinKomoku2", targetCondition.IsSKomoku2, Syohinkomoku2Gokei);
            UpdateItem("SyohinKomoku3", targetCondition.IsSKomoku3, Syohinkomoku3Gokei);
            UpdateItem("ShireKomoku1", targetCondition.IsRKomoku1, Shirekomoku1Gokei);
            UpdateItem("ShireKomoku2", targetCondition.IsRKomoku2, Shirekomoku2Gokei);
            UpdateItem("ShireKomoku3", targetCondition.IsRKomoku3, Shirekomoku3Gokei);
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, IsEnableColSi);
            UpdateItem("Kikaku", targetCondition.IsKikaku, IsEnableColSi);
            UpdateItem("Color", targetCondition.IsColor, IsEnableColSi);
            UpdateItem("Size", targetCondition.IsSize, IsEnableColSi);
        }
        protected virtual void SetOutputItemValue(BES3300Condition itemCondition)
        {
            // A null condition returns early with nothing written.
            if (itemCondition == null)
            {
                return;
            }
            // Every item's checked state is copied back by key, including items whose UpdateItem
            // flag was false.
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            itemCondition.IsHacSu = GetItemChecked("Hachusu");
            itemCondition.IsHacKingaku = GetItemChecked("HachuKingaku");
            itemCondition.IsZei = GetItemChecked("Syohizei");
            itemCondition.IsNyukaSu = GetItemChecked("Nyukasu");
            itemCondition.IsHacZansu = GetItemChecked("HachuZansu");
            itemCondition.IsHacZandaka = GetItemChecked("HachuZandaka");
            itemCondition.IsSKomoku1 = GetItemChecked("SyohinKomoku1");
            itemCondition.IsSKomoku2 = GetItemChecked("SyohinKomoku2");
            itemCondition.IsSKomoku3 = GetItemChecked("SyohinKomoku3");
            itemCondition.IsRKomoku1 = GetItemChecked("ShireKomoku1");
            itemCondition.IsRKomoku2 = GetItemChecked("ShireKomoku2");
            itemCondition.IsRKomoku3 = GetItemChecked("ShireKomoku3");
            itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = GetItemChecked("Kikaku");
            itemCondition.IsColor = GetItemChecked("Color");
            itemCondition.IsSize = GetItemChecked("Size");
        }

        /// <summary>
        /// エラー項目チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckErr()
        {
            // Returns true as soon as one countable column is checked. Quantity items count only
            // when InjiTypeSyohin is set, Komoku items only when their Gokei setting is ON, and
            // the three amount items always count. SyohinCode, SyohinMei2, Kikaku, Color and Size
            // never count, so checking only those fails validation.
            bool InjiTypeSyohin = m_Controller.CurrentCondition.InjiTypeSyohin;
            if (InjiTypeSyohin == true && this.GetItemChecked("Hachusu") == true)
            {
                return true;
            }
            if (this.GetItemChecked("HachuKingaku") == true)
            {
                return true;
            }
            if (this.GetItemChecked("Syohizei") == true)
            {
                return true;
            }
            if (InjiTypeSyohin == true && this.GetItemChecked("Nyukasu") == true)
            {
                return true;
            }
            if (InjiTypeSyohin == true && this.GetItemChecked("HachuZansu") == true)
            {
                return true;
            }
            if (this.GetItemChecked("HachuZandaka") == true)
            {
                return true;
            }
            if (this.SysInfo.SyohinKomoku1Gokei == OnOffType.ON && this.GetItemChecked("SyohinKomoku1") == true)
            {
                return true;
            }
            if (this.SysInfo.SyohinKomoku2Gokei == OnOffType.ON && this.GetItemChecked("SyohinKomoku2") == true)
            {
                return true;
            }
            if (this.SysInfo.SyohinKomoku3Gokei == OnOffType.ON && this.GetItemChecked("SyohinKomoku3") == true)
            {
                return true;
            }
            if (this.SysInfo.ShireKomoku1Gokei == OnOffType.ON && this.GetItemChecked("ShireKomoku1") == true)
            {
                return true;
            }
            if (this.SysInfo.ShireKomoku2Gokei == OnOffType.ON && this.GetItemChecked("ShireKomoku2") == true)
            {
                return true;
            }
            if (this.SysInfo.ShireKomoku3Gokei == OnOffType.ON && this.GetItemChecked("ShireKomoku3") == true)
            {
                return true;
            }
            return false;
        }

        private void ItemSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This consumes the flag left by a failed OK: it cancels this one close and resets the
            // flag so a later close goes through.
            if (m_CheckValue == false)
            {
                e.Cancel = true;
                m_CheckValue = true;
            }
        }
        
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Windows フォーム デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoMultiRadioButton1 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.tormetoGroupBox.Size = new System.Drawing.Size(175, 247);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(69, 271);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(147, 271);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(225, 271);
            // 
            // tormetoMultiRadioButton1
            // 
            this.tormetoMultiRadioButton1.AutoTextSize = false;
            this.tormetoMultiRadioButton1.AutoTopMargin = false;
            this.tormetoMultiRadioButton1.BindingEntity = null;
            this.tormetoMultiRadioButton1.ClientProcess = null;
            this.tormetoMultiRadioButton1.GroupBoxVisible = true;
            this.tormetoMultiRadioButton1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税抜", 9, ""));
            this.tormetoMultiRadioButton1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込", 9, ""));
            this.tormetoMultiRadioButton1.Location = new System.Drawing.Point(196, 197);
            this.tormetoMultiRadioButton1.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.tormetoMultiRadioButton1.MaxLabelLength = 16;
            this.tormetoMultiRadioButton1.Name = "tormetoMultiRadioButton1";
            this.tormetoMultiRadioButton1.Size = new System.Drawing.Size(100, 62);
            this.tormetoMultiRadioButton1.TabIndex = 1;
            this.tormetoMultiRadioButton1.TargetProperty = null;
            this.tormetoMultiRadioButton1.Text = "金額表示(&J)";
            this.tormetoMultiRadioButton1.Vertical = true;
            this.tormetoMultiRadioButton1.XMargin = 12;
            this.tormetoMultiRadioButton1.YMargin = 6;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 305);
            this.Controls.Add(this.tormetoMultiRadioButton1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaxItemCount = 13;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ItemSelectDialog_FormClosing);
            this.Controls.SetChildIndex(this.tormetoMultiRadioButton1, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
