/*
 * Builds the check-box list for the report's output items and keeps it in step with the
 * controller's current report condition. OnLoad adds the items once, then sets each item's checked
 * and enabled state from CurrentCondition. ClickOkButton lets the base dialog run first, then
 * copies each item's checked state back into that same condition object. The items are addressed
 * by string keys, and the creation, update and write-back methods must use identical keys. The lot
 * items exist only when SysInfo.LotOption is On, and all three methods check that flag.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// Set inside CreateOutputItemCollection, so a later OnLoad does not add the items a second
        /// time and only refreshes their state.
        /// </summary>
        private bool m_ItemCreated;
        /// <summary>
        /// Supplies both SysInfo and CurrentCondition, and both are read through it on every use
        /// rather than cached.
        /// </summary>
        private readonly ReportController m_Controller;
        private System.ComponentModel.IContainer components = null;

        private BESysInfo SysInfo => m_Controller.SysInfo;
        
        public ItemSelectDialog(ReportController controller)
        {
            this.InitializeComponent();
            m_Controller = controller;
        }

        /// <summary>
        /// The condition is written only after the base OK handling returns; a null
        /// CurrentCondition is left untouched.
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Items are added and set before base.OnLoad runs, so the base load handling already
            // sees a filled list.
            UpdateItems();
            base.OnLoad(e);
        }

        private void UpdateItems()
        {
            if (!m_ItemCreated)
            {
                this.AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }
            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// List order is display order. Several labels come from SysInfo, so their captions are
        /// configurable. Irisu_Hakosu joins two names with "・", for example "A" and "B" give "A・B".
        /// </summary>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            m_ItemCreated = true;
            var sIrisu_Hakosu = SysInfo.IrisuMei + "・" + SysInfo.HakosuMei;

            var itemColRet = new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem("Bumon_Tantousya", "部門・担当"),
                new PelrinixListBoxItem("SokoCode", "倉庫"),
                new PelrinixListBoxItem("SyohinCode", "商品コード")
            };

            // UpdateItemCollection and SetOutputItemValue check the same flag, so they never
            // address lot items that were not added.
            if (SysInfo.LotOption == OnOffType.On)
            {
                itemColRet.Add(new PelrinixListBoxItem("LotNo", "ロットNo"));
                itemColRet.Add(new PelrinixListBoxItem("LotYukoKigen", "ロット期限"));
            }

            itemColRet.Add(new PelrinixListBoxItem("Irisu_Hakosu", sIrisu_Hakosu));
            itemColRet.Add(new PelrinixListBoxItem("Tani", SysInfo.TaniMei));
            itemColRet.Add(new PelrinixListBoxItem("Kingaku", "金額"));
            itemColRet.Add(new PelrinixListBoxItem("Biko", "備考"));
            itemColRet.Add(new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei));
            itemColRet.Add(new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei));
            itemColRet.Add(new PelrinixListBoxItem("Color", SysInfo.ColorMei));
            itemColRet.Add(new PelrinixListBoxItem("Size", SysInfo.SizeMei));
            itemColRet.Add(new PelrinixListBoxItem("ProjectCode", SysInfo.ProjectMei));

            return itemColRet;
        }
        
        /// <summary>
        /// Throws on a null condition, while SetOutputItemValue returns quietly on null.
        /// </summary>
        protected virtual void UpdateItemCollection(BES2300Condition targetCondition)
        {
            if (targetCondition == null)
            {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }
            
            // True when InjiTypeSyohin is false; ProjectCode is enabled only in that case.
            bool bIsSyohin = targetCondition.InjiTypeSyohin == false;
            bool bEnableSoko = true;
            bool bEnableScd = false;
            
            // The warehouse item is disabled for every ZaikoKanri value other than Off.
            if (SysInfo.ZaikoKanri != RevOnOffType.Off)
            {
                bEnableSoko = false;
            }
            
            // The product-code item is enabled only when Key2 is K27804.
            if (targetCondition.Key2 == KomokuID.K27804)
            {
                bEnableScd = true;
            }

            // Calls with a third argument pass the enable flags computed above; two-argument calls
            // pass only the checked state.
            this.UpdateItem("Bumon_Tantousya", targetCondition.IsBmnTan);
            this.UpdateItem("SokoCode", targetCondition.IsSoko, bEnableSoko);
            this.UpdateItem("SyohinCode", targetCondition.IsScd, bEnableScd);
            if (SysInfo.LotOption == OnOffType.On)
            {
                this.UpdateItem("LotNo", targetCondition.IsLotNo);
                this.UpdateItem("LotYukoKigen", targetCondition.IsLotYukoKigen);
            }

            this.UpdateItem("Irisu_Hakosu", targetCondition.IsIriHako);
            this.UpdateItem("Tani", targetCondition.IsTani);
            this.UpdateItem("Kingaku", targetCondition.IsKingaku);
            this.UpdateItem("Biko", targetCondition.IsBiko);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku);
            this.UpdateItem("Color", targetCondition.IsColor);
            this.UpdateItem("Size", targetCondition.IsSize);
            this.UpdateItem("ProjectCode", targetCondition.IsProject, bIsSyohin);
        }

        /// <summary>
        /// When LotOption is Off, the two lot flags are not written, so they keep their earlier
        /// values.
        /// </summary>
        protected virtual void SetOutputItemValue(BES2300Condition itemCondition)
        {
            if (itemCondition == null)
            {
                return;
            }

            itemCondition.IsBmnTan = this.GetItemChecked("Bumon_Tantousya");
            itemCondition.IsSoko = this.GetItemChecked("SokoCode");
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            if (SysInfo.LotOption == OnOffType.On)
            {
                itemCondition.IsLotNo = this.GetItemChecked("LotNo");
                itemCondition.IsLotYukoKigen = this.GetItemChecked("LotYukoKigen");
            }

            itemCondition.IsIriHako = this.GetItemChecked("Irisu_Hakosu");
            itemCondition.IsTani = this.GetItemChecked("Tani");
            itemCondition.IsKingaku = this.GetItemChecked("Kingaku");
            itemCondition.IsBiko = this.GetItemChecked("Biko");
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
            itemCondition.IsProject = this.GetItemChecked("ProjectCode");
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer-created components are released here; the base dialog then disposes
            // its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 180);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            this.ButtonOK.Location = new System.Drawing.Point(12, 203);
            this.ButtonCancel.Location = new System.Drawing.Point(90, 203);
            this.ButtonHelp.Location = new System.Drawing.Point(168, 203);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 237);
            this.MaxItemCount = 9;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);
        }
    }
}
