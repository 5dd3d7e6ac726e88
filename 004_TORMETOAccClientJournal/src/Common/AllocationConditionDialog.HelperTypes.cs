/*
 * Holds the helper logic of the generic allocation condition dialog: a test of whether an
 * auto-allocation master entry can be applied, a display wrapper for tax calculation modes,
 * debit/credit recalculation flags for past entries, and comparers that order the search result
 * ListView. Each result row's Tag holds an InputSlipAllocationInfo, and the comparers read the
 * row's SortItem. The base comparer handles the column bounds, missing tags and the sort
 * direction. Each derived comparer (simple, direct, batch) picks the field for the current
 * ColumnType and compares strings under the server database collation. Because the ColumnIndex
 * setter toggles or resets the direction, callers must assign it (and SortColumnType) before each
 * sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates;
using TORMETO.Acc.ClTools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 共通配賦条件ダイアログ
    /// </summary>
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        #region メソッド
        /// <summary>
        /// 分割集計マスタの内容と入力配賦区分の依存関係
        /// </summary>
        private bool IsAutoAllocationApplicable(BEAuto auto)
        {
            // True only when none of the manager, BU and account lock types is set, the master has
            // exactly one data row, and its MgrId is 0 or equals the input allocation's MgrId. For
            // example, a master with two DataList entries, or with MgrId 5 while
            // m_BEInputAllocation.MgrId is 3, yields false.
            return
                auto.MgrLockType == BusinessEntity.MasterLockType.None &&
                auto.BuLockType == BusinessEntity.MasterLockType.None &&
                auto.KmkLockType == BusinessEntity.MasterLockType.None &&
                auto.DataList.Count == 1 &&
                (auto.MgrId == 0 || auto.MgrId == m_BEInputAllocation.MgrId);
        }
        #endregion
        #region ネストクラス
        #region 税計算方式
        /// <summary>
        /// 税計算方式のデータソースとして利用するためのクラス
        /// </summary>
        private class TaxCalcModeDataSource
        {
            /// <summary>
            /// 税計算方式
            /// </summary>
            private readonly TaxCalcMode m_TaxCalcMode;

            /// <summary>
            /// 税計算方式の表示文字列
            /// </summary>
            private readonly string m_TaxCalcModeName;

            /// <summary>
            /// 税計算方式
            /// </summary>
            public TaxCalcMode TaxCalcMode
            {
                get { return m_TaxCalcMode; }
            }

            /// <summary>
            /// 税計算方式の表示文字列
            /// </summary>
            public string TaxCalcModeName
            {
                get { return m_TaxCalcModeName; }
            }

            /// <summary>
            /// 初期化
            /// </summary>
            internal TaxCalcModeDataSource(TaxCalcMode taxCalcMode)
            {
                // The mode is kept alongside its label so a bound control can show TaxCalcModeName
                // while reading TaxCalcMode back as the value.
                this.m_TaxCalcMode = taxCalcMode;
                // The label is the enum's numeric value cast to short, a colon, then the text
                // TermTool returns for that field; a mode with underlying value 2 would show as
                // "2:" followed by its text.
                this.m_TaxCalcModeName = String.Format("{0}:{1}", (short)taxCalcMode, TermTool.GetEnumFieldText(taxCalcMode));
            }
        }
        #endregion
        #region 過去仕訳の再計算可否判定情報
        /// <summary>
        /// 過去仕訳の再計算可否判定情報
        /// </summary>
        private class PastDataCalcTaxMoneyInfo
        {
            /// <summary>
            /// 借方の税計算の必要性
            /// </summary>
            public bool DrCalc { get; set; }

            /// <summary>
            /// 貸方の税計算の必要性
            /// </summary>
            public bool CrCalc { get; set; }
        }
        #endregion
        #region 検索結果の並べ替え
        /// <summary>
        /// ListViewの行を入力配賦入力検索結果一時テーブルのソート対象フィールド及び入力配賦データに基づき並び替えるためのクラス。
        /// </summary>
        private abstract class ListViewResultSorterBase : IComparer
        {
            #region フィールド
            /// <summary>比較対象の列番号</summary>
            protected int m_ColumnIndex = 0;
            /// <summary>ソート順序</summary>
            protected SortOrder m_Order = SortOrder.None;
            #endregion
            #region プロパティ
            /// <summary>
            /// サーバーのDBのCollationを取得する。
            /// </summary>
            protected DatabaseCollationType CollationType { get; private set; }

            /// <summary>
            /// ソート対象の列タイプ
            /// </summary>
            public ColumnType SortColumnType { get; set; }

            /// <summary>
            /// 比較対象の列番号
            /// </summary>
            public int ColumnIndex
            {
                get { return m_ColumnIndex; }
                // Assigning the column that is already current flips the direction, and any other
                // column restarts at Ascending. A None order is not Ascending, so it also becomes
                // Ascending. Since the initial state is column 0 with None, assigning 0 first
                // gives Ascending; assigning 2 and then 2 again gives Ascending, then Descending.
                // SortColumnType is not touched here and must be kept in step separately, because
                // CompareCore uses it.
                set
                {
                    if (value == m_ColumnIndex)
                    {
                        // 新規選択された列が以前の列と同じ場合、ソート順序を逆に
                        m_Order = (m_Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
                    }
                    else
                    {
                        // 新規選択された列がこれまでの列と異なる場合、昇順にソート設定
                        m_Order = SortOrder.Ascending;
                    }

                    // Stored only after the direction is decided, since the toggle needs the
                    // previous index for its comparison.
                    m_ColumnIndex = value;
                }
            }
            #endregion
            #region コンストラクタ
            /// <summary>
            /// 比較するためのクラスを初期化する。
            /// </summary>
            /// <param name="collation">サーバーのDBのCollation</param>
            public ListViewResultSorterBase(DatabaseCollationType collation)
            {
                // Fixed for the comparer's lifetime; the derived CompareCore implementations pass
                // it to every string comparison.
                CollationType = collation;
            }
            #endregion
            #region メソッド
            /// <summary>
            ///  Compareの実処理を行う。
            /// </summary>
            /// <param name="sortColumnType">ソート対象の列</param>
            /// <param name="x">入力配賦のソートアイテム</param>
            /// <param name="y">入力配賦のソートアイテム</param>
            /// <returns>-1, 0, 1</returns>
            protected abstract int CompareCore(AllocationConditionDialog<T>.ColumnType sortColumnType, InputSlipAllocationSortItem x, InputSlipAllocationSortItem y);

            /// <summary>
            /// ２つのListViewItemオブジェクトを比較して、相対的な並び順を判断する。
            /// </summary>
            /// <param name="x">比較対象１</param>
            /// <param name="y">比較対象２</param>
            /// <returns>比較結果。負数：比較対象1 &lt; 比較対象2, 0：比較対象1 = 比較対象2, 正数：比較対象1 &gt; 比較対象2</returns>
            public int Compare(object x, object y)
            {
                // Both arguments are assumed to be ListViewItem, so any other object type makes
                // the cast throw.
                ListViewItem listViewItemX = (ListViewItem)x;
                ListViewItem listViewItemY = (ListViewItem)y;

                // A row with too few subitems for the selected column compares equal to
                // everything. This return comes before the direction handling, so it is neither
                // negated nor affected by None.
                if (listViewItemX.SubItems.Count <= ColumnIndex || listViewItemY.SubItems.Count <= ColumnIndex)
                {
                    return 0;
                }

                //ソートアイテムタグが存在しない場合
                int result = 0;
                // A row without a tag ranks below a tagged one: x without a tag against a tagged y
                // gives -1. Tagless rows therefore come first in ascending order and, after
                // negation, last in descending order.
                if (listViewItemX.Tag == null && listViewItemY.Tag == null)
                {
                    result = 0;
                }
                else if (listViewItemX.Tag != null && listViewItemY.Tag == null)
                {
                    result = 1;
                }
                else if (listViewItemX.Tag == null && listViewItemY.Tag != null)
                {
                    result = -1;
                }
                //ソートアイテムタグが存在する場合
                else
                {
                    // Both tags are assumed to be InputSlipAllocationInfo. The field compared is
                    // chosen by SortColumnType, not by ColumnIndex, which is used only for the
                    // bounds check above.
                    result = CompareCore(SortColumnType, ((InputSlipAllocationInfo)listViewItemX.Tag).SortItem, ((InputSlipAllocationInfo)listViewItemY.Tag).SortItem);
                }

                // Direction is applied after the raw comparison, so CompareCore only ever has to
                // produce an ascending result.
                switch (m_Order)
                {
                    case SortOrder.Descending:
                        return (-1) * result;
                    case SortOrder.None:
                        // With None every pair is equal, so rows keep no defined order until
                        // ColumnIndex has been assigned at least once.
                        return 0;
                    case SortOrder.Ascending:
                    default:
                        return result;
                }
            }
            #endregion
        }
        /// <summary>
        /// 簡単配賦入力の検索結果
        /// </summary>
        private class ListViewResultSorterSimple : ListViewResultSorterBase
        {
            #region コンストラクタ
            /// <summary>
            /// 比較するためのクラスを初期化する。
            /// </summary>
            /// <param name="collationType">サーバーのDBのCollation</param>
            public ListViewResultSorterSimple(DatabaseCollationType collationType)
                : base(collationType)
            {
            }
            #endregion
            #region メソッド
            /// <summary>
            ///  Compareの実処理を行う。
            /// </summary>
            /// <param name="sortColumnType">ソート対象の列</param>
            /// <param name="x">入力配賦のソートアイテム</param>
            /// <param name="y">入力配賦のソートアイテム</param>
            /// <returns>-1, 0, 1</returns>
            protected override int CompareCore(ColumnType sortColumnType, InputSlipAllocationSortItem x, InputSlipAllocationSortItem y)
            {
                // Only Date, AllocationBasis, AllocationBaseKmk and Summary are accepted; TaxClass
                // or FundTradeMode reaching this switch throws TormetoArgumentException.
                switch (sortColumnType)
                {
                    case ColumnType.Date:
                        return IntDate.Compare(x.Date, y.Date);
                    case ColumnType.AllocationBasis:
                        return StringTool.Compare(x.AllocationBasisName, y.AllocationBasisName, CollationType);
                    case ColumnType.AllocationBaseKmk:
                        return StringTool.Compare(x.AllocationBaseKmk, y.AllocationBaseKmk, CollationType);
                    case ColumnType.Summary:
                        return StringTool.Compare(x.Summary, y.Summary, CollationType);
                    default:
                        throw new TormetoArgumentException("簡単配賦入力の検索結果リストビューで選択できないソートタイプが指定されました。");
                }
            }
            #endregion
        }
        /// <summary>
        /// 直接配賦入力の検索結果
        /// </summary>
        private class ListViewResultSorterDirect : ListViewResultSorterBase
        {
            #region コンストラクタ
            /// <summary>
            /// 比較するためのクラスを初期化する。
            /// </summary>
            /// <param name="collationType">サーバーのDBのCollation</param>
            public ListViewResultSorterDirect(DatabaseCollationType collationType)
                : base(collationType)
            {
            }
            #endregion
            #region メソッド
            /// <summary>
            ///  Compareの実処理を行う。
            /// </summary>
            /// <param name="sortColumnType">ソート対象の列</param>
            /// <param name="x">入力配賦のソートアイテム</param>
            /// <param name="y">入力配賦のソートアイテム</param>
            /// <returns>-1, 0, 1</returns>
            protected override int CompareCore(ColumnType sortColumnType, InputSlipAllocationSortItem x, InputSlipAllocationSortItem y)
            {
                // Accepts the same four columns as the simple comparer and throws on TaxClass or
                // FundTradeMode.
                switch (sortColumnType)
                {
                    case ColumnType.Date:
                        return IntDate.Compare(x.Date, y.Date);
                    case ColumnType.AllocationBasis:
                        return StringTool.Compare(x.AllocationBasisName, y.AllocationBasisName, CollationType);
                    case ColumnType.AllocationBaseKmk:
                        return StringTool.Compare(x.AllocationBaseKmk, y.AllocationBaseKmk, CollationType);
                    case ColumnType.Summary:
                        return StringTool.Compare(x.Summary, y.Summary, CollationType);
                    default:
                        throw new TormetoArgumentException("直接配賦入力の検索結果リストビューで選択できないソートタイプが指定されました。");
                }
            }
            #endregion
        }
        /// <summary>
        /// 一括配賦入力の検索結果
        /// </summary>
        private class ListViewResultSorterBatch : ListViewResultSorterBase
        {
            #region コンストラクタ
            /// <summary>
            /// 比較するためのクラスを初期化する。
            /// </summary>
            /// <param name="collationType">サーバーのDBのCollation</param>
            public ListViewResultSorterBatch(DatabaseCollationType collationType)
                : base(collationType)
            {
            }
            #endregion
            #region メソッド
            /// <summary>
            ///  Compareの実処理を行う。
            /// </summary>
            /// <param name="sortColumnType">ソート対象の列</param>
            /// <param name="x">入力配賦のソートアイテム</param>
            /// <param name="y">入力配賦のソートアイテム</param>
            /// <returns>-1, 0, 1</returns>
            protected override int CompareCore(ColumnType sortColumnType, InputSlipAllocationSortItem x, InputSlipAllocationSortItem y)
            {
                // The batch result list is the only one that also sorts by tax class name and fund
                // trade mode.
                switch (sortColumnType)
                {
                    case ColumnType.Date:
                        return IntDate.Compare(x.Date, y.Date);
                    case ColumnType.AllocationBasis:
                        return StringTool.Compare(x.AllocationBasisName, y.AllocationBasisName, CollationType);
                    case ColumnType.AllocationBaseKmk:
                        return StringTool.Compare(x.AllocationBaseKmk, y.AllocationBaseKmk, CollationType);
                    case ColumnType.TaxClass:
                        return StringTool.Compare(x.TaxClassName, y.TaxClassName, CollationType);
                    case ColumnType.FundTradeMode:
                        // FundTradeMode is a bool, and bool.CompareTo ranks false before true, so
                        // in ascending order rows with false come first.
                        return x.FundTradeMode.CompareTo(y.FundTradeMode);
                    case ColumnType.Summary:
                        return StringTool.Compare(x.Summary, y.Summary, CollationType);
                    default:
                        throw new TormetoArgumentException("一括配賦入力の検索結果リストビューで選択できないソートタイプが指定されました。");
                }
            }
            #endregion
        }
        #endregion
        #region enum
        /// <summary>
        /// ソート対象のセルタイプ
        /// Openの結果一覧の列と一致すること
        /// </summary>
        private enum ColumnType
        {
            /// <summary>
            /// TaxClass (4) and FundTradeMode (5) are handled only by the batch comparer; the other
            /// comparers throw on them.
            /// </summary>
            Date = 0,
            AllocationBasis = 1,
            AllocationBaseKmk = 2,
            Summary = 3,
            TaxClass = 4,
            FundTradeMode = 5
        }
        #endregion
        #endregion
    }

    #region 配賦ダイアログソートアイテム
    /// <summary>
    /// 簡単配賦入力一時テーブルによるソートアイテムの値。
    /// </summary>
    internal class InputSlipAllocationSortItem
    {
        #region プロパティ
        /// <summary>
        /// 日付
        /// </summary>
        public IntDate Date { get; private set; }
        /// <summary>
        /// 配賦基準
        /// </summary>
        public string AllocationBasisName { get; private set; }
        /// <summary>
        /// 配賦先科目
        /// </summary>
        public string AllocationBaseKmk { get; private set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string Summary { get; private set; }
        /// <summary>
        /// 税計算区分
        /// </summary>
        public string TaxClassName { get; private set; }
        /// <summary>
        /// 資金繰り区分
        /// </summary>
        public bool FundTradeMode { get; private set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 配賦入力一時テーブルによるソートアイテムの値を表すインスタンスを構築する。
        /// </summary>
        /// <param name="date">日付</param>
        /// <param name="allocationBasisName">配賦基準名称</param>
        /// <param name="allocationBaseKmk">配賦先科目名称</param>
        /// <param name="summary">摘要コード</param>
        /// <param name="taxClassName">税計算区分名称</param>
        /// <param name="fundTradeMode">資金繰り区分</param>
        public InputSlipAllocationSortItem(IntDate date, string allocationBasisName, string allocationBaseKmk, string summary, string taxClassName, bool fundTradeMode)
        {
            // All setters are private, so a sort item cannot change after construction and a row's
            // sort key stays the value captured here.
            Date = date;
            AllocationBasisName = allocationBasisName;
            AllocationBaseKmk = allocationBaseKmk;
            Summary = summary;
            TaxClassName = taxClassName;
            FundTradeMode = fundTradeMode;
        }
        #endregion
    }
    #endregion
    #region 配賦ダイアログ情報
    /// <summary>
    /// 簡単配賦入力一時テーブルによるソートアイテム。
    /// </summary>
    internal class InputSlipAllocationInfo
    {
        #region プロパティ
        /// <summary>
        /// 入力配賦識別コードを取得する。
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// ソートアイテムを取得する。
        /// </summary>
        public InputSlipAllocationSortItem SortItem { get; private set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 配賦入力一時テーブルによるソートアイテムに対して設定するタグを設定する。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="sortItem">ソートアイテム</param>
        public InputSlipAllocationInfo(int id, InputSlipAllocationSortItem sortItem)
        {
            // The comparers read only SortItem; Id is carried alongside so the row can be traced
            // back to its input allocation record.
            Id = id;
            SortItem = sortItem;
        }
        #endregion
    }
    #endregion
}
