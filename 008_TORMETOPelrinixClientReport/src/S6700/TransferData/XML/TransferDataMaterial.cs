/*
 * Holds the header-level values of a transfer data file that do not come from individual detail
 * rows. These are the request forms, the total amount, the system and bank account information,
 * the first payment date and the creation date. The constructor rejects null reference arguments
 * and copies the request forms into a list once. Every property is get-only, so an instance cannot
 * be changed after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6700.TransferData.XML
{
    /// <summary>
    /// 総合振込データのヘッダに設定する、明細のない情報を詰めるクラスです。
    /// </summary>
    class TransferDataMaterial
    {
        /// <summary>
        /// 要求書の一覧のシーケンスを取得します。
        /// </summary>
        public IReadOnlyList<BES6700> RequestForms { get; }

        /// <summary>
        /// 合計金額を取得します。
        /// </summary>
        public decimal TotalMoney { get; }

        /// <summary>
        /// データ作成時点でのシステム情報を取得します。
        /// </summary>
        public BESysInfo SysInfo { get; }

        /// <summary>
        /// データ作成時点での銀行口座情報を取得します。
        /// </summary>
        public BEBankAccountInformation BankAccountInfo { get; }

        /// <summary>
        /// 払い日の先頭の日を取得します。
        /// </summary>
        public DateTime PaymentDateTime { get; }

        /// <summary>
        /// 作成対象の日を取得します。
        /// </summary>
        public DateTime CreationDateTime { get; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="requestForms">要求書の一覧。</param>
        /// <param name="totalMoney">合計金額。</param>
        /// <param name="sysInfo">現時点でのシステム情報。</param>
        /// <param name="bankAccountInfo">現時点での銀行口座情報。</param>
        /// <param name="paymentDateTime">払い日の先頭の日。</param>
        /// <param name="creationDateTime">作成対象の日。</param>
        internal TransferDataMaterial(IEnumerable<BES6700> requestForms, decimal totalMoney, BESysInfo sysInfo, BEBankAccountInformation bankAccountInfo, DateTime paymentDateTime, DateTime creationDateTime)
        {
            // Only the reference-type arguments are checked. The total amount and both dates are
            // accepted unchecked, and the total is not compared with the forms.
            if (requestForms == null) throw new ArgumentNullException(nameof(requestForms));
            if (sysInfo == null) throw new ArgumentNullException(nameof(sysInfo));
            if (bankAccountInfo == null) throw new ArgumentNullException(nameof(bankAccountInfo));

            // ToList enumerates the source once, so later changes to the caller's collection do
            // not affect RequestForms.
            RequestForms = requestForms.ToList();
            TotalMoney = totalMoney;
            SysInfo = sysInfo;
            BankAccountInfo = bankAccountInfo;
            PaymentDateTime = paymentDateTime;
            CreationDateTime = creationDateTime;
        }
    }
}
