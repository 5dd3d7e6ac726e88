/*
 * Holds slip search conditions in an XML-serializable form and turns them into a
 * BEInputSlipCondition query entity. The constructor starts every list empty and every range bound
 * null, and ConvertEntity reads each list's Count without a null check, so no list may be null
 * when it runs. ConvertEntity copies only the fields that are set. Each From/To pair becomes
 * either a two-item collection or a single value, with an operator chosen by SelectOperator;
 * fields left unset keep the result's own defaults.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    ///  伝票検索条件
    /// </summary>
    [Serializable]
    [XmlType("BEInputSlipCondition")]
    public class BEInputSlipConditionForApi : TORMETO.Acc.BusinessEntity.Interfaces.IConvertIntegrationEntityToEntity<BEInputSlipCondition>
    {
        /// <summary>
        /// BEVersion列定義を取得/設定します
        /// </summary>
        public Int32 BEVersion { get; set; }
        /// <summary>ヘッダーIDリストを取得/設定します</summary>
        [XmlArrayItem("HeaderId")]
        public List<int> HeaderIdList { get; set; }
        /// <summary>管理IDリストを取得/設定します</summary>
        [XmlArrayItem("MgrId")]
        public List<int> MgrList { get; set; }
        /// <summary>日付From列定義を取得/設定します</summary>
        public int? DateFrom { get; set; }
        /// <summary>日付To列定義を取得/設定します</summary>
        public int? DateTo { get; set; }
        /// <summary>番号From列定義を取得/設定します</summary>
        public Int32? NumberFrom { get; set; }
        /// <summary>番号To列定義を取得/設定します</summary>
        public Int32? NumberTo { get; set; }
        /// <summary>
        /// 仕訳区分リストを取得/設定します
        /// </summary>
        [XmlArrayItem("JournalClass")]
        public List<Int16> JournalClassList { get; set; }
        /// <summary>
        /// 状態リストを取得/設定します
        /// </summary>
        [XmlArrayItem("State")]
        public List<Int16> StateList { get; set; }
        /// <summary>
        /// 入力日時From列定義を取得/設定します
        /// </summary>
        public int? InputDateFrom { get; set; }
        /// <summary>
        /// 入力日時To列定義を取得/設定します
        /// </summary>
        public int? InputDateTo { get; set; }
        /// <summary>
        /// 入力者IDを取得/設定します
        /// </summary>
        public int? InputAreaUserId { get; set; }
        /// <summary>
        /// 入力モジュールを取得/設定します
        /// </summary>
        public string InputModule { get; set; }
        /// <summary>
        /// 科目IDを取得/設定します
        /// </summary>
        public int? KmkId { get; set; }
        /// <summary>
        /// 金額From列定義を取得/設定します
        /// </summary>
        public decimal? MoneyFrom { get; set; }
        /// <summary>
        /// 金額To列定義を取得/設定します
        /// </summary>
        public decimal? MoneyTo { get; set; }

        public BEInputSlipConditionForApi() : base()
        {
            BEVersion = 100;

            // An empty list means no filter on that field, so ConvertEntity skips it and leaves
            // the result's collection and operator untouched.
            HeaderIdList = new List<int>();
            MgrList = new List<int>();

            DateFrom = null;
            DateTo = null;
            NumberFrom = null;
            NumberTo = null;
            JournalClassList = new List<short>();
            StateList = new List<short>();
            InputDateFrom = null;
            InputDateTo = null;
            InputAreaUserId = null;
            InputModule = null;
            KmkId = null;
            MoneyFrom = null;
            MoneyTo = null;
        }

        public BEInputSlipCondition ConvertEntity()
        {
            BEInputSlipCondition result = new BEInputSlipCondition();

            if (this.HeaderIdList.Count > 0)
            {
                // This assigns the list reference, not a copy, so later changes to HeaderIdList
                // also change the result's collection; MgrList and the converted lists below are
                // handled the same way.
                result.HeaderIdCollection = this.HeaderIdList;
                result.HeaderIdOperator = WhereQueryOperator.In;
            }

            if (this.MgrList.Count > 0)
            {
                result.MgrIdCollection = this.MgrList;
                result.MgrIdOperator = WhereQueryOperator.In;
            }

            // 日付
            if (this.DateFrom.HasValue && this.DateTo.HasValue)
            {
                // When both bounds are given, From goes in first and To second, which is the order
                // the Between operator set below relies on.
                result.DateCollection.Add((IntDate)this.DateFrom.Value);
                result.DateCollection.Add((IntDate)this.DateTo.Value);
            }
            else if (this.DateFrom.HasValue)
            {
                // When only one bound is given, it goes into the single Date value; SelectOperator
                // then picks GreaterThanEqual for a lone From or LessThanEqual for a lone To.
                result.Date = (IntDate)this.DateFrom.Value;
            }
            else if (this.DateTo.HasValue)
            {
                result.Date = (IntDate)this.DateTo.Value;
            }
            // This runs even when neither bound is set, in which case SelectOperator returns None.
            result.DateOperator = this.SelectOperator(this.DateFrom.HasValue, this.DateTo.HasValue);

            // 番号
            if (this.NumberFrom.HasValue && this.NumberTo.HasValue)
            {
                result.NumberCollection.Add(this.NumberFrom.Value);
                result.NumberCollection.Add(this.NumberTo.Value);
            }
            else if (this.NumberFrom.HasValue)
            {
                result.Number = this.NumberFrom.Value;
            }
            else if (this.NumberTo.HasValue)
            {
                result.Number = this.NumberTo.Value;
            }
            result.NumberOperator = this.SelectOperator(this.NumberFrom.HasValue, this.NumberTo.HasValue);

            if (this.JournalClassList.Count > 0)
            {
                // Each Int16 is cast straight to the enum, so a number with no matching
                // JournalClass member still passes through unchanged.
                result.JournalClassCollection = this.JournalClassList.ConvertAll(item => (JournalClass)item);
                result.JournalClassOperator = WhereQueryOperator.In;
            }

            if (this.StateList.Count > 0)
            {
                result.StateCollection = this.StateList.ConvertAll(item => (JournalState)item);
                result.StateOperator = WhereQueryOperator.In;
            }
            else
            {
                // Unlike the other lists, an empty state list actively clears the result's
                // collection and sets None. Whatever default states the result starts with are
                // therefore dropped, and no state filter applies.
                result.StateCollection.Clear();
                result.StateOperator = WhereQueryOperator.None;
            }

            // 入力日時（Toはその日の終わりまで）
            if (this.InputDateFrom.HasValue && this.InputDateTo.HasValue)
            {
                result.InputDateTimeCollection.Add((DateTime)(IntDate)this.InputDateFrom.Value);
                // The To date is widened to the last millisecond of that day. It first becomes
                // midnight of day D, then D plus one day minus 1 ms, which is 23:59:59.999 on D,
                // so inputs made at any time that day still match. The From date stays at
                // midnight.
                result.InputDateTimeCollection.Add(((DateTime)(IntDate)this.InputDateTo.Value).AddDays(1).AddMilliseconds(-1));
            }
            else if (this.InputDateFrom.HasValue)
            {
                result.InputDateTime = (DateTime)(IntDate)this.InputDateFrom.Value;
            }
            else if (this.InputDateTo.HasValue)
            {
                result.InputDateTime = ((DateTime)(IntDate)this.InputDateTo.Value).AddDays(1).AddMilliseconds(-1);
            }
            result.InputDateTimeOperator = this.SelectOperator(this.InputDateFrom.HasValue, this.InputDateTo.HasValue);

            // Optional single-value filters are copied only when set; otherwise the result keeps
            // its own value.
            if (this.InputAreaUserId.HasValue)
            {
                result.InputAreaUserId = this.InputAreaUserId.Value;
            }

            // An empty string is treated the same as null, so it sets no module filter.
            if (!string.IsNullOrEmpty(this.InputModule))
            {
                result.InputModuleName = this.InputModule;
            }

            if (this.KmkId.HasValue)
            {
                result.KmkId = this.KmkId.Value;
            }

            // 金額
            if (this.MoneyFrom.HasValue || this.MoneyTo.HasValue)
            {
                // The money filter always uses Between, even when only one bound is given; a
                // missing bound is filled with a fixed wide limit. For example, MoneyTo = 5000
                // alone becomes Between -100000000000 and 5000.
                result.MoneyCollection.Add(this.MoneyFrom.HasValue ? this.MoneyFrom.Value : -100000000000m);
                result.MoneyCollection.Add(this.MoneyTo.HasValue ? this.MoneyTo.Value : 1000000000000m);
                result.MoneyOperator = WhereQueryOperator.Between;
            }

            return result;
        }

        /// <summary>
        /// Maps which bounds are present to an operator: both give Between, From alone gives
        /// GreaterThanEqual, To alone gives LessThanEqual, and neither gives None. The date, number
        /// and input-date ranges use it; the money range does not.
        /// </summary>
        private WhereQueryOperator SelectOperator(bool hasFromValue, bool hasToValue)
        {
            if (hasFromValue && hasToValue)
            {
                return WhereQueryOperator.Between;
            }
            if (hasFromValue)
            {
                return WhereQueryOperator.GreaterThanEqual;
            }
            if (hasToValue)
            {
                return WhereQueryOperator.LessThanEqual;
            }
            return WhereQueryOperator.None;
        }
    }
}
