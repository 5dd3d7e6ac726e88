/*
 * Represents one received-journal setting tied to a transaction detail key: counterpart elements,
 * fee elements, two summary texts, management and business IDs, lock types and update time. The
 * key is known either only by ID (recall constructor, where Key stays null until assigned with a
 * matching ID) or as a full BETransactionDetailKey wrapped from a TransactionDetailKey. Validate
 * runs every item check in turn and collects each TormetoBEException message as one line instead
 * of stopping at the first failure, then keeps the text for GetInvalidMessage. The static
 * Validate* helpers can also be called on single items, because they pass throwOnError through to
 * ValidateItemHelper. CopyTo and Clone both go through binary serialization.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 受入仕訳設定に関する Entity です。
    /// </summary>
    [Serializable]
    public class BEReceivedJournalPattern : BusinessEntityBase, IBusinessEntityBase, IEntityUpdateTime, IKmkMasterLock, IMgrMasterLock, IBuMasterLock, IReferenceMgrId
    {
        /// <summary>
        /// マスタの名称
        /// </summary>
        /// <remarks>エラーメッセージ等に表示するための名称です。</remarks>
        public const string MasterName = "受入仕訳設定";

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        /// <remarks>ロックボックスに保存される場合のデータ名称です。</remarks>
        public const string PhysicalTableName = "ReceivedJournalPattern";

        /// <summary>
        /// 摘要の文字列の最大文字数
        /// </summary>
        public const int SummaryTextLength = 256;

        /// <summary>
        /// 取引明細キーIDを取得します。
        /// </summary>
        internal int KeyId => Key?.Id ?? m_KeyId;

        /// <summary>
        /// Holds the key's ID when only the ID is known; KeyId prefers Key.Id once a Key is set and
        /// falls back to this value otherwise.
        /// </summary>
        private int m_KeyId;

        /// <summary>
        /// 取引明細キーを取得します。
        /// </summary>
        internal BETransactionDetailKey Key
        {
            get => m_TransactionDetailKey;
            set
            {
                // A pattern recalled with ID 5 accepts only a key whose Id is 5; a key with any
                // other ID throws, so a pattern can be given its key later but never pointed at a
                // different one.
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
        public TransactionDetailKey TransactionDetailKey
        {
            get => Key?.TransactionDetailKey;
            set
            {
                // On a pattern built by the recall constructor whose Key was never assigned,
                // setting this throws TormetoBEException.
                if (Key == null)
                {
                    throw new TormetoBEException("Keyが設定されていません。");
                }
                // The value is stored on the existing Key object instead of replacing that object.
                Key.TransactionDetailKey = value;
            }
        }

        private BETransactionDetailKey m_TransactionDetailKey;

        /// <summary>
        /// 会計/事業ID
        /// </summary>
        /// <value>会計/事業ID</value>
        public int MgrId { get; set; }

        /// <summary>
        /// 自社側（口座側）事業ID
        /// </summary>
        public int MainBuId { get; set; }

        /// <summary>
        /// 相手側の設定項目
        /// </summary>
        /// <remarks>取引先/科目/部門/補助科目の情報です。</remarks>
        public BEJournalElements MatchElements { internal set; get; }

        /// <summary>
        /// 手数料の設定項目
        /// </summary>
        public BEJournalFeeElements FeeElements { internal set; get; }

        /// <summary>
        /// 摘要
        /// </summary>
        /// <remarks>入出金どちらとも摘要に関する条件が満たされない場合に使用される文字列です。</remarks>
        public string SummaryText
        {
            get => m_SummaryText;
            // Null becomes empty and trailing whitespace is trimmed, so "振込 " is stored as "振込".
            // The length rule in ValidateSummary therefore applies to the trimmed text.
            set => m_SummaryText = (value ?? string.Empty).TrimEnd();
        }
        private string m_SummaryText = string.Empty;

        /// <summary>
        /// 手数料仕訳の摘要
        /// </summary>
        /// <remarks>手数料仕訳に使用される摘要の文字列です。</remarks>
        public string FeeSummaryText
        {
            get => m_FeeSummaryText;
            // Same normalization as SummaryText: null becomes empty and trailing whitespace is
            // removed.
            set => m_FeeSummaryText = (value ?? string.Empty).TrimEnd();
        }
        private string m_FeeSummaryText = string.Empty;

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public DateTime UpdateTime { set; get; }

        /// <summary>
        /// 科目マスタの最終更新日時
        /// </summary>
        public MasterLockType KmkLockType { set; get; }

        /// <summary>
        /// 会計/事業マスタの最終更新日時
        /// </summary>
        public MasterLockType BuLockType { set; get; }

        /// <summary>
        /// 部門マスタの最終更新日時
        /// </summary>
        public MasterLockType MgrLockType { set; get; }

        /// <summary>
        /// エラーメッセージを保持するフィールド
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Recall 用のコンストラクタ
        /// </summary>
        /// <param name="keyId">取引明細キーID</param>
        public BEReceivedJournalPattern(int keyId)
        {
            // Key stays null here. It must be assigned later through Key with an object whose Id
            // equals keyId; otherwise the null check in ValidateKey makes Validate fail.
            m_KeyId = keyId;
            // Both element sets start empty. The match set is created with the Match type, which
            // ValidateMatchElements requires.
            MatchElements = new BEJournalElements(BEJournalElements.JournalElementType.Match);
            FeeElements = new BEJournalFeeElements();
        }

        /// <summary>
        /// 更新時に使用するコンストラクタ
        /// </summary>
        /// <param name="key">取引明細キー</param>
        public BEReceivedJournalPattern(TransactionDetailKey key)
        {
            m_TransactionDetailKey = new BETransactionDetailKey(key);
            // The ID is read from the wrapped key, so KeyId and Key.Id agree from the start.
            m_KeyId = m_TransactionDetailKey.Id;
            MatchElements = new BEJournalElements(BEJournalElements.JournalElementType.Match);
            FeeElements = new BEJournalFeeElements();
        }

        /// <summary>
        /// 取引明細の生成方法を指定して、インスタンスを作成します。
        /// </summary>
        /// <remarks>主に、取引明細を自動作成するロジックで使用します。</remarks>
        /// <param name="type"><see cref="KeyCreatorType"/> の値</param>
        /// <param name="key">取引明細キー</param>
        public BEReceivedJournalPattern(KeyCreatorType type, TransactionDetailKey key)
        {
            if (key == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(key));
            }
            // Rebuilds the key with the caller's creator type in place of the original one, and
            // keeps the activity type, source type and the three key parts.
            var newKey = new TransactionDetailKey(
                new TransactionDetailKeyKind(type, key.AccountActivityType, key.SourceType),
                key.Key1, key.Key2, key.Key3);
            m_TransactionDetailKey = new BETransactionDetailKey(newKey);
            m_KeyId = m_TransactionDetailKey.Id;
            MatchElements = new BEJournalElements(BEJournalElements.JournalElementType.Match);
            FeeElements = new BEJournalFeeElements();
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        private const string MatchElementsItemName = "相手側の設定項目";
        private const string TransactionDetailKeyName = "取引明細キー";
        private const string FeeElementsnItemName = "手数料の設定項目";

        /// <summary>
        /// エンティティの妥当性をチェックします。
        /// </summary>
        /// <returns>エンティティが有効な値を保持していれば true。</returns>
        public bool Validate()
        {
            var builder = new StringBuilder();

            // Cleared first, so a message from an earlier failed run does not survive a later
            // successful one.
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check has its own try block, so every failure is gathered. For example, a
                // zero MgrId together with a 300-character summary produces a two-line message.
                ValidateId(KeyId, true, "取引明細キーID", KeyId);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                // Fails when the key is null, as on a recalled pattern whose Key was never
                // assigned, or when the key's own Validate returns false.
                ValidateKey(Key, true, Key);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidateId(MgrId, true, TermTool.会計区分 + "ID", MgrId);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidateId(MainBuId, true, "自分（口座）側の" + TermTool.事業 + "ID", MainBuId);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidateMatchElements(MatchElements, true, MatchElements);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidateFeeElements(FeeElements, true, FeeElements);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                // Empty summaries pass; only non-empty text is checked against SummaryTextLength.
                ValidateSummary(SummaryText, true, "摘要の文字列", SummaryText);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidateSummary(FeeSummaryText, true, "手数料仕訳の摘要の文字列", FeeSummaryText);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            // Any appended line means at least one check failed.
            if (builder.Length > 0)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 値を指定したエンティティへ複製します。
        /// </summary>
        /// <param name="obj">コピー先のオフジェクト。</param>
        public void CopyTo(BEReceivedJournalPattern obj)
        {
            // Values are read from a serialized clone, so the target receives its own key and
            // element objects instead of references shared with this instance.
            var copied = CloneBySerializer();
            obj.m_KeyId = copied.m_KeyId;
            obj.m_TransactionDetailKey = copied.m_TransactionDetailKey;
            obj.MgrId = copied.MgrId;
            obj.MainBuId = copied.MainBuId;
            obj.MatchElements = copied.MatchElements;
            obj.FeeElements = copied.FeeElements;
            // Assigned through the setter, so the same trimming rule applies on the target.
            obj.SummaryText = copied.SummaryText;
            obj.FeeSummaryText = copied.FeeSummaryText;
            obj.UpdateTime = copied.UpdateTime;
            obj.KmkLockType = copied.KmkLockType;
            obj.MgrLockType = copied.MgrLockType;
            obj.BuLockType = copied.BuLockType;
            obj.m_InvalidMessage = copied.m_InvalidMessage;
        }

        /// <summary>
        /// 自分自身の複製を作成します。
        /// </summary>
        /// <returns>複製した当エンティティ。</returns>
        public new BEReceivedJournalPattern Clone() => CloneBySerializer();


        /// <summary>
        /// バイナリ シリアライズ方式を使って複製を作成します。
        /// </summary>
        /// <returns>複製したエンティティ。</returns>
        public new BEReceivedJournalPattern CloneBySerializer() =>
            (BEReceivedJournalPattern)base.CloneBySerializer();

        /// <summary>
        /// 識別キーの妥当性を検証します。
        /// </summary>
        /// <param name="id">検証する識別キー。</param>
        /// <param name="throwOnError">検証に失敗した場合に例外をスローする場合は<c>true</c>。</param>
        /// <param name="itemName">対象項目の物理名</param>
        /// <param name="tag">検証に関する情報を格納したオブジェクト。</param>
        /// <returns>検証に成功した場合は<c>true</c>。<paramref name="throwOnError"/>が<c>true</c>の場合は常に<c>true</c>。</returns>
        internal static bool ValidateId(int id, bool throwOnError, string itemName, object tag)
        {
            // CheckGreater against 0 means only IDs of 1 or more pass; 0 and -3 both fail.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, itemName, tag);
            });
        }

        /// <summary>
        /// 取引明細キー項目の妥当性を検証します。
        /// </summary>
        /// <param name="key">取引明細キー項目の値。</param>
        /// <param name="throwOnError">検証に失敗した場合に例外をスローする場合は<c>true</c>。</param>
        /// <param name="tag">検証に関する情報を格納したオブジェクト。</param>
        /// <returns>検証に成功した場合は<c>true</c>。<paramref name="throwOnError"/>が<c>true</c>の場合は常に<c>true</c>。</returns>
        internal static bool ValidateKey(BETransactionDetailKey key, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check comes first, so key.Validate is never called on null.
                EntityValidator.CheckNull(key, TransactionDetailKeyName, tag);
                if (!key.Validate())
                {
                    throw new TormetoBEException(TransactionDetailKeyName + "が不正です。");
                }
            });
        }

        /// <summary>
        /// 相手側の設定項目
        /// </summary>
        /// <param name="matchElements">相手側の設定項目の値</param>
        /// <param name="throwOnError">検証に失敗した場合に例外をスローする場合は<c>true</c>。</param>
        /// <param name="tag">検証に関する情報を格納したオブジェクト</param>
        /// <returns>内容が空または共通仕訳項目として有効である場合に<c>true</c>を返します</returns>
        internal static bool ValidateMatchElements(BEJournalElements matchElements, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(matchElements, MatchElementsItemName, tag);
                // Only elements created with the Match type are accepted, which is the type every
                // constructor here sets up.
                if (matchElements.ElementType != BEJournalElements.JournalElementType.Match)
                {
                    throw new TormetoBEException(MatchElementsItemName + "の種類が不正です。");
                }
                if (!matchElements.Validate())
                {
                    throw new TormetoBEException(MatchElementsItemName + "が不正です。");
                }
            });
        }

        /// <summary>
        /// 手数料取得設定項目の妥当性を検証します。
        /// </summary>
        /// <param name="feeElements">仕訳区分の値。</param>
        /// <param name="throwOnError">検証に失敗した場合に例外をスローする場合は<c>true</c>。</param>
        /// <param name="tag">検証に関する情報を格納したオブジェクト。</param>
        /// <returns>検証に成功した場合は<c>true</c>。<paramref name="throwOnError"/>が<c>true</c>の場合は常に<c>true</c>。</returns>
        internal static bool ValidateFeeElements(BEJournalFeeElements feeElements, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check runs before feeElements.Validate so that Validate is not called
                // on null.
                EntityValidator.CheckNull(feeElements, FeeElementsnItemName, tag);
                if (!feeElements.Validate())
                {
                    throw new TormetoBEException(FeeElementsnItemName + "が不正です。");
                }
            });
        }

        /// <summary>
        /// 摘要項目の妥当性を検証します。
        /// </summary>
        /// <param name="itemValue">摘要項目の値</param>
        /// <param name="throwOnError">検証に失敗した場合に例外をスローする場合は<c>true</c></param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">検証に関する情報を格納したオブジェクト</param>
        /// <returns>項目が指定された文字数以下である場合に<c>true</c>を返します</returns>
        internal static bool ValidateSummary(string itemValue, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null and empty values skip the length check. A 256-character text passes and a
                // 257-character text fails.
                if (!string.IsNullOrEmpty(itemValue))
                {
                    EntityValidator.CheckLength(itemValue, SummaryTextLength, itemName, tag);
                }
            });
        }
    }
}
