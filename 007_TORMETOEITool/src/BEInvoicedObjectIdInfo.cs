/*
 * Holds the identifier of an invoiced object together with its scheme, kept as an InvoicedObject
 * value plus a code string; the invoice line validates it through its ObjectId property. Validate
 * checks Id and then the scheme, returning the first non-OK result. The scheme check throws
 * EInvoiceException when EInvoiceEnumTool finds that the enum and the code do not match. Scheme
 * and SchemeCode change only through SetScheme, which ignores NotSupported, and SetSchemeCode,
 * which resolves a code string.
 */
namespace TORMETO.EITool {
    using TORMETO.BaseFramework;
    using TORMETO.EITool;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 請求されるオブジェクトのID情報クラスです。
    /// </summary>
    public class BEInvoicedObjectIdInfo : TORMETO.BaseFramework.BusinessEntityBase, System.ICloneable {

        #region " メンバ変数 "

        //エラー用
        public const string IdCaption = "請求されるオブジェクトのID";
        public const string SchemeCaption = "請求されるオブジェクトのIDスキーマ";

        private string _id = string.Empty;
        /// <summary>
        /// 請求されるオブジェクトのID。
        /// </summary>
        public string Id {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Has no initializer, so a new instance holds the default InvoicedObject value alongside
        /// an empty code.
        /// </summary>
        private InvoicedObject _scheme;
        /// <summary>
        /// 請求されるオブジェクトのIDスキーマ。
        /// </summary>
        public InvoicedObject Scheme {
            get { return _scheme; }
            private set { this._scheme = value; }
        }

        private string _schemeCode = string.Empty;

        /// <summary>
        /// 請求されるオブジェクトのIDスキーマ。
        /// </summary>
        public string SchemeCode
        {
            get { return _schemeCode; }
            private set { this._schemeCode = value; }
        }
        #endregion

        #region " Validate "
        /// <summary>
        /// 入力されたデータからオブジェクトの正当性を検証します。
        /// </summary>
        /// <returns>検証結果。</returns>
        public BusinessResult Validate() {

            List<Func<BusinessResult>> validators = new List<Func<BusinessResult>>();
            // Id is checked before Scheme, so a non-OK Id result returns before the scheme is
            // examined.
            validators.Add(delegate () { return ValidateId(Id, true, Id); });
            validators.Add(delegate () { return ValidateScheme(Scheme, SchemeCode, true, Scheme); });

            foreach (Func<BusinessResult> validator in validators) {
                BusinessResult result = validator.Invoke();

                if (result.Status != BusinessStatus.OK) {
                    return result;
                }
            }

            return new BusinessResult();
        }

        #region "項目レベル検証用内部処理"

        /// <summary>
        /// 請求されるオブジェクトのID検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateId(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            // Id is checked for null and then for empty through EntityValidator.
            ValidateItemHelper(throwOnError, delegate () {
                // 必須項目の検証処理
                EntityValidator.CheckNull(target, IdCaption, tag);
                EntityValidator.CheckEmpty(target, IdCaption, tag);
            });

            return result;
        }

        /// <summary>
        /// 請求されるオブジェクトのIDスキーマ検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateScheme(InvoicedObject target, string targetCode, bool throwOnError, object tag) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 必須項目の検証処理
                EntityValidator.CheckNull(target, SchemeCaption, tag);
                EntityValidator.CheckEnum(target, typeof(InvoicedObject), SchemeCaption, tag);
            });

            // Unlike in BEICDIdInfo, this combination check sits outside ValidateItemHelper. Its
            // EInvoiceException is therefore thrown straight from this method, whatever
            // throwOnError is.
            if (! EInvoiceEnumTool.ValidateInvoicedObjectCombination(target, targetCode)){
                throw new EInvoiceException("想定外の値が指定されています。");
            }

            return result;
        }

        #endregion

        #region "内部インスタンスに値を反映"

        /// <summary>
        /// 取り出し可能なスキーマを設定する
        /// </summary>
        /// <param name="target"></param>
        public void SetScheme(InvoicedObject target) {
            // NotSupported leaves Scheme and SchemeCode unchanged.
            if (target == InvoicedObject.NotSupported) {
                return;
            }

            this.Scheme = target;
            this.SchemeCode = EInvoiceEnumTool.GetInvoicedObjectCode(target).BusinessValue;
        }

        internal void SetSchemeCode(string targetCode) {
            // スキーマコードからCodeとEnum値を設定する
            var typeRes = EInvoiceEnumTool.GetInvoicedObject(targetCode);
            // A failed lookup changes nothing.
            if (typeRes.Status != BusinessStatus.OK) {
                return;
            }

            this.Scheme = typeRes.BusinessValue;
            // A code that resolves to NotSupported is stored as given, with Scheme set to
            // NotSupported. Any other result stores the enum's own code from EInvoiceEnumTool.
            this.SchemeCode = typeRes.BusinessValue == InvoicedObject.NotSupported ? targetCode : EInvoiceEnumTool.GetInvoicedObjectCode(typeRes.BusinessValue).BusinessValue;
        }

        #endregion

        #endregion
    }
}
