/*
 * Wraps one TransactionDetailKey value, with an Id and an update time, as an entity that can be
 * validated, cloned and scored against other keys. Validate runs every field check and collects
 * each failure message instead of stopping at the first one. It stores that text for
 * GetInvalidMessage. The nested SamenessScore treats this entity's key parts as prefixes of
 * another key. It ranks a match first by how many of those parts are non-blank, then by the
 * lengths of parts one, two and three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal {
	/// <summary>取引明細キー[マスタ本体]を表すビジネスエンティティです。</summary>
	[Serializable]
	internal class BETransactionDetailKey: BusinessEntityBase, IBusinessEntityBase, IEntityId, IEntityUpdateTime {

		/// <summary>明細キー部［１］反映用文字列の長さ</summary>
		public const int Key1Length = 400;

		/// <summary>明細キー部［２］反映用文字列の長さ</summary>
		public const int Key2Length = 400;

		/// <summary>明細キー部［３］反映用文字列の長さ</summary>
		public const int Key3Length = 400;

		/// <summary>「取引明細キー」[マスタ本体]を操作する取引明細パターンラッパークラス[エンティティ]の名称を取得します。</summary>
		public const string MasterName = "取引明細キー";

		/// <summary>「取引明細キー」[マスタ本体]に影響を及ぼす、物理的なテーブルの名称を取得します。</summary>
		public const string PhysicalTableName = "TransactionDetailKey";

		/// <summary>
		/// SamenessScoreは取引明細キーとターゲット取引明細キーの類似度比較データを定義する構造体です。
		/// </summary>
		public struct SamenessScore: IComparer<SamenessScore>, IComparable<SamenessScore> {

			/// <summary>
			/// 類似度全体のスコアを取得します。明細の部に値が入っているかどうか、ターゲットの明細部キー全体どれだけが明細キーと類似しているかの意味を持つ値です。
			/// </summary>
			public int SamenessCount {
				get;
			}

			/// <summary>
			/// 明細キー部１に対する類似度スコアを取得します。
			/// </summary>
			public int Key1Score {
				get;
			}

			/// <summary>
			/// 明細キー部２に対する類似度スコアを取得します。
			/// </summary>
			public int Key2Score {
				get;
			}

			/// <summary>
			/// 明細キー部３に対する類似度スコアを取得します。
			/// </summary>
			public int Key3Score {
				get;
			}

			/// <summary>
			/// すべてのスコアが0と等しいかどうかを取得します。
			/// </summary>
			public bool IsScoreless {
				// Decided only by SamenessCount, so a matching target whose three parts are all
				// blank or whitespace counts as scoreless even though its length scores can be
				// above zero. For example, a Key1 of two spaces gives Key1Score 2.
				get {
					return SamenessCount < 1;
				}
			}


			/// <summary>
			/// baseKey is the key being looked up and targetKey is the candidate whose parts act as
			/// prefixes. Example: base parts "ABCDE", "XY", "" and target parts "ABC", "", "" of
			/// equal kind give SamenessCount 1, Key1Score 3, Key2Score 0 and Key3Score 0.
			/// </summary>
			public SamenessScore(TransactionDetailKey baseKey, TransactionDetailKey targetKey) {

				// A null key, a differing kind or a failed prefix test all yield an all-zero
				// score. The null checks come first, so the later comparisons never see a null
				// key.
				if(baseKey == null || targetKey == null || !SameKeyKind(baseKey, targetKey) ||!SameAllKeys(baseKey, targetKey)) {
					SamenessCount = 0;
					Key1Score = 0;
					Key2Score = 0;
					Key3Score = 0;

					return;
				}

				// Counts only target parts holding something other than whitespace, so a target
				// with more filled parts outranks one with fewer.
				SamenessCount = new string[]
				{
					targetKey.Key1,
					targetKey.Key2,
					targetKey.Key3
				}.Count((string target) => !string.IsNullOrWhiteSpace(target));

				Key1Score = targetKey.Key1.Length;
				Key2Score = targetKey.Key2.Length;
				Key3Score = targetKey.Key3.Length;
			}

			private static bool SameKeyKind(TransactionDetailKey baseKey, TransactionDetailKey targetKey) {
				return baseKey.AccountActivityType	== targetKey.AccountActivityType && baseKey.SourceType == targetKey.SourceType;
			}

			/// <summary>
			/// An empty target part is a prefix of any base value, so it matches every value for
			/// that part.
			/// </summary>
			private static bool SameAllKeys(TransactionDetailKey baseKey, TransactionDetailKey targetKey) {
				return baseKey.Key1.StartsWith(targetKey.Key1) && baseKey.Key2.StartsWith(targetKey.Key2) && baseKey.Key3.StartsWith(targetKey.Key3);
			}

			/// <summary>
			/// Orders ascending by SamenessCount, then by Key1Score, Key2Score and Key3Score,
			/// stopping at the first difference, so the best match sorts last. Example: (1,3,0,0)
			/// against (1,5,0,0) ties on the count and returns -1 on Key1Score.
			/// </summary>
			public int Compare(SamenessScore x, SamenessScore y) {
				if(x.SamenessCount < y.SamenessCount) {
					return -1;

				} else if(x.SamenessCount > y.SamenessCount) {
					return 1;
				}

				if(x.Key1Score < y.Key1Score) {
					return -1;

				} else if(x.Key1Score > y.Key1Score) {
					return 1;
				}

				if(x.Key2Score < y.Key2Score) {
					return -1;

				} else if(x.Key2Score > y.Key2Score) {
					return 1;
				}

				if(x.Key3Score < y.Key3Score) {
					return -1;

				} else if(x.Key3Score > y.Key3Score) {
					return 1;
				}

				return 0;
			}

			public int CompareTo(SamenessScore other) {
				return Compare(this, other);
			}
		}

		#region IEntityId メンバ

		public int Id {
			get;
			set;
		}

		#endregion

		public TransactionDetailKey TransactionDetailKey {
			get;
			set;
		}

		#region IEntityUpdateTime メンバ

		public DateTime UpdateTime {
			get;
			set;
		}

		#endregion

		private string m_InvalidMessage = string.Empty;

		public BETransactionDetailKey(TransactionDetailKey key) {
			TransactionDetailKey = key;
		}

		/// <summary>
		/// The argument supplies the base key and this entity supplies the target prefixes. A null
		/// argument gives an all-zero score.
		/// </summary>
		public SamenessScore GetSamenessScore(BETransactionDetailKey transactionDetailKey) {
			return new SamenessScore(transactionDetailKey?.TransactionDetailKey, TransactionDetailKey);
		}

		public string GetInvalidMessage() {
			return m_InvalidMessage;
		}

		/// <summary>
		/// Clears the previous message first, so GetInvalidMessage reflects only this run. Each
		/// check is asked to throw and sits in its own try block, so later checks still run after
		/// an earlier one fails, giving one line per failing field.
		/// </summary>
		public bool Validate() {
			StringBuilder message = new StringBuilder();
			m_InvalidMessage = string.Empty;

			try {
				ValidateId(Id, true, Id);
			}
			catch(TormetoBEException ex) {
				message.AppendLine(ex.Message);
			}

			try {
				ValidateCreatorType(TransactionDetailKey.CreatorType, true, TransactionDetailKey.CreatorType);
			}
			catch(TormetoBEException ex) {
				message.AppendLine(ex.Message);
			}

			try {
				ValidateActivityType(TransactionDetailKey.AccountActivityType, true, TransactionDetailKey.AccountActivityType);
			}
			catch(TormetoBEException ex) {
				message.AppendLine(ex.Message);
			}

			try {
				ValidateSourceType(TransactionDetailKey.SourceType, true, TransactionDetailKey.SourceType);
			}
			catch(TormetoBEException ex) {
				message.AppendLine(ex.Message);
			}

			try {
				ValidateKey(TransactionDetailKey.Key1, true, Key1Length,"キーとなる文字列項目１", TransactionDetailKey.Key1);
			}
			catch(TormetoBEException ex) {
				message.AppendLine(ex.Message);
			}

			try {
				ValidateKey(TransactionDetailKey.Key2, true, Key2Length, "キーとなる文字列項目２", TransactionDetailKey.Key2);
			}
			catch(TormetoBEException ex) {
				message.AppendLine(ex.Message);
			}

			try {
				ValidateKey(TransactionDetailKey.Key3, true, Key3Length, "キーとなる文字列項目３", TransactionDetailKey.Key3);
			}
			catch(TormetoBEException ex) {
				message.AppendLine(ex.Message);
			}

			if(message.Length > 0) {
				m_InvalidMessage = message.ToString();
				return false;
			}

			return true;
		}

		public void CopyTo(BETransactionDetailKey obj) {
			CopyTo(obj as object);
		}

		/// <summary>
		/// Starts from a new entity holding the same key reference, then copies this entity's
		/// remaining state onto it through the base CopyTo(object).
		/// </summary>
		public BETransactionDetailKey Clone() {
			var clone = new BETransactionDetailKey(TransactionDetailKey);

			CopyTo(clone);

			return clone;
		}

		public new BETransactionDetailKey CloneBySerializer() {
			return (BETransactionDetailKey) base.CloneBySerializer();
		}

		public static new bool ValidateId(int id, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(id, 0, "ID", tag);
			});
		}

		public static bool ValidateCreatorType(KeyCreatorType creatorType, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckEnum(creatorType, typeof(KeyCreatorType), "キーの作成元", tag);
			});
		}

		public static bool ValidateActivityType(AccountActivityType activityType, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckEnum(activityType, typeof(AccountActivityType), "入出金区分", tag);
			});
		}

		public static bool ValidateSourceType(SourceDetailType sourceType, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckEnum(sourceType, typeof(SourceDetailType), "明細のデータ元", tag);
			});
		}

		/// <summary>
		/// Checks for null before length, with the limit given by the caller; Validate passes 400
		/// for each of the three parts.
		/// </summary>
		public static bool ValidateKey(string key, bool throwOnError, int length, string itemName, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(key, itemName, tag);
				EntityValidator.CheckLength(key, length, itemName, tag);
			});
		}
		
	}
}
