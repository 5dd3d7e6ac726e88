/*
 * Represents one bank branch master record (Id, owning BankId, three-character code, name, kana
 * and update time) with per-column validation. Each column has a public static validator that
 * wraps its EntityValidator checks in BusinessEntityBase.ValidateItemHelper, so the same rules
 * serve both this entity's Validate and BEBankBranchCondition. Validate runs every column check,
 * collects each failure message on its own line, and stores the text for GetInvalidMessage. The
 * string setters store null as empty and strip trailing white space. A shared Empty instance,
 * together with IsNullOrEmpty, serves as the null value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 支店名称マスタエンティティ
    /// </summary>
    [Serializable]
    public class BEBankBranch : BusinessEntityBase, System.ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IMasterCode, IEntityUpdateTime, IStandardMasterEntity
    {
        #region メンバ宣言

        /// <summary>
        /// 支店名称マスタクラスのインスタンスを初期化します。
        /// </summary>
        public BEBankBranch()
            : base()
        {
        }

        /// <summary>
        /// 支店名称マスタ物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "BankBranch";

        /// <summary>
        /// 支店名称マスタマスタ名
        /// </summary>
        public const string MasterName = "銀行支店";

        private Int32 m_Id;
        /// <summary>
        /// ID（キャプション）
        /// </summary>
        public const string IdCaption = "支店ID";

        /// <summary>
        /// Filled by Validate and read by GetInvalidMessage; empty until a validation fails.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameter]
        public Int32 Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }


        private int m_BankId;
        /// <summary>
        /// 法人口座情報ID（キャプション）
        /// </summary>
        public const string BankIdCaption = "金融機関ID";

        /// <summary>
        /// 法人口座情報ID
        /// </summary>
        [ToStringParameter]
        public int BankId
        {
            get { return m_BankId; }
            set { m_BankId = value; }
        }

        /// <summary>
        /// Initialized to empty, so a new instance, including Empty, never holds null here.
        /// </summary>
        private String m_Code = string.Empty;
        /// <summary>
        /// 店番号（キャプション）
        /// </summary>
        public const string CodeCaption = "店番号";
        /// <summary>
        /// 店番号バイト長
        /// </summary>
        public const Int32 CodeLength = 3;
        /// <summary>
        /// 店番号
        /// </summary>
        [ToStringParameter]
        public String Code
        {
            get { return this.m_Code; }
            // Null becomes an empty string, and TrimEnd with an empty char array removes trailing
            // white space, so "01 " is stored as "01" and Code never returns null.
            set { this.m_Code = (value ?? string.Empty).TrimEnd(Array.Empty<Char>()); }
        }

        private String m_Name = string.Empty;
        /// <summary>
        /// 支店名（キャプション）
        /// </summary>
        public const string NameCaption = "支店名";
        /// <summary>
        /// 支店名バイト長
        /// </summary>
        public const Int32 NameLength = 24;
        /// <summary>
        /// 支店名
        /// </summary>
        [ToStringParameter]
        public String Name
        {
            get { return this.m_Name; }
            // Same normalisation as Code; the trim happens before any length check, so trailing
            // padding does not count toward NameLength.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(Array.Empty<Char>()); }
        }

        private String m_Kana = string.Empty;
        /// <summary>
        /// 支店名ﾌﾘｶﾞﾅ（キャプション）
        /// </summary>
        public const string KanaCaption = "支店名ﾌﾘｶﾞﾅ";
        /// <summary>
        /// 支店名ﾌﾘｶﾞﾅバイト長
        /// </summary>
        public const Int32 KanaLength = 15;
        /// <summary>
        /// 支店名ﾌﾘｶﾞﾅ
        /// </summary>
        public String Kana
        {
            get { return this.m_Kana; }
            set { this.m_Kana = (value ?? string.Empty).TrimEnd(Array.Empty<Char>()); }
        }

        private System.DateTime m_UpdateTime;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public System.DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 支店名称マスタエンティティが未入力かどうかを調べます。
        /// </summary>
        /// <param name="item">支店名称マスタエンティティ</param>
        /// <returns>未入力の場合 True / 入力済みの場合 False</returns>
		public static Boolean IsNullOrEmpty(BEBankBranch item)
        {
            // True for null or for anything that compares equal with == to the shared Empty
            // instance.
            return ((item == null) || item == BEBankBranch.Empty);
        }

        /// <summary>
        /// プロパティ値の妥当性を検証する
        /// </summary>
        public Boolean Validate()
        {
            StringBuilder message = new StringBuilder();

            this.m_InvalidMessage = String.Empty;

            // Each column is checked in its own try block, so one failure does not stop the rest
            // and every message is collected. throwOnError is passed as true so a failed check
            // surfaces as the TormetoBEException caught below, and each value is also passed as
            // its own tag.
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException e)
            {
                // AppendLine puts each message on its own line; failures in Id and Name, for
                // example, give two lines, and Validate returns false.
                message.AppendLine(e.Message);
            }

            try
            {
                ValidateBankId(this.BankId, true, this.BankId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            try
            {
                ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateKana(this.Kana, true, this.Kana);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            if (0 < message.Length)
            {
                this.m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// IDバリデーションメソッド
        /// </summary>
		public static Boolean ValidateId(int id, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Runs inside ValidateItemHelper, which receives throwOnError; the callers here
                // and in BEBankBranchCondition pass true and catch TormetoBEException. Id is
                // checked against 0 through CheckGreater.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 法人口座情報IDバリデーションメソッド
        /// </summary>
        public static Boolean ValidateBankId(int bankId, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate ()
            {
                EntityValidator.CheckGreater(bankId, 0, BankIdCaption, tag);
            });
        }

        /// <summary>
        /// 支店コードバリデーションメソッド
        /// </summary>
        public static Boolean ValidateCode(String code, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The checks run in order: null, empty, exact length CodeLength, then the number
                // check. The first one that throws ends the delegate, so only one message results.
                // Because the setter never stores null, CheckNull matters for values passed in
                // directly, such as condition list entries.
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckEqualLength(code, CodeLength, false, CodeCaption, tag);
                // 店番号は数値のみ可能
                EntityValidator.CheckNumber(code, CodeCaption, tag);
            });
        }

        /// <summary>
        /// 支店名バリデーションメソッド
        /// </summary>
        public static Boolean ValidateName(String name, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                // For the name, the length check comes before the empty check, the reverse of
                // ValidateCode.
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// 支店名ﾌﾘｶﾞﾅバリデーションメソッド
        /// </summary>
        public static Boolean ValidateKana(String kana, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                EntityValidator.CheckEmpty(kana, KanaCaption, tag);
                // Kana also goes through CheckHarfCharacters after the null, length and empty
                // checks.
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }

        /// <summary>
        /// 妥当性検証結果を取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// クラスの値をコピーする
        /// </summary>
        /// <param name="obj">コピー先のクラスインスタンス</param>
        public void CopyTo(BEBankBranch obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public new BEBankBranch Clone()
        {
            // Typed Clone hiding the base one; the cast needs the base result to be a
            // BEBankBranch.
            return (BEBankBranch)base.Clone();
        }
        #region null表現
        /// <summary>
        /// null表現
        /// </summary>
        internal static readonly BEBankBranch Empty = new BEBankBranch();

        #endregion
        #endregion

        #region インスタンス情報表示プロパティ
        /// <summary>
        /// インスタンス情報表示用文字列
        /// </summary>
        public String DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Builds the label from the fixed text, Code and Name; Code "001" and Name "X"
                // give "銀行支店 [001 X]", and empty values leave the spacing in place, as in "銀行支店 [
                // ]".
                sb.Append("銀行支店");
                sb.Append(" [");
                sb.Append(this.Code);
                sb.Append(" ");
                sb.Append(this.Name);
                sb.Append("]");

                return sb.ToString();
            }
        }
        #endregion
    }
}
