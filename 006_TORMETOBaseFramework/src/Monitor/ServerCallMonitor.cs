/*
 * Collects method call, session and transaction statistics in static state shared by every
 * instance, so each instance method updates the same lists and counters under a lock on the shared
 * object. Notifications may arrive out of order: an end or close that cannot find its start after
 * repeated tries leaves its key in a pending list, and the matching start that arrives later is
 * then dropped instead of recorded. A timer started by the static constructor removes, once per
 * second, entries that MethodCallMonitorInfo.IsCleanupOk reports as removable under the current
 * CleanupMode.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Runtime.Remoting.Contexts;

namespace TORMETO.BaseFramework.Monitor
{
	/// <summary>
	/// サーバのメソッドコール状況を監視する為のクラスです。
	/// </summary>
	public sealed class ServerCallMonitor : ManualSponsoredObject
	{
		private static ArrayList s_MethodCallList;				// メソッドコールリスト
		/// <summary>
		/// Call keys whose end was reported before any start was found; MethodStarted consumes
		/// them.
		/// </summary>
		private static ArrayList s_NotFoundCallKey;				// 未検出のMethodEndedのコールキーを格納するリスト
		private static SessionMonitorInfo s_SessionInfo;		// セッション情報
		/// <summary>
		/// Session keys whose close was reported before the open was found; SessionOpened consumes
		/// them.
		/// </summary>
		private static ArrayList s_NotFoundSessionKey;			// 未検出のセッションキーを格納するリスト
		private static TransactionMonitorInfo s_TransactionInfo;// トランザクション情報
		private static TimerCallback s_CleanupCallback;
		private static Timer s_CleanupTimer;
		/// <summary>
		/// Number of search attempts in MethodEnded and SessionClosed before a key is recorded as
		/// not found.
		/// </summary>
		private const int FindLoopCount = 10;					// 検出を繰り返す回数

		/// <summary>
		/// MethodInfoListのクリーンアップのタイプを設定または、取得します。
		/// </summary>
		public static MethodInfoCleanupMode CleanupMode
		{
			// Static, unlike the other settings, and read by the static cleanup callback on each
			// timer tick.
			get;
			set;
		}

		/// <summary>
		/// 集約モードを設定または、取得します。
		/// </summary>
		public AggregateMode AggregateMode
		{
			get;
			set;
		}

		/// <summary>
		/// メソッド呼出の情報をとるかどうかの状態を設定または、取得します。
		/// </summary>
		public MethodInfoCaptpureState CaptureState
		{
			get;
			set;
		}

		/// <summary>
		/// 集約時の指定メソッド名を設定または、取得します。
		/// </summary>
		public string ParticularMethodName
		{
			get;
			set;
		}

		/// <summary>
		/// 集約時の指定クラス名を設定または、取得します。
		/// </summary>
		public string ParticularClassName
		{
			get;
			set;
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~ServerCallMonitor()
		{
			// The shared timer is disposed only while the runtime is shutting down; a finalizer
			// run at any other time leaves it running for the remaining instances.
			if (Environment.HasShutdownStarted)
			{
				s_CleanupTimer.Dispose();
			}
		}

		/// <summary>
		/// 現在のメソッドコールリストを返します。
		/// </summary>
		/// <returns></returns>
		public static ArrayList GetMethodCallList()
		{
			ArrayList list = null;
			lock(s_MethodCallList)
			{
				// Returns a shallow copy so the caller can enumerate it while the timer and
				// incoming notifications keep changing the shared list.
				list = (ArrayList) s_MethodCallList.Clone();
			}
			return list;
		}

		/// <summary>
		/// 現在のセッション情報を返します。
		/// </summary>
		public static SessionMonitorInfo SessionInfo
		{
			get
			{
				SessionMonitorInfo info = null;
				lock(s_SessionInfo)
				{
					info = s_SessionInfo;
				}
				return info;
			}
		}

		/// <summary>
		/// 現在のトランザクション情報を返します。
		/// </summary>
		public static TransactionMonitorInfo TransactionInfo
		{
			get
			{
				TransactionMonitorInfo info = null;
				lock(s_TransactionInfo)
				{
					info = s_TransactionInfo;
				}
				return info;
			}
		}
		
		/// <summary>
		/// メソッドコールのリストをクリアします。
		/// </summary>
		public static void ClearMethodCallList()
		{
			lock(s_MethodCallList)
			{
				s_MethodCallList.Clear();
			}
		}

		/// <summary>
		/// セッション情報をクリアします。
		/// </summary>
		public static void ClearSessionInfo()
		{
			lock(s_SessionInfo)
			{
				// SessionMonitorInfo.Clear resets the current and maximum counts but leaves
				// SessionKeys as it is.
				s_SessionInfo.Clear();
			}
		}

		/// <summary>
		/// トランザクション情報をクリアします。
		/// </summary>
		public static void ClearTransactionInfo()
		{
			lock(s_TransactionInfo)
			{
				s_TransactionInfo.Clear();
			}
		}

		/// <summary>
		/// MethodCalledInfo型のMethodCalledInfoListへの追加を行います。
		/// </summary>
		/// <param name="methodBase">メソッド情報</param>
		/// <param name="callKey">コールキー</param>
		/// <param name="startTime">開始日時</param>
		public void MethodStarted(MethodBase methodBase, Guid callKey, DateTime startTime)
		{
			// If MethodEnded already gave up on this key, the start is not recorded and the key
			// leaves the pending list, so no entry waits for an end that has already come.
			lock(s_MethodCallList)
			{
				// 存在しない場合にコールリストに追加
				if (!s_NotFoundCallKey.Contains(callKey))
				{
					s_MethodCallList.Add(new MethodCallMonitorInfo(methodBase, callKey, startTime));
				}
				else
				{
					// 見つからないコールキーを削除
					s_NotFoundCallKey.Remove(callKey);
				}
			}
		}

		/// <summary>
		/// 特定のMethodCalledInfoの終了を通知します。
		/// </summary>
		/// <param name="callKey">コールキー</param>
		/// <param name="endTime">終了日時</param>
		public void MethodEnded(Guid callKey, DateTime endTime)
		{
			// callKeyが見つからなかった場合の数を数える
			int count = 0;
			// 見つかったかどうか
			bool isFound = false;

			// コールキーが見つからないと、見つかるまでループする
			while (!isFound && count < FindLoopCount)
			{
				// 100ミリ秒見つからなくても追加されていない可能性がある
				Thread.Sleep(100);

				// Each attempt sleeps 100 ms before searching, so an unmatched end waits about 10
				// × 100 = 1000 ms in all before its key is recorded as not found.
				lock(s_MethodCallList)
				{
					for (int i = 0; i < s_MethodCallList.Count; i++)
					{
						// 見つかったら、見つかったフラグを立てて
						if (((MethodCallMonitorInfo) s_MethodCallList[i]).CallKey == callKey)
						{
							((MethodCallMonitorInfo) s_MethodCallList[i]).Ended(endTime);
							isFound = true;
							break;
						}
					}

					// 見つからなかったので、チェック回数を増やし、コールキーをリストに追加
					count++;
					if (count == FindLoopCount && !isFound)
					{
						// Added under the same lock as s_MethodCallList, so a later MethodStarted
						// for this key sees it.
						s_NotFoundCallKey.Add(callKey);
					}
				}
			}
		}

		/// <summary>
		/// セッションが開始したことを通知します。
		/// </summary>
		/// <param name="sessionKey">セッションキー</param>
		public void SessionOpened(Guid sessionKey)
		{
			// Mirrors MethodStarted: a session whose close already timed out is not counted again.
			lock(s_SessionInfo)
			{
				// 存在しない場合にセッションを追加
				if (!s_NotFoundSessionKey.Contains(sessionKey))
				{
					s_SessionInfo.IncrementSession(sessionKey);
				}
				else
				{
					// 見つからないセッションキーを削除
					s_NotFoundSessionKey.Remove(sessionKey);
				}
			}
		}

		/// <summary>
		/// セッションが終了したことを通知します。
		/// </summary>
		/// <param name="sessionKey">セッションキー</param>
		public void SessionClosed(Guid sessionKey)
		{
			// sessionKeyが見つからなかった場合の数を数える
			int count = 0;
			// 見つかったかどうか
			bool isFound = false;

			// セッションキーが見つからないと、見つかるまでループする
			while (!isFound && count < FindLoopCount)
			{
				// The first five attempts run without waiting; attempts six to ten sleep count
				// milliseconds, that is 5, 6, 7, 8 and 9 ms, about 35 ms in total.
				if (count >= 5)
				{
					// 5回見つからなくても追加されていない可能性があるので少し待つ
					Thread.Sleep(count);
				}

				lock(s_SessionInfo)
				{
					foreach (Guid key in s_SessionInfo.SessionKeys)
					{
						if (key == sessionKey)
						{
							// The break leaves the foreach right after DecrementSession removes
							// the key, so the changed list is not enumerated further.
							s_SessionInfo.DecrementSession(sessionKey);
							isFound = true;
							break;
						}
					}

					// 見つからなかったので、チェック回数を増やし、セッションキーをリストに追加
					count++;
					if (count == FindLoopCount && !isFound)
					{
						s_NotFoundSessionKey.Add(sessionKey);
					}
				}
			}
		}

		/// <summary>
		/// トランザクションが開始したことを通知します。
		/// </summary>
		public void TransactionBegan()
		{
			lock(s_TransactionInfo)
			{
				// Begin only raises the unknown count; a later commit or rollback moves one
				// transaction from unknown to its own count.
				s_TransactionInfo.IncrementUnknown();
			}
		}

		/// <summary>
		/// トランザクションがコミットしたことを通知します。
		/// </summary>
		public void TransactionCommitted()
		{
			lock(s_TransactionInfo)
			{
				s_TransactionInfo.IncrementCommit();
			}
		}

		/// <summary>
		/// トランザクションがロールバックしたことを通知します。
		/// </summary>
		public void TransactionRollbacked()
		{
			lock(s_TransactionInfo)
			{
				s_TransactionInfo.IncrementRollback();
			}
		}

		/// <summary>
		/// MethodCallListのガベージを日時単位で削除するコールバックメソッドです。
		/// </summary>
		/// <param name="state"></param>
		private static void CleanupCallback(Object state)
		{
			lock(s_MethodCallList)
			{				
				DateTime currentTime = DateTime.Now;

				// クリーンアップ可能なメソッドを消去する
				for (int i = 0; i < s_MethodCallList.Count; i++)
				{
					// Every entry is tested against the single currentTime taken under the lock.
					if (((MethodCallMonitorInfo) s_MethodCallList[i]).IsCleanupOk(currentTime, CleanupMode))
					{
						s_MethodCallList.RemoveAt(i);
						if (s_MethodCallList.Count == 0)
						{
							break;
						}
						// Stepping back after RemoveAt revisits the element that moved into index
						// i; the break at Count 0 ends the loop once the list is empty.
						i--;
					}
				}
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ServerCallMonitor()
		{
		}

		static ServerCallMonitor()
		{
			s_MethodCallList = new ArrayList();
			s_NotFoundCallKey = new ArrayList();

			s_SessionInfo = new SessionMonitorInfo();
			s_NotFoundSessionKey = new ArrayList();

			s_TransactionInfo = new TransactionMonitorInfo();

			s_CleanupCallback = new TimerCallback(CleanupCallback);
			// Due time 0 runs the first cleanup at once, then every 1000 ms, starting from the
			// first use of the type.
			s_CleanupTimer = new Timer(s_CleanupCallback, null, 0, 1000);
		}
	}
}
