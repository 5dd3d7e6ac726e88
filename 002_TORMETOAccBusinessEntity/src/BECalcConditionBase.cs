/*
 * Abstract base for aggregation conditions. It holds the calculation types, the KmkCondition list,
 * the HojoId and ShoId lists, the date range and the MgrBuCondition, and offers static validators
 * for callers to use. The constructor gives every list and MgrBuCondition a fresh instance, so a
 * new condition never starts with null collections. Each validator wraps EntityValidator or
 * AccEntityValidator checks in a lambda and hands it, together with throwOnError, to
 * ValidateItemHelper, using the caption constants as item names. The interval list belongs to the
 * instance and is exposed only internally.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using TORMETO.BaseFramework;

    /// <summary>
    /// <para>集計共通条件部品を表します。</para>
    /// </summary>
    [Serializable]
    public abstract class BECalcConditionBase : BusinessEntityBase, IBusinessEntityBase {
        #region 定数

        /// <summary>
        /// 集計条件項目表示名
        /// </summary>
        public const string CalcTypesCaption = "集計条件";

        /// <summary>
        /// 科目集計方法項目表示名
        /// </summary>
        public const string CalcKmkWayCaption = "科目集計方法";

        /// <summary>
        /// 集計日付(開始)項目表示名
        /// </summary>
        public const string CalcDateFromCaption = "集計日付(開始)";

        /// <summary>
        /// 集計日付(終了)項目表示名
        /// </summary>
        public const string CalcDateToCaption = "集計日付(終了)";

        /// <summary>
        /// 集計主科目ID項目表示名
        /// </summary>
        public const string KmkConditionListCaption = "主科目IDリスト";

        /// <summary>
        /// 集計明細科目ID項目表示名
        /// </summary>
        public const string HojoIdListCaption = "補助・中科目IDリスト";

        /// <summary>
        /// 集計小科目ID項目表示名
        /// </summary>
        public const string ShoIdListCaption = "小科目IDリスト";

        /// <summary>
        /// 管理部門情報項目表示名
        /// </summary>
        public static readonly string MgrBuConditionCaption = string.Format("{0}/{1}", BEMgr.MasterName, BEBu.MasterName);
        #endregion 定数

        #region インスタンス
        /// <summary>
        /// 区間リスト
        /// </summary>
        private readonly List<PeriodDate> m_IntervalList = new List<PeriodDate>();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        protected BECalcConditionBase() {
            // CalcKmkWay starts at None and the lists start empty. The properties stay settable,
            // so they can still be replaced with null later, and ValidateKmkConditionList and
            // ValidateIdList check for null before iterating.
            this.CalcKmkWay = CalcKmkWayFlags.None;
            this.KmkConditionList = new List<KmkCondition>();
            this.HojoIdList = new List<int>();
            this.ShoIdList = new List<int>();
            this.MgrBuCondition = new MgrBuCondition();
        }

        #endregion インスタンス

        #region メソッド

        /// <summary>
        /// IBusinessEntityBase.GetInvalidMessage() の実装です。
        /// </summary>
        public abstract string GetInvalidMessage();

        /// <summary>
        /// IBusinessEntityBase.Validate() の実装です。
        /// </summary>
        public abstract bool Validate();

        #endregion メソッド

        #region プロパティー

        /// <summary>
        /// <para>集計条件を取得または設定します。</para>
        /// </summary>
        public CalcTypeForZanCalcFlags CalcTypes { get; set; }

        /// <summary>
        /// <para>科目集計方法を取得または設定します。</para>
        /// </summary>
        public CalcKmkWayFlags CalcKmkWay { get; set; }

        /// <summary>
        /// <para>集計日付(開始)を取得または設定します。</para>
        /// </summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>
        /// <para>集計日付(終了)を取得または設定します。</para>
        /// </summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>
        /// 集計主科目ID一覧リストを取得または設定します。
        /// </summary>
        public List<KmkCondition> KmkConditionList { get; set; }

        /// <summary>
        /// <para>集計補助・中科目ID一覧リストを取得または設定します。</para>
        /// </summary>
        public List<int> HojoIdList { get; set; }

        /// <summary>
        /// <para>集計小科目ID一覧を取得または設定します。</para>
        /// </summary>
        public List<int> ShoIdList { get; set; }

        /// <summary>
        /// <para>管理部門情報</para>
        /// </summary>
        public MgrBuCondition MgrBuCondition { get; set; }

        #endregion プロパティー

        #region プロパティ

        /// <summary>
        /// <para>区間リストを取得します。</para>
        /// </summary>
        internal List<PeriodDate> IntervalList {
            // Returns the same readonly list on every call: callers cannot replace it, but they
            // can add to it or clear it.
            get {
                return this.m_IntervalList;
            }
        }

        #endregion プロパティ

        #region ユーティリティ

        /// <summary>
        /// 日付を検証します。
        /// </summary>
        /// <param name="date">検証対象</param>
        /// <param name="throwOnError">検証エラー時の動作</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag"><seealso cref="TormetoValidateException.Tag"/></param>
        /// <returns><paramref name="throwOnError"/>が<c>false</c>の時に<see cref="ValidateException"/>が発生しなければ<c>true</c>。</returns>
        public static bool ValidateDate(IntDate date, bool throwOnError, string itemName, object tag) {
            // The date check runs inside the lambda, so ValidateItemHelper decides from
            // throwOnError how a failure is reported.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckDateEmpty(date, false, itemName, tag);
            });
        }

        /// <summary>
        /// 集計日に指定があるかをチェックします。
        /// </summary>
        /// <param name="dateFrom">集計日（開始）</param>
        /// <param name="dateTo">集計日（終了）</param>
        /// <param name="throwOnError">エラー時に例外発生有無</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>検証結果</returns>
        public static bool ValidateDateFromTo(IntDate dateFrom, IntDate dateTo, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The two dates are checked against each other rather than each on its own, and
                // the messages use the fixed CalcDateFrom and CalcDateTo captions rather than a
                // name given by the caller.
                AccEntityValidator.CheckMagnitudeCorrelationDate(dateFrom, dateTo, BECalcConditionBase.CalcDateToCaption, BECalcConditionBase.CalcDateFromCaption, tag);
            });
        }

        /// <summary>
        /// 主科目ID一覧リストを検証します。
        /// </summary>
        /// <param name="kmkConditionList">検証対象</param>
        /// <param name="throwOnError">検証エラー時の動作</param>
        /// <param name="tag"><seealso cref="TormetoValidateException.Tag"/></param>
        /// <returns><paramref name="throwOnError"/>が<c>false</c>の時に<see cref="ValidateException"/>が発生しなければ<c>true</c>。</returns>
        public static bool ValidateKmkConditionList(List<KmkCondition> kmkConditionList, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The list itself is checked first, then each row for null and each KmkId against
                // 1 with CheckGreater; every failure uses the KmkConditionListCaption item name.
                EntityValidator.CheckNull(kmkConditionList, BECalcConditionBase.KmkConditionListCaption, tag);

                foreach (var row in kmkConditionList) {
                    EntityValidator.CheckNull(row, BECalcConditionBase.KmkConditionListCaption, tag);
                    EntityValidator.CheckGreater(row.KmkId, 1, BECalcConditionBase.KmkConditionListCaption, tag);
                }
            });
        }

        /// <summary>
        /// ID一覧リストを検証します。
        /// </summary>
        /// <param name="idList">検証対象</param>
        /// <param name="throwOnError">検証エラー時の動作</param>
        /// <param name="itemName">ID名</param>
        /// <param name="tag"><seealso cref="TormetoValidateException.Tag"/></param>
        /// <returns><paramref name="throwOnError"/>が<c>false</c>の時に<see cref="ValidateException"/>が発生しなければ<c>true</c>。</returns>
        public static bool ValidateIdList(List<int> idList, bool throwOnError, string itemName, object tag) {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(idList, itemName, tag);

                idList.ForEach(id =>
                {
                    // Each id is checked against 1 with CheckGreater under the caller's itemName,
                    // so the same helper can check HojoIdList and ShoIdList.
                    EntityValidator.CheckGreater(id, 1, itemName, tag);
                });
            });
        }
        #endregion ユーティリティ
    }
}
