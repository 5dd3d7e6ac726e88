/*
 * Holds an identifier together with its ICD scheme, and keeps the scheme both as an ICDType value
 * and as a code string. Validate runs the Id check and then the scheme check in order, returning
 * the first non-OK result. The scheme check can also throw EInvoiceException, either for a missing
 * required scheme (ibr-64) or for a code that does not match the enum. The scheme pair changes
 * only through SetScheme, which ignores NotSupported, and SetSchemeCode, which resolves a code
 * string.
 */
namespace TORMETO.EITool {
    using TORMETO.BaseFramework;
    using TORMETO.EITool;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// ICD関連ID情報クラスです。
    /// </summary>
    public class BEICDIdInfo : TORMETO.BaseFramework.BusinessEntityBase, System.ICloneable {

        #region " メンバ変数 "

        //エラー用
        public const string IdCaption = "ICD関連ID";
        public const string SchemeCaption = "ICD関連ID識別スキーマ";

        private string _id = string.Empty;
        /// <summary>
        /// ICD関連ID。
        /// </summary>
        public string Id {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Has no initializer, unlike _schemeCode, so a new instance holds the default ICDType
        /// value until a setter runs.
        /// </summary>
        private ICDType _scheme;
        /// <summary>
        /// ICD関連ID識別スキーマ。
        /// </summary>
        public ICDType Scheme {
            get { return _scheme; }
            private set { this._scheme = value; }
        }

        private string _schemeCode = string.Empty;

        /// <summary>
        /// ICD関連ID識別スキーマ。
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
        /// <param name="isRequiredScheme">ItemIDがスキーマ指定必須かどうか。</param>
        /// <returns>検証結果。</returns>
        public BusinessResult Validate(bool isRequiredScheme = false) {

            List<Func<BusinessResult>> validators = new List<Func<BusinessResult>>();
            // The delegates run in list order, Id before Scheme, and read the current properties
            // when invoked. isRequiredScheme is passed through to ValidateScheme.
            validators.Add(delegate () { return ValidateId(Id, true, Id); });
            validators.Add(delegate () { return ValidateScheme(Scheme, SchemeCode, true, Scheme, isRequiredScheme); });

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
        /// ICD関連ID検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateId(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            // Id is checked for null and then for empty through EntityValidator. Unlike the
            // invoice line, this method does not convert the exceptions into an EInvoiceException.
            ValidateItemHelper(throwOnError, delegate () {
                // 必須項目の検証処理
                EntityValidator.CheckNull(target, IdCaption, tag);
                EntityValidator.CheckEmpty(target, IdCaption, tag);
            });

            return result;
        }

        /// <summary>
        /// ICD関連ID識別スキーマ検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateScheme(ICDType target, string targetCode, bool throwOnError, object tag, bool isRequired = false) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 必須項目の検証処理
                EntityValidator.CheckNull(target, SchemeCaption, tag);
                EntityValidator.CheckEnum(target, typeof(ICDType), SchemeCaption, tag);

                // NotSupported is rejected with the ibr-64 message only when the caller asked for
                // a required scheme. Otherwise NotSupported goes on to the combination check.
                if(isRequired && ! ValidateSchemeSpecified(target))
                {
                    throw new EInvoiceException("[ibr-64]-The Item standard identifier (ibt-157) shall have a Scheme identifier.");
                }

                // コードとEnum値の組合せが不正だったら、エラー
                if (! ValidateSchemeCombination(target, targetCode)) {
                    // This combination check runs whether or not a scheme was required.
                    // EInvoiceEnumTool decides whether the enum and the code belong together.
                    throw new EInvoiceException("想定外の値が指定されています。");
                }
            });

            return result;
        }


        /// <summary>
        /// Enum値として関係ない値しかないか。
        /// </summary>
        /// <param name="target">対象値。</param>
        private static bool ValidateSchemeSpecified(ICDType target) {
            return (target != ICDType.NotSupported);
        }

        /// <summary>
        /// コードとEnum値の組合せが正しいか。
        /// </summary>
        /// <param name="target">対象値。</param>
        private static bool ValidateSchemeCombination(ICDType target, string targetCode) {
            return EInvoiceEnumTool.ValidateICDTypeCombination(target, targetCode);
        }

        #endregion

        #region "内部インスタンスに値を反映"

        /// <summary>
        /// 取り出し可能なスキーマを設定する
        /// </summary>
        /// <param name="target"></param>
        public void SetScheme(ICDType target) {
            // NotSupported is ignored, so the current scheme and code stay as they were.
            if (target == ICDType.NotSupported) {
                return;
            }

            this.Scheme = target;
            this.SchemeCode = EInvoiceEnumTool.GetICDTypeCode(target).BusinessValue;
        }

        internal void SetSchemeCode(string targetCode) {
            // スキーマコードからCodeとEnum値を設定する
            var typeRes = EInvoiceEnumTool.GetICDType(targetCode);
            // A failed lookup leaves both Scheme and SchemeCode unchanged.
            if (typeRes.Status != BusinessStatus.OK) {
                return;
            }

            this.Scheme = typeRes.BusinessValue;
            // If the code resolves to NotSupported, Scheme becomes NotSupported and the raw
            // targetCode is kept. Any other value stores the code derived again from the enum.
            // Unlike SetScheme, this path can set NotSupported.
            this.SchemeCode = typeRes.BusinessValue == ICDType.NotSupported ? targetCode : EInvoiceEnumTool.GetICDTypeCode(typeRes.BusinessValue).BusinessValue;
        }

        #endregion

        #endregion
    }
}
