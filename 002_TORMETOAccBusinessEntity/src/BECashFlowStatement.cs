/*
 * Represents one line of a cash-flow statement report: layout and edit ids, the kind of item
 * shown, caption and indent, the account and sub-account it refers to, and this-year,
 * previous-year and change amounts. The extension Join overloads attach the account and
 * sub-account entities to each line. They build Id-keyed dictionaries from the master lists, look
 * up KmkId and HojoId, and use the Empty instances when nothing matches. The two overloads differ
 * only in whether sub-accounts arrive as BEHojoSimple or BEHojo; both store the result in the
 * BEHojoSimple-typed Hojo property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Business Entity Auto Code Template
    ///   BECashFlowStatement
    /// </summary>
    [Serializable]
    public class BECashFlowStatement : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ -------------------------------------------------

        /// <summary>
        /// レイアウトID
        /// </summary>
        [ToStringParameter]
        public int LayoutId { get; set; }

        /// <summary>
        /// 編集ID
        /// </summary>
        [ToStringParameter]
        public int EditId { get; set; }

        /// <summary>
        /// 属性タイプ
        /// </summary>
        [ToStringParameter]
        public CfAttributeType AttributeType { get; set; }

        /// <summary>
        /// 帳票に表示する項目の種別
        /// </summary>
        [ToStringParameter]
        public FundsDisplayItemType DisplayItemType { get; set; }

        /// <summary>
        /// 帳票に表示する項目の科目データの種別
        /// </summary>
        [ToStringParameter]
        public DataType KmkDataType { get; set; }

        /// <summary>
        /// 項目名
        /// </summary>
        [ToStringParameter]
        public String ItemName { get; set; }

        /// <summary>
        /// インデント数
        /// </summary>
        [ToStringParameter]
        public IndentCount Indent { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>
        /// 補助科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId { get; set; }

        /// <summary>
        /// 金額列区分
        /// </summary>
        [ToStringParameter]
        public MoneyColumnBracket MoneyColumnBracket { get; set; }

        /// <summary>
        /// 当年額
        /// </summary>
        [ToStringParameter]
        public Decimal ThisYearMoney { get; set; }

        /// <summary>
        /// 前年額
        /// </summary>
        [ToStringParameter]
        public Decimal PreviousYearMoney { get; set; }

        /// <summary>
        /// 増減額
        /// </summary>
        [ToStringParameter]
        public Decimal IncreaseMoney { get; set; }

        /// <summary>
        /// Set by Join from KmkId; it becomes BEKmk.Empty when no account in the list has that id.
        /// </summary>
        [ToStringParameter]
        public BEKmk Kmk { get; set; }

        /// <summary>
        /// Typed as BEHojoSimple so that both Join overloads, including the one taking BEHojo, can
        /// store into it.
        /// </summary>
        [ToStringParameter]
        public BEHojoSimple Hojo { get; set; }

        /// <summary>
        /// 不整合科目かどうか
        /// </summary>
        [ToStringParameter]
        public Boolean IsMismatchKmk { get; set; }

        #endregion

        #region プロパティ -------------------------------------------------

        #endregion

        #region 妥当性チェック ---------------------------------------------

        /// <summary>
        /// 入力値の妥当性をチェックし、結果を返します。
        /// </summary>
        /// <returns>チェック結果を戻します。</returns>
        /// <remarks>
        /// エラーメッセージはウォーニングメッセージを含む場合があります。
        /// </remarks>
        public string GetInvalidMessage()
        {

            // Returns an empty string regardless of field values.
            return string.Empty;
        }

        /// <summary>
        /// このオブジェクトが持つデータが正常か検証を行います。
        /// </summary>
        /// <returns>検証OKならtrue、検証NGならfalseを返す。</returns>
        public bool Validate()
        {
            // result is never changed, so Validate returns true for every line.
            var result = true;

            return result;
        }

        #endregion

        #region シリアライズ -----------------------------------------------
            #region シリアライズ指定プロパティ（ToStringParameter属性指定プロパティ）


            #endregion シリアライズ指定プロパティ
        #endregion

        #region 参照 -------------------------------------------------------

        #region 科目 --------------------
        #endregion
        #endregion

        #region ディープコピー ---------------------------------------------

        /// <summary>
        /// オブジェクト内容を指定オブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">複製場所</param>
        public void CopyTo(BECashFlowStatement obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身の同じ型のオブジェクトを新たに作成してその中に
        /// メンバーの値を複製したインスタンスを返す
        /// </summary>
        public new BECashFlowStatement Clone()
        {
            // Throws InvalidCastException unless base.Clone returns an instance of this type or a
            // subclass.
            return (BECashFlowStatement)base.Clone();
        }

        #endregion ディープコピー

        #region コンストラクタ ---------------------------------------------

        // デフォルトコンストラクタを使用しているので定義なし

        #endregion コンストラクタ

        #region  ToString ----------------------

        #endregion
   }

    public static class BECashFlowStatementExtension
    {

        /// <summary>
        /// 科目情報、補助科目情報を帳票用リストに結合します。
        /// </summary>
        /// <param name="reportList">科目情報、補助科目情報を結合対象帳票出力用フィールドリスト</param>
        /// <param name="kmkList"> 科目情報コレクション</param>
        /// <param name="hojoList"> 補助科目情報コレクション</param>
        public static void Join(
            this List<BECashFlowStatement> reportList,
            IList<BEKmk> kmkList,
            IList<BEHojoSimple> hojoList
            )
        {
            // ToDictionary throws ArgumentException on duplicate Ids and ArgumentNullException on
            // a null list, so both masters must be non-null with unique Ids.
            var kmkDict = kmkList.ToDictionary(k => k.Id);
            var hojoDict = hojoList.ToDictionary(h => h.Id);
            BEKmk kmk;
            BEHojoSimple hojo;

            reportList.ForEach(beStatement =>
            {
                // Example: KmkId 7 with an account of Id 7 in kmkList stores that account. With no
                // match, Kmk becomes BEKmk.Empty rather than null, and HojoId is handled the same
                // way.
                beStatement.Kmk = kmkDict.TryGetValue(beStatement.KmkId, out kmk) ? kmk : BEKmk.Empty;
                beStatement.Hojo = hojoDict.TryGetValue(beStatement.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
            });
        }

        /// <summary>
        /// 科目情報、補助科目情報を帳票用リストに結合します。
        /// </summary>
        /// <param name="reportList">科目情報、補助科目情報を結合対象帳票出力用フィールドリスト</param>
        /// <param name="kmkList"> 科目情報コレクション</param>
        /// <param name="hojoList"> 補助科目情報コレクション</param>
        public static void Join(
            this List<BECashFlowStatement> reportList,
            IList<BEKmk> kmkList,
            IList<BEHojo> hojoList
            )
        {
            // Same as the overload above, except that the sub-account list holds BEHojo; the same
            // duplicate and null rules apply.
            var kmkDict = kmkList.ToDictionary(k => k.Id);
            var hojoDict = hojoList.ToDictionary(h => h.Id);
            BEKmk kmk;
            BEHojo hojo;

            reportList.ForEach(beStatement =>
            {
                beStatement.Kmk = kmkDict.TryGetValue(beStatement.KmkId, out kmk) ? kmk : BEKmk.Empty;
                // The conditional mixes BEHojo and BEHojoSimple, so it compiles only because
                // BEHojo converts implicitly to BEHojoSimple. BEHojoSimple.Empty is the fallback.
                beStatement.Hojo = hojoDict.TryGetValue(beStatement.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
            });
        }
    }
}
