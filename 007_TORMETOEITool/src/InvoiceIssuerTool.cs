/*
 * Checks the registration numbers in a condition and looks them up through
 * InvoiceIssuerCoreTool.Search, wrapping the outcome in BusinessEntityResult. Both public methods
 * run ValidateCondition first and return its result unchanged on failure. Search therefore only
 * sees a condition naming exactly one of a single number or a non-empty collection, with each
 * number shaped as "T" plus 13 digits. ExistInvoiceIssuer treats an empty search as an error,
 * while FindInvoiceIssuer returns it as success. Communication failures come back as results, and
 * other exceptions are rethrown as TormetoException carrying only the message.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace TORMETO.EITool
{
    /// <summary>
    /// インボイス制度における適格請求書発行事業者公表システム のWeb-API提供の機能にアクセスするツール
    /// </summary>
    public class InvoiceIssuerTool
    {
        /// <summary>
        /// 指定された条件に一致する事業者が適格請求書発行事業者（インボイス登録されてる事業者）かどうか返す
        /// </summary>
        /// <param name="condition">事業者登録番号指定オブジェクト</param>
        /// <returns></returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoException"></exception>
        public BusinessEntityResult<List<Announcement>> ExistInvoiceIssuer(BEInvoiceIssuerCondition condition)
        {
            // 入力チェック
            var validateResult = ValidateCondition(condition);
            // ValidateCondition sets only ErrorMessage on its failure results, so whether this
            // branch is taken depends on how BusinessEntityResult derives Status from that.
            if (validateResult.Status == BusinessStatus.Error)
            {
                return validateResult;
            }

            // Only the search is guarded; a null condition or a null entry in the collection
            // throws from the validation above, not as a TormetoException.
            try
            {
                // 検索
                var results = InvoiceIssuerCoreTool.Search(condition);

                // 見つからなかったらエラー
                if (results is null || results.Count == 0)
                {
                    // Null and empty lists are both reported as not found, which is what separates
                    // this method from FindInvoiceIssuer.
                    return new BusinessEntityResult<List<Announcement>>()
                    {
                        ErrorMessage = "指定された条件に一致する事業者は存在しませんでした。"
                    };
                }

                return new BusinessEntityResult<List<Announcement>>()
                {
                    Target = results
                };
            }
            catch (WebException webEx)
            {
                // 通信エラー
                return new BusinessEntityResult<List<Announcement>>()
                {
                    ErrorMessage = InvoiceIssuerCoreTool.GetErrorMessage(webEx)
                };
            }
            catch (Exception ex)
            {
                // その他のエラー
                throw new TormetoException(ex.Message);
            }
        }

        /// <summary>
        /// 指定された条件に一致する事業者を返す
        /// </summary>
        /// <param name="condition">事業者登録番号指定オブジェクト</param>
        /// <returns></returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoException"></exception>
        public BusinessEntityResult<List<Announcement>> FindInvoiceIssuer(BEInvoiceIssuerCondition condition)
        {
            // 入力チェック
            var validateResult = ValidateCondition(condition);
            if (validateResult.Status == BusinessStatus.Error)
            {
                return validateResult;
            }

            // Same guard as ExistInvoiceIssuer, but a WebException here is marked SystemError
            // explicitly, while the other method sets only the message.
            try
            {
                // 検索
                var results = InvoiceIssuerCoreTool.Search(condition);

                // No emptiness check: a null or empty list from Search is returned as the Target
                // of a normal result.
                return new BusinessEntityResult<List<Announcement>>()
                {
                    Target = results
                };
            }
            catch (WebException webEx)
            {
                // 通信エラー
                return new BusinessEntityResult<List<Announcement>>()
                {
                    Status = BusinessStatus.SystemError,
                    ErrorMessage = InvoiceIssuerCoreTool.GetErrorMessage(webEx)
                };
            }
            catch (Exception ex)
            {
                // その他のエラー
                throw new TormetoException(ex.Message);
            }
        }

        /// <summary>
        /// 事業者登録番号指定オブジェクトの値をチェックする
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static BusinessEntityResult<List<Announcement>> ValidateCondition(BEInvoiceIssuerCondition condition)
        {
            // 単体検索か複数か
            if (string.IsNullOrWhiteSpace(condition.RegistrationNumber))
            {
                // Reached only when the single number is null, empty or whitespace; a null
                // collection and an empty one both count as absent.
                if (condition.RegistrationNumberCollection is null || condition.RegistrationNumberCollection.Count == 0)
                {
                    // エラー
                    return new BusinessEntityResult<List<Announcement>>()
                    {
                        ErrorMessage = "事業者登録番号は必須になります。"
                    };
                }
            }

            // A whitespace-only single number counts as absent, so it can be combined with a
            // collection without tripping this check.
            if (!string.IsNullOrWhiteSpace(condition.RegistrationNumber) && !(condition.RegistrationNumberCollection is null) && condition.RegistrationNumberCollection.Count > 0)
            {
                // 両方はエラー
                return new BusinessEntityResult<List<Announcement>>()
                {
                    ErrorMessage = "事業者登録番号を単体と複数両方指定することはできません。"
                };
            }

            // 数値チェック・事業者登録番号 法人番号の和チェック
            if (!string.IsNullOrWhiteSpace(condition.RegistrationNumber)
             && !ValidateRegistrationNumber(condition.RegistrationNumber))
            {
                // The single number is checked only when present; e.g. "T123" fails the 13-digit
                // pattern and returns here.
                return new BusinessEntityResult<List<Announcement>>()
                {
                    ErrorMessage = "事業者登録番号が正しくありません。"
                };
            }

            // Any stops at the first invalid entry, and the message does not say which entry
            // failed.
            if (condition.RegistrationNumberCollection != null && condition.RegistrationNumberCollection.Count >0)
            {
                // 1つでも無効があればNG
                if (condition.RegistrationNumberCollection.Any(item => !ValidateRegistrationNumber(item)))
                {
                    // NGの場合、エラーを返す
                    return new BusinessEntityResult<List<Announcement>>()
                    {
                        ErrorMessage = "事業者登録番号が正しくありません。"
                    };
                }
            }

            return new BusinessEntityResult<List<Announcement>>();
        }

        /// <summary>
        /// 事業者登録番号をバリデート
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool ValidateRegistrationNumber(string target)
        {
            // The pattern is anchored: exactly an uppercase T, then 13 ASCII digits, so leading or
            // trailing spaces, a lowercase t or only 12 digits all fail.
            if (!Regex.IsMatch(target, @"^T[0-9]{13}$"))
            {
                return false;
            }
            // After the pattern check the only T is the leading one, so Replace leaves just the 13
            // digits, e.g. "T1234567890123" becomes "1234567890123", for
            // Tool.CheckCorporateMyNumber.
            if (!Tool.CheckCorporateMyNumber(target.Replace("T", "")))
            {
                return false;
            }
            return true;
        }
    }
}
