/*
 * Holds a contact point, telephone number and email address. Validate runs one check per field in
 * that order and returns the first result whose Status is not NoError, or a new result when all
 * pass.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Bridge;

namespace TORMETO.EITool
{
    /// <summary>
    /// 連絡先情報のビジネスエンティティ
    /// </summary>
    public class BEContact : BusinessEntityBase, ICloneable
    {
        #region Caption
        /// <summary>
        /// Field label meant for EntityValidator messages about the telephone number.
        /// </summary>
        public const string TelephoneNumberCaption = "電話番号";
        #endregion

        /// <summary>
        /// 連絡先
        /// </summary>
        public string ContactPoint { get; set; }

        /// <summary>
        /// 電話番号
        /// </summary>
        public string TelephoneNumber { get; set; }

        /// <summary>
        /// メールアドレス
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// 値を検証する
        /// </summary>
        /// <returns>検証結果</returns>
        public BusinessResult Validate()
        {
            // The checks are added as lambdas so they run one at a time inside the loop.
            var validates = new List<Func<BusinessResult>>();
            validates.Add(() => ValidateContactPoint(ContactPoint, true, ContactPoint));
            validates.Add(() => ValidateTelephoneNumber(TelephoneNumber, true, TelephoneNumber));
            validates.Add(() => ValidateEmailAddress(EmailAddress, true, EmailAddress));

            // Runs in order and returns at the first failure, so later fields are not examined.
            foreach (var validate in validates)
            {
                var result = validate.Invoke();
                if (result.Status != BusinessStatus.NoError)
                {
                    return result;
                }
            }

            // Reached only when all three checks passed.
            return new BusinessResult();
        }

        /// <summary>
        /// 連絡先が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateContactPoint(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 電話番号が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateTelephoneNumber(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// メールアドレスが理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateEmailAddress(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

    }
}
