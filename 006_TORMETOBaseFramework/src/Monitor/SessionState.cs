using System;
using System.Diagnostics;

namespace TORMETO.BaseFramework.Monitor
{
	/// <summary>
	/// セッションキーとセッションの状態を保持するクラス
	/// </summary>
	[DebuggerStepThroughAttribute()]
		internal class SessionState
	{
		/// <summary>
		/// セッションキー
		/// </summary>
		public Guid SessionKey;
		
		/// <summary>
		/// セッションの状態 (セッション開始、セッション終了、トランザクション開始、コミット、ロールバック)
		/// </summary>
		public SessionStateType StateType;

		/// <summary>
		/// セッションキーとセッションの状態を代入する
		/// </summary>
		/// <param name="sessionKey">セッションキー</param>
		/// <param name="stateType">セッションの状態</param>
		public SessionState(Guid sessionKey, SessionStateType stateType)
		{
			// For transaction events this carries the transaction key, but the monitor ignores it
			// for them.
			SessionKey = sessionKey;
			// AsyncSessionChanged dispatches on this value; an unlisted value is dropped.
			StateType = stateType;
		}
	}
}
