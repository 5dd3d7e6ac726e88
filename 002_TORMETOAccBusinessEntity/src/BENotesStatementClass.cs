/*
 * Describes one class row for notes and supplementary statements: a Code, a Name and a KariId. Its
 * validation gathers every failing field's message rather than stopping at the first. Both string
 * setters turn null into empty and trim trailing whitespace, so the static validators see the
 * stored form when Validate calls them. DisplayEntity combines MasterName with Code and Name to
 * build a readable label for the row.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 注記・附属明細書の区分設定エンティティ
    /// </summary>
    [Serializable]
    public class BENotesStatementClass : BENotesStatementBase
    {
        public const string KariIdCaption = "仮ID";
        public const int MaxClassCount = 999;
        /// <summary>
        /// テーブル物理名
        /// </summary>
        public const string PhysicalTableName = "NotesStatementClass";
        /// <summary>
        /// テーブル論理名
        /// </summary>
        public const string MasterName = "注記・附属明細書の区分設定";

        /// <summary>
        /// 仮ID
        /// </summary>
        public int KariId { get; set; }

        #region コード
        /// <summary>
        /// 区分コード
        /// </summary>
        public const string CodeCaption = "コード";
        /// <summary>
        /// This is the length passed to CheckEqualLength for Code. Because the setter trims, "01 "
        /// is stored as "01" and reaches that check as two characters.
        /// </summary>
        public const int CodeLength = 3;
        private string m_Code = string.Empty;
        #endregion コード

        #region 名称
        /// <summary>
        /// 名称
        /// </summary>
        public const string NameCaption = "名称";
        /// <summary>
        /// The limit passed to CheckLength for Name, applied to the trimmed value.
        /// </summary>
        public const int NameLength = 12;
        private string m_Name = string.Empty;

        #endregion
        /// <summary>
        /// Written only by Validate. It is cleared at the start of each call and holds the joined
        /// messages when the call returns false.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region バリデート

        #region 区分コード
        /// <summary>
        /// 区分コード
        /// </summary>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(code, CodeCaption, tag);
                // The checks run in order: null, then length, then CheckNumber. The first one to
                // throw ends this lambda, so a code of the wrong length reports only that problem.
                EntityValidator.CheckEqualLength(code, CodeLength, false, CodeCaption, tag);
                EntityValidator.CheckNumber(code, CodeCaption, tag);
            });
        }
        #endregion 区分コード

        #region 名称
        /// <summary>
        /// 名称
        /// </summary>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                // CheckEmpty runs after the length check. Because the setter trims, a Name made
                // only of spaces reaches it as an empty string.
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }
        #endregion

        /// <summary>
        /// 仮ID
        /// </summary>
        public static bool ValidateKariId(int kariId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(kariId, KariIdCaption, tag);
                // KariId is never initialized, so it stays 0 until assigned, and 0 is the bound
                // passed to CheckGreater.
                EntityValidator.CheckGreater(kariId, 0, KariIdCaption, tag);
            });
        }

        /// <summary>
        /// 不正メッセージを取得します。
        /// </summary>
        /// <returns>不正なメッセージ</returns>
        public override string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// エンティティのフィールドの検証を行います。
        /// </summary>
        /// <returns>検証で問題がなかった場合はtrue、問題があった場合はfalse</returns>
        public override bool Validate()
        {
            StringBuilder probrems = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // The base class's checks run first, and their message becomes the first entry of the
            // combined text.
            if (!base.Validate())
            {
                probrems.AppendLine(base.GetInvalidMessage());
            }

            try
            {
                // Each field has its own catch, so a bad Code still lets Name and KariId be
                // checked and reported.
                ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateKariId(this.KariId, true, this.KariId);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            if (0 < probrems.Length)
            {
                m_InvalidMessage = probrems.ToString();
                return false;
            }
            return true;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 区分コード
        /// </summary>
        [ToStringParameter]
        public string Code
        {
            get { return this.m_Code; }
            // Trailing spaces are removed, so "001  " is stored as "001"; null becomes an empty
            // string.
            set { this.m_Code = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = (value ?? string.Empty).TrimEnd();
            }
        }
        #endregion プロパティ
        #region 共通メソッド
        /// <summary>
        /// 指定した対象にデータをコピーします。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        public void CopyTo(BENotesStatementClass obj)
        {
            // Copying is left wholly to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>自分自身のコピー</returns>
        public new BENotesStatementClass Clone()
        {
            // Typed Clone; the cast throws InvalidCastException if base.Clone returns another
            // runtime type.
            return (BENotesStatementClass)base.Clone();
        }
        /// <summary>
        /// テーブルの表示名称を取得または設定します。
        /// </summary>
        public override string DisplayEntity
        {
            get
            {
                // Builds the label from MasterName and the current Code and Name. Example: Code
                // "001" and Name "現金" give "注記・附属明細書の区分設定 [001 現金]".
                StringBuilder moji = new StringBuilder();
                moji.Append(MasterName);
                moji.Append(" [");
                moji.Append(this.Code);
                moji.Append(" ");
                moji.Append(this.Name);
                moji.Append("]");
                return moji.ToString();
            }
        }
        #endregion
    }
}
