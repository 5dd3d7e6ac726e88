/*
 * Carries balance data for one combination of IDs: the amount up to the previous month, debit and
 * credit amounts with their tax parts, and internal matching IDs, a date and a journal class. The
 * extension method Join attaches display entities to each row. It fills the Mgr, Bu, Kmk and
 * HojoSimple properties by looking up the row's IDs in dictionaries built once from the supplied
 * lists. The rows are changed in place, and lists that are not supplied leave the matching
 * properties null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 残高Entity 集計あり用
    /// </summary>
    [Serializable]
    public class BEZanCalc : BECalcBase
    {
        #region メソッド
        /// <summary>
        /// 指定したEntityのプロパティに情報をコピーする
        /// </summary>
        /// <param name="obj">コピー先となるBusinessEntityBase</param>
        public void CopyTo(BEZanCalc obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Object.MemberwiseCloneをこのクラス用に変換
        /// </summary>
        /// <remarks>シャローコピーです</remarks>
        public new BEZanCalc Clone()
        {
            // Shallow clone through the base class.
            return (BEZanCalc)base.Clone();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 前月迄金額合計
        /// </summary>
        [ToStringParameter]
        public Decimal ZenZanMoney { get; set; }

        /// <summary>
        /// 前月迄消費税金額合計(消費税科目時のみ使用)
        /// </summary>
        [ToStringParameter]
        public Decimal ZenZanTaxMoney { get; set; }

        /// <summary>
        /// 借方金額(発生部のみで使用)
        /// </summary>
        [ToStringParameter]
        public Decimal DrMoney { get; set; }

        /// <summary>
        /// 借方消費税金額(発生部かつ消費税科目時のみ使用)
        /// </summary>
        [ToStringParameter]
        public Decimal DrTaxMoney { get; set; }

        /// <summary>
        /// 貸方金額(発生部のみで使用)
        /// </summary>
        [ToStringParameter]
        public Decimal CrMoney { get; set; }

        /// <summary>
        /// 貸方消費税金額(発生部かつ消費税科目時のみ使用)
        /// </summary>
        [ToStringParameter]
        public Decimal CrTaxMoney { get; set; }

        /// <summary>
        /// 科目毎の指定された消費税区分ID (消費税科目時のみ使用)
        /// </summary>
        public Int32 TaxClassId { get; set; }

        /// <summary>
        /// 科目の親科目で資金コードが入っていたか(資金科目のみ使用)
        /// </summary>
        public Boolean ShikinReplaceClass { get; set; }

        /// <summary>
        /// 日付
        /// </summary>
        internal IntDate Date { get; set; }

        /// <summary>
        /// 一致した科目ID
        /// </summary>
        internal Int32 MatchKmkId { get; set; }

        /// <summary>
        /// 一致した補助ID
        /// </summary>
        internal Int32 MatchHojoId { get; set; }

        /// <summary>
        /// 一致した照合ID
        /// </summary>
        internal Int32 MatchShoId { get; set; }

        /// <summary>
        /// 集計範囲開始月の伝票区分
        /// </summary>
        internal JournalClass JournalClass { get; set; }
        #endregion
    }

    /// <summary>
    /// BEZanCalcの拡張メソッドクラス
    /// </summary>
    public static class BEZanCalcExtension
    {
        /// <summary>
        /// ダイヤログに表示するコード名等を結合する
        /// </summary>
        /// <param name="zanCalcEnumerable">取得したBEZanCalc</param>
        /// <param name="kmkEnumerable">科目Entityの一覧</param>
        public static void Join(this IEnumerable<BEZanCalc> zanCalcEnumerable, IEnumerable<BEKmk> kmkEnumerable)
        {
            // Passing null for the Mgr, Bu and Hojo lists sets those properties to null on every
            // row, not to empty entities.
            Join(zanCalcEnumerable, null, null, kmkEnumerable,null);
        }

        /// <summary>
        /// ダイヤログに表示するコード名等を結合する
        /// </summary>
        /// <param name="zanCalcEnumerable">取得したBEZanCalc</param>
        /// <param name="kmkEnumerable">科目Entityの一覧</param>
        /// <param name="hojoEnumerable">補助項目Entityの一覧</param>
        public static void Join(this IEnumerable<BEZanCalc> zanCalcEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<BEHojoSimple> hojoEnumerable)
        {
            // Mgr and Bu become null on every row, while Kmk and HojoSimple are looked up.
            Join(zanCalcEnumerable, null, null, kmkEnumerable, hojoEnumerable);
        }

        /// <summary>
        /// ダイヤログに表示するコード名等を結合する
        /// </summary>
        /// <param name="zanCalcEnumerable">取得したBEZanCalc</param>
        /// <param name="mgrEnumerable">部門Entityの一覧</param>
        /// <param name="buEnumerable">プロジェクトEntityの一覧</param>
        /// <param name="kmkEnumerable">科目Entityの一覧</param>
        /// <param name="hojoEnumerable">補助項目Entityの一覧</param>
        public static void Join(this IEnumerable<BEZanCalc> zanCalcEnumerable, IEnumerable<BEMgr> mgrEnumerable, IEnumerable<BEBu> buEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<BEHojoSimple> hojoEnumerable)
        {
            // 辞書にしておくことで各行でEquals判断しなくて良いので、尚且つ処理も速いので
            Dictionary<int, BEMgr> mgrDict = mgrEnumerable != null ? mgrEnumerable.ToDictionary(target => target.Id) : null;
            // Like the Mgr dictionary above, each supplied list is indexed by Id once, so every
            // row needs only a dictionary lookup. ToDictionary throws on a duplicate Id, so each
            // list needs unique Ids.
            Dictionary<int, BEBu> buDict = buEnumerable != null ? buEnumerable.ToDictionary(target => target.Id) : null;
            Dictionary<int, BEKmk> kmkDict = kmkEnumerable != null ? kmkEnumerable.ToDictionary(target => target.Id) : null;
            Dictionary<int, BEHojoSimple> hojoDict = hojoEnumerable != null ? hojoEnumerable.ToDictionary(target => target.Id) : null;

            // zanCalcEnumerable is enumerated once, and each row is modified in place.
            foreach (var row in zanCalcEnumerable)
            {
                // 取得順の通り部門 - PJ - 科目 - 補助で記述
                row.Mgr = GetValueOrEmpty(row.MgrId, mgrDict, new BEMgr());
                // A missing Mgr ID gets a new BEMgr for every row, while Bu, Kmk and Hojo fall
                // back to their shared Empty instances.
                row.Bu = GetValueOrEmpty(row.BuId, buDict, BEBu.Empty);
                row.Kmk = GetValueOrEmpty(row.KmkId, kmkDict, BEKmk.Empty);
                // A row with a nonzero ShoId takes its HojoSimple from ShoId instead of HojoId,
                // looked up in the same Hojo dictionary.
                if (row.ShoId == 0)
                {
                    row.HojoSimple = GetValueOrEmpty(row.HojoId, hojoDict, BEHojoSimple.Empty);
                }
                else
                {
                    row.HojoSimple = GetValueOrEmpty(row.ShoId, hojoDict, BEHojoSimple.Empty);
                }
            }
        }

        /// <summary>
        /// 辞書形式からの取得。辞書がnullの場合はnull、存在しない場合はemptyValueの値を返す
        /// </summary>
        /// <typeparam name="T">取得型</typeparam>
        /// <param name="key">辞書のkey値</param>
        /// <param name="dict">辞書変数</param>
        /// <param name="emptyValue">取得出来ない場合の値</param>
        /// <returns>取得値またはemptyValue</returns>
        private static T GetValueOrEmpty<T>(int key, Dictionary<int, T> dict, T emptyValue) where T : class
        {
            // A null dictionary means the list was not supplied and yields null, which keeps "not
            // looked up" (null) apart from "not found" (emptyValue).
            if (dict == null)
            {
                return null;
            }

            T target;
            if (!dict.TryGetValue(key, out target))
            {
                // An unknown key returns the caller's emptyValue, and the same instance is
                // returned for every miss in one call.
                return emptyValue;
            }

            return target;
        }
    }
}
