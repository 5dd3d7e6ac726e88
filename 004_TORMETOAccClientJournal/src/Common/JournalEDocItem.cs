/*
 * Wraps an electronic document item shown in a journal's input area, together with an optional
 * link record and a link detail ID. One constructor takes the detail ID from the slip row whose
 * line number matches the item and leaves the link record unset. The other constructor takes the
 * detail ID from a given link record. Line number and state read and write through to the wrapped
 * DocumentItem, so any other holder of that item sees the changes. Members that need the link
 * record throw an exception built by AccExceptionFactory when none is set.
 */
using System;

using TORMETO.Acc.BusinessEntity;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 仕訳の入力領域上の電子証憑アイテム情報を表すクラス
    /// </summary>
    [Serializable]
    public class JournalEDocItem
    {
        /// <summary>
        /// アクセス連携 取引明細ID
        /// </summary>
        private int m_LinkDetailId;

        /// <summary>
        /// 電子帳簿アイテム
        /// </summary>
        public DocumentItem DocumentItem { get; }

        /// <summary>
        /// アクセス連携アイテム
        /// </summary>
        private BEEDocLink m_EDocLink = null;

        /// <summary>
        /// アクセス連携 取引明細ID
        /// </summary>
        public int LinkDetailId
        {
            get { return m_LinkDetailId; }
            set { m_LinkDetailId = value; }
        }

        /// <summary>
        /// 電子証憑アイテムが表現するデータの現在行番号
        /// </summary>
        public int CurrentLineNumber
        {
            get { return DocumentItem.LineNumber; }
            set { DocumentItem.LineNumber = value; }
        }

        /// <summary>
        /// 電子証憑アイテムの状態
        /// </summary>
        public TORMETO.EDocIntegration.Models.DocumentItemState State
        {
            get { return DocumentItem.State; }
            set { DocumentItem.State = value; }
        }

        /// <summary>
        /// 電子証憑のURL
        /// </summary>
        public string Url
        {
            get { return DocumentItem.Url; }
        }

        /// <summary>
        /// アクセス連携電子証憑アイテムが登録済みかどうか
        /// </summary>
        public bool IsRegisteredEDocLink
        {
            get
            {
                // The null-conditional gives an int?, and null > 0 is false, so only an existing
                // link with a positive ID counts as registered.
                return m_EDocLink?.Id > 0;
            }
        }

        /// <summary>
        /// 電子証憑アイテムが、連携済み行から連携済みの値をコピーした新規行に変更
        /// </summary>
        public bool IsChangedLineNumberFromRegisteredRowToInsertedRow
        {
            get
            {
                return IsRegisteredEDocLink
                    && CurrentLineNumber != 0
                    && LinkDetailId == 0
                    && DocumentItem.State == DocumentItemState.NewInsert;
            }
        }

        /// <summary>
        /// アクセス連携 リンクID
        /// </summary>
        public int EDocLinkId
        {
            get
            {
                if (m_EDocLink == null)
                {
                    // With no link record there is no ID to return, so this throws instead of
                    // returning 0.
                    throw AccExceptionFactory.CreateInvalidOperationException("リンクID");
                }
                return m_EDocLink.Id;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item">電子証憑アイテム</param>
        /// <param name="modifiedEntity">変更後の伝票</param>
        public JournalEDocItem(DocumentItem item, BEInputSlip modifiedEntity)
        {
            // Both arguments are dereferenced below, so they are checked before any assignment.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull,
                item, modifiedEntity);

            this.DocumentItem = item;
            // Takes RemId from the slip row with the same line number; when no row matches, the
            // detail ID falls back to 0. m_EDocLink stays null here, so IsRegisteredEDocLink is
            // false for items built this way.
            this.LinkDetailId = modifiedEntity.DataList
                .Find(data => data.LineNumber == this.DocumentItem.LineNumber)?.RemId ?? 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item">電子証憑アイテム</param>
        /// <param name="eDocLink">アクセス連携 電子証憑アイテム</param>
        public JournalEDocItem(DocumentItem item, BEEDocLink eDocLink)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull,
                item, eDocLink);

            this.DocumentItem = item;
            this.m_EDocLink = eDocLink;
            // Copies the link's detail ID so LinkDetailId starts in step with the held record.
            this.LinkDetailId = eDocLink.LinkDetailId;
        }

        /// <summary>
        /// リンク詳細IDの変更
        /// </summary>
        /// <param name="newLinkDetailId">新しい値</param>
        public BEEDocLink CreateEDocLinkForChangeLinkDetailId(int newLinkDetailId)
        {
            if (m_EDocLink == null)
            {
                throw AccExceptionFactory.CreateInvalidOperationException("リンク詳細ID");
            }

            // The new detail ID is set only on the Clone result, which is returned; this item's
            // m_EDocLink and LinkDetailId are not assigned here.
            var newLink = this.m_EDocLink.Clone();
            newLink.LinkDetailId = newLinkDetailId;
            return newLink;
        }

        /// <summary>
        /// 電子証憑リンクの更新
        /// </summary>
        /// <param name="eDocLink">アクセス連携 電子証憑アイテム</param>
        public void UpdateEDocLink(BEEDocLink eDocLink)
        {
            this.m_EDocLink = eDocLink;
            // Passing null clears the link, resets the detail ID to 0 and makes
            // IsRegisteredEDocLink false.
            this.LinkDetailId = this.m_EDocLink?.LinkDetailId ?? 0;
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="eDocLink">アクセス連携 電子証憑アイテム</param>
        public bool EqualsEDocLinkId(BEEDocLink eDocLink)
        {
            // A missing link on either side gives false, even when both are missing; only two
            // existing links are compared by ID.
            if (m_EDocLink == null || eDocLink == null)
            {
                return false;
            }
            return this.m_EDocLink.Id == eDocLink.Id;
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="eDocItem">アクセス連携 電子証憑アイテム</param>
        public bool EqualsEDocLinkId(JournalEDocItem eDocItem)
        {
            if (eDocItem == null)
            {
                return false;
            }

            // Reads the other item's private field, which C# allows within the same class, and
            // delegates so the null rules of the other overload apply.
            return EqualsEDocLinkId(eDocItem.m_EDocLink);
        }

        /// <summary>
        /// URLと行番号を比較
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="lineNumber">行番号</param>
        public bool EqualsUrlAndLineNumber(string url, int lineNumber)
        {
            // The URL match ignores case under ordinal rules, while the line number must match
            // exactly; two null URLs count as equal under string.Equals.
            return string.Equals(this.Url, url, StringComparison.OrdinalIgnoreCase)
                && this.CurrentLineNumber == lineNumber;
        }
    }
}
