/*
 * Models one invoice line of an electronic invoice and checks it before output. Validate walks the
 * line's own fields and then its child entities (document reference, object ID, period,
 * allowances, charges, price details, tax info, item info) in a fixed order and stops at the first
 * failure. Child entities report failure as a non-OK BusinessResult, while mandatory-field and
 * rule checks here throw EInvoiceException carrying a rule code such as ibr-23. The quantity unit
 * is held as an enum plus its code string, and within this class only SetQuantityUnit and
 * SetQuantityUnitCode change that pair.
 */
namespace TORMETO.EITool {

    using TORMETO.BaseFramework;
    using TORMETO.EITool;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 電子インボイス用明細行クラスです。
    /// </summary>
    public class BEElectronicInvoiceLine : TORMETO.BaseFramework.BusinessEntityBase, System.ICloneable {

        #region " メンバ変数 "

        //エラー用
        public const string IdCaption = "明細行ID";
        /// <summary>
        /// Both captions are passed to EntityValidator together with the checked value. The
        /// exceptions those checks raise are caught in ValidateId and ValidateQuantityUnit and
        /// replaced with EInvoiceException messages.
        /// </summary>
        public const string QuantityUnitCaption = "明細行の数量単位";

        /// <summary>
        /// Starts as an empty string, so a line whose Id is never assigned fails ValidateId in the
        /// same way as a null Id.
        /// </summary>
        private string _id = string.Empty;
        /// <summary>
        /// 明細行ID。
        /// </summary>
        public string Id {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as Unit.Piece, and _quantityUnitCode below starts as the code for Unit.Piece, so
        /// a new line already holds a matching enum/code pair.
        /// </summary>
        private Unit _quantityUnit = Unit.Piece;
        /// <summary>
        /// 数量単位。
        /// </summary>
        public Unit QuantityUnit {
            get { return _quantityUnit; }
            // Private setter, so the unit can change only through SetQuantityUnit or
            // SetQuantityUnitCode. Both of those also update QuantityUnitCode, which keeps the two
            // in step.
            private set { this._quantityUnit = value; }
        }

        /// <summary>
        /// Computed per instance from EInvoiceEnumTool.GetUnitCode. Only the BusinessValue of that
        /// lookup result is stored.
        /// </summary>
        private string _quantityUnitCode = EInvoiceEnumTool.GetUnitCode(Unit.Piece).BusinessValue;
        /// <summary>
        /// 数量単位コード。
        /// </summary>
        public string QuantityUnitCode {
            get { return _quantityUnitCode; }
            private set { this._quantityUnitCode = value; }
        }

        #endregion


        #region " プロパティ "


        /// <summary>
        /// 明細のメモ。
        /// </summary>
        public string Note {
            get;
            set;
        }

        /// <summary>
        /// 明細での参照（請求書発行単位ID）。
        /// </summary>
        public BELineDocumentReference DocumentReference {
            get;
            set;
        }

        /// <summary>
        /// ibt-128 間接調達情報（モデルは未実装）。
        /// </summary>
        public BEInvoicedObjectIdInfo ObjectId {
            get;
            set;
        }

        /// <summary>
        /// 請求数量。
        /// </summary>
        public decimal Quantity {
            // ValidateQuantity applies no check, so zero or a negative quantity passes Validate.
            get;
            set;
        }

        /// <summary>
        /// 指定価格居元金額
        /// </summary>
        /// <remarks>
        /// 未使用項目。
        /// </remarks>
        public decimal NetAmount {
            get;
            set;
        }

        #region "明細での参照"
        /// <summary>
        /// 明細での参照（注文書の明細ID）。
        /// </summary>
        public string ReferencedPurchaseOrderLineReference {
            get;
            set;
        }

        /// <summary>
        /// 明細での参照（注文ID）。
        /// </summary>
        public string PurchaseOrderReference {
            get;
            set;
        }

        /// <summary>
        /// 明細での参照（入出荷ID）。
        /// </summary>
        public string DespatchAdviceReference {
            get;
            set;
        }

        /// <summary>
        /// 明細での参照（売上アイテムID）。
        /// </summary>
        public string BuyerAccountingReference {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 項目請求期間。
        /// </summary>
        /// <remarks>未使用項目</remarks>
        public BEPeriod Period {
            get;
            set;
        } = new BEPeriod();

        #region "明細レベルの割引、料金情報"

        /// <summary>
        /// 明細単位の割引情報リスト。
        /// </summary>
        /// <remarks>未使用項目</remarks>
        public List<BELineLevelAllowanceOrCharge> Allowances {
            // Starts as an empty list, so ValidateAllowancesOrCharges finds nothing to check
            // unless entries are added. A null list is also accepted there.
            get;
            set;
        } = new List<BELineLevelAllowanceOrCharge>();

        /// <summary>
        /// 明細単位の料金情報リスト。
        /// </summary>
        /// <remarks>未使用項目</remarks>
        public List<BELineLevelAllowanceOrCharge> Charges {
            get;
            set;
        } = new List<BELineLevelAllowanceOrCharge>();
        #endregion

        /// <summary>
        /// 価格詳細情報。
        /// </summary>
        public BEPriceDetail PriceDetails {
            // Starts as a new BEPriceDetail. If it is set to null, ValidatePriceDetails throws
            // before the final unit check reads PriceDetails.BaseQuantityUnit.
            get;
            set;
        } = new BEPriceDetail();

        /// <summary>
        /// 消費税情報。
        /// </summary>
        public List<BETAXInfo> TAXInfos {
            // Starts empty, but ValidateTAXInfos requires exactly one entry, so a caller must add
            // one tax info before Validate can succeed.
            get;
            set;
        } = new List<BETAXInfo>();

        /// <summary>
        /// 品目情報。
        /// </summary>
        public BEItemInfo ItemInfo {
            // Starts as a new BEItemInfo. A null value makes ValidateItemInfo throw instead of
            // returning a result.
            get;
            set;
        } = new BEItemInfo();

        #endregion

        #region " Validate "
        /// <summary>
        /// 入力されたデータからオブジェクトの正当性を検証します。
        /// </summary>
        /// <returns>検証結果。</returns>
        public BusinessResult Validate() {

            // 明細行ID
            // ibr-92-{Mandatory}
            BusinessResult result = ValidateId(Id, true, Id);
            // Every step below follows the same pattern: a non-OK result is returned at once and
            // the later checks are skipped. A check that fails by exception ends Validate without
            // returning anything.
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // 明細のメモ
            result = ValidateNote(Note, true, Note);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // 明細での参照
            result = ValidateDocumentReference(DocumentReference, true, DocumentReference);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // ibt-128
            result = ValidateObjectId(ObjectId, true, ObjectId);
            // A null DocumentReference or ObjectId passes. A present one is judged by its own
            // Validate, and a failing result stops here.
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // 請求数量
            result = ValidateQuantity(Quantity, true, Quantity);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // 数量単位コード
            // ibr-23-{Mandatory}
            result = ValidateQuantityUnit(QuantityUnit, QuantityUnitCode, true, QuantityUnit);
            // ValidateQuantityUnit only returns the result it created itself, so a bad unit shows
            // up as the ibr-23 EInvoiceException rather than at this status check.
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // Net amount
            result = ValidateNetAmount(NetAmount, true, NetAmount);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            #region "明細での参照"
            // ibt-132
            result = ValidateReferencedPurchaseOrderLineReference(ReferencedPurchaseOrderLineReference, true, ReferencedPurchaseOrderLineReference);
            // The four reference strings (ibt-132, ibt-133, ibt-144, ibt-156) go through
            // validators with empty bodies, so null and empty values pass.
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // ibt-133
            result = ValidateOrderReference(PurchaseOrderReference, true, PurchaseOrderReference);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // ibt-144
            result = ValidateDespatchAdviceReference(DespatchAdviceReference, true, DespatchAdviceReference);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // ibt-156
            result = ValidateBuyerAccountingReference(BuyerAccountingReference, true, BuyerAccountingReference);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }
            #endregion

            // 項目請求期間
            result = ValidatePeriod(Period, true, Period);
            // A null Period passes. Otherwise BEPeriod.Validate(true) decides the outcome.
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            #region "明細レベルの割引、料金情報"
            // BG-27
            result = ValidateAllowancesOrCharges(Allowances, true, Allowances, true);
            // Allowances are checked with isAllowance true, and Charges below with false. Each
            // BELineLevelAllowanceOrCharge is therefore validated as the kind of list it belongs
            // to.
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            result = ValidateAllowancesOrCharges(Charges, true, Charges, false);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }
            #endregion

            // 価格詳細情報
            // BG-29
            result = ValidatePriceDetails(PriceDetails, true, PriceDetails);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // 消費税情報
            // BG-30
            result = ValidateTAXInfos(TAXInfos, true, TAXInfos);
            // The tax list must contain exactly one entry. Both a missing entry and an extra entry
            // throw inside ValidateTAXInfos rather than returning a result.
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // 品目情報
            result = ValidateItemInfo(ItemInfo, true, ItemInfo);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }


            // Runs last and reads PriceDetails.BaseQuantityUnit. PriceDetails cannot be null at
            // this point because ValidatePriceDetails above has already thrown for null.
            result = ValidateQuantityUnitCombination(QuantityUnit, PriceDetails.BaseQuantityUnit);
            if (result.Status != BusinessStatus.OK) {
                return result;
            }

            // Reached only when every check has passed; a fresh BusinessResult is the success
            // value.
            return new BusinessResult();
        }

        #region "項目レベル検証用内部処理"

        /// <summary>
        /// 明細行ID検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>ibr-92-{Mandatory}</remarks>
        private static BusinessResult ValidateId(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();
            try {
                // The null check and then the empty check run inside ValidateItemHelper. Either
                // exception type that escapes is caught below.
                ValidateItemHelper(throwOnError, delegate () {
                    EntityValidator.CheckNull(target, IdCaption, tag);
                    EntityValidator.CheckEmpty(target, IdCaption, tag);
                });
            } catch (TormetoBENullException ex) {
                // Null and empty Id are both rethrown as the same EInvoiceException, so callers
                // get one rule message for either case. The caught exception is not attached.
                throw new EInvoiceException("[ibr-21]-Each Invoice line (ibg-25) shall have an Invoice line identifier (ibt-126).");
            } catch (TormetoBEStringEmptyException ex) {
                throw new EInvoiceException("[ibr-21]-Each Invoice line (ibg-25) shall have an Invoice line identifier (ibt-126).");
            }
            // Returned unchanged when Id passes, because this method has no path that returns a
            // failing result.
            return result;
        }

        /// <summary>
        /// 明細のメモ検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateNote(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            // Note has no business rule, so any value, including null, passes.
            ValidateItemHelper(throwOnError, delegate () {
                // 業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 明細での参照検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateDocumentReference(BELineDocumentReference target, bool throwOnError, object tag) {

            // A null reference passes. A present reference returns whatever
            // BELineDocumentReference.Validate returns, whether OK or not.
            return target != null ? target.Validate() : new BusinessResult();
        }

        /// <summary>
        /// 間接調達情報検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateObjectId(BEInvoicedObjectIdInfo target, bool throwOnError, object tag) {

            // Same contract as ValidateDocumentReference. Note that
            // BEInvoicedObjectIdInfo.Validate can itself throw when its scheme and code do not
            // match.
            return target != null ? target.Validate() : new BusinessResult();
        }

        /// <summary>
        /// 請求数量検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateQuantity(decimal target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 数量単位コード検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="targetCode">対象値のコード。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateQuantityUnit(Unit target, string targetCode, bool throwOnError, object tag) {
            var result = new BusinessResult();

            try {
                // The null check and the enum-range check run first. Their exceptions are mapped
                // to the ibr-23 EInvoiceException by the catch blocks.
                ValidateItemHelper(throwOnError, delegate () {
                    // 必須項目の検証処理
                    EntityValidator.CheckNull(target, QuantityUnitCaption, tag);
                    // Enum値として関係ない値しかないかの検証処理
                    EntityValidator.CheckEnum(target, typeof(Unit), QuantityUnitCaption, tag);
                });

                // Unit.NotSupportedだったら、対応してないエラー
                if (!ValidateUnitSpecified(target) || !EInvoiceEnumTool.ValidateUnitCombination(target, targetCode)) {
                    // A NotSupported unit, or a code that EInvoiceEnumTool does not pair with the
                    // enum, is signalled by deliberately throwing TormetoBENullException. The
                    // catch below then turns it into the same ibr-23 message used for a missing
                    // unit.
                    throw new TormetoBENullException(string.Empty,string.Empty, tag);
                }
            } catch (TormetoBENullException ex) {
                throw new EInvoiceException("[ibr-23]-An Invoice line (ibg-25) shall have an Invoiced quantity unit of measure code (ibt-130).");
            } catch (TormetoBEEnumException ex) {

                throw new EInvoiceException("[ibr-23]-An Invoice line (ibg-25) shall have an Invoiced quantity unit of measure code (ibt-130).");
            }

            return result;
        }

        /// <summary>
        /// Enum値として関係ない値しかないか。
        /// </summary>
        /// <param name="target">対象値。</param>
        private static bool ValidateUnitSpecified(Unit target) {
            // True for every Unit value except NotSupported.
            return (target != Unit.NotSupported);
        }

        /// <summary>
        /// Net amount検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateNetAmount(decimal target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            // NetAmount is accepted as is, whatever its sign or size.
            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        #region "明細での参照"
        /// <summary>
        /// 明細での参照（注文書の明細ID）検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateReferencedPurchaseOrderLineReference(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 明細での参照（注文ID）検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateOrderReference(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 明細での参照（入出荷ID）検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateDespatchAdviceReference(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 明細での参照（売上アイテムID）検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateBuyerAccountingReference(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }
        #endregion

        /// <summary>
        /// 項目請求期間検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidatePeriod(BEPeriod target, bool throwOnError, object tag) {

            return target != null ? target.Validate(true) : new BusinessResult();
        }



        #region "明細レベルの割引、料金情報"

        /// <summary>
        /// 明細単位の割引情報/料金情報リスト検証処理。
        /// </summary>
        /// <param name="targets">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <param name="isAllowance">True : 割引情報、False : 料金情報。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateAllowancesOrCharges(List<BELineLevelAllowanceOrCharge> targets, bool throwOnError, object tag, bool isAllowance) {

            // A null or empty list is valid, so the allowance and charge groups may have no
            // entries.
            if (targets == null || targets.Count < 1) {
                return new BusinessResult();
            }

            // Checks elements in list order and returns the first result that is not OK. A null
            // element would throw NullReferenceException when its Validate is called.
            foreach (var target in targets) {

                var result = target.Validate(isAllowance);

                if (result.Status != BusinessStatus.OK) {
                    return result;
                }
            }

            return new BusinessResult();
        }
        #endregion

        /// <summary>
        /// 価格詳細情報検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidatePriceDetails(BEPriceDetail target, bool throwOnError, object tag) {

            // The null-conditional call gives null when target is null, and that case becomes a
            // mandatory-field EInvoiceException. Otherwise the BEPriceDetail.Validate result is
            // returned, whether OK or not.
            var result = target?.Validate();
            if (result == null) {
                throw new EInvoiceException("必須項目が指定されていません。");
            }
          

            return result;
        }

        /// <summary>
        /// 消費税情報検証処理。
        /// </summary>
        /// <param name="targets">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateTAXInfos(List<BETAXInfo> targets, bool throwOnError, object tag) {

            // Worked cases: null or 0 entries throws the ibr-010 mandatory error; 2 or more throws
            // ibr-sr-48; exactly 1 goes on to that entry's own Validate.
            if (targets == null || targets.Count < 1) {
                // 1個以上必要
                // ibr-010-{Mandatory}
                throw new EInvoiceException("必須項目が指定されていません。");
            }

            if (targets.Count() != 1) {
                // 1個だけ必要
                // ibr-sr-48-{UBL Invoices can not be exported by JP PINT with unsupported data}
                throw new EInvoiceException("[ibr-sr-48]-Invoice lines MUST have one and only one classified tax category.");
            }

            // With the count fixed at one, this loop runs once and returns that entry's result if
            // it failed.
            foreach (var target in targets) {

                var result = target.Validate();

                if (result.Status != BusinessStatus.OK) {
                    return result;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 品目情報検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateItemInfo(BEItemInfo target, bool throwOnError, object tag) {

            // Same contract as ValidatePriceDetails: a null ItemInfo throws, and otherwise
            // BEItemInfo.Validate decides the outcome.
            var result = target?.Validate();
            if (result == null) {
                throw new EInvoiceException("必須項目が指定されていません。");
            }
            
            return result;
        }

        /// <summary>
        /// 組合せチェック。
        /// </summary>
        /// <param name="quantityUnit">請求数量の単位コード。</param>
        /// <param name="baseQuantityUnit">価格基礎数量の単位コード。</param>
        private static BusinessResult ValidateQuantityUnitCombination(Unit quantityUnit,
                                                                    Unit baseQuantityUnit) {

            // When the price-side unit is NotSupported, the comparison is skipped; otherwise the
            // two units must be equal. For example, Piece against NotSupported passes, Piece
            // against Piece passes, and Piece against any other Unit value throws ibr-088.
            if (baseQuantityUnit != Unit.NotSupported &&
                quantityUnit != baseQuantityUnit) {
                // ibr-088-{Only the identical unit code can be described in Price base quantity (ibt-150) and Invoiced quantity unit of measure code (ibt-130)}.
                throw new EInvoiceException("[ibr-088]-Unit code of price base quantity (ibt-150) MUST be same as invoiced quantity (ibt-130).");
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 取り出し可能な単位を設定する
        /// </summary>
        /// <param name="target"></param>
        public void SetQuantityUnit(Unit target) {
            // NotSupported is ignored and the previous unit and code stay as they were, so this
            // method never sets the line to NotSupported.
            if (target == Unit.NotSupported) {
                return;
            }

            this.QuantityUnit = target;
            // The code is looked up from the enum just set, so the stored pair always matches
            // EInvoiceEnumTool's mapping.
            this.QuantityUnitCode = EInvoiceEnumTool.GetUnitCode(target).BusinessValue;
        }

        internal void SetQuantityUnitCode(string targetCode) {
            // 単位コードからCodeとEnum値を設定する
            var typeRes = EInvoiceEnumTool.GetUnit(targetCode);
            // The code string is first resolved to an enum. If the lookup fails or gives
            // NotSupported, nothing changes, so an unrecognised code never replaces the current
            // pair.
            if (typeRes.Status != BusinessStatus.OK || typeRes.BusinessValue == Unit.NotSupported) {
                return;
            }

            this.QuantityUnit = typeRes.BusinessValue;
            // The stored code is derived again from the resolved enum rather than taken from
            // targetCode, so QuantityUnitCode holds EInvoiceEnumTool's form of the code.
            this.QuantityUnitCode = typeRes.BusinessValue == Unit.NotSupported ? targetCode : EInvoiceEnumTool.GetUnitCode(typeRes.BusinessValue).BusinessValue;
        }



        #endregion

        #endregion
    }
}
