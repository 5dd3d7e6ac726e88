/*
 * Represents one name/value attribute of an item. Both strings start empty, and Validate checks
 * Name and then Value, returning the first non-OK result. Unlike the other entities here, a null
 * or empty field is reported through the returned BusinessResult instead of an exception, using
 * one shared error code and message.
 */
namespace TORMETO.EITool {
    using TORMETO.BaseFramework;
    using TORMETO.EITool;
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// cac:AdditionalItemPropertyクラスです。
    /// </summary>
    public class BEItemAttribute : TORMETO.BaseFramework.BusinessEntityBase, System.ICloneable {

        #region " メンバ変数 "

        // エラー用
        public const string NameCaption = "属性の名称";
        public const string ValueCaption = "属性の値";
        /// <summary>
        /// Shared by both field checks, so the result does not say whether Name or Value was
        /// missing.
        /// </summary>
        private const string ErrorCode = "";
        private const string ErrorMessage = "品目属性の名称、値を指定してください。";

        /// <summary>
        /// 属性の名称。
        /// </summary>
        public string Name {
            // Defaults to an empty string rather than null, but Validate still checks it for
            // empty.
            get;
            set;
        } = string.Empty;

        /// <summary>
        /// 属性の値。
        /// </summary>
        public string Value {
            get;
            set;
        } = string.Empty;

        #endregion

        #region " Validate "
        /// <summary>
        /// 入力されたデータからオブジェクトの正当性を検証します。
        /// </summary>
        /// <returns>検証結果。</returns>
        public BusinessResult Validate() {
            List<Func<BusinessResult>> validators = new List<Func<BusinessResult>>();
            // Name runs first; when it fails, Value is not checked.
            validators.Add(delegate () { return ValidateName(Name, true, Name); });
            validators.Add(delegate () { return ValidateValue(Value, true, Value); });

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
        /// 属性の名称。検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateName(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();
            try {
                ValidateItemHelper(throwOnError, delegate () {
                    // 必須項目の検証処理
                    EntityValidator.CheckNull(target, NameCaption, tag);
                    EntityValidator.CheckEmpty(target, NameCaption, tag);
                });
            } catch (TormetoBENullException ex) {
                // The exception is caught and recorded on the result through SetErrorInfo. The
                // failure therefore reaches Validate as the returned result rather than as an
                // exception.
                result.SetErrorInfo(ErrorCode, ErrorMessage);
            } catch (TormetoBEStringEmptyException ex) {
                result.SetErrorInfo(ErrorCode, ErrorMessage);
            }

            return result;
        }
        /// <summary>
        /// 属性の値。検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        private static BusinessResult ValidateValue(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();
            try {
                // Same null and empty checks, and the same conversion into error info, as
                // ValidateName, but using ValueCaption.
                ValidateItemHelper(throwOnError, delegate () {
                    // 必須項目の検証処理
                    EntityValidator.CheckNull(target, ValueCaption, tag);
                    EntityValidator.CheckEmpty(target, ValueCaption, tag);
                });
            } catch (TormetoBENullException ex) {
                result.SetErrorInfo(ErrorCode, ErrorMessage);
            } catch (TormetoBEStringEmptyException ex) {
                result.SetErrorInfo(ErrorCode, ErrorMessage);
            }
            return result;
        }
        #endregion

        #endregion
    }
}
