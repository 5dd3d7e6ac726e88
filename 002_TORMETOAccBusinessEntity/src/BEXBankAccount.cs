/*
 * Pairs a bank account entity with its related account-link entity for the XBankAccount table.
 * Validate checks only the BankAccount part. It runs ValidateBankAccount in throwing mode, turns a
 * caught TormetoBEException into a stored message and reports false. GetInvalidMessage returns
 * that message until the next Validate call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// XBankAccount テーブルに対応するビジネスエンティティクラスです。
    /// </summary>
    [Serializable()]
    public class BEXBankAccount :  TORMETO.BaseFramework.BusinessEntityBase, IMasterEntity
    {
        /// <summary>
        /// 物理テーブル名を表す定数です。
        /// </summary>
        public const string PhysicalTableName = "XBankAccount";

        #region 定数

        /// <summary>
        /// 法人口座
        /// </summary>
        public const string MasterName = "法人口座";

        /// <summary>
        /// 法人口座を表す定数です。
        /// </summary>
        public const string BankAccountCaption = "法人口座";

        /// <summary>
        /// 法人口座関連科目を表す定数です。
        /// </summary>
        public const string BankAccountConnectionKmkCaption = "法人口座関連科目";
        #endregion

        #region 法人口座
        private BEBankAccount m_BankAccount;

        /// <summary>
        /// 法人口座を設定、取得します。
        /// </summary>
        public BEBankAccount BankAccount
        {
            get { return m_BankAccount; }
            set { m_BankAccount = value; }
        }
        #endregion

        #region 法人口座関連科目
        private BEBankAccountConnectionKmk m_BankAccountConnectionKmk;

        /// <summary>
        /// 法人口座関連科目を設定、取得します。
        /// </summary>
        public BEBankAccountConnectionKmk BankAccountConnectionKmk
        {
            get { return m_BankAccountConnectionKmk; }
            set { m_BankAccountConnectionKmk = value; }
        }
        #endregion

        #region 法人口座関連科目の参照
        /// <summary>
        /// 法人口座が有効なもの化どうかを検証します。
        /// </summary>
        /// <param name="bankAccount">法人口座BE</param>
        /// <param name="throwOnError">エラー時にExceptionを<br />発行するかどうか</param>
        /// <param name="tag">発行する例外へのタグ付けオブジェクト</param>
        /// <returns>法人口座が有効であればtrue</returns>
        public static bool ValidateBankAccount(BEBankAccount bankAccount, bool throwOnError, object tag)
        {
            // This builds a null check on bankAccount through EntityValidator, labelled with
            // BankAccountCaption and tagged with tag. It hands that check to ValidateItemHelper
            // together with throwOnError and returns the helper's result. Validate calls this with
            // throwOnError set to true.
            return BusinessEntityBase.ValidateItemHelper(
                    throwOnError,
                    () => EntityValidator
                           .CheckNull(bankAccount, BankAccountCaption, tag)
                );
        }
        #endregion

        #region ITabBalanceSheetPage メンバ

        public bool Validate()
        {
            StringBuilder strbldInvalidMessage = new StringBuilder();
            // The message is cleared at the start so that text from an earlier failed run does not
            // survive a successful one.
            this.m_InvalidMessage = string.Empty;

            try
            {
                // The account itself is passed as the tag, so when it is null the tag is null too.
                // Validate does not examine BankAccountConnectionKmk.
                ValidateBankAccount(this.BankAccount, true, this.BankAccount);
            }
            catch (TormetoBEException e)
            {
                // Only TormetoBEException is caught here. Any other exception propagates out of
                // Validate.
                strbldInvalidMessage.AppendLine(e.Message);
            }

            // Any collected message means failure. For example, one caught exception leaves its
            // message plus a line break in m_InvalidMessage, and the method returns false.
            if (0 < strbldInvalidMessage.Length)
            {
                this.m_InvalidMessage = strbldInvalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 無効なメッセージを取得します。
        /// </summary>
        /// <returns>無効なメッセージ</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #endregion

        /// <summary>
        /// 自身のコピーを作成する。
        /// </summary>
        /// <param name="obj">操作対象</param>
        public void CopyTo(BEXBankAccount obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身をコピーした新たなインスタンスを返します。
        /// </summary>
        /// <returns>コピーした新たなインスタンス</returns>
        public new BEXBankAccount Clone()
        {
            return (BEXBankAccount)base.Clone();
        }

        /// <summary>
        /// Debug表示用文字列を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder strbld = new StringBuilder();
                // The text is only the master name, so every instance shows the same debug text.
                strbld.Append(BEXBankAccount.MasterName);

                return strbld.ToString(); ;
            }
        }
        /// <summary>
        /// Holds the outcome of the last Validate call; it is empty before the first call and after
        /// a passing one.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
    }
}
