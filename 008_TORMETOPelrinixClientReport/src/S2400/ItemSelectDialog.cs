/*
 * Lets the user choose which product columns (code, second name, Kikaku, Color, Size) are output,
 * reading and writing the flags on the controller's CurrentCondition. On load, the five list items
 * are created once, and all captions except the code caption come from SysInfo. Each item's
 * checked and enabled state is then refreshed from the condition. On OK, the base handling runs
 * first, and then each item's checked state is written back to the same condition. The string keys
 * must match across creation, UpdateItemCollection and SetOutputItemValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.BaseFramework;


namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 帳票の出力項目を選択するダイアログです
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        private IContainer components;

        /// <summary>
        /// Item captions are read through the controller, so m_Controller must be assigned before
        /// CreateOutputItemCollection runs, as the constructor does.
        /// </summary>
        private TORMETO.Pelrinix.BusinessEntity.BESysInfo SysInfo
        {
            get { return m_Controller.SysInfo; }
        }

        /// <summary>
        /// Set by CreateOutputItemCollection so that a second load of the dialog does not add the
        /// five items again.
        /// </summary>
        private bool m_ItemCreated;
        private readonly ReportController m_Controller;

        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();

            m_Controller = controller;
        }

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // When CurrentCondition is null, SetOutputItemValue returns and nothing is written
            // back.
            SetOutputItemValue(m_Controller.CurrentCondition);            
        }
        
        protected override void OnLoad(System.EventArgs e)
        {
            // Items are filled and synced before base.OnLoad, so they are in place when Load event
            // handlers run.
            UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// アイテムを更新します
        /// </summary>
        private void UpdateItems()
        {
            // The first load builds and adds the items, and later loads only refresh their state.
            if (m_ItemCreated == false)
            {
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }

            // Runs on every load, so the items reflect condition changes made since the dialog was
            // last shown; a null CurrentCondition throws here.
            UpdateItemCollection(m_Controller.CurrentCondition);
        }
        
        /// <summary>
        /// 出力項目のアイテムを作成します
        /// </summary>
        /// <returns>出力項目の集合</returns>
        protected virtual System.Collections.Generic.List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is set inside this factory, so any call to it marks the items as created.
            m_ItemCreated = true;

            return new List<PelrinixListBoxItem>
                       {
                           new PelrinixListBoxItem("SyohinCode", "商品コード"),
                           new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei),
                           new PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei),
                           new PelrinixListBoxItem("Color", this.SysInfo.ColorMei),
                           new PelrinixListBoxItem("Size", this.SysInfo.SizeMei)
                           
                       };
        }

        /// <summary>
        /// 出力項目のアイテムを帳票の設定状態に応じて変更します
        /// </summary>
        /// <param name="targetCondition">対象の帳票条件指示</param>
        protected virtual void UpdateItemCollection(BES2400Condition targetCondition)
        {
            if (targetCondition == null)
            {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // The Key3 comparison is passed as the third argument to UpdateItem for every key; for
            // example, if Key3 is any value other than KomokuID.Shohin, all five items receive
            // false.
            var enabled = targetCondition.Key3 == KomokuID.Shohin;
            var enabled1 = targetCondition.Key3 == KomokuID.Shohin;

            UpdateItem("SyohinCode", targetCondition.IsScd, enabled);
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, enabled1);
            UpdateItem("Kikaku", targetCondition.IsKikaku, enabled1);
            UpdateItem("Color", targetCondition.IsColor, enabled1);
            UpdateItem("Size", targetCondition.IsSize, enabled1);
        }

        /// <summary>
        /// 出力項目アイテムの値を指示に反映します
        /// </summary>
        /// <param name="itemCondition">項目の設定値</param>
        protected virtual void SetOutputItemValue(BES2400Condition itemCondition)
        {
            // Unlike UpdateItemCollection, a null condition is not an error here and simply leaves
            // nothing written.
            if (itemCondition == null)
            {
                return;
            }

            // All five flags are overwritten with whatever GetItemChecked returns for their keys.
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = GetItemChecked("Kikaku");
            itemCondition.IsColor = GetItemChecked("Color");
            itemCondition.IsSize = GetItemChecked("Size");
           
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 114);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 138);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 138);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(168, 138);
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 172);
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
