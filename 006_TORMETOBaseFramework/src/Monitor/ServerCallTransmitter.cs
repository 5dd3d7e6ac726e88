using System;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Contexts; 
using System.Threading;
using System.Diagnostics;

namespace TORMETO.BaseFramework.Monitor
{
	using StackTrace = System.Diagnostics.StackTrace;
	/// <summary>
	/// サーバ側の呼出し状況を転送するクラスです。
	/// </summary>
	[DebuggerStepThroughAttribute()]
		internal static class ServerCallTransmitter
	{
		private const string s_MutexName = "TORMETO.ServerCallMonitor";
		
		/// <summary>
		/// モニタ動作モード決定ミューテックスの名前
		/// </summary>
		private const string s_MonitorClientSetupMutexName = "TORMETO.MonitorClientSetup";

		private static bool s_RemotingPermissionAllowed;			// .NET Remoting設定権限
		private static bool s_RemotingInitialized;					// .NET Remoting初期化

		private static WaitCallback m_MethodCalledCallback = new WaitCallback(AsyncMethodCalled);
		private static WaitCallback m_SessionChangedCallback = new WaitCallback(AsyncSessionChanged);

		/// <summary>
		/// モニタリング機能が有効かどうかを返却します。
		/// </summary>
		/// <returns></returns>
		private static bool IsServiceRunning()
		{
			// モード決定ミューテックス名を取得
			string mutexName = s_MonitorClientSetupMutexName;
#if !LINUX
			if (OperationSystemExtension.IsWindows2000OrLater(Environment.OSVersion))
			{
				// Windows2000以上の場合はサービス権限が必要なのでGlobal\をつける
				mutexName = @"Global\" + mutexName;
			}

#endif
			bool result = false;
			try
			{
				using(Mutex mutex = new Mutex(false, mutexName))
				{
					// 永遠に待つ
					if (mutex.WaitOne(Timeout.Infinite, false))
					{
						try
						{
							// サービス稼動を判定
							result = IsServiceRunningCore();
						}
						finally
						{
							mutex.ReleaseMutex();
						}
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
				// ミューテックスへのアクセス権限がない
			}
			catch (IOException)
			{
				// ミューテックスの作成に失敗
			}
			catch (ApplicationException)
			{
				// ミューテックスの解放に失敗
			}
			catch (AbandonedMutexException)
			{
				// ミューテックスが放棄された
			}

			return result;
		}

		/// <summary>
		/// サービス開始状態を検出するロジック部分
		/// </summary>
		/// <returns></returns>
		private static bool IsServiceRunningCore()
		{
			// サーバが有効ならはtrue
			bool result = false;

			// .NET Remotingチャンネルを登録したことがなければ
			if (!s_RemotingInitialized)
			{
				try
				{
					// .NET Remotingのチャンネルを設定
					SetupRemotingSettings();

					// .NET Remoting権限を得た旨を保持 (ここに到達するのはチャンネル登録成功時のみ)
					s_RemotingPermissionAllowed = true;
				}
				catch(System.Security.SecurityException)
				{
					// CASで権限なしと判定された
				}
				finally
				{
					s_RemotingInitialized = true;
				}
			}

			// .NET Remotingの設定が有効の場合
			if (s_RemotingPermissionAllowed)
			{
				try
				{
					// サーバ稼動状態判定にミューテックスを使用するのでここに記述
					using(Mutex mutex = new Mutex(false, s_MutexName))
					{
						// 獲得できない(サーバが稼動中)ならtrue
						if (mutex.WaitOne(0, false))
							mutex.ReleaseMutex();
						else
							result = true;
					}
				}
				catch (ObjectDisposedException)
				{
					// ミューテックスが破棄されていた場合はスキップ
				}
				catch (ApplicationException)
				{
					// ミューテックスの解放に失敗した場合はスキップ
				}
			}

			return result;
		}
		/// <summary>
		/// IPCを通信方式として登録する
		/// </summary>
		private static void SetupRemotingSettings()
		{
			System.Collections.Hashtable properties = new Hashtable();
			properties["name"] = s_MutexName;

			ChannelServices.RegisterChannel(new IpcChannel(properties, null, null), false);

			System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownClientType(
				typeof(ServerCallMonitor),
				"ipc://TORMETOMainMonitor/ServerCallMonitor"
			);
		}

		/// <summary>
		/// メソッド開始情報を監視サービスに転送
		/// </summary>
		/// <param name="msg">メソッド情報</param>
		/// <param name="callKey">コールキー</param>
		/// <param name="startTime">開始日時</param>
		/// <param name="isRoot">ルートビジネスコンポーネントかどうか</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public static void MethodStarted(IMethodMessage msg, Guid callKey, DateTime startTime, bool isRoot, StackTrace st)
		{
			MethodCallState state = new MethodCallState(msg, callKey, startTime, MethodCallStateType.Started, isRoot, st);
			ThreadPool.QueueUserWorkItem(m_MethodCalledCallback, state);
		}

		/// <summary>
		/// メソッド終了情報を監視サービスに転送
		/// </summary>
		/// <param name="msg">メソッド情報</param>
		/// <param name="callKey">コールキー</param>
		/// <param name="endTime">終了日時</param>
		/// <param name="isRoot">ルートビジネスコンポーネントかどうか</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public static void MetohdEnded(IMethodMessage msg, Guid callKey, DateTime endTime, bool isRoot, StackTrace st)
		{
			MethodCallState state = new MethodCallState(msg, callKey, endTime, MethodCallStateType.Ended, isRoot, st);
			ThreadPool.QueueUserWorkItem(m_MethodCalledCallback, state);
		}

		/// <summary>
		/// 非同期でサーバ側のメソッド起動状況を.NetRemotingに通知する
		/// </summary>
		/// <param name="state">メソッドのステート</param>
		private static void AsyncMethodCalled(Object state)
		{
			try
			{
				// サーバが稼動していなければここで帰る
				if (!IsServiceRunning()) return;

				// 状態を取得
				MethodCallState methCallState = (MethodCallState) state;
				ServerCallMonitor monitor = new ServerCallMonitor();
				IMethodMessage msg = methCallState.Message;

				// メソッド呼出情報取得をしない場合
				if (monitor.CaptureState == MethodInfoCaptpureState.Stop)
				{
					return;
				}

				// 集約モードがルート業務コンポーネントのみなら
				if (monitor.AggregateMode == AggregateMode.RootBCOnly)
				{
					// ルートでなければ
					if (!methCallState.IsRoot) return;
				}
				else if (monitor.AggregateMode == AggregateMode.ParticularMethod)
				{
					// クラス名かメソッド名が空だったら
					if (string.IsNullOrEmpty(monitor.ParticularClassName) ||
						string.IsNullOrEmpty(monitor.ParticularMethodName)) return;

					// 指定したメソッドを使用しているかフラグ
					bool usedSpecifiedMethod = false;

					// 呼び出し階層から検索し、指定クラスがあれば追加して終了
					StackTrace stackTrace = methCallState.StackTrace;
					if (stackTrace == null)
					{
						usedSpecifiedMethod = true;
					}
					else
					{
						for (int i = 0; i < stackTrace.FrameCount ; i ++)
						{
							MethodBase tmpMethodBase = stackTrace.GetFrame(i).GetMethod();

							// 業務コンポーネントだったら
							if (tmpMethodBase.DeclaringType.IsSubclassOf(typeof(ContextBoundObject)))
							{
								// クラス名とメソッド名を取得
								string className = tmpMethodBase.DeclaringType.Name;
								string methodName = tmpMethodBase.Name;

								// クラス名とメソッド名が指定されたものだったら
								if (string.Compare(className, monitor.ParticularClassName, true) == 0 &&
									string.Compare(methodName, monitor.ParticularMethodName, true) == 0)
								{
									// 見つかったので採用
									usedSpecifiedMethod = true;
									break;
								}
							}
						}
					}

					// 指定したメソッド・クラスが含まれていなかったら
					if (!usedSpecifiedMethod) return;
				}

				switch (methCallState.StateType)
				{
					case MethodCallStateType.Started:
						monitor.MethodStarted(msg.MethodBase, methCallState.CallKey, methCallState.DateTime);
						break;
					case MethodCallStateType.Ended:
						monitor.MethodEnded(methCallState.CallKey, methCallState.DateTime);
						break;
					default:
						break;
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
				// サーバが終了していた場合
				// ここにくるのはサービス起動中なのにサーバプロセスが落ちていた場合で
				// 隔離実装せざるを得ない
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
				// 切断したサーバに通知したとき
				// ここにくるのはサービス起動中なのにサーバプロセスが落ちていた場合で
				// 隔離実装せざるを得ない
			}
		}

		/// <summary>
		/// セッション開始情報を監視サービスに転送
		/// </summary>
		/// <param name="sessionKey">セッションキー</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public static void SessionOpened(Guid sessionKey)
		{
			SessionState state = new SessionState(sessionKey, SessionStateType.SessionOpened);
			ThreadPool.QueueUserWorkItem(m_SessionChangedCallback, state);
		}

		/// <summary>
		/// セッション終了情報を監視サービスに転送
		/// </summary>
		/// <param name="sessionKey">セッションキー</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public static void SessionClosed(Guid sessionKey)
		{
			SessionState state = new SessionState(sessionKey, SessionStateType.SessionClosed);
			ThreadPool.QueueUserWorkItem(m_SessionChangedCallback, state);
		}

		/// <summary>
		/// トランザクション開始情報を監視サービスに転送
		/// </summary>
		/// <param name="transactionKey">トランザクションキー</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public static void TransactionBegan(Guid transactionKey)
		{
			SessionState state = new SessionState(transactionKey, SessionStateType.TransactionBegan);
			ThreadPool.QueueUserWorkItem(m_SessionChangedCallback, state);
		}

		/// <summary>
		/// トランザクションコミット情報を監視サービスに転送
		/// </summary>
		/// <param name="transactionKey">トランザクションキー</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public static void TransactionCommitted(Guid transactionKey)
		{
			SessionState state = new SessionState(transactionKey, SessionStateType.TransactionCommitted);
			ThreadPool.QueueUserWorkItem(m_SessionChangedCallback, state);
		}

		/// <summary>
		/// トランザクションロールバック情報を監視サービスに転送
		/// </summary>
		/// <param name="transactionKey">トランザクションキー</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public static void TransactionRollbacked(Guid transactionKey)
		{
			SessionState state = new SessionState(transactionKey, SessionStateType.TransactionRollbacked);
			ThreadPool.QueueUserWorkItem(m_SessionChangedCallback, state);
		}

		/// <summary>
		/// 非同期でセッション・トランザクション変更を.NetRemotingに通知する
		/// </summary>
		/// <param name="state">メソッドのステート</param>
		private static void AsyncSessionChanged(Object state)
		{
			try
			{
				// サーバが稼動していなければここで帰る
				if (!IsServiceRunning()) return;

				// パラメタをコンバート処理をする
				SessionState sessionState = (SessionState) state;
				ServerCallMonitor monitor = new ServerCallMonitor();

				// メソッド呼出情報取得をしない場合
				if (monitor.CaptureState == MethodInfoCaptpureState.Stop)
				{
					return;
				}

				switch(sessionState.StateType)
				{
					case SessionStateType.SessionOpened:
						monitor.SessionOpened(sessionState.SessionKey);
						break;
					case SessionStateType.SessionClosed:
						monitor.SessionClosed(sessionState.SessionKey);
						break;
					case SessionStateType.TransactionBegan:
						monitor.TransactionBegan();
						break;
					case SessionStateType.TransactionCommitted:
						monitor.TransactionCommitted();
						break;
					case SessionStateType.TransactionRollbacked:
						monitor.TransactionRollbacked();
						break;
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
				//サーバが終了していた場合
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
				// 切断したサーバに通知したとき
			}
		}
	}
}
