/*
 * Keeps per-call values (a BPContext, a database instance name and a customer identity string) in
 * named CallContext slots, so code further along the same call can read them without receiving
 * them as parameters. A static constructor first gathers the slot names used across the framework,
 * including name lists from logging, exception, session and operation-log classes, and rejects any
 * repeat. The public setters check and prepare a BPContext before storing it, the getter reads it
 * back, and FreeBPContext clears the three slots held here. LogicalCallContextAccessor reaches the
 * same BPContext slot through message-taking wrappers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;
using TORMETO.BaseFramework.Aspect;

namespace TORMETO.BaseFramework
{
    /// <summary>
	/// 呼び出しコンテキストへのアクセッサ
	/// </summary>
	[DebuggerStepThrough]
	public static class CallContextAccessor
	{
		#region 呼び出しコンテキストのスロットの名前

		internal const string BPContextName				= "BPContext";
		internal const string DatabaseInstanceName		= "DatabaseInstance";
        internal const string CustomerIdentityName      = "CustomerIdentity";

        #endregion

        #region 呼び出しコンテキストの全てのスロットの名前

        // ※ 呼び出しコンテキストに確保して使用する予定のスロットの名前を全て格納した配列です。
        //     この配列は静的コンストラクタの中で初期化されます。

        private static readonly string[]	s_AllSlotNames;

		/// <summary>
		/// Runs once, before the class is first used; if the duplicate check throws here, the type
		/// fails to initialize and any later use of this class throws TypeInitializationException.
		/// </summary>
		static CallContextAccessor()
		{
			List<string> slotNames = new List<string>();

			// 各クラスにあるスロットの名前を全て追加
			slotNames.Add(BPContextName);
			slotNames.Add(DatabaseInstanceName);
            slotNames.Add(CustomerIdentityName);
			slotNames.AddRange(LoggingSlotNames.List);
			slotNames.AddRange(ExceptionSlotNames.List);
			slotNames.AddRange(SessionSlotNames.List);
			slotNames.AddRange(OperationLogSlotNames.List);

			// The check runs before ToArray, so s_AllSlotNames is only assigned when every name is
			// distinct.
			ValidateUniqueSlotNames( slotNames );
			s_AllSlotNames = slotNames.ToArray();
		}

		/// <summary>
		/// スロット名に重複がないか確認する
		/// </summary>
		/// <param name="slotNames"></param>
		private static void ValidateUniqueSlotNames(List<string> slotNames)
		{
			int count = slotNames.Count;

			// A list with zero or one name cannot contain a repeat.
			if (count < 2) return;

			// Compares every pair once, for example 10 comparisons for 5 names; string == is
			// ordinal and case-sensitive, so "BPContext" and "bpcontext" count as different names.
			for (int outer = 0; outer < count; outer ++)
			{
				for (int inner = outer + 1; inner < count; inner ++)
				{
					if (slotNames[outer] == slotNames[inner])
					{
						string message = "呼び出しコンテキストに確保して使用する予定のスロットの名前が一意でありません。";
						throw new TormetoContextException(message);
					}
				}
			}
		}

		#endregion

		#region BpContext

		/// <summary>
		/// 呼び出しコンテキスト ( BPContext ) をセットする ( 内部専用 )
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
		internal static void SetBPContextInternal(BPContext context)
		{
			if (context == null)
			{
				throw new TormetoArgumentException();
			}

            // Unlike the public setters, this stores the context without calling SetEnvironment.
            CallContext.SetData(BPContextName, context);
		}

		/// <summary>
		/// 呼び出しコンテキスト ( BPContext ) をセットする
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
		public static void SetBPContext(BPContext context, bool webServiceEnvironment)
		{
			if (context == null)
			{
				throw new TormetoArgumentException();
			}

			// The environment flag is written into the context before it is stored, so readers of
			// the slot see it already set.
			context.SetEnvironment(webServiceEnvironment);

			CallContext.SetData(BPContextName, context);
		}

		/// <summary>
		/// 呼び出しコンテキスト ( BPContext ) をセットする
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
		public static void SetBPContext(BPContext context, string callerId, bool  webServiceEnvironment)
		{
			if (context == null)
			{
				throw new TormetoArgumentException();
			}

			// A null or empty callerId leaves the session's existing CallerId unchanged.
			if (! string.IsNullOrEmpty(callerId))
			{
                context.Session.CallerId = callerId;
			}

			// Delegating repeats the null check and applies the environment flag before storing.
			SetBPContext(context, webServiceEnvironment);
		}

		/// <summary>
		/// 呼び出しコンテキスト ( BPContext ) を取得する
		/// ( 呼び出しコンテキストが無い場合は null を返す )
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
		public static BPContext GetBPContext()
		{               
			// GetData gives null for an unset or freed slot, and casting null gives null, so
			// callers must check the result.
			return (BPContext)CallContext.GetData(BPContextName);
		}

		/// <summary>
		/// データベースのインスタンス名を取得／設定する
		/// </summary>
		public static string DatabaseInstance
		{
			get
			{
				return (string)CallContext.GetData(DatabaseInstanceName);
			}
			set
			{
				CallContext.SetData(DatabaseInstanceName, value);
			}
		}
        /// <summary>
        /// 呼び出しコンテキストにセットしているカスタマー識別情報を取得／設定する
        /// </summary>
        public static string CustomerIdentity
        {
            get
            {
                return (string)CallContext.GetData(CustomerIdentityName); 
            }
            set
            {
                CallContext.SetData(CustomerIdentityName, value);
            }
        }
        /// <summary>
		/// 呼び出しコンテキスト ( BPContext ) を解放する
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
		public static void FreeBPContext()
		{
			// Only these three slots are released; slots named in the logging, exception, session
			// and operation-log lists are not freed here.
			CallContext.FreeNamedDataSlot(BPContextName);
			CallContext.FreeNamedDataSlot(DatabaseInstanceName);
            CallContext.FreeNamedDataSlot(CustomerIdentityName);
        }

		#endregion
	}

	/// <summary>
	/// リモーティング時の呼び出しコンテキスト へのアクセッサ
	/// ※ BPContext は Serializable なので、リモーティング時も CallContext 上で
	///    伝播される。
	/// </summary>
	[DebuggerStepThrough]
	internal static class LogicalCallContextAccessor
	{
		/// <summary>
		/// 呼び出しコンテキスト ( BPContext ) をセットする
		/// </summary>
		public static void SetBPContext(IMethodMessage methodMsg, BPContext context)
		{
            // Writes the same slot name as CallContextAccessor, skipping the null check and
            // environment setup of the public setters.
            CallContext.SetData(CallContextAccessor.BPContextName, context);
		}

		/// <summary>
		/// 呼び出しコンテキスト ( BPContext ) を取得する
		/// ( 呼び出しコンテキストが無い場合は null を返す )
		/// </summary>
		public static BPContext GetBPContext(IMethodMessage methodMsg)
		{
			// Reads that same slot, so the result is null when nothing has been stored.
			return CallContextAccessor.GetBPContext();
		}
	}
}
