/*
 * Holds the search criteria for received digital invoices. These are document-type and status
 * flags, date and amount ranges, text filters, sort and tax choices, and single or multiple values
 * for the sender's business registration number and the currency, each paired with a comparison
 * operator. Setting a single value or a collection fills that field's shared operator only while
 * it is still Undefine, so the first qualifying assignment decides it and later ones leave it
 * alone. The ForDB properties turn Currency values into code strings through EInvoiceEnumTool for
 * data access. Validate runs one static check per property plus one per collection element and
 * keeps the gathered messages for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信デジタルインボイス検索用条件オブジェクト
    /// </summary>
    [Serializable]
    public class BEReceivedEInvoiceCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ

        /// <summary>
        /// 対象ID
        /// </summary>
        public int Id { get; set; } = 0;

        /// <summary>
        /// 対象-請求書であるか
        /// </summary>
        public bool IsTargetInvoice { get; set; } = true;

        /// <summary>
        /// 対象-納品書・計算書であるか
        /// </summary>
        public bool IsTargetSalesSlip { get; set; } = true;

        /// <summary>
        /// 状態-未確認であるか
        /// </summary>
        public bool IsUnconfirmed { get; set; } = true;

        /// <summary>
        /// 状態-確認済であるか
        /// </summary>
        public bool IsConfirmed { get; set; } = true;

        /// <summary>
        /// 状態-未使用であるか
        /// </summary>
        public bool IsUnavailable { get; set; } = true;

        /// <summary>
        /// 状態-使用済みであるか
        /// </summary>
        public bool IsUsed { get; set; } = true;

        /// <summary>
        /// 売上日（下限）
        /// </summary>
        public IntDate ClaimDateFrom { get; set; }

        /// <summary>
        /// 売上日（上限）
        /// </summary>
        public IntDate ClaimDateTo { get; set; }

        /// <summary>
        /// 請求書番号
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// 取引先
        /// </summary>
        public string PartnerName { get; set; }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// 登録日（下限）
        /// </summary>
        public IntDate ReceivedDateFrom { get; set; }

        /// <summary>
        /// 登録日（上限）
        /// </summary>
        public IntDate ReceivedDateTo { get; set; }

        /// <summary>
        /// 取込者のユーザーID
        /// </summary>
        public int ReceivedUser { get; set; } = 0;

        /// <summary>
        /// 合計金額（下限）
        /// </summary>
        public decimal AmountFrom { get; set; } = 0;

        /// <summary>
        /// 合計金額（下限）の表示用文字列（0のときは空文字）
        /// </summary>
        public string AmountFromText
        {
            get
            {
                // Zero is the unset value for the lower bound, so it yields an empty string rather
                // than "0"; any other amount, negatives included, goes through decimal.ToString,
                // which follows the current culture, e.g. 1500 gives "1500".
                if (this.AmountFrom != 0)
                    return this.AmountFrom.ToString();
                return string.Empty;
            }
        }

        /// <summary>
        /// 合計金額（上限）
        /// </summary>
        public decimal AmountTo { get; set; } = 0;

        /// <summary>
        /// 合計金額（上限）の表示用文字列（0のときは空文字）
        /// </summary>
        public string AmountToText
        {
            get
            {
                // Same rule as AmountFromText: an upper bound of 0 counts as not entered and shows
                // as an empty string.
                if (this.AmountTo != 0)
                    return this.AmountTo.ToString();
                return string.Empty;
            }
        }

        /// <summary>
        /// 並び順の指定内容
        /// </summary>
        public SortOrderType SortType { get; set; } = SortOrderType.Text;

        /// <summary>
        /// 金額の内税・外税指定
        /// </summary>
        public TaxType AmountTaxType { get; set; } = TaxType.WithTax;

        /// <summary>
        /// 未使用の情報のみ取得するかどうか
        /// </summary>
        public bool IsDeleted { get; set; } = false;

        /// <summary>
        /// 使用済の情報のみ取得するかどうか
        /// </summary>
        public bool IsNotDeleted { get; set; } = false;

        /// <summary>
        /// Backing field for the single registration number; the getter turns a null stored here
        /// into an empty string, so readers of the property never see null.
        /// </summary>
        private string m_SenderBusinessRegistrationNumber = string.Empty;
        /// <summary>
        /// 請求者の事業者登録番号
        /// </summary>
        public string SenderBusinessRegistrationNumber
        {
            get
            {
                return ((this.m_SenderBusinessRegistrationNumber == null) ? string.Empty : this.m_SenderBusinessRegistrationNumber);
            }
            set
            {
                // The value is stored as given, null included. The operator becomes EqualTo only
                // if it is still Undefine, so an operator assigned before the value is kept. The
                // operator is shared with SenderBusinessRegistrationNumberCollection, so whichever
                // setter runs first decides it.
                m_SenderBusinessRegistrationNumber = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.SenderBusinessRegistrationNumberOperator == WhereQueryOperator.Undefine)
                    this.SenderBusinessRegistrationNumberOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts as an empty list; the setter keeps the reference it is given and the getter
        /// returns it unchanged, and Validate calls ForEach on it, so it must not be null when
        /// Validate runs.
        /// </summary>
        private List<string> m_SenderBusinessRegistrationNumberCollection = new List<string>();
        /// <summary>
        /// 請求者の事業者登録番号（複数指定）
        /// </summary>
        public List<string> SenderBusinessRegistrationNumberCollection
        {
            get
            {
                return (this.m_SenderBusinessRegistrationNumberCollection);
            }
            set
            {
                // After storing the list, the shared operator defaults to InList when still
                // Undefine; an empty list assigned first still sets InList.
                this.m_SenderBusinessRegistrationNumberCollection = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.SenderBusinessRegistrationNumberOperator == WhereQueryOperator.Undefine)
                    this.SenderBusinessRegistrationNumberOperator = WhereQueryOperator.InList;
            }
        }

        /// <summary>
        /// 比較演算子 : 請求者の事業者登録番号
        /// </summary>
        public WhereQueryOperator SenderBusinessRegistrationNumberOperator { get; set; } = WhereQueryOperator.Undefine;

        /// <summary>
        /// None is the not-set state; None and NotSupported both leave the operator untouched and
        /// produce an empty string from InvoiceCurrencyForDB.
        /// </summary>
        private Currency m_InvoiceCurrency = Currency.None;
        /// <summary>
        /// 取引通貨
        /// </summary>
        public Currency InvoiceCurrency
        {
            get
            {
                return this.m_InvoiceCurrency;
            }
            set
            {
                // The operator check below reads the new value back through the property, so it
                // must follow this store. Only a real currency (neither None nor NotSupported)
                // sets EqualTo, and only when no operator was chosen yet.
                m_InvoiceCurrency = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.InvoiceCurrencyOperator == WhereQueryOperator.Undefine && 
                    this.InvoiceCurrency != Currency.None && this.InvoiceCurrency != Currency.NotSupported)
                    this.InvoiceCurrencyOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// 取引通貨（DB登録用）
        /// </summary>
        internal string InvoiceCurrencyForDB
        {
            get
            {
                // A real currency maps to its code through
                // EInvoiceEnumTool.GetCurrencyCode(...).BusinessValue; None and NotSupported give
                // an empty string instead of a code.
                if (this.InvoiceCurrency != Currency.None && this.InvoiceCurrency != Currency.NotSupported)
                    return EInvoiceEnumTool.GetCurrencyCode(this.InvoiceCurrency).BusinessValue;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Empty list by default; as with the registration-number list, the setter keeps the given
        /// reference and Validate iterates it with ForEach.
        /// </summary>
        private List<Currency> m_InvoiceCurrencyCollection = new List<Currency>();
        /// <summary>
        /// 取引通貨（複数指定）
        /// </summary>
        public List<Currency> InvoiceCurrencyCollection
        {
            get
            {
                return (this.m_InvoiceCurrencyCollection);
            }
            set
            {
                // Any() over the new list decides the default: the operator becomes EqualInList
                // only if at least one element is a real currency. An empty list, or one holding
                // only None or NotSupported entries, leaves it Undefine.
                this.m_InvoiceCurrencyCollection = value;

                // 比較演算子が未設定であれば規定値をセットする。
                if (this.InvoiceCurrencyOperator == WhereQueryOperator.Undefine &&
                    this.InvoiceCurrencyCollection.Any(item => item != Currency.None && item != Currency.NotSupported))
                    this.InvoiceCurrencyOperator = WhereQueryOperator.EqualInList;
            }
        }

        /// <summary>
        /// 取引通貨"複数"（DB登録用）
        /// </summary>
        internal List<string> InvoiceCurrencyCollectionForDB
        {
            get
            {
                // Drops None entries, then maps each remaining item. Real currencies become their
                // code strings and NotSupported becomes an empty string, so order is kept and each
                // NotSupported item still takes a slot. For example, [None, NotSupported, a real
                // currency] yields ["", that currency's code].
                return InvoiceCurrencyCollection.Where(item => item != Currency.None).
                    Select(item => item != Currency.None && item != Currency.NotSupported ? EInvoiceEnumTool.GetCurrencyCode(item).BusinessValue : string.Empty).ToList();
            }
        }

        /// <summary>
        /// 比較演算子 : 取引通貨
        /// </summary>
        public WhereQueryOperator InvoiceCurrencyOperator { get; set; } = WhereQueryOperator.Undefine;

        #endregion

        #region 列挙

        /// <summary>
        /// 並び順の指定内容
        /// </summary>
        [Serializable]
        public enum SortOrderType
        {
            /// <summary>
            /// 文言に対する五十音順
            /// </summary>
            Text,
            /// <summary>
            /// 登録日に対する昇順
            /// </summary>
            ReceivedDate,
            /// <summary>
            /// 売上日に対する昇順
            /// </summary>
            ClaimDate,
            /// <summary>
            /// 請求者の事業者登録番号に対する降順
            /// </summary>
            RegistrationNumber,
            /// <summary>
            /// 合計金額に対する昇順
            /// </summary>
            Amount
        }

        /// <summary>
        /// 金額の内税・外税指定
        /// </summary>
        [Serializable]
        public enum TaxType
        {
            /// <summary>
            /// 税込の金額に対する大小で条件指定する(デフォルト)
            /// </summary>
            WithTax,
            /// <summary>
            /// 税抜きの金額に対する大小で条件指定する
            /// </summary>
            WithoutTax
        }

        #endregion

        #region 入力データチェック

        /// <summary>
        /// Holds the newline-joined messages from the last Validate run; empty before any run and
        /// after a run with no failures.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// 入力検証を行いエラーメッセージが空でないときは入力エラー
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Only returns the text stored by the most recent Validate call; nothing is re-checked
            // here, so Validate must run first for the result to reflect the current values.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 入力検証を行い結果を返す
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // 一旦初期化
            StringBuilder er = new StringBuilder();
            // Cleared before the checks so that a message left by an earlier failed run cannot
            // survive a successful one.
            this.m_InvalidMessage = string.Empty;
            bool success = true;

            // Each entry passes throwOnError true and the value itself as the tag, so a failing
            // check is expected to throw rather than return false. The bool each entry returns is
            // ignored by the loop below.
            var checkMethods = new List<Func<bool>>()
            {
                () => ValidateId(this.Id, true, this.Id),
                () => ValidateIsTargetInvoice(this.IsTargetInvoice, true, this.IsTargetInvoice),
                () => ValidateIsTargetSalesSlip(this.IsTargetSalesSlip, true, this.IsTargetSalesSlip),
                () => ValidateIsUnconfirmed(this.IsUnconfirmed, true, this.IsUnconfirmed),
                () => ValidateIsConfirmed(this.IsConfirmed, true, this.IsConfirmed),
                () => ValidateIsUnavailable(this.IsUnavailable, true, this.IsUnavailable),
                () => ValidateIsUsed(this.IsUsed, true, this.IsUsed),
                () => ValidateClaimDateFrom(this.ClaimDateFrom, true, this.ClaimDateFrom),
                () => ValidateClaimDateTo(this.ClaimDateTo, true, this.ClaimDateTo),
                () => ValidateInvoiceNumber(this.InvoiceNumber, true, this.InvoiceNumber),
                () => ValidatePartnerName(this.PartnerName, true, this.PartnerName),
                () => ValidateComment(this.Comment, true, this.Comment),
                () => ValidateReceivedDateFrom(this.ReceivedDateFrom, true, this.ReceivedDateFrom),
                () => ValidateReceivedDateTo(this.ReceivedDateTo, true, this.ReceivedDateTo),
                () => ValidateReceivedUser(this.ReceivedUser, true, this.ReceivedUser),
                () => ValidateAmountFrom(this.AmountFrom, true, this.AmountFrom),
                () => ValidateAmountTo(this.AmountTo, true, this.AmountTo),
                () => ValidateSortType(this.SortType, true, this.SortType),
                () => ValidateIsDeleted(this.IsDeleted, true, this.IsDeleted),
                () => ValidateIsNotDeleted(this.IsNotDeleted, true, this.IsNotDeleted),
                () => ValidateSenderBusinessRegistrationNumber(this.SenderBusinessRegistrationNumber, true, this.SenderBusinessRegistrationNumber),
                () => ValidateSenderBusinessRegistrationNumberOperator(this.SenderBusinessRegistrationNumberOperator, true, this.SenderBusinessRegistrationNumberOperator),
                () => ValidateInvoiceCurrency(this.InvoiceCurrency, true, this.InvoiceCurrency),
                () => ValidateInvoiceCurrencyOperator(this.InvoiceCurrencyOperator, true, this.InvoiceCurrencyOperator),
            };

            // Element checks are appended after the fixed ones, so their messages follow those of
            // the single-value fields. An empty list adds nothing, and each element gets the same
            // 14-limit CheckLength rule as the single number.
            this.SenderBusinessRegistrationNumberCollection.ForEach(item =>
                checkMethods.Add(() => ValidateSenderBusinessRegistrationNumber(item, true, item)));

            // Adds one ValidateInvoiceCurrency check per element, i.e. an enum-type check on each
            // currency in the list.
            this.InvoiceCurrencyCollection.ForEach(item =>
                checkMethods.Add(() => ValidateInvoiceCurrency(item, true, item)));

            // チェック処理を実行
            foreach (var checkMethod in checkMethods)
            {
                // Only TormetoBEException is caught; any other exception from a check leaves
                // Validate.
                try
                {
                    checkMethod.Invoke();
                }
                catch (TormetoBEException p)
                {
                    // Messages are appended one per line in list order, so every failing check is
                    // reported rather than only the first.
                    er.AppendLine(p.Message);
                }
            }
                
            // Any appended text means at least one failure. The joined text, which ends with a
            // line break from AppendLine, becomes the stored message and the result is false;
            // otherwise the message stays empty and true is returned.
            if (er.Length > 0)
            {
                this.m_InvalidMessage = er.ToString();
                success =  false;
            }

            return success;
        }

        /// <summary>
        /// 対象IDの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Hands the check to ValidateItemHelper as a delegate together with throwOnError;
            // every Validate method below follows this shape. Here Id goes through CheckGreater
            // against 0 with the caption "ID" and the tag for the message.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // ０以上
                    EntityValidator.CheckGreater<int>(id, 0, "ID", tag);

                });
        }

        /// <summary>
        /// 対象-請求書であるかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsTargetInvoice(bool isTargetInvoice, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 対象-納品書・計算書であるかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsTargetSalesSlip(bool isTargetSalesSlip, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 状態-未確認であるかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsUnconfirmed(bool isUnconfirmed, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 状態-確認済であるかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsConfirmed(bool isConfirmed, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 状態-未使用であるかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsUnavailable(bool isUnavailable, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 未記入であるか。
        /// </summary>
        public static bool ValidateIsTargetYet(bool isTargetYet, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし
                });
        }

        /// <summary>
        /// 状態-使用済みであるかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsUsed(bool isUsed, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 売上日（下限）の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateClaimDateFrom(IntDate claimDateFrom, bool throwOnError, object tag)
        {
            // Neither the claim-date nor the received-date bounds are compared with each other
            // anywhere in this class, so a From later than its To passes Validate.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 売上日（上限）の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateClaimDateTo(IntDate claimDateTo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 請求書番号の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateInvoiceNumber(string invoiceNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Limits the invoice number through CheckLength to 100 under the caption
                    // "InvoiceNumber"; a null value is handed to EntityValidator as-is.
                    EntityValidator.CheckLength(invoiceNumber, 100, "InvoiceNumber", tag);
                });
        }

        /// <summary>
        /// 取引先名称の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidatePartnerName(string partnerName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Same 100 limit as the invoice number, applied to the partner name.
                    EntityValidator.CheckLength(partnerName, 100, "PartnerName", tag);
                });
        }

        /// <summary>
        /// コメントの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateComment(string comment, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Same 100 limit again, applied to the comment text.
                    EntityValidator.CheckLength(comment, 100, "Comment", tag);
                });
        }

        /// <summary>
        /// 登録日（下限）の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateReceivedDateFrom(IntDate receivedDateFrom, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 登録日（上限）の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateReceivedDateTo(IntDate receivedDateTo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 取込者のユーザーIDの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateReceivedUser(int receivedUser, bool throwOnError, object tag)
        {
            // ReceivedUser defaults to 0 and Validate always includes this check, so the unset
            // value is judged by the same CheckGreater-against-0 rule as Id.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // ０以上
                    EntityValidator.CheckGreater<int>(receivedUser, 0, "ReceivedUser", tag);

                });
        }

        /// <summary>
        /// 合計金額（下限）の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateAmountFrom(decimal amountFrom, bool throwOnError, object tag)
        {
            // Amounts get no check, so zero (the unset value) and negative bounds pass, and
            // AmountFrom above AmountTo is not rejected.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 合計金額（上限）の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateAmountTo(decimal amountTo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 並び順の指定内容の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateSortType(SortOrderType sortType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Checks sortType against typeof(SortOrderType). A C# enum variable can hold
                    // any integer cast to it, e.g. (SortOrderType)9, so the property type alone
                    // does not limit it to the five members.
                    EntityValidator.CheckEnum(sortType, typeof(SortOrderType), "SortType", tag);
                });
        }

        /// <summary>
        /// 未使用の情報のみ取得するかどうかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsDeleted(bool isDeleted, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }

        /// <summary>
        /// 使用済の情報のみ取得するかどうかの入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateIsNotDeleted(bool isNotDeleted, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // チェック処理なし

                });
        }


        /// <summary>
        /// 請求者の事業者登録番号の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateSenderBusinessRegistrationNumber(string senderBusinessRegistrationNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Uses CheckLength with 14 and is reused for each collection element, whereas
                    // BEReceivedEInvoiceTarget checks the same kind of number with
                    // CheckEqualLength.
                    EntityValidator.CheckLength(senderBusinessRegistrationNumber, 14, "SenderBusinessRegistrationNumber", tag);
                });
        }

        /// <summary>
        /// 請求者の事業者登録番号の比較演算子チェック
        /// </summary>
        public static bool ValidateSenderBusinessRegistrationNumberOperator(WhereQueryOperator senderBusinessRegistrationNumberOperator, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Tests the operator against the WhereQueryOperator type; it stays at its
                    // default Undefine until a registration number or list is assigned or the
                    // operator is set directly.
                    EntityValidator.CheckEnum(senderBusinessRegistrationNumberOperator, typeof(WhereQueryOperator), "SenderBusinessRegistrationNumberOperator", tag);
                });
        }

        /// <summary>
        /// 取引通貨の入力チェック
        /// </summary>
        /// <returns></returns>
        public static bool ValidateInvoiceCurrency(Currency invoiceCurrency, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Also run for each InvoiceCurrencyCollection element. None and NotSupported
                    // are members of Currency; their special handling lives in the setters and
                    // ForDB properties, not in this check.
                    EntityValidator.CheckEnum(invoiceCurrency, typeof(Currency), "InvoiceCurrency", tag);
                });
        }

        /// <summary>
        /// 取引通貨の比較演算子チェック
        /// </summary>
        public static bool ValidateInvoiceCurrencyOperator(WhereQueryOperator invoiceCurrencyOperator, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Same enum-type check for the currency operator, which stays Undefine until a
                    // real currency is assigned.
                    EntityValidator.CheckEnum(invoiceCurrencyOperator, typeof(WhereQueryOperator), "InvoiceCurrencyOperator", tag);
                });
        }

        #endregion
    }
}
