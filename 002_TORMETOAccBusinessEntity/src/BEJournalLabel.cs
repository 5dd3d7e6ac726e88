/*
 * Holds one label record tied to a journal header: the integer Id, JournalHeaderId and LabelId, a
 * trimmed label string and an update time, plus constants naming the table, the master and each
 * field's caption. Each field except UpdateTime has a static Validate method that wraps one
 * EntityValidator check in ValidateItemHelper. The instance Validate runs those four checks in
 * turn with throwOnError true, collects every TormetoBEException message, and stores the text for
 * GetInvalidMessage. Copying, cloning and the display string are handed to the base class or to
 * the master name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳フセン
    /// </summary>
    [Serializable]
    public class BEJournalLabel : BusinessEntityBase,ICloneable , IBusinessEntityBase, IMasterEntity, IEntityId, IEntityUpdateTime
    {
        #region TORMETO.BaseFramework.IBusinessEntity メンバ
        /// <summary>テーブル名</summary>
        public const string PhysicalTableName = "JournalLabel";
        /// <summary>マスタ名称</summary>
        public const string MasterName = "仕訳フセン";
        #region プロパティ
        /// <summary>仕訳摘要ID</summary>
        public const string IdCaption = "仕訳摘要ID";
        /// <summary>
        /// Starts at 0. ValidateId checks it against the same bound, 0, so a new instance gives
        /// that check its boundary value until an Id is assigned.
        /// </summary>
        private int m_Id = 0;
        [ToStringParameter()]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>ID検証</summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }
        /// <summary>伝票ヘッダーID</summary>
        public const string JournalHeaderIdCaption = "伝票ヘッダーID";
        private int m_JournalHeaderId = 0;
        [ToStringParameter()]
        public int JournalHeaderId
        {
            get { return m_JournalHeaderId; }
            set { m_JournalHeaderId = value; }
        }
        /// <summary>伝票ヘッダーID検証</summary>
        public static bool ValidateJournalHeaderId(int journalHeaderId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The bound here is 1, while Id and LabelId are checked against 0, so the header
                // ID has a different lower limit from the other two IDs.
                EntityValidator.CheckGreater(journalHeaderId, 1, JournalHeaderIdCaption, tag);
            });
        }
        /// <summary>フセン</summary>
        public const string LabelIdCaption = "フセン";
        private int m_LabelId = 0;
        [ToStringParameter()]
        public int LabelId
        {
            get { return m_LabelId; }
            set { m_LabelId = value; }
        }
        /// <summary>フセン検証</summary> 
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(labelId, 0, LabelIdCaption, tag);
            });
        }
        /// <summary>フセン文字列</summary>
        public const string LabelStringCaption = "フセン文字列";
        /// <summary>
        /// The limit passed to CheckLength. Values set through LabelString lose their trailing
        /// whitespace first, so for those values trailing spaces do not count toward the 30.
        /// </summary>
        public const int LabelStringLength = 30;
        private string m_LabelString = string.Empty;
        public string LabelString
        {
            get { return m_LabelString; }
            set
            {
                // Null is turned into an empty string and trailing whitespace is removed, so the
                // getter never returns null; for example "Note  " is stored as "Note".
                value = value ?? string.Empty;
                m_LabelString = value.TrimEnd();
            }
        }
        /// <summary>フセン文字列検証</summary> 
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
            });
        }
        /// <summary>更新日付時間</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// Equal to DateTime.MinValue. Validate never checks this field.
        /// </summary>
        private DateTime m_UpdateTime = new DateTime(1, 1, 1, 0, 0, 0, 0);
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        #endregion
        #region メンバー
        /// <summary>
        /// 妥当性エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 内容の有効性を検証エラーメッセージを取得します。
        /// </summary>
        /// <returns>検証エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// このエンティティの内容の有効性を検証します。
        /// 検証エラーメッセージは GetInvalidMessage() から取得できます。
        /// </summary>
        /// <returns>検証成功なら true</returns>
        public bool Validate()
        {
            StringBuilder sbInvalidMessage = new StringBuilder();

            // Cleared before the checks run so that GetInvalidMessage reports only this run; a run
            // that passes leaves it empty.
            m_InvalidMessage = string.Empty;

            try
            {
                // Each call is wrapped separately so that a TormetoBEException from one field
                // does not skip the checks after it. Any other exception type is not caught and
                // still propagates.
                ValidateId(this.Id, true, Id);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine ends each message with a newline, so two failing fields give two
                // lines of text in the stored message.
                sbInvalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalHeaderId(this.JournalHeaderId, true, JournalHeaderId);
            }
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateLabelId(this.LabelId, true, LabelId);
            }
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // The property value is already trimmed and never null, so CheckNull here receives
                // an empty string where a caller assigned null.
                ValidateLabelString(this.LabelString, true, LabelString);
            }
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }

            // The builder gets text only from a caught exception, so any length above zero means
            // at least one check failed.
            if (0 < sbInvalidMessage.Length)
            {
                m_InvalidMessage = sbInvalidMessage.ToString();
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>エンティティの自身の内容をコピーします。</summary> 
        public new void CopyTo(BEJournalLabel obj)
        {
            // Declared with new, so it hides the base CopyTo for BEJournalLabel arguments and adds
            // no copying of its own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// エンティティの自身の内容をコピーしたインスタンスを生成します。
        /// </summary>
        /// <returns>生成されたクローン</returns>
        public BEJournalLabel Clone()
        {
            // The cast needs base.Clone to return a BEJournalLabel; any other type throws
            // InvalidCastException here.
            return (BEJournalLabel)base.Clone();
        }

        #endregion
        #region TORMETO.BaseFramework.IMasterEntity member
        /// <summary>
        /// 表示用の内容を画面部品の表示へバインディングする際はこのプロパティを使用してください
        /// 例：dataGridViewText2.DataPropertyName = "DisplayEntity";
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder s = new StringBuilder();
                // Only the master name is appended, so every instance shows the same text whatever
                // its fields hold.
                s.Append(BEJournalLabel.MasterName);
                return s.ToString();
            }
        }
        #endregion
    }
}
