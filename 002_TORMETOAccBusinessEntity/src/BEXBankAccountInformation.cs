/*
 * Holds a bank account information entity and its related account-link entity as two
 * auto-properties, with caption constants for display. CopyTo and Clone delegate to
 * BusinessEntityBase, and Clone casts the result to this type.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人口座エンティティクラスです。
    /// </summary>
    [Serializable()]
    public class BEXBankAccountInformation : BusinessEntityBase
    {

        public BEXBankAccountInformation()
        {
        }


        /// <summary>
        /// 自身のコピーを作成する。
        /// </summary>
        /// <param name="obj">操作対象</param>
        public void CopyTo(BEXBankAccountInformation obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身をコピーした新たなインスタンスを返します。
        /// </summary>
        /// <returns>コピーした新たなインスタンス</returns>
        public new BEXBankAccountInformation Clone()
        {
            return (BEXBankAccountInformation)base.Clone();
        }

        /// <summary>
        /// 法人口座情報を表す定数です。
        /// </summary>
        public const string BankInformationCaption = "法人口座情報";

        /// <summary>
        /// 法人口座情報を設定、取得します。
        /// </summary>
        public BEBankAccountInformation BankAccountInformation
        {
            // There is no initializer, so BankAccountInformation and BankAccountConnectionKmk are
            // null until a caller sets them; the empty constructor assigns nothing.
            get;
            set;
        }

        /// <summary>
        /// 法人口座関連科目を表す定数です。
        /// </summary>
        public const string BankAccountCaption = "法人口座関連科目";

        /// <summary>
        /// 法人口座関連科目を設定、取得します。
        /// </summary>
        public BEBankAccountConnectionKmk BankAccountConnectionKmk
        {
            get;
            set;
        }
    }
}
