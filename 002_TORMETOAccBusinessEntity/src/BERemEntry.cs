/*
 * Holds one line of remark text as a serializable entity: the remark ID, the line number and six
 * associated subject IDs for the debit and credit side at main, auxiliary/middle and small level.
 * Each static Validate* method checks one of those six IDs and can be called on its own. The
 * instance Validate runs all six with throwOnError set to true, turns every TormetoBEException
 * into one line of text and keeps that text in m_InvalidMessage. GetInvalidMessage only reflects
 * the most recent Validate call. Copying and cloning are handed to BusinessEntityBase.
 */
namespace TORMETO.Acc.BusinessEntity
{
    #region usings
    using System;
    using TORMETO.BaseFramework;
    #endregion usings

    /// <summary>
    /// 摘要文内容エンティティクラス
    /// </summary>
    [Serializable]
    public class BERemEntry : BusinessEntityBase, ICloneable
    {
        /// <summary>物理テーブル</summary>
        public const string PhysicalTableName = "RemEntry";
        /// <summary>エンティティ名</summary>
        public const string MasterName = "摘要文内容";
        /// <summary>摘要文IDキャプション</summary>
        public const string RemIdCaption = "摘要文ID";
        /// <summary>摘要文ID</summary>
        private int m_RemId;
        /// <summary>行番号キャプション</summary>
        public const string LineNumberCaption = "行番号";
        /// <summary>行番号</summary>
        private int m_LineNumber;
        /// <summary>借方連想科目ID(内容)キャプション</summary>
        public const string EntryDrKmkIdCaption = "借方連想科目ID(内容)";
        /// <summary>借方連想科目ID(内容)</summary>
        private int m_EntryDrKmkId;
        /// <summary>貸方連想科目ID(内容)キャプション</summary>
        public const string EntryCrKmkIdCaption = "貸方連想科目ID(内容)";
        /// <summary>貸方連想科目ID(内容)</summary>
        private int m_EntryCrKmkId;
        /// <summary>借方連想補助・中科目ID(内容)キャプション</summary>
        public const string EntryDrHojoIdCaption = "借方連想補助・中科目ID(内容)";
        /// <summary>借方連想補助・中科目ID(内容)</summary>
        private int m_EntryDrHojoId;
        /// <summary>貸方連想補助・中科目ID(内容)キャプション</summary>
        public const string EntryCrHojoIdCaption = "貸方連想補助・中科目ID(内容)";
        /// <summary>貸方連想補助・中科目ID(内容)</summary>
        private int m_EntryCrHojoId;
        /// <summary>借方連想小科目ID(内容)キャプション</summary>
        public const string EntryDrShoIdCaption = "借方連想小科目ID(内容)";
        /// <summary>借方連想小科目ID(内容)</summary>
        private int m_EntryDrShoId;
        /// <summary>貸方連想小科目ID(内容)キャプション</summary>
        public const string EntryCrShoIdCaption = "貸方連想小科目ID(内容)";
        /// <summary>貸方連想小科目ID(内容)</summary>
        private int m_EntryCrShoId;

        /// <summary>無効メッセージ領域</summary>
        private string m_InvalidMessage = string.Empty;

        #region 入力チェック
        /// <summary>２水準チェック</summary>
        /// <param name="entryDrKmkId">借方連想科目ID(内容)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns> true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 借方連想科目ID(内容)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateEntryDrKmkId(int entryDrKmkId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The check runs inside the lambda given to ValidateItemHelper together with
                // throwOnError. With bound 0, as the documented exception states, an ID of 0 or
                // below is rejected, so a field left at its default of 0 fails.
                EntityValidator.CheckGreater(entryDrKmkId, 0, EntryDrKmkIdCaption, tag);
            });
        }

        /// <summary>２水準チェック</summary>
        /// <param name="entryCrKmkId">貸方連想科目ID(内容)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns> true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 貸方連想科目ID(内容)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateEntryCrKmkId(int entryCrKmkId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same rule for the credit side: the credit ID must be above 0.
                EntityValidator.CheckGreater(entryCrKmkId, 0, EntryCrKmkIdCaption, tag);
            });
        }

        /// <summary>２水準チェック</summary>
        /// <param name="entryDrHojoId">借方連想補助・中科目ID(内容)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns> true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 借方連想補助・中科目ID(内容)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateEntryDrHojoId(int entryDrHojoId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The auxiliary/middle subject ID follows the same rule, with no allowance for 0
                // as "not set".
                EntityValidator.CheckGreater(entryDrHojoId, 0, EntryDrHojoIdCaption, tag);
            });
        }

        /// <summary>２水準チェック</summary>
        /// <param name="entryCrHojoId">貸方連想補助・中科目ID(内容)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns> true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 貸方連想補助・中科目ID(内容)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateEntryCrHojoId(int entryCrHojoId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0 here too; a negative value is rejected the same way as 0.
                EntityValidator.CheckGreater(entryCrHojoId, 0, EntryCrHojoIdCaption, tag);
            });
        }

        /// <summary>２水準チェック</summary>
        /// <param name="entryDrShoId">借方連想小科目ID(内容)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns> true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 借方連想小科目ID(内容)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateEntryDrShoId(int entryDrShoId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The small-subject ID uses the same bound 0 as the main and auxiliary IDs.
                EntityValidator.CheckGreater(entryDrShoId, 0, EntryDrShoIdCaption, tag);
            });
        }

        /// <summary>２水準チェック</summary>
        /// <param name="entryCrShoId">貸方連想小科目ID(内容)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns> true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 貸方連想小科目ID(内容)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateEntryCrShoId(int entryCrShoId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // This is the last of the six ID checks, and it follows the same rule.
                EntityValidator.CheckGreater(entryCrShoId, 0, EntryCrShoIdCaption, tag);
            });
        }

        /// <summary>３水準チェック</summary>
        /// <returns>true : 正常  false : エラー</returns>
        public bool Validate()
        {
            // Messages from every failing check collect here, so one call reports all faults
            // rather than only the first.
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();

            // Cleared first so that a message from an earlier failed run does not survive a later
            // run that passes.
            m_InvalidMessage = string.Empty;

            try
            {
                // throwOnError is true, so a failure arrives as a TormetoBEException that the
                // catch below turns into a line. The field's own value is passed as the tag. RemId
                // and LineNumber are not checked in this method.
                ValidateEntryDrKmkId(this.EntryDrKmkId, true, this.EntryDrKmkId);
            }
            catch (TormetoBEException e)
            {
                // AppendLine ends each message with a newline, so two failing IDs, for example 0
                // for the debit and credit main subject, give a two-line message.
                invalidMessage.AppendLine(e.Message);
            }
            try
            {
                // Each check has its own try so that one failure does not skip the checks after
                // it.
                ValidateEntryCrKmkId(this.EntryCrKmkId, true, this.EntryCrKmkId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }
            try
            {
                ValidateEntryDrHojoId(this.EntryDrHojoId, true, this.EntryDrHojoId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }
            try
            {
                ValidateEntryCrHojoId(this.EntryCrHojoId, true, this.EntryCrHojoId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }
            try
            {
                ValidateEntryDrShoId(this.EntryDrShoId, true, this.EntryDrShoId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }
            try
            {
                ValidateEntryCrShoId(this.EntryCrShoId, true, this.EntryCrShoId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            // Any text at all means at least one check failed. That text then becomes the result
            // of GetInvalidMessage.
            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }

            // On success m_InvalidMessage stays empty from the reset at the start.
            return true;
        }
        #endregion

        #region アクセサ
        /// <summary>
        /// 摘要文ID
        /// </summary>
        [ToStringParameter]
        public int RemId
        {
            get { return this.m_RemId; }
            set { this.m_RemId = value; }
        }
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber
        {
            get { return this.m_LineNumber; }
            set { this.m_LineNumber = value; }
        }
        /// <summary>
        /// 借方連想科目ID(内容)
        /// </summary>
        [ToStringParameter]
        public int EntryDrKmkId
        {
            get { return this.m_EntryDrKmkId; }
            set { this.m_EntryDrKmkId = value; }
        }
        /// <summary>
        /// 貸方連想科目ID(内容)
        /// </summary>
        [ToStringParameter]
        public int EntryCrKmkId
        {
            get { return this.m_EntryCrKmkId; }
            set { this.m_EntryCrKmkId = value; }
        }
        /// <summary>
        /// 借方連想補助・中科目ID(内容)
        /// </summary>
        [ToStringParameter]
        public int EntryDrHojoId
        {
            get { return this.m_EntryDrHojoId; }
            set { this.m_EntryDrHojoId = value; }
        }
        /// <summary>
        /// 貸方連想補助・中科目ID(内容)
        /// </summary>
        [ToStringParameter]
        public int EntryCrHojoId
        {
            get { return this.m_EntryCrHojoId; }
            set { this.m_EntryCrHojoId = value; }
        }
        /// <summary>
        /// 借方連想小科目ID(内容)
        /// </summary>
        [ToStringParameter]
        public int EntryDrShoId
        {
            get { return this.m_EntryDrShoId; }
            set { this.m_EntryDrShoId = value; }
        }
        /// <summary>
        /// 貸方連想小科目ID(内容)
        /// </summary>
        [ToStringParameter]
        public int EntryCrShoId
        {
            get { return this.m_EntryCrShoId; }
            set { this.m_EntryCrShoId = value; }
        }
        #endregion

        #region コンストラクタ
        #endregion

        #region ユーティリティメソッド
        /// <summary>無効メッセージを取得する</summary>
        public string GetInvalidMessage()
        {
            // Returns the text from the most recent Validate: empty before any call or after a
            // pass, otherwise one line for each failed check.
            return m_InvalidMessage;
        }

        /// <summary>情報をコピーする</summary>
        /// <param name="obj">複写先</param>
        public void CopyTo( BERemEntry obj )
        {
            // The cast to object selects the base class overload, and all copying happens there.
            base.CopyTo( ( object )obj );
        }

        /// <summary>インスタンスの複製を行う</summary>
        /// <returns>インスタンスを複製した結果を返す</returns>
        new public BERemEntry Clone()
        {
            // new hides the base Clone so callers receive a BERemEntry without casting. The cast
            // throws InvalidCastException if base.Clone returns some other type.
            return ( BERemEntry )base.Clone();
        }

        /// <summary>マスタの表示名の取得</summary>
        public string DisplayEntity
        {
            get
            {
                // Always yields just MasterName; the builder adds nothing else.
                System.Text.StringBuilder displayName = new System.Text.StringBuilder();

                displayName.Append( MasterName );

                return displayName.ToString();
            }
        }
        #endregion
    }
}
