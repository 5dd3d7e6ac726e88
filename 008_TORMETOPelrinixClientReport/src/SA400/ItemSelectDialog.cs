/*
 * Shows a checklist of eleven report output items and syncs its checks with the controller's
 * current condition. Items are added once and then re-checked from the condition on every load.
 * Pressing OK writes the checks back into that same condition object. The item keys such as
 * "SyohinCode" tie CreateOutputItemCollection, UpdateItemCollection and SetOutputItemValue
 * together, so any key renamed or added must change in all three.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
    /// <summary>
    /// 出力項目を選択するダイアログです。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region - Fields -
        /// <summary>コンテナ</summary>
        private IContainer components = null;
        /// <summary>アイテムが生成されているかどうか</summary>
        private bool m_ItemCreated;
        /// <summary>コントローラ</summary>
        private readonly ReportController m_Controller;
        #endregion
        #region - Ctor -
        /// <summary>出力項目を選択するダイアログのコンストラクタです。</summary>
        /// <param name="controller">コントローラ</param>
        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();
            // The controller is stored after InitializeComponent, and it is first used in OnLoad,
            // when its SysInfo labels and CurrentCondition are read.
            m_Controller = controller;
        }
        #endregion

        #region - Overrides -
        /// <summary>Load</summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLoad(EventArgs e)
        {
            // Items are filled before base.OnLoad runs, so the list is already populated when the
            // base load handling executes.
            UpdateItems();

            base.OnLoad(e);
        }

        /// <summary>アイテムを更新します。</summary>
        private void UpdateItems()
        {
            // The flag keeps the list from being filled twice if the same dialog instance is
            // loaded again. Only the check states are refreshed on later loads.
            if (!m_ItemCreated)
            {
                // The list holds eleven entries, which matches MaxItemCount = 11 set in
                // InitializeComponent.
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());

                m_ItemCreated = true;
            }

            // The list is refreshed from CurrentCondition on every load, so checks that were
            // changed and then cancelled are reset to the stored condition.
            UpdateItemCollection(m_Controller.CurrentCondition);
        }
        #endregion
        #region - Templates -
        /// <summary>出力項目をリストボックスに追加します。</summary>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The last four captions come from SysInfo, so their labels follow system settings
            // while their keys stay fixed.
            return new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("KariSyukaZansu", "仮出荷残"),
                new PelrinixListBoxItem("HyokaTanka", "評価単価"),
                new PelrinixListBoxItem("HachuZansu", "発注残数"),
                new PelrinixListBoxItem("JuchuZansu", "受注残数"),
                new PelrinixListBoxItem("ZaikoTsukisu", "在庫月数"),
                new PelrinixListBoxItem("LocationNo", "ﾛｹｰｼｮﾝNo"),
                new PelrinixListBoxItem("SyohinMei2", m_Controller.SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", m_Controller.SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", m_Controller.SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", m_Controller.SysInfo.SizeMei)
            };
        }

        /// <summary>対象の条件指示を元にリストボックスを初期化するメソッド</summary>
        /// <param name="targetCondition">対象の条件指示</param>
        protected virtual void UpdateItemCollection(BESA400Condition targetCondition)
        {
            if (targetCondition == null)
            {
                // A missing condition is treated as an error here, whereas SetOutputItemValue
                // simply returns on null.
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // useItem is true only for ShiresakiBy order with InjiSyohinKomoku set. Any other
            // order gives false for SyohinCode and SyohinMei2, whatever InjiSyohinKomoku is.
            bool useItem = targetCondition.Order == BESA400Condition.SortOrder.ShiresakiBy
                           && targetCondition.InjiSyohinKomoku;

            UpdateItem("SyohinCode", targetCondition.IsScd, useItem);
            // The third argument is fixed at true for KariSyukaZansu, HachuZansu, JuchuZansu and
            // ZaikoTsukisu. For the others it depends on the condition.
            UpdateItem("KariSyukaZansu", targetCondition.IsKariSyukaZansu, true);
            UpdateItem("HyokaTanka", targetCondition.IsHyokaTanka,
                       targetCondition.InjiSyohinKomoku);
            UpdateItem("HachuZansu", targetCondition.IsHachuZansu, true);
            UpdateItem("JuchuZansu", targetCondition.IsJuchuZansu, true);
            UpdateItem("ZaikoTsukisu", targetCondition.IsZaikoTsukisu, true);
            // LocationNo depends on InjiLocationNo, while HyokaTanka, Kikaku, Color and Size
            // depend on InjiSyohinKomoku.
            UpdateItem("LocationNo", targetCondition.IsLocationNo,
                       targetCondition.InjiLocationNo);
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, useItem);
            UpdateItem("Kikaku", targetCondition.IsKikaku, targetCondition.InjiSyohinKomoku); 
            UpdateItem("Color", targetCondition.IsColor, targetCondition.InjiSyohinKomoku);
            UpdateItem("Size", targetCondition.IsSize, targetCondition.InjiSyohinKomoku);
        }

        /// <summary>
        /// The base OK handling runs first, and only afterwards are the check states copied into
        /// the condition.
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            //OKを押した場合はリストボックスのチェック状態を条件指示に反映する。
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        /// <summary>リストボックスのチェック状態を条件指示に反映させるメソッド</summary>
        /// <param name="itemCondition">現在の条件指示を保持するプロパティ</param>
        protected virtual void SetOutputItemValue(BESA400Condition itemCondition)
        {
            // A null condition leaves nothing to update, so the method returns silently.
            if (itemCondition == null)
            {
                return;
            }

            // Each flag takes the current checked state of its key. A new item needs a matching
            // line here as well as in UpdateItemCollection.
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            itemCondition.IsKariSyukaZansu = GetItemChecked("KariSyukaZansu");
            itemCondition.IsHyokaTanka = GetItemChecked("HyokaTanka");
            itemCondition.IsHachuZansu = GetItemChecked("HachuZansu");
            itemCondition.IsJuchuZansu = GetItemChecked("JuchuZansu");
            itemCondition.IsZaikoTsukisu = GetItemChecked("ZaikoTsukisu");
            itemCondition.IsLocationNo = GetItemChecked("LocationNo");
            itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = GetItemChecked("Kikaku");
            itemCondition.IsColor = GetItemChecked("Color");
            itemCondition.IsSize = GetItemChecked("Size");
        }
        #endregion
        #region - IDisposable member -
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it was created, and the base
            // dispose always runs after it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region - Component Designer Generated Code -
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 213);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 237);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 237);
            //
            // ButtonHelp
            //
            this.ButtonHelp.Location = new System.Drawing.Point(168, 237);
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 271);
            this.MaxItemCount = 11;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
