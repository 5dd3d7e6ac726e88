/*
 * Builds the columns and rows that the allocation target dialog shows, with one subclass per
 * product type. The dialog picks a subclass and calls InitializeListViewItemInfoList with the
 * entities, the set of selected keys and the masters. It then reads Columns and GetListViewItems,
 * so initialization must come first; otherwise no rows are produced. The non-Koeki62 variant has
 * five columns, including fund trade mode, and the Koeki62 variant has four, without it. Each row
 * comes from the matching item info class, whose texts follow the same column order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// リストビュー情報の基底クラスです。各製品種別毎に継承しインスタンスを作成することを前提とします。
    /// </summary>
    internal class ListViewInfoBase
    {
        /// <summary>
        /// リストビューアイテムの一覧を取得します。
        /// </summary>
        public List<ListViewItemInfoBase> ListViewItemInfoBaseList { get; private set; }

        /// <summary>
        /// リストビューカラムの一覧を取得します。
        /// </summary>
        public virtual ColumnHeader[] Columns { get; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ListViewInfoBase() : base()
        {
            // The list is created once here, and subclasses only clear and refill it, so
            // GetListViewItems never sees a null list.
            ListViewItemInfoBaseList = new List<ListViewItemInfoBase>();
        }

        /// <summary>
        /// リストビューアイテム情報の一覧を初期化します。
        /// </summary>
        public virtual void InitializeListViewItemInfoList(IEnumerable<SelectAllocationTargetEntity> entities, HashSet<AllocationKmkUniqueKey> selectedKeys, AllocationMasters masters)
        {

        }

        /// <summary>
        /// リストビューアイテムを取得します。
        /// </summary>
        public ListViewItem[] GetListViewItems()
        {
            // Projects each item info to a ListViewItem in list order, so rows keep the order of
            // the entities given at initialization; an empty list gives an empty array.
            return this.ListViewItemInfoBaseList.Select((itemInfo) =>
            {
                // Each call builds a new ListViewItem, so two calls to GetListViewItems return
                // separate item objects.
                return itemInfo.GetListViewItem();
            }).ToArray();
        }
    }

    /// <summary>
    /// 公益ではない製品種別用のリストビュー情報クラスです。
    /// </summary>
    internal class ListViewInfoNotKoeki62 : ListViewInfoBase
    {
        /// <summary>
        /// リストビューカラムの配列を取得します。
        /// </summary>
        public override ColumnHeader[] Columns
        {
            // Builds new header objects on every get, so each read returns its own array.
            get
            {
                // The five headers are code, name, tax class, fund trade mode and money, in the
                // same order as ListViewItemInfoNotKoeki62's texts; money is right aligned.
                return new ColumnHeader[]
                {
                    new ColumnHeader() { DisplayIndex = 0, Name = "ColumnHeaderCode", Text = "コード" },
                    new ColumnHeader() { DisplayIndex = 1, Name = "ColumnHeaderName", Text = "科目名" },
                    new ColumnHeader() { DisplayIndex = 2, Name = "ColumnHeaderTaxClassCode", Text = "税区分" },
                    new ColumnHeader() { DisplayIndex = 3, Name = "ColumnHeaderFundTradeMode", Text = "資金区分" },
                    new ColumnHeader() { DisplayIndex = 4, Name = "ColumnHeaderMoney", Text = "金額", TextAlign = HorizontalAlignment.Right },
                };
            }
        }

        /// <summary>
        /// リストビューアイテム情報の一覧を初期化します。
        /// </summary>
        public override void InitializeListViewItemInfoList(IEnumerable<SelectAllocationTargetEntity> entities, HashSet<AllocationKmkUniqueKey> selectedKeys, AllocationMasters masters)
        {
            // Clearing first makes a repeated initialization replace the rows instead of appending
            // duplicates.
            this.ListViewItemInfoBaseList.Clear();

            // Creates one item info per entity, in enumeration order; an empty sequence leaves the
            // list empty.
            foreach (var entity in entities)
            {
                // The item constructor uses the shared selectedKeys set to decide the row's
                // initial check state, and it throws if the entity is null.
                this.ListViewItemInfoBaseList.Add(new ListViewItemInfoNotKoeki62(entity, selectedKeys, masters));
            }
        }
    }

    /// <summary>
    /// 公益用のリストビュー情報クラスです。
    /// </summary>
    internal class ListViewInfoKoeki62 : ListViewInfoBase
    {
        /// <summary>
        /// リストビューカラムの配列を取得します。
        /// </summary>
        public override ColumnHeader[] Columns
        {
            // Builds new header objects on every get, as the non-Koeki62 variant does.
            get
            {
                // The four headers are code, name, tax class and money, with no fund trade mode,
                // so money moves to display index 3 to match ListViewItemInfoKoeki62's texts.
                return new ColumnHeader[]
                {
                    new ColumnHeader() { DisplayIndex = 0, Name = "ColumnHeaderCode", Text = "コード" },
                    new ColumnHeader() { DisplayIndex = 1, Name = "ColumnHeaderName", Text = "科目名" },
                    new ColumnHeader() { DisplayIndex = 2, Name = "ColumnHeaderTaxClassCode", Text = "税区分" },
                    new ColumnHeader() { DisplayIndex = 3, Name = "ColumnHeaderMoney", Text = "金額", TextAlign = HorizontalAlignment.Right },
                };
            }
        }

        /// <summary>
        /// リストビューアイテム情報の一覧を初期化します。
        /// </summary>
        public override void InitializeListViewItemInfoList(IEnumerable<SelectAllocationTargetEntity> entities, HashSet<AllocationKmkUniqueKey> selectedKeys, AllocationMasters masters)
        {
            // Clearing first makes a repeated initialization replace the rows instead of appending
            // to them.
            this.ListViewItemInfoBaseList.Clear();

            // Creates one item info per entity, in enumeration order.
            foreach (var entity in entities)
            {
                // Uses the Koeki62 item class, whose four texts line up with the headers above.
                this.ListViewItemInfoBaseList.Add(new ListViewItemInfoKoeki62(entity, selectedKeys, masters));
            }
        }
    }
}
