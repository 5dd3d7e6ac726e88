/*
 * Fills the base dialog's list box with four output items and keeps their check marks in step with
 * the controller's CurrentCondition. On load, the items are built once per dialog instance, with
 * captions taken from the controller's SysInfo, and then checked from the condition's
 * IsSyohinMei2, IsKikaku, IsColor and IsSize flags. On OK, the check states are written back into
 * that same condition object, so the controller sees the choice without any return value. The
 * string keys "SyohinMei2", "Kikaku", "Color" and "Size" link creation, checking and reading, so
 * they must match in all three places.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
namespace TORMETO.Pelrinix.Client.Report.SA300
{
    /// <summary>
    /// 出力項目入力画面クラス
    /// </summary>
    /// <remarks>
    /// <para>■説明  ：出力項目の入力画面表示を行います。 </para>
    /// <para>■保守情報</para>
    /// <list type="table">
    /// <listheader>
    /// <term>作成日</term>
    /// <description>2010/07/09</description>
    /// </listheader>
    /// </list>
    /// </remarks>
    internal partial class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region フィールド
        /// <summary>コントローラー</summary>
        private ReportController m_Controller = null;
        /// <summary>出力項目の作成フラグ （作成済み：true）</summary>
        private bool m_ItemCreated = false;

        #endregion

        #region プロパティ

        /// <summary>
        /// Read through the controller on every access, so it relies on the controller passed to
        /// the constructor being non-null.
        /// </summary>
        private BESysInfo SysInfo
        {
            get { return m_Controller.SysInfo; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="controller">コントローラー</param>
        public ItemSelectDialog(ReportController controller)
            : base()
        {
            // The designer sets MaxItemCount to 4, which matches the four items built in
            // CreateOutputItemCollection.
            this.InitializeComponent();

            this.m_Controller = controller;
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 画面ロードイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the items and their check states are already in place
            // when the base load handling runs.
            this.UpdateItems();
            base.OnLoad(e);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 出力項目を更新します。
        /// </summary>
        private void UpdateItems()
        {
            //出力項目リストが作成されていなければ作成する。
            if (!m_ItemCreated)
            {

                // The m_ItemCreated guard stops a second call from adding the four items again.
                // The items are created only on the first call, while the check states are
                // refreshed on every call.
                AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }
            //出力項目のチェック状態を更新する。
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目を作成します。
        /// </summary>
        /// <returns>出力項目リスト</returns>
        private List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is set here, not in UpdateItems, so any caller of this method marks the
            // list as built.
            m_ItemCreated = true;
            // The first argument is the key that UpdateItem and GetItemChecked look up. The second
            // is the caption shown to the user.
            return new List<PelrinixListBoxItem>() 
                { 
                    new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
                    new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
                    new PelrinixListBoxItem("Color", SysInfo.ColorMei),
                    new PelrinixListBoxItem("Size", SysInfo.SizeMei)

                };
        }


        /// <summary>
        /// 出力項目のチェック状態を更新します。
        /// </summary>
        private void UpdateItemCollection(BESA300Condition targetCondition)
        {
            // Each key must be one of the keys created in CreateOutputItemCollection.
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            this.UpdateItem("Color",targetCondition.IsColor, true);
            this.UpdateItem("Size", targetCondition.IsSize, true);
        }

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base handling runs first, and only then are the check states copied into the
            // condition.
            base.ClickOkButton();

            //選択された転記項目を抽出条件設定
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// ControllerのCurrentConditionに、ダイアログの出力項目チェック項目を設定する
        /// </summary>
        /// <param name="itemCondition">出力項目に関する条件</param>
        private void SetOutputItemValue(BESA300Condition itemCondition)
        {
            // With no condition, nothing is written and the dialog closes as the base handled it.
            if (itemCondition == null)
            {
                return;
            }

            // This writes into the controller's own CurrentCondition object, so the change takes
            // effect at once.
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");

        }
        #endregion


    }
}
