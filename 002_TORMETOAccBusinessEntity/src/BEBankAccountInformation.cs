using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人口座情報エンティティ
    /// </summary>
    [Serializable]
    public class BEBankAccountInformation : BusinessEntityBase
    {
        /// <summary>
        /// 金融機関情報エンティティ（キャプション）
        /// </summary>
        public const string BankInformationCaption = "金融機関情報";
        /// <summary>
        /// 法人口座エンティティ（キャプション）
        /// </summary>
        public const string BankAccountCaption = "法人口座";

        /// <summary>
        /// 法人口座情報クラスのインスタンスを初期化します。
        /// </summary>
        public BEBankAccountInformation()
            : base()
        {
        }

        /// <summary>
        /// 金融機関情報エンティティットプロパティ
        /// </summary>
        public BEBankInformation BankInformation { get; set; }
        /// <summary>
        /// 法人口座エンティティットプロパティ
        /// </summary>
        public BEBankAccount BankAccount { get; set; }

        /// <summary>
        /// クラスの値をコピーする
        /// </summary>
        /// <param name="obj">コピー先のクラスインスタンス</param>
        public void CopyTo(BEBankAccountInformation obj)
        {
            // Copying is left wholly to the base class; this overload only fixes the parameter
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public new BEBankAccountInformation Clone()
        {
            // Narrows the base clone to this type; the cast holds because the base clones this
            // instance.
            return (BEBankAccountInformation)base.Clone();
        }

 
    }
}
