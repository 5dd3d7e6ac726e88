/*
 * A logged copy of a received journal's settings: MgrId, the main, match and fee element sets,
 * both summaries, the lock types and an update time. The detail key is tied to an integer id fixed
 * at construction, and KeyId falls back to that id while no key object is attached. Validate
 * checks every part unconditionally and collects messages the same way as the received journal
 * entity. CopyTo copies every field into another instance, while Clone goes through serialization.
 */
using TORMETO.BaseFramework;
using System;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 受入仕訳ログ
    /// </summary>
    [Serializable]
    internal class BEReceivedJournalLog : BusinessEntityBase, IBusinessEntityBase, IEntityUpdateTime, IKmkMasterLock, IBuMasterLock, IMgrMasterLock, IReferenceMgrId
    {
        /// <summary>
        /// エンティティの名称
        /// </summary>
        internal const string EntityName = "受入仕訳ログ";

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        internal const string PhysicalTableName = "ReceivedJournalLog";

        public MLTransactionDetailId Id { get; private set; }
        /// <summary>
        /// Set by the constructor and CopyTo; the Key setter requires any attached key to have this
        /// same id.
        /// </summary>
        private int m_KeyId = 0;
        /// <summary>
        /// ID を取得します。
        /// </summary>
        internal int KeyId => Key?.Id ?? m_KeyId;

        private BETransactionDetailKey m_TransactionDetailKey;
        /// <summary>
        /// 取引明細キーを取得・設定します。
        /// </summary>
        internal BETransactionDetailKey Key
        {
            get { return m_TransactionDetailKey; }
            set
            {
                // A key can only be attached when its Id equals the id given at construction; any
                // other id throws, so the key id cannot change after construction.
                if (m_KeyId != value.Id)
                {
                    throw new TormetoArgumentException("異なるIDの明細キーが指定されました。");
                }
                m_TransactionDetailKey = value;
            }
        }

        /// <summary>
        /// 取引明細キーを取得します。
        /// </summary>
        public TransactionDetailKey TransactionDetailKey => Key?.TransactionDetailKey;

        /// <summary>
        /// ReceivedJournal の会計区分のIDを取得します。
        /// </summary>
        public int MgrId { get; internal set; }
        public BEJournalElements MainElements { get; internal set; }
        public BEJournalElements MatchElements { get; internal set; }
        public BEJournalFeeElements FeeElements { get; internal set; }
        public BEJournalSummary JournalSummary { get; internal set; }
        public BEJournalSummary FeeJournalSummary { get; internal set; }

        /// <summary>
        /// 更新日時を取得・設定します。
        /// </summary>
        public DateTime UpdateTime { get; set; }

        #region IKmkMasterLock メンバ

        /// <summary>
        /// 科目マスタのロックタイプを設定・取得します。
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        #endregion

        #region IMgrMasterLock メンバ

        /// <summary>
        /// 会計区分マスタのロックタイプを設定・取得します。
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        #endregion

        #region IBuMasterLock メンバ

        /// <summary>
        /// 部門マスタのロックタイプを設定・取得します。
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        #endregion

        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// <see cref="BEReceivedJournalLog"/> の新しいインスタンスを初期化します。
        /// </summary>
        public BEReceivedJournalLog(MLTransactionDetailId id, int keyId)
        {
            // No key object is attached here, so Key and TransactionDetailKey stay null until the
            // Key setter is used.
            Id = id;
            m_KeyId = keyId;
        }

        public string GetInvalidMessage() => m_InvalidMessage;

        /// <summary>
        /// オブジェクトが不正な場合は例外を、正当な場合はtrueを返します。
        /// </summary>
        public bool Validate()
        {
            var errorMessage = new System.Text.StringBuilder();
            m_InvalidMessage = string.Empty;

            try
            {
                // Unlike the received journal entity, there is no IsJournalCreate switch: the key
                // id, key, MgrId, element sets and summaries are always checked. No Detail is
                // checked.
                ValidateKeyId(KeyId);
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateKey(Key);
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateMgrId(MgrId);
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateEntity(MainElements, "口座設定項目");
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateEntity(MatchElements, "相手設定項目");
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateEntity(FeeElements, "手数料設定項目");
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateEntity(JournalSummary, "摘要");
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateEntity(FeeJournalSummary, "手数料摘要");
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

            if (errorMessage.Length > 0)
            {
                m_InvalidMessage = errorMessage.ToString();
                return false;
            }

            return true;
        }

        private bool ValidateKeyId(int keyId)
        {
            return ValidateItemHelper(true, () =>
            {
                // The key id is compared against a lower bound of 1, while MgrId below is compared
                // against 0.
                EntityValidator.CheckGreater(keyId, 1, "取引明細キーID", keyId);
            });
        }

        private bool ValidateMgrId(int mgrId)
        {
            return ValidateItemHelper(true, () =>
            {
                EntityValidator.CheckGreater(mgrId, 0, TermTool.会計区分 + "ID", mgrId);
            });
        }

        private bool ValidateEntity(IBusinessEntityBase entity, string itemName)
        {
            if (entity != null && entity.Validate() == false)
            {
                throw new TormetoBEException(itemName, $"{itemName} が不正です。", entity);
            }
            return true;
        }

        /// <summary>
        /// A null key passes; an invalid key raises a fixed message rather than one named after an
        /// item.
        /// </summary>
        private bool ValidateKey(BETransactionDetailKey key)
        {
            if (key != null && key.Validate() == false)
            {
                throw new TormetoBEException("取引明細キーが不正です。");
            }
            return true;
        }

        public void CopyTo(BEReceivedJournalLog obj)
        {
            // The target's private fields are written directly, so the Key setter's id check does
            // not run. Reference members go through their own Clone methods and null stays null;
            // the last validation message is copied too.
            obj.Id = Id;
            obj.m_KeyId = m_KeyId;
            obj.m_TransactionDetailKey = m_TransactionDetailKey?.Clone();
            obj.MgrId = MgrId;
            obj.MainElements = MainElements?.Clone();
            obj.MatchElements = MatchElements?.Clone();
            obj.FeeElements = FeeElements?.Clone();
            obj.JournalSummary = JournalSummary?.Clone();
            obj.FeeJournalSummary = FeeJournalSummary?.Clone();
            obj.UpdateTime = UpdateTime;
            obj.KmkLockType = KmkLockType;
            obj.MgrLockType = MgrLockType;
            obj.BuLockType = BuLockType;
            obj.m_InvalidMessage = m_InvalidMessage;
        }

        /// <summary>
        /// Clone uses the serializer path rather than CopyTo.
        /// </summary>
        public BEReceivedJournalLog Clone()
        {
            return CloneBySerializer();
        }

        public BEReceivedJournalLog CloneBySerializer()
        {
            return (BEReceivedJournalLog)base.CloneBySerializer();
        }
    }
}
