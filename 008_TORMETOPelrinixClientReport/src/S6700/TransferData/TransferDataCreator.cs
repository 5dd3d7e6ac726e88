/*
 * Base for transfer file generators: it holds the transfer records, paying bank account, reckoning
 * date, system info and total amount given at construction, for a subclass to turn into file text.
 * ValidateBaseEntity returns the subclass's validation message, or an empty string when all
 * records pass. CreateTransferData returns the file text, and Encoding names the encoding for
 * writing it.
 */
using System.Collections.Generic;
using System.Text;

using TORMETO.EBTool;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.S6700.TransferData.XML;

namespace TORMETO.Pelrinix.Client.Report.S6700.TransferData
{
    /// <summary>
    /// 振込ファイル作成の基底クラスです。
    /// </summary>
    internal abstract class TransferDataCreator
    {
        #region Field

        /// <summary>
        /// 振込情報の一覧を保持します。
        /// </summary>
        protected readonly List<BES6700> m_S6700Collection;

        /// <summary>
        /// 支払元口座情報
        /// </summary>
        protected readonly BEBankAccountInformation m_BankAccountInfo;

        /// <summary>
        /// 起算日
        /// </summary>
        protected readonly System.DateTime m_Date;

        /// <summary>
        /// System information passed through to subclasses.
        /// </summary>
        protected readonly BESysInfo m_SysInfo;

        /// <summary>
        /// 合計金額
        /// </summary>
        protected readonly decimal m_TotalMoney;

        #endregion Field

        #region Property

        /// <summary>
        /// 使用するエンコードクラスを取得します。
        /// </summary>
        abstract public Encoding Encoding { get; }

        #endregion Property

        #region Constructor

        /// <summary>
        /// コンストラクタを提供します。
        /// </summary>
        /// <param name="requestFormList"></param>
        /// <param name="bankAccountInfo"></param>
        /// <param name="date"></param>
        /// <param name="sysInfo"></param>
        public TransferDataCreator(List<BES6700> requestFormList, BEBankAccountInformation bankAccountInfo
            , System.DateTime date, BESysInfo sysInfo, decimal totalMoney)
        {
            // References are stored as given, with no null check; the record list is shared with
            // the caller, not copied.
            this.m_S6700Collection = requestFormList;
            m_BankAccountInfo = bankAccountInfo;
            m_Date = date;
            m_SysInfo = sysInfo;
            m_TotalMoney = totalMoney;
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// 振込テーブルのデータを検証します。
        /// </summary>
        /// <returns>検証エラーが発生したレコードのメッセージ</returns>
        public string ValidateBaseEntity()
        {
            string result = string.Empty;

            // Both paths return the subclass result, so an empty string means every record passed.
            result = this.ValidateTransferRequestForm();

            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// 振込テーブル（BES6700）のデータを検証します。
        /// </summary>
        /// <returns>検証エラーが発生したレコードのメッセージ</returns>
        virtual protected string ValidateTransferRequestForm()
        {
            // The default lets all data pass; subclasses override it to add their own checks.
            return string.Empty;
        }

        /// <summary>
        /// 振込ファイルの作成を行います。
        /// </summary>
        /// <returns>TEXTLINE</returns>
        abstract public string CreateTransferData();
        #endregion Method
    }
}
