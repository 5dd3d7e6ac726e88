/*
 * Counts each transaction as unknown when it begins and moves it to committed or rolled back when
 * it ends, so the total equals the number begun since the last Clear. Example: two begins, one
 * commit and one rollback give unknown 0, commit 1, rollback 1, total 2.
 */
namespace TORMETO.BaseFramework.Monitor
{
	/// <summary>
	/// トランザクション情報を表すクラスです。
	/// </summary>
	public class TransactionMonitorInfo
	{
		private int m_UnknownTransactionCount;		// 終了状態が不明なトランザクション数
		private int m_CommitTransactionCount;		// コミットされたトランザクション数
		private int m_RollbackTransactionCount;		// ロールバックされたトランザクション数

		/// <summary>
		/// 不明トランザクション数を１つ増やし合計数も増やします。
		/// </summary>
		public void IncrementUnknown()
		{
			m_UnknownTransactionCount++;
		}

		/// <summary>
		/// コミットトランザクション数を１つ増やし不明トランザクション数を１つ減らします。
		/// </summary>
		public void IncrementCommit()
		{
			// A commit with no unknown transaction left is ignored, so a third end in the example
			// above changes nothing and no count goes below zero.
			if (0 < m_UnknownTransactionCount)
			{
				m_UnknownTransactionCount--;
				m_CommitTransactionCount++;
			}
		}

		/// <summary>
		/// ロールバックトランザクション数を１つ増やし不明トランザクション数を１つ減らします。
		/// </summary>
		public void IncrementRollback()
		{
			// Same guard as IncrementCommit, so commits plus rollbacks never exceed the number of
			// begins.
			if (0 < m_UnknownTransactionCount)
			{
				m_UnknownTransactionCount--;
				m_RollbackTransactionCount++;
			}
		}

		/// <summary>
		/// 値をクリアします。
		/// </summary>
		public void Clear()
		{
			m_UnknownTransactionCount = 0;
			m_CommitTransactionCount = 0;
			m_RollbackTransactionCount = 0;
		}

		/// <summary>
		///終了状態が不明なトランザクション数を返します。
		/// </summary>
		public int UnknownTransactionCount
		{
			get
			{
				return m_UnknownTransactionCount;
			}
		}

		/// <summary>
		/// コミットされたトランザクション数を返します。
		/// </summary>
		public int CommitTransactionCount
		{
			get
			{
				return m_CommitTransactionCount;
			}
		}

		/// <summary>
		/// ロールバックされたトランザクション数を返します。
		/// </summary>
		public int RollbackTransactionCount
		{
			get
			{
				return m_RollbackTransactionCount;
			}
		}

		/// <summary>
		/// 合計トランザクション数を返します。
		/// </summary>
		public int TotalTransactionCount
		{
			get
			{
				// Sum of the three counters; since an end only moves a count between them, it
				// stays equal to the number of begins.
				return m_UnknownTransactionCount + m_CommitTransactionCount + m_RollbackTransactionCount;
			}
		}
	}
}
