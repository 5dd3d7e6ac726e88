/*
 * Fills a two-pane reserve dialog built on AccReserveSettingDialogBase with BEHojoSimple entries,
 * each shown under a ListViewGroup named after its parent BEKmk. InitializeListViewItem builds an
 * id-keyed lookup of KmkList the first time it runs. It then sorts HojoSimpleList in place using
 * the collation given to the constructor. Finally it sends each entry to the base view or the
 * reserve view, depending on whether its id is in SelectedReserveKmkHojo.ReserveIdList. When an
 * item moves between views, CreateMoveListViewItem rebuilds it from its Tag so it lands in a
 * matching group of the destination view.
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
    public class AccReserveHojoSettingDialog : AccReserveSettingDialogBase
    {

        #region メンバ変数

        /// <summary>
        /// 科目ディクショナリ
        /// </summary>
        private Dictionary<int, BEKmk> m_KmkDictionary = null;

        /// <summary>
        /// 照合順
        /// </summary>
        private DatabaseCollationType m_Collation;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// The collation is kept only for the string comparisons in the sort inside
        /// InitializeListViewItem.
        /// </summary>
        public AccReserveHojoSettingDialog(int areaUserId, DatabaseCollationType collation)
            : base(areaUserId)
        {
            this.m_Collation = collation;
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

            // 科目ディクショナリが未生成の場合
            if (m_KmkDictionary == null)
            {
                // 科目を科目IDをキーにしたディクショナリに変換
                m_KmkDictionary = KmkList.ToDictionary(delegate(BEKmk target) { return target.Id; });
            }

            // Items are gathered here and added with one AddRange per view after the loop, so each
            // view receives them in the sorted order of HojoSimpleList.
            List<ListViewItem> baseItems = new List<ListViewItem>();
            List<ListViewItem> reserveItems = new List<ListViewItem>();

            // 補助科目リストをソートする
            this.HojoSimpleList.Sort(delegate(BEHojoSimple x, BEHojoSimple y)
            {
                // Keys are the parent BEKmk code, then the entry's own Code, Kana, Name and
                // finally Id, and each later key runs only when every earlier one ties; for
                // example, if both parents have code 100 and both entries have code 01, the kana
                // comparison decides.
                int ret = 0;
                BEKmk xKmk = null;
                BEKmk yKmk = null;
                m_KmkDictionary.TryGetValue(x.KmkId, out xKmk);
                m_KmkDictionary.TryGetValue(y.KmkId, out yKmk);
                // If either parent is missing from the dictionary, the parent-code key is skipped
                // and ordering starts at the entry's own code.
                if (xKmk != null && yKmk != null)
                {
                    ret = StringTool.Compare(xKmk.Code, yKmk.Code, this.m_Collation);
                }
                if (ret == 0)
                {
                    ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                }
                if (ret == 0)
                {
                    ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation);
                }
                if (ret == 0)
                {
                    ret = StringTool.Compare(x.Name, y.Name, this.m_Collation);
                }
                if (ret == 0)
                {
                    // The Id tie-breaker gives a definite order for entries that are equal on
                    // every string key.
                    ret = x.Id - y.Id;
                }
                return ret;
            }); 

            // 補助科目リスト数分ループする
            HojoSimpleList.ForEach(delegate(BEHojoSimple hojo)
            {
                // 科目ディクショナリに科目IDが無い場合
                if (!m_KmkDictionary.ContainsKey(hojo.KmkId))
                {
                    // Entries whose KmkId has no parent in KmkList are left out of both views.
                    return;
                }

                // 科目を科目IDから取得
                BEKmk kmk = m_KmkDictionary[hojo.KmkId];

                // 補助科目IDが予約IDリストに無いとき
                if (SelectedReserveKmkHojo.ReserveIdList.Find(delegate(int target) { return target == hojo.Id; }) == 0)
                {
                    // リストビューのアイテムに追加
                    baseItems.Add(CreateHojoListItem(kmk, hojo, this.ListViewBaseItemsGroups));
                    // List<int>.Find yields the default 0 when no id matches, so a 0 result routes
                    // the entry to the base view and returns before the reserve add below.
                    return;
                }

                // リストビューのアイテムに追加
                reserveItems.Add(CreateHojoListItem(kmk, hojo, this.ListViewReserveGroups));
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
            this.Text = "予約補助科目の設定";
            this.LabelBaseItemsText = "補助科目(&H):";
            this.ListViewBaseItemsCodeColumnText = "補助コード";
            this.ListViewBaseItemsNameColumnText = "補助名称";
            this.ListViewReserveCodeColumnText = "補助コード";
            this.ListViewReserveNameColumnText = "補助名称";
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
            // アイテムのTagから補助科目情報の取得
            BEHojoSimple hojo = item.Tag as BEHojoSimple;
            // Items built by CreateHojoListItem carry a BEHojoSimple in Tag, and any other Tag is
            // rejected with InvalidCastException.
            if (hojo == null)
            {
                throw new InvalidCastException("リストビューのアイテムの内容が不正です。");
            }

            // 科目を科目IDから検索
            BEKmk kmk = KmkList.Find(delegate(BEKmk targetKmk) { return targetKmk.Id == hojo.KmkId; });

            // 補助科目リストビューのアイテムを生成し返す
            return CreateHojoListItem(kmk, hojo, destinationView.Groups);
        }

        #endregion

        #region リストビューのアイテムを生成する処理

        /// <summary>
        /// Builds a two-column item (code, name) tagged with the hojo entity and placed in the
        /// group of groupCollection whose Header equals kmk.Name, creating and adding that group on
        /// first use; parents that share a name therefore share one group.
        /// </summary>
        private ListViewItem CreateHojoListItem(BEKmk kmk, BEHojoSimple hojo, ListViewGroupCollection groupCollection)
        {
            // 科目グループを取得
            bool newGroup = true;
            ListViewGroup kmkGroup = null;
            foreach (ListViewGroup existGroup in groupCollection)
            {
                // Header is compared with string ==, which is exact ordinal equality, so names
                // differing only in case or width get separate groups.
                if (existGroup.Header == kmk.Name)
                {
                    kmkGroup = existGroup;
                    newGroup = false;
                    break;
                }
            }

            // 科目グループが無い場合は作る
            if (newGroup)
            {
                kmkGroup = new ListViewGroup(kmk.Name);
                groupCollection.Add(kmkGroup);
            }

            ListViewItem createdItem = new ListViewItem(new string[] { hojo.Code, hojo.Name });
            // CreateMoveListViewItem reads this Tag back when the item is moved to the other view.
            createdItem.Tag = hojo;
            createdItem.Group = kmkGroup;
            return createdItem;
        }

        #endregion

    }
}
