/*
 * Holds one row of a cash-flow journal check list: the slip data, debit and credit cash-flow
 * account, sub-account, tax and adjustment ids, and the entity references resolved from those ids.
 * The extension Join overloads fill those references in place. Each master collection is turned
 * into an Id-keyed dictionary once, then every row's ids are looked up, falling back to the type's
 * Empty instance when an id is not found. Ids read from SlipData and ids stored directly on the
 * row go through the same dictionaries, so SlipData and the Cf id properties must be populated
 * before Join runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Business Entity Auto Code Template
    ///   BECashFlowJournalCheckListDetail
    /// <seealso cref="BECashFlowJournalCheckListHeader"/>
    /// </summary>
    [Serializable]
    public class BECashFlowJournalCheckListDetail : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ -------------------------------------------------

        /// <summary>
        /// Source of the header, account, sub-account, tax class, label and department ids that
        /// Join resolves. Join reads it for every row, so it must be non-null before Join is
        /// called.
        /// </summary>
        [ToStringParameter]
        public BEInputSlipData SlipData { get; set; }

        /// <summary>
        /// The debit-side Cf ids from here to DrCfAdjustmentShoId are read directly from the row
        /// rather than through SlipData. Kmk ids go to the account dictionary, and both Cyu and Sho
        /// ids go to the sub-account dictionary.
        /// </summary>
        [ToStringParameter]
        public int DrCfKmkId { get; set; }

        [ToStringParameter]
        public int DrCfCyuId { get; set; }

        [ToStringParameter]
        public int DrCfShoId { get; set; }

        [ToStringParameter]
        public int DrCfTaxKmkId { get; set; }

        [ToStringParameter]
        public int DrCfTaxCyuId { get; set; }

        [ToStringParameter]
        public int DrCfTaxShoId { get; set; }

        [ToStringParameter]
        public int DrCfAdjustmentKmkId { get; set; }

        [ToStringParameter]
        public int DrCfAdjustmentCyuId { get; set; }

        [ToStringParameter]
        public int DrCfAdjustmentShoId { get; set; }

        /// <summary>
        /// Credit-side counterparts of the Dr Cf ids, resolved against the same dictionaries, so a
        /// debit and a credit id with the same value yield the same entity instance.
        /// </summary>
        [ToStringParameter]
        public int CrCfKmkId { get; set; }

        [ToStringParameter]
        public int CrCfCyuId { get; set; }

        [ToStringParameter]
        public int CrCfShoId { get; set; }

        [ToStringParameter]
        public int CrCfTaxKmkId { get; set; }

        [ToStringParameter]
        public int CrCfTaxCyuId { get; set; }

        [ToStringParameter]
        public int CrCfTaxShoId { get; set; }

        [ToStringParameter]
        public int CrCfAdjustmentKmkId { get; set; }

        [ToStringParameter]
        public int CrCfAdjustmentCyuId { get; set; }

        [ToStringParameter]
        public int CrCfAdjustmentShoId { get; set; }

        [ToStringParameter]
        public bool CfPLTradeMode { get; set; }

        [ToStringParameter]
        public bool CfAutoCalcTaxMode { get; set; }
        [ToStringParameter]
        public bool Lock { get; set; }

        /// <summary>
        /// The references from here to CrTax are filled from SlipData ids by the full Join
        /// overload. The account and sub-account overload sets the Kmk, Hojo and Sho ones but
        /// leaves DrBu, CrBu, DrTax and CrTax untouched.
        /// </summary>
        [ToStringParameter]
        public BEBu DrBu { get; set; }

        [ToStringParameter]
        public BEKmk DrKmk { get; set; }

        [ToStringParameter]
        public BEHojo DrHojo { get; set; }

        [ToStringParameter]
        public BEHojo DrSho { get; set; }

        [ToStringParameter]
        public BETaxClass DrTax { get; set; }

        [ToStringParameter]
        public BEBu CrBu { get; set; }

        [ToStringParameter]
        public BEKmk CrKmk { get; set; }

        [ToStringParameter]
        public BEHojo CrHojo { get; set; }

        [ToStringParameter]
        public BEHojo CrSho { get; set; }

        [ToStringParameter]
        public BETaxClass CrTax { get; set; }

        /// <summary>
        /// Entities resolved from the row's own Cf id properties. Both Join overloads for a single
        /// detail list set all eighteen of them, using Empty instead of null when an id has no
        /// match.
        /// </summary>
        [ToStringParameter]
        public BEKmk DrCfKmk { get; set; }

        [ToStringParameter]
        public BEHojo DrCfCyu { get; set; }

        [ToStringParameter]
        public BEHojo DrCfSho { get; set; }

        [ToStringParameter]
        public BEKmk DrCfTaxKmk { get; set; }

        [ToStringParameter]
        public BEHojo DrCfTaxCyu { get; set; }

        [ToStringParameter]
        public BEHojo DrCfTaxSho { get; set; }

        [ToStringParameter]
        public BEKmk DrCfAdjustmentKmk { get; set; }

        [ToStringParameter]
        public BEHojo DrCfAdjustmentCyu { get; set; }

        [ToStringParameter]
        public BEHojo DrCfAdjustmentSho { get; set; }

        [ToStringParameter]
        public BEKmk CrCfKmk { get; set; }

        [ToStringParameter]
        public BEHojo CrCfCyu { get; set; }

        [ToStringParameter]
        public BEHojo CrCfSho { get; set; }

        [ToStringParameter]
        public BEKmk CrCfTaxKmk { get; set; }

        [ToStringParameter]
        public BEHojo CrCfTaxCyu { get; set; }

        [ToStringParameter]
        public BEHojo CrCfTaxSho { get; set; }

        [ToStringParameter]
        public BEKmk CrCfAdjustmentKmk { get; set; }

        [ToStringParameter]
        public BEHojo CrCfAdjustmentCyu { get; set; }

        [ToStringParameter]
        public BEHojo CrCfAdjustmentSho { get; set; }

        /// <summary>
        /// Set from SlipData.LabelId, and only by the full Join overload.
        /// </summary>
        [ToStringParameter]
        public BELabel Label { get; set; }

        /// <summary>
        /// Set by the full Join by matching SlipData.HeaderId against each header's
        /// JournalHeaderId.
        /// </summary>
        [ToStringParameter]
        public BECashFlowJournalCheckListHeader Header { get; set; }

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

            // Returns an empty string whatever the property values are.
            return string.Empty;
        }

        /// <summary>
        /// このオブジェクトが持つデータが正常か検証を行います。
        /// </summary>
        /// <returns>検証OKならtrue、検証NGならfalseを返す。</returns>
        public bool Validate()
        {
            // Nothing changes result, so the method returns true for every instance.
            var result = true;

            return result;
        }

        #endregion

        #region シリアライズ -----------------------------------------------
            #region シリアライズ指定プロパティ（ToStringParameter属性指定プロパティ）


            #endregion シリアライズ指定プロパティ
        #endregion

        #region 参照 -------------------------------------------------------

        #region 相手方科目 --------------------
        #endregion

        #region 消費税額 --------------------
        #endregion

        #region BaseEntityで自動処理されるのでフレームクラスのみ--------------
        #endregion

        #region カスタマイズ版マスタクラスの参照内容をコピーする場合-------------
        #endregion

        #endregion

        #region ディープコピー ---------------------------------------------

        /// <summary>
        /// オブジェクト内容を指定オブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">複製場所</param>
        public void CopyTo(BECashFlowJournalCheckListDetail obj)
        {
            // All copying is delegated to BusinessEntityBase.CopyTo; no member is handled here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身の同じ型のオブジェクトを新たに作成してその中に
        /// メンバーの値を複製したインスタンスを返す
        /// </summary>
        public new BECashFlowJournalCheckListDetail Clone()
        {
            // The cast succeeds only when base.Clone returns an object of this class or a
            // subclass; otherwise it throws InvalidCastException.
            return (BECashFlowJournalCheckListDetail)base.Clone();
        }

        #endregion ディープコピー

        #region コンストラクタ ---------------------------------------------

        // デフォルトコンストラクタを使用しているので定義なし

        #endregion コンストラクタ

        #region  ToString ----------------------

        #endregion
    }

    /// <summary>
    /// Extension methods that attach master entities to detail rows. They return nothing and mutate
    /// the rows of the list they are called on.
    /// </summary>
    public static class BECashFlowJournalCheckListDetailExtension
    {
        /// <summary>
        /// ヘッダ情報、明細情報、科目情報、補助情報、税区分情報ラベル情報、部門情報を帳票用リストに結合します。
        /// </summary>
        /// <param name="reportList"> ヘッダ情報、明細情報、科目情報、補助情報、税区分情報ラベル情報、部門情報を結合対象帳票出力用フィールドリスト</param>
        /// <param name="headerList"> ヘッダ情報コレクション</param>
        /// <param name="kmkList"> 科目情報コレクション</param>
        /// <param name="hojoList"> 補助情報コレクション</param>
        /// <param name="taxClassList"> 税区分情報コレクション</param>
        /// <param name="labelList">ラベル情報コレクション</param>
        /// <param name="buList">部門情報コレクション</param>
        public static void Join(
            this List<BECashFlowJournalCheckListDetail> reportList,
            List<BECashFlowJournalCheckListHeader> headerList,
            IList<BEKmk> kmkList,
            IList<BEHojo> hojoList,
            IList<BETaxClass> taxClassList,
            IList<BELabel> labelList,
            IList<BEBu> buList
            )
        {
            // ToDictionary throws ArgumentException when two items share an Id (or two headers
            // share a JournalHeaderId), and ArgumentNullException when a collection is null. Every
            // master list must therefore be non-null and unique on its key.
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var head_D = headerList.ToDictionary(k => k.JournalHeaderId);
            var hojo_D = hojoList.ToDictionary(k => k.Id);
            var label_D = labelList.ToDictionary(k => k.Id);
            var tax_D = taxClassList.ToDictionary(k => k.Id);
            var bu_D = buList.ToDictionary(k => k.Id);
            // These locals receive the TryGetValue out results. Each is read only in the
            // expression that sets it, so reusing them across lookups and rows carries no value
            // over.
            BECashFlowJournalCheckListHeader head;
            BEKmk kmk;
            BEHojo hojo;
            BETaxClass tax;
            BELabel label;
            BEBu bu;

            // Every row must have a non-null SlipData, because the first assignment for each row
            // reads it.
            reportList.ForEach(row =>
            {
                // Example: a row whose SlipData.HeaderId is 12 gets the header with
                // JournalHeaderId 12. If no header has that key, it gets the shared Empty header,
                // which IsNullOrEmpty recognises.
                row.Header = head_D.TryGetValue(row.SlipData.HeaderId, out head) ? head : BECashFlowJournalCheckListHeader.Empty;

                // Debit and credit accounts share one dictionary, so the same account id on both
                // sides resolves to the same BEKmk object.
                row.DrKmk = kmk_D.TryGetValue(row.SlipData.DrKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrKmk = kmk_D.TryGetValue(row.SlipData.CrKmkId, out kmk) ? kmk : BEKmk.Empty;

                // Hojo and Sho ids are both resolved from hojoList, so the records the Sho ids
                // refer to must be in that same collection to be found.
                row.DrHojo = hojo_D.TryGetValue(row.SlipData.DrHojoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrHojo = hojo_D.TryGetValue(row.SlipData.CrHojoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrSho = hojo_D.TryGetValue(row.SlipData.DrShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrSho = hojo_D.TryGetValue(row.SlipData.CrShoId, out hojo) ? hojo : BEHojo.Empty;

                // From here on, the lookups use ids stored on the row itself instead of SlipData.
                row.DrCfKmk = kmk_D.TryGetValue(row.DrCfKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrCfKmk = kmk_D.TryGetValue(row.CrCfKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrCfCyu = hojo_D.TryGetValue(row.DrCfCyuId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfCyu = hojo_D.TryGetValue(row.CrCfCyuId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfSho = hojo_D.TryGetValue(row.DrCfShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfSho = hojo_D.TryGetValue(row.CrCfShoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfTaxKmk = kmk_D.TryGetValue(row.DrCfTaxKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrCfTaxKmk = kmk_D.TryGetValue(row.CrCfTaxKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrCfTaxCyu = hojo_D.TryGetValue(row.DrCfTaxCyuId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfTaxCyu = hojo_D.TryGetValue(row.CrCfTaxCyuId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfTaxSho = hojo_D.TryGetValue(row.DrCfTaxShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfTaxSho = hojo_D.TryGetValue(row.CrCfTaxShoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfAdjustmentKmk = kmk_D.TryGetValue(row.DrCfAdjustmentKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrCfAdjustmentKmk = kmk_D.TryGetValue(row.CrCfAdjustmentKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrCfAdjustmentCyu = hojo_D.TryGetValue(row.DrCfAdjustmentCyuId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfAdjustmentCyu = hojo_D.TryGetValue(row.CrCfAdjustmentCyuId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfAdjustmentSho = hojo_D.TryGetValue(row.DrCfAdjustmentShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfAdjustmentSho = hojo_D.TryGetValue(row.CrCfAdjustmentShoId, out hojo) ? hojo : BEHojo.Empty;

                // Tax classes, the label and departments are resolved only in this overload; the
                // two-collection overload below does not touch them.
                row.DrTax = tax_D.TryGetValue(row.SlipData.DrTaxClassId, out tax) ? tax : BETaxClass.Empty;
                row.CrTax = tax_D.TryGetValue(row.SlipData.CrTaxClassId, out tax) ? tax : BETaxClass.Empty;

                row.Label = label_D.TryGetValue(row.SlipData.LabelId, out label) ? label : BELabel.Empty;

                row.DrBu = bu_D.TryGetValue(row.SlipData.DrBuId, out bu) ? bu : BEBu.Empty;
                row.CrBu = bu_D.TryGetValue(row.SlipData.CrBuId, out bu) ? bu : BEBu.Empty;
            });
        }

        /// <summary>
        /// ヘッダ情報、明細情報、科目情報、補助情報、税区分情報ラベル情報、部門情報を帳票用リストに結合します。
        /// </summary>
        /// <param name="reportList"> ヘッダ情報、明細情報、科目情報、補助情報、税区分情報ラベル情報、部門情報を結合対象帳票出力用フィールドリスト</param>
        /// <param name="headerList"> ヘッダ情報コレクション</param>
        /// <param name="kmkList"> 科目情報コレクション</param>
        /// <param name="hojoList"> 補助情報コレクション</param>
        /// <param name="taxClassList"> 税区分情報コレクション</param>
        /// <param name="labelList">ラベル情報コレクション</param>
        /// <param name="buList">部門情報コレクション</param>
        public static void Join(
            this List<List<BECashFlowJournalCheckListDetail>> reportList,
            List<BECashFlowJournalCheckListHeader> headerList,
            IList<BEKmk> kmkList,
            IList<BEHojo> hojoList,
            IList<BETaxClass> taxClassList,
            IList<BELabel> labelList,
            IList<BEBu> buList)
        {
            // Delegates each inner list to the single-list Join, which rebuilds all six
            // dictionaries on every call, so with 3 inner lists the masters are converted 3 times.
            // An empty outer list does nothing, and a null inner list throws
            // NullReferenceException when its ForEach is reached.
            reportList.ForEach(detail => detail.Join(headerList, kmkList, hojoList, taxClassList, labelList, buList));
        }

        /// <summary>
        /// 科目情報、補助情報を帳票用リストに結合します。
        /// </summary>
        /// <param name="reportList"> 科目情報、補助情報を結合対象帳票出力用フィールドリスト</param>
        /// <param name="kmkList"> 科目情報コレクション</param>
        /// <param name="hojoList"> 補助情報コレクション</param>
        public static void Join(
            this List<BECashFlowJournalCheckListDetail> reportList,
            IList<BEKmk> kmkList,
            IList<BEHojo> hojoList
            )
        {
            // Follows the same lookup rules as the full overload but needs only the account and
            // sub-account masters. Header, tax, label and department references keep whatever
            // values they already had.
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var hojo_D = hojoList.ToDictionary(k => k.Id);
            BEKmk kmk = null;
            BEHojo hojo = null;

            // As in the full overload, each row's SlipData must be non-null before this loop runs.
            reportList.ForEach(row =>
            {
                row.DrKmk = kmk_D.TryGetValue(row.SlipData.DrKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrKmk = kmk_D.TryGetValue(row.SlipData.CrKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrHojo = hojo_D.TryGetValue(row.SlipData.DrHojoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrHojo = hojo_D.TryGetValue(row.SlipData.CrHojoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrSho = hojo_D.TryGetValue(row.SlipData.DrShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrSho = hojo_D.TryGetValue(row.SlipData.CrShoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfKmk = kmk_D.TryGetValue(row.DrCfKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrCfKmk = kmk_D.TryGetValue(row.CrCfKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrCfCyu = hojo_D.TryGetValue(row.DrCfCyuId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfCyu = hojo_D.TryGetValue(row.CrCfCyuId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfSho = hojo_D.TryGetValue(row.DrCfShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfSho = hojo_D.TryGetValue(row.CrCfShoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfTaxKmk = kmk_D.TryGetValue(row.DrCfTaxKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrCfTaxKmk = kmk_D.TryGetValue(row.CrCfTaxKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrCfTaxCyu = hojo_D.TryGetValue(row.DrCfTaxCyuId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfTaxCyu = hojo_D.TryGetValue(row.CrCfTaxCyuId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfTaxSho = hojo_D.TryGetValue(row.DrCfTaxShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfTaxSho = hojo_D.TryGetValue(row.CrCfTaxShoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfAdjustmentKmk = kmk_D.TryGetValue(row.DrCfAdjustmentKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrCfAdjustmentKmk = kmk_D.TryGetValue(row.CrCfAdjustmentKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrCfAdjustmentCyu = hojo_D.TryGetValue(row.DrCfAdjustmentCyuId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfAdjustmentCyu = hojo_D.TryGetValue(row.CrCfAdjustmentCyuId, out hojo) ? hojo : BEHojo.Empty;

                row.DrCfAdjustmentSho = hojo_D.TryGetValue(row.DrCfAdjustmentShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrCfAdjustmentSho = hojo_D.TryGetValue(row.CrCfAdjustmentShoId, out hojo) ? hojo : BEHojo.Empty;
            });
        }
    }
}
