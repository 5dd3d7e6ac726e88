using System;
using System.Collections;

namespace TORMETO.BaseFramework.Monitor
{
	/// <summary>
	/// セッション情報を表すクラスです。
	/// </summary>
	public class SessionMonitorInfo
	{
		private ArrayList m_SessionKeys = new ArrayList();		// 現在使用されているセッションキーのリスト
		private int m_SessionCount;								// 現在のセッション数
		private int m_MaxSessionCount;							// セッション最大同時使用数

		/// <summary>
		/// セッションを１つ増やします。
		/// </summary>
		/// <param name="sessionKey">セッションキー</param>
		public void IncrementSession(Guid sessionKey)
		{
			// Count and key list move together; SessionClosed looks up keys in the list, so a key
			// missing from it is never decremented.
			m_SessionCount++;
            m_SessionKeys.Add(sessionKey);
			m_MaxSessionCount = Math.Max(m_MaxSessionCount, m_SessionCount);
		}

		/// <summary>
		/// セッションを１つ減らします。
		/// </summary>
		/// <param name="sessionKey">セッションキー</param>
		public void DecrementSession(Guid sessionKey)
		{
			// The count never goes below zero even when closes outnumber opens.
			if (0 < m_SessionCount) m_SessionCount--;
            m_SessionKeys.Remove(sessionKey);
		}

		/// <summary>
		/// 値をクリアします。
		/// </summary>
		public void Clear()
		{
			// The key list and its contents are kept, so sessions still open after a clear can
			// still be matched when they close.
			m_SessionCount = 0;
			m_MaxSessionCount = 0;
		}

		/// <summary>
		/// 現在使用されているセッションキーのリストを返します。
		/// </summary>
		public ArrayList SessionKeys
		{
			get
			{
				return m_SessionKeys;
			}
		}

		/// <summary>
		/// 現在のセッション数を返します。
		/// </summary>
		public int SessionCount
		{
			get
			{
				return m_SessionCount;
			}
		}

		/// <summary>
		/// セッションの最大同時使用数を返します。
		/// </summary>
		public int MaxSessionCount
		{
			get
			{
				return m_MaxSessionCount;
			}
		}
	}
}
