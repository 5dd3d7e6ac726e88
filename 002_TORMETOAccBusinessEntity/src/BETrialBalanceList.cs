/*
 * Represents a list-style trial-balance row whose money columns are kept in a dictionary keyed by
 * column index. Each item holds a Money value and a TotalType. GetMoney and HasMoney look up the
 * column by key. GetRatio and HasRatio always report no ratio. Is0Yen, IsPlusCalculation and
 * TransferMoney work over the dictionary items instead of fixed fields, and BETrialBalanceListItem
 * serves only as the value type of that dictionary.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 試算表リストの項目を格納するビジネス エンティティ クラスです。
    /// </summary>
    /// <remarks>このクラスは コード ジェネレータ により生成されました。</remarks>
    [Serializable]
    public class BETrialBalanceListItem : BusinessEntityBase
    {
        /// <summary>行の種類　※独自項目</summary>
        [ToStringParameter]
        public TotalType ItemType { get; set; }

        /// <summary>金額　※独自項目</summary>
        [ToStringParameter]
        public decimal Money { get; set; }

        /// <remarks>
        /// 値が設定されているかをチェックします。
        /// </remarks>
        public string GetInvalidMessage()
        {
            return String.Empty;
        }

        /// <remarks>値が設定されているかをチェックします。</remarks>
        public bool Validate()
        {
            return true;
        }

        /// <summary>指定した試算表リストを自分自身にコピーを行います。</summary>
        /// <param name="obj">コピー先の試算表リスト</param>
        public void CopyTo(BETrialBalanceListItem obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>自分自身の試算表リストのコピーを作成します。</summary>
        new public BETrialBalanceListItem Clone()
        {
            return (BETrialBalanceListItem)base.Clone();
        }
    }

    /// <summary>
    /// 試算表リストを格納するビジネス エンティティ クラスです。 ※独自
    /// </summary>
    [Serializable]
    public class BETrialBalanceList : BETrialBalanceBase, ITrialBalanceResultRow, IItemNamePrefix
    {
        // フィールド // プロパティにStatusチェックを追加した場合戻り検索は行えなくなる (CSUseCaseモジュール通信の仕組みにより)

        [ToStringParameter()]
        public Dictionary<int, BETrialBalanceListItem> ItemDictionary { get; set; }

        public override string GetInvalidMessage()
        {
            return string.Empty;
        }

        public override bool Validate()
        {
            return true;
        }

        /// <summary>指定した試算表リストを自分自身にコピーを行います。</summary>
        /// <param name="obj">コピー先の試算表リスト</param>
        public void CopyTo(BETrialBalanceList obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>自分自身の試算表リストのコピーを作成します。</summary>
        new public BETrialBalanceList Clone()
        {
            return (BETrialBalanceList)base.Clone();
        }

        public override decimal GetMoney(int moneyColumnIndex)
        {
            BETrialBalanceListItem item;
            // A missing key leaves item null, and that column then reads as 0.
            this.ItemDictionary.TryGetValue(moneyColumnIndex, out item);

            if (item == null)
                return 0;

            return item.Money;
        }

        public override decimal GetRatio(int moneyColumnIndex)
        {
            return 0;
        }

        public override bool HasMoney(int moneyColumnIndex)
        {
            // Uses the same display-type filter as BETrialBalance.HasMoney.
            if (base.DisplayItemType != BusinessEntity.DisplayItemType.Kmk &&
                base.DisplayItemType != BusinessEntity.DisplayItemType.Calculation)
                return false;

            BETrialBalanceListItem item;
            // Only whether the key exists matters here, so a column holding 0 still counts as
            // having money.
            return this.ItemDictionary.TryGetValue(moneyColumnIndex, out item);
        }

        public override bool HasRatio(int moneyColumnIndex)
        {
            return false;
        }

        /// <summary>
        /// Built by joining TermTool.事業別 with the suffix 一覧表.
        /// </summary>
        public override string DisplayEntity
        {
            get
            {
                return string.Format("{0}一覧表", TermTool.事業別);
            }
        }

        internal override bool Is0Yen
        {
            get
            {
                // All returns true for an empty dictionary, so a row with no columns counts as
                // zero.
                return ItemDictionary.Values.All(value => value.Money == 0);
            }
        }

        internal override bool IsPlusCalculation(DrCrMode drCrMode)
        {
            // Only the first item in the dictionary's enumeration order decides the sign. An empty
            // dictionary returns false.
            BETrialBalanceListItem item = ItemDictionary.Values.FirstOrDefault();

            if (item == null)
                return false;

            decimal rowSum;

            // Uses the same sign rule as BETrialBalance: the debit side is negated and zero counts
            // as positive.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    rowSum = item.Money * -1;
                    break;

                case DrCrMode.Cr:
                    rowSum = item.Money;
                    break;

                default:
                    throw new TormetoException("集計対象に想定していない貸借区分が設定されています。");
            }

            return rowSum >= 0;
        }

        /// <remarks>金額値のみ（項目番号に応じたListItem.Money）を転写する</remarks>
        internal override void TransferMoney(BETrialBalanceBase source)
        {
            var sourceInstance = source as BETrialBalanceList;

            if (sourceInstance == null)
                return;

            // Only keys present in both dictionaries are updated. Extra source keys are ignored,
            // and target columns absent from the source keep their values. Each target item is
            // changed in place, so its ItemType stays the same.
            foreach (var sourceItemPair in sourceInstance.ItemDictionary)
            {
                int moneyColumnIndex = sourceItemPair.Key;
                BETrialBalanceListItem sourceItem = sourceItemPair.Value;
                BETrialBalanceListItem detItem;

                if (this.ItemDictionary.TryGetValue(moneyColumnIndex, out detItem))
                {
                    detItem.Money = sourceItem.Money;
                }
            }
        }
    }
}
