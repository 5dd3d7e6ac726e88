/*
 * Page entry carrying a remark text, built on PageEntryBase for its column number and entry type.
 * Its static validator checks the text for null, emptiness and a 34-character limit. The instance
 * Validate runs the base checks and the text check in separate try blocks. It keeps every failure
 * message for GetInvalidMessage.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 摘要ページ内容
    /// </summary>
    [Serializable()]
    public class RemPageEntry : PageEntryBase
    {
        #region 摘要文字列

        public const string Caption = "摘要ページ内容";
        public const string EntryRemStringCaption = "摘要文字列";
        /// <summary>
        /// Length limit passed to CheckLength for EntryRemString.
        /// </summary>
        public const int EntryRemStringLength = 34;

        /// <summary>
        /// 摘要文字列
        /// </summary>
        [ToStringParameter]
        public string EntryRemString { get; set; }

        /// <summary>
        /// 摘要文字列の値を検査する。
        /// </summary>
        /// <param name="entryRemString">摘要文字列</param>
        /// <param name="throwOnError">摘要文字列が不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、摘要文字列が不正 → false、摘要文字列が正常 → true</returns>
        public static bool ValidateEntryRemString(string entryRemString, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null, empty and length are tested in that order, all under the same caption.
                    EntityValidator.CheckNull(entryRemString, EntryRemStringCaption, tag);
                    EntityValidator.CheckEmpty(entryRemString, EntryRemStringCaption, tag);
                    EntityValidator.CheckLength(entryRemString, EntryRemStringLength, EntryRemStringCaption, tag);
                });
        }

        #endregion
        #region コンストラクタ

        public RemPageEntry()
        {
        }

        #endregion
        #region Clone
        /// <summary>
        /// インスタンスの複製を生成する
        /// </summary>
        /// <returns>インスタンスの複製</returns>
        public new RemPageEntry Clone()
        {
            // The cast succeeds only if the base copy has this runtime type.
            return (RemPageEntry)base.Clone();
        }
        #endregion

        #region Validateメソッド

        /// <summary>
        /// エラーメッセージを返す
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public override string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 作成したエンティティが登録可能な状態かどうか判定する。
        /// </summary>
        public override bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // Cleared first, so a passing run leaves no message from an earlier failure.
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check runs in its own try and passes its value as tag, so failures are
                // collected one per line instead of ending validation.
                ValidateColumnNumber(this.ColumnNumber, true, this.ColumnNumber);
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }

            try
            {
                ValidatePageEntryType(this.PageEntryType, true, this.PageEntryType);
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }

            if (this.PageEntryType == TotalType.MgrBu)
            {
                try
                {
                    // The text itself is the tag, so a caught error can refer back to the rejected
                    // string.
                    ValidateEntryRemString(this.EntryRemString, true, this.EntryRemString);
                }
                catch (TormetoBEException bEx)
                {
                    sb.AppendLine(bEx.Message);
                }
            }

            if (sb.Length > 0)
            {
                m_InvalidMessage = sb.ToString();
            }

            // True only when no check added a message.
            return sb.Length <= 0;
        }
        #endregion

        #region シリアライズ・逆シリアライズ

        /// <summary>
        /// 数値項目に何を入力したか画面で確認が行えるよう、
        /// 項目の値ではなく、この項目の値から算出した内容を表示する。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Always the fixed caption, regardless of the text held.
                return Caption;
            }
        }

        #endregion

        #region 内部メンバ変数

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion
    }
}
