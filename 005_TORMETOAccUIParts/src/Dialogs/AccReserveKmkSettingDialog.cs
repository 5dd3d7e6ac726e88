/*
 * Fills the same two-pane reserve dialog with BEKmk entries directly, with no grouping or sorting.
 * InitializeListViewItem walks KmkList in its existing order. Each entity goes to the reserve view
 * if its Id is in SelectedReserveKmkHojo.ReserveIdList, and to the base view otherwise.
 * CreateMoveListViewItem rebuilds a moved item from the BEKmk stored in its Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    [CLSCompliant(false)]
    public class AccReserveKmkSettingDialog : AccReserveSettingDialogBase
    {

        #region コンストラクタ

        /// <summary>
        /// No collation is taken because entries keep KmkList order and nothing here compares
        /// strings.
        /// </summary>
        public AccReserveKmkSettingDialog(int areaUserId)
            : base(areaUserId)
        {
        }

        #endregion

        #region レイアウト初期化処理

        /// <summary>
        /// コントロールのレイアウト関連の初期化を行います。
        /// </summary>
        protected override void InitializeLayout()
        {
            // 静的テキストの設定
            SetControlText();
        }

        #endregion

        #region リストビューのアイテム設定処理

        /// <summary>
        /// リストビューのアイテムを設定します。
        /// </summary>
        protected override void InitializeListViewItem()
        {
            // リストビューのアイテムのクリア
            ClearListViewItem();

            // Items are collected per view and added with one AddRange each after the loop, so
            // both views keep KmkList order.
            List<ListViewItem> baseItems = new List<ListViewItem>();
            List<ListViewItem> reserveItems = new List<ListViewItem>();

            // 科目リスト数分ループ
            KmkList.ForEach(delegate(BEKmk kmk)
            {
                // 科目IDが予約IDリストに無いとき
                if (SelectedReserveKmkHojo.ReserveIdList.Find(delegate(int target) { return target == kmk.Id; }) == 0)
                {
                    // リストビューのアイテムに追加
                    baseItems.Add(CreateKmkListItem(kmk));
                    // List<int>.Find gives 0 when no id matches, so a 0 result places the entity
                    // in the base view and returns before the reserve add.
                    return;
                }

                // リストビューのアイテムに追加
                reserveItems.Add(CreateKmkListItem(kmk));
            });

            this.ListViewBaseItemsItemCollection.AddRange(baseItems.ToArray());
            this.ListViewReserveItemCollection.AddRange(reserveItems.ToArray());
        }

        #endregion

        #region 静的テキストの設定処理

        /// <summary>
        /// 静的テキストの設定を行います。
        /// </summary>
        private void SetControlText()
        {
            this.Text = "予約科目の設定";
            this.LabelBaseItemsText = "勘定科目(&K):";
            this.ListViewBaseItemsCodeColumnText = "科目コード";
            this.ListViewBaseItemsNameColumnText = "科目名称";
            this.ListViewReserveCodeColumnText = "科目コード";
            this.ListViewReserveNameColumnText = "科目名称";
        }

        #endregion

        #region 受け渡されたリストビューのアイテムから移動用リストビューのアイテムを生成する処理

        /// <summary>
        /// 受け渡されたリストビューのアイテムから移動用リストビューのアイテムを生成します。
        /// </summary>
        /// <param name="item">リストビューアイテム</param>
        /// <param name="destinationView">移動先のリストビュー</param>
        /// <returns>生成したリストビューのアイテム</returns>
        protected override ListViewItem CreateMoveListViewItem(ListViewItem item, ListView destinationView)
        {
            // アイテムのTagから科目情報の取得
            BEKmk kmk = item.Tag as BEKmk;
            // Only a Tag holding a BEKmk can be rebuilt; any other Tag throws
            // InvalidCastException.
            if (kmk == null)
            {
                throw new InvalidCastException("リストビューのアイテムの内容が不正です。");
            }

            // 科目リストビューのアイテムを生成し返す
            return CreateKmkListItem(kmk);
        }

        #endregion

        #region リストビューのアイテムを生成する処理

        /// <summary>
        /// Produces two columns, code then name, matching the headers set in SetControlText. The
        /// entity goes in Tag so a later move can recover it, and unlike the hojo items no group is
        /// assigned.
        /// </summary>
        private ListViewItem CreateKmkListItem(BEKmk kmk)
        {
            ListViewItem createdItem = new ListViewItem(new string[] { kmk.Code, kmk.Name });
            createdItem.Tag = kmk;
            return createdItem;
        }

        #endregion

    }
}
