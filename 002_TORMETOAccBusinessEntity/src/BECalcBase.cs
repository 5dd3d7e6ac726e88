/*
 * Aggregation result row that carries the KmkId, HojoId, ShoId, MgrId and BuId keys plus
 * references to the matching master objects. Every shorter Join overload forwards to the five-list
 * Join and passes null for each master list it does not take. That Join indexes each non-null list
 * by Id, walks the rows, and sets every reference through GetValueOrEmpty. A master kind whose
 * list is null gets a null dictionary, so that reference is set to null on every row, replacing
 * any earlier value.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 集計共通計算結果部品
    /// </summary>
    [Serializable]
    public class BECalcBase : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ

        /// <summary>
        /// 科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>
        /// 補助ID/中科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int HojoId { get; set; }

        /// <summary>
        /// 小科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int ShoId { get; set; }

        /// <summary>
        /// 管理IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int MgrId { get; set; }

        /// <summary>
        /// 部門IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int BuId { get; set; }

        /// <summary>
        /// 科目を取得または設定します。
        /// </summary>
        public BEKmk Kmk { get; set; }

        /// <summary>
        /// 補助・中科目・小科目を取得または設定します。
        /// </summary>
        public BEHojoSimple HojoSimple { get; set; }

        /// <summary>
        /// 管理を取得または設定します。
        /// </summary>
        public BEMgr Mgr { get; set; }

        /// <summary>
        /// 部門を取得または設定します。
        /// </summary>
        public BEBu Bu { get; set; }

        /// <summary>
        /// 貸借フラグを取得または設定します。
        /// </summary>
        internal DrCrMode DrCrMode { get; set; }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// IBusinessEntityBase.GetInvalidMessage() の実装です。
        /// </summary>
        public string GetInvalidMessage() {
            // Returns m_InvalidMessage, which starts as an empty string.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// IBusinessEntityBase.Validate() の実装です。
        /// </summary>
        public bool Validate() {
            // Every instance is reported valid; no checks are made.
            return true;
        }

        #endregion メソッド

        #region 静的メソッド

        /// <summary>
        /// 集計共通計算結果部品内の主科目情報をマスターと結合する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="calcEntityEnumerable">集計共通計算結果部品</param>
        /// <param name="kmkEnumerable">主科目集計結果リスト</param>
        public static void Join<T>(IEnumerable<T> calcEntityEnumerable, IEnumerable<BEKmk> kmkEnumerable) where T : BECalcBase {
            // Only Kmk gets a value; Mgr, Bu and HojoSimple are set to null on every row because
            // their lists are passed as null.
            Join<T>(calcEntityEnumerable, null, null, kmkEnumerable, null);
        }

        /// <summary>
        /// 集計共通計算結果部品内の主科目、補助・中科目、小科目情報をマスターと結合する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="calcEntityEnumerable">集計共通計算結果部品</param>
        /// <param name="kmkEnumerable">主科目リスト</param>
        /// <param name="hojoEnumerable">補助・中科目・小科目リスト</param>
        public static void Join<T>(IEnumerable<T> calcEntityEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<BEHojoSimple> hojoEnumerable) where T : BECalcBase {
            // Kmk and HojoSimple are resolved; Mgr and Bu end up null on every row.
            Join<T>(calcEntityEnumerable, null, null, kmkEnumerable, hojoEnumerable);
        }

        /// <summary>
        /// 集計共通計算結果部品内の主科目情報をマスターと結合する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="calcEntityEnumerable">集計共通計算結果部品</param>
        /// <param name="buEnumerable">部門リスト</param>
        /// <param name="kmkEnumerable">主科目リスト</param>
        public static void Join<T>(IEnumerable<T> calcEntityEnumerable, IEnumerable<BEBu> buEnumerable, IEnumerable<BEKmk> kmkEnumerable) where T : BECalcBase {
            // Bu and Kmk are resolved; Mgr and HojoSimple end up null on every row.
            Join<T>(calcEntityEnumerable, null, buEnumerable, kmkEnumerable, null);
        }

        /// <summary>
        /// 集計共通計算結果部品内の主科目、補助・中科目、小科目情報をマスターと結合する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="calcEntityEnumerable">集計共通計算結果部品</param>
        /// <param name="buEnumerable">部門リスト</param>
        /// <param name="kmkEnumerable">主科目リスト</param>
        /// <param name="hojoEnumerable">補助・中科目・小科目リスト</param>
        public static void Join<T>(IEnumerable<T> calcEntityEnumerable, IEnumerable<BEBu> buEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<BEHojoSimple> hojoEnumerable) where T : BECalcBase {
            // Everything except Mgr is resolved; Mgr ends up null on every row.
            Join<T>(calcEntityEnumerable, null, buEnumerable, kmkEnumerable, hojoEnumerable);
        }

        /// <summary>
        /// 集計共通計算結果部品内の主科目、補助・中科目、小科目情報をマスターと結合する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="calcEntityEnumerable">集計共通計算結果部品</param>
        /// <param name="mgrEnumerable">管理リスト</param>
        /// <param name="buEnumerable">部門リスト</param>
        /// <param name="kmkEnumerable">主科目リスト</param>
        /// <param name="hojoEnumerable">補助・中科目・小科目リスト</param>
        public static void Join<T>(IEnumerable<T> calcEntityEnumerable, IEnumerable<BEMgr> mgrEnumerable, IEnumerable<BEBu> buEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<BEHojoSimple> hojoEnumerable) where T : BECalcBase {
            // ToDictionary throws on duplicate Ids within one list, so each master list must have
            // unique Ids.
            var mgrDict = mgrEnumerable == null ? null : mgrEnumerable.ToDictionary(target => target.Id);
            var buDict = buEnumerable == null ? null : buEnumerable.ToDictionary(target => target.Id);
            var kmkDict = kmkEnumerable == null ? null : kmkEnumerable.ToDictionary(target => target.Id);
            var hojoDict = hojoEnumerable == null ? null : hojoEnumerable.ToDictionary(target => target.Id);

            // Rows are updated in place through their references, so the sequence must yield the
            // caller's own objects for the results to be visible afterwards.
            foreach (var calTemp in calcEntityEnumerable) {
                calTemp.Mgr = GetValueOrEmpty(calTemp.MgrId, mgrDict, null);
                calTemp.Bu = GetValueOrEmpty(calTemp.BuId, buDict, null);
                calTemp.Kmk = GetValueOrEmpty(calTemp.KmkId, kmkDict, null);

                // A nonzero ShoId takes precedence over HojoId, and both are looked up in the same
                // HojoSimple dictionary, so their values share one Id space there. HojoId 5 with
                // ShoId 0 looks up 5; HojoId 5 with ShoId 9 looks up 9.
                if (calTemp.ShoId == 0) {
                    calTemp.HojoSimple = GetValueOrEmpty(calTemp.HojoId, hojoDict, null);
                } else {
                    calTemp.HojoSimple = GetValueOrEmpty(calTemp.ShoId, hojoDict, null);
                }
            }
        }

        /// <summary>
        /// 指定されたキーに関連付けられている値を取得します。キーが存在しない場合は、null参照を返します。
        /// </summary>
        /// <typeparam name="T">値の型</typeparam>
        /// <param name="key">取得する値のキー</param>
        /// <param name="dict">キーと値のDictionary</param>
        /// <param name="emptyValue">指定したキーが存在しない場合に返されるデフォルト値</param>
        /// <returns>指定したキーと関連付けられている値</returns>
        private static T GetValueOrEmpty<T>(int key, Dictionary<int, T> dict, T emptyValue) where T : class {
            // A null dictionary yields null whatever emptyValue is, while a missing key yields
            // emptyValue; every caller here passes null, so both cases give null.
            if (dict == null) {
                return null;
            }

            T wkValue;
            if (!dict.TryGetValue(key, out wkValue)) {
                return emptyValue;
            }

            return wkValue;
        }

        #endregion 静的メソッド

        #region フィールド

        /// <summary>
        /// 入力チェックエラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion フィールド
    }
}
