/*
 * Keeps a journal input's allocation definitions as a list of BEInputAllocation, plus a separate
 * status message for each AllocationKmkUniqueKey. It also defines shared column widths and money
 * limits for the input table. List lookups and replacements match an entry by comparing five
 * fields one by one: KmkId, HojoId, ShoId, TaxClassId and FundTradeMode. The status dictionary
 * instead matches by the key object's own equality. The list and the dictionary are independent,
 * so replacing a list entry leaves its status message as it was.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 入力ジャーナルの情報クラスです。
    /// </summary>
    public class A280InputEntity : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 配賦定義情報のリスト
        /// </summary>
        private List<BEInputAllocation> m_InputAllocationList = new List<BEInputAllocation>();
        /// <summary>
        /// 配賦定義情報のステータスメッセージのディクショナリ
        /// </summary>
        private Dictionary<AllocationKmkUniqueKey, string> m_StatusMessageDictionary = new Dictionary<AllocationKmkUniqueKey, string>();

        /// <summary>
        /// 配賦定義情報のリストを取得します。
        /// </summary>
        public List<BEInputAllocation> InputAllocationList
        {
            // Hands out the live list, not a copy, and there is no setter. Any Add, Remove or
            // Clear by a caller changes this entity's contents directly.
            get { return this.m_InputAllocationList; }
        }

        /// <summary>
        /// PTupleBaseを継承しているオブジェクトのコピーを行います。
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(A280InputEntity obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// PTupleBaseを継承しているオブジェクトのクローンを返します
        /// </summary>
        public A280InputEntity Clone()
        {
            return (A280InputEntity)base.Clone();
        }

        /// <summary>
        /// 指定したキーの配賦定義情報が保持しているステータスメッセージを返します。
        /// </summary>
        /// <param name="key">検索する配賦定義情報のキー</param>
        public string GetStatusMessage(AllocationKmkUniqueKey key)
        {
            // A key with no stored message yields an empty string, not null or an exception, so
            // callers can show the result as it is.
            string statusMessage = string.Empty;
            // The lookup uses AllocationKmkUniqueKey's Equals and GetHashCode. Unless that type
            // overrides them, only the very same key instance will match. A null key makes the
            // dictionary throw ArgumentNullException.
            if (this.m_StatusMessageDictionary.ContainsKey(key))
            {
                statusMessage = this.m_StatusMessageDictionary[key];
            }

            return statusMessage;
        }

        /// <summary>
        /// 指定したキーの配賦定義情報が保持しているステータスメッセージを更新します。
        /// </summary>
        /// <param name="key">更新する配賦定義情報のキー</param>
        /// <param name="statusMessage">更新するステータスメッセージ</param>
        public void SetStatusMessage(AllocationKmkUniqueKey key, string statusMessage)
        {
            // Acts as an upsert: an existing key is overwritten, otherwise the key is added.
            // Setting the same key twice therefore never throws for a duplicate.
            if (this.m_StatusMessageDictionary.ContainsKey(key))
            {
                this.m_StatusMessageDictionary[key] = statusMessage;
                return;
            }
            this.m_StatusMessageDictionary.Add(key, statusMessage);
        }

        /// <summary>
        /// 指定したキーの配賦定義情報を返します。
        /// </summary>
        /// <param name="key">検索する配賦定義情報のキー</param>
        public BEInputAllocation GetInputAllocationByKey(AllocationKmkUniqueKey key)
        {
            // A null key is reported the same way as a key that matches nothing.
            if (key == null)
            {
                return null;
            }
            // Compares field by field rather than using key equality, so a different key instance
            // with equal fields still matches. List.Find returns the first match or null, so later
            // duplicates are never seen.
            return this.InputAllocationList.Find(beInputAllocation =>
                    beInputAllocation.KmkId == key.KmkId && 
                    beInputAllocation.HojoId == key.HojoId && 
                    beInputAllocation.ShoId == key.ShoId && 
                    beInputAllocation.TaxClassId == key.TaxClassId &&
                    beInputAllocation.FundTradeMode == key.FundTradeMode);
        }

        /// <summary>
        /// 指定したキーの配賦定義情報を更新します
        /// </summary>
        /// <param name="key">更新する配賦定義情報のキー</param>
        /// <param name="beInputAllocation">	更新後の配賦定義情報</param>
        public void SetInputAllocationByKey(AllocationKmkUniqueKey key, BEInputAllocation beInputAllocation)
        {
            if (key == null)
            {
                return;
            }
            // Uses the same five-field match as GetInputAllocationByKey, so a get followed by a
            // set with one key reaches the same entry.
            int index = this.InputAllocationList.FindIndex(target =>
                    target.KmkId == key.KmkId &&
                    target.HojoId == key.HojoId &&
                    target.ShoId == key.ShoId &&
                    target.TaxClassId == key.TaxClassId &&
                    target.FundTradeMode == key.FundTradeMode);
            // A null key or no match returns silently, leaving the list unchanged, and the caller
            // gets no signal.
            if (index == -1)
            {
                return;
            }
            // Replaces only the first matching entry, in place, so list order is kept. The new
            // value is not checked against the key and may carry different fields or be null.
            this.InputAllocationList[index] = beInputAllocation;
        }
    }

    /// <summary>
    /// 入力ジャーナルのテーブル制御の共通処理を定義したクラスです。
    /// </summary>
    internal static class A280TableDefine
    {
        /// <summary>
        /// セルの表示幅を定義したクラスです。
        /// </summary>
        public static class CellWidthDefine
        {
            /// <summary>
            /// 余白
            /// </summary>
            public const float Margin = 1f;
            /// <summary>
            /// 括弧
            /// </summary>
            public const float Bracket = 2f;
            /// <summary>
            /// 構成比(対象科目)
            /// </summary>
            public const float RatioKmktText = 8f;
        }

        /// <summary>
        /// 金額欄の上限桁数
        /// </summary>
        public const int LimitLengthMoney = 12;

        /// <summary>
        /// 消費税欄の上限桁数
        /// </summary>
        public const int LimitLengthTaxMoney = 11;

        /// <summary>
        /// 金額の最大値
        /// </summary>
        public const decimal MaxLimitMoney = 999999999999;

        /// <summary>
        /// 金額の最小値
        /// </summary>
        public const decimal MinLimitMoney = -99999999999;

        /// <summary>
        /// 消費税金額の最大値
        /// </summary>
        public const decimal MaxLimitTaxMoney = 99999999999;

        /// <summary>
        /// 消費税金額の最小値
        /// </summary>
        public const decimal MinLimitTaxMoney = -9999999999;
    }
}
