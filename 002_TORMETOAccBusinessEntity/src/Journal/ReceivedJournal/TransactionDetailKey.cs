/*
 * Identifies one transaction detail by a key kind plus three string keys. The constructor
 * normalizes the strings. Equals and GetHashCode compare the kind and all three keys, so instances
 * can serve as dictionary or set keys. CreatorType, AccountActivityType and SourceType read
 * through to the stored kind.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 入出力用の明細データキー
    /// </summary>
    [Serializable]
    public class TransactionDetailKey
    {
        #region プロパティ


        /// <summary>
        /// 作成元種別
        /// </summary>
        public KeyCreatorType CreatorType
        {
            get
            {
                // Reads from the key kind fixed at construction, so this value cannot change
                // independently of it.
                return this.m_KeyKind.CreatorType;
            }
        }

        /// <summary>
        /// 明細の性質
        /// </summary>
        public AccountActivityType AccountActivityType
        {
            get
            {
                return this.m_KeyKind.AccountActivityType;
            }
        }

        /// <summary>
        /// キーの元の種別
        /// </summary>
        public SourceDetailType SourceType
        {
            get
            {
                return this.m_KeyKind.SourceType;
            }
        }

        /// <summary>
        /// 入出力用登録番号
        /// </summary>
        public string Key1 { get; }

        /// <summary>
        /// 入出力用識別番号
        /// </summary>
        public string Key2 { get; }

        /// <summary>
        /// 入出力用口座引落識別番号
        /// </summary>
        public string Key3 { get; }

        #endregion プロパティ

        #region メンバ変数

        /// <summary>
        /// 明細データキーの種類
        /// </summary>
        TransactionDetailKeyKind m_KeyKind;

        #endregion メンバ変数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="keyKind">明細データキーの種類</param>
        /// <param name="key1">入出力用登録番号</param>
        /// <param name="key2">入出力用識別番号</param>
        /// <param name="key3">入出力用口座引落識別番号</param>
        public TransactionDetailKey(TransactionDetailKeyKind keyKind, string key1, string key2, string key3)
        {
            // The kind is stored whole, and the three type properties derive from it.
            this.m_KeyKind = keyKind;
            // Null becomes empty and trailing whitespace is dropped, so null, "" and "  " all give
            // the same key, and "A1 " equals "A1". Leading spaces are kept.
            this.Key1 = (key1 ?? string.Empty).TrimEnd();
            this.Key2 = (key2 ?? string.Empty).TrimEnd();
            this.Key3 = (key3 ?? string.Empty).TrimEnd();
        }

        /// <summary>
        /// Equalsメソッドのオーバーライドメソッド
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>フィールドの値がすべて同じならtrue</returns>
        public override bool Equals(object obj)
        {
            var tgt = obj as TransactionDetailKey;

            if (tgt == null)
            {
                return false;
            }

            // String == is ordinal and case-sensitive, so "a1" and "A1" are different keys.
            return this.m_KeyKind.Equals(tgt.m_KeyKind)
                && this.Key1 == tgt.Key1
                && this.Key2 == tgt.Key2
                && this.Key3 == tgt.Key3;
        }

        /// <summary>
        /// GetHashCodeメソッドのオーバーライドメソッド
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            // The keys are never null after construction, so these GetHashCode calls cannot throw
            // on them. Equal keys hash alike as long as the kind's hash agrees with its Equals.
            return this.m_KeyKind.GetHashCode() ^ this.Key1.GetHashCode() ^ this.Key2.GetHashCode() ^ this.Key3.GetHashCode();
        }
    }
}
