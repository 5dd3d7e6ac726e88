/*
 * Exposes the received e-invoice operations as one business component: register, update, logical
 * and physical delete, search, single fetch, batch update, batch logical delete and the recipient
 * list. Every method follows the same path: it gets an operation-specific method context from
 * MethodContextCreater, runs its CheckConstraints, and returns that result when the status blocks
 * the call. Otherwise it returns the context's Execute result, except Get, which copies fields off
 * the context instead. Create, Modify, Erase_Physical and Erase_Logical first take the
 * "ReceivedEInvoice" lock through BCSyncProcess. The class and method attributes attach the error
 * codes, logging, session, operation log and transaction handling.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信デジタルインボイスビジネスコンポーネント
	/// </summary>
	[ExceptionContext(BCReceivedEInvoice.Info, BCReceivedEInvoice.ErrCode, ServerLayerType.BusinessComponent)]// エラー情報
	[LoggingContext()]// ログ
	[SessionContext(SessionMode.FullAuto)]// セッション
	[OperationLogContext()]// 操作ログ
	public class BCReceivedEInvoice : ContextBoundObject
	{

		/// <summary>情報エラー</summary>
		public const string Info = "受信デジタルインボイス";
		/// <summary>エラーコード</summary>
		public const string ErrCode = "BCREC";

		/// <summary>域を越えて返却する情報用のエラーコード</summary>
		internal const string ExpErrCode = "900";

		/// <summary>メソッドコード:登録</summary>
		private const string MethodCode_Create = "BCREC010";

		/// <summary>メソッドコード:更新</summary>
		private const string MethodCode_Modify = "BCREC020";

		/// <summary>メソッドコード:物理削除</summary>
		private const string MethodCode_Erase = "BCREC030";

		/// <summary>メソッドコード:検索</summary>
		private const string MethodCode_Find = "BCREC050";

		/// <summary>メソッドコード:取得</summary>
		private const string MethodCode_Get = "BCREC060";

		/// <summary>メソッドコード:集合更新</summary>
		private const string MethodCode_BatchModify = "BCREC602";

		/// <summary>メソッドコード:論理削除</summary>
		private const string MethodCode_BatchErase_Logical = "BCREC030";

		/// <summary>メソッドコード:受信者検索</summary>
		private const string MethodCode_GetReceivedUserList = "BCREC315";






		/// <summary>
		/// メソッドコンテキストを生成するクラスを取得します。
		/// </summary>
		public virtual MethodContextCreater MethodContextCreater
		{
			// A new creator is built on every access, so no state carries over between calls.
			// Because the property is virtual, overriding it swaps the creator used by every
			// method of this class.
			get
			{
				return new MethodContextCreater();
			}
		}

		/// <summary>
		/// 受信デジタルインボイスの登録処理を行います。
		/// </summary>
		/// <param name="target">受信デジタルインボイスエンティティ</param>
		/// <returns>結果オブジェクト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Create, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_Create + BCReceivedEInvoice.ExpErrCode)]
		public virtual BusinessEntityResult<BEReceivedEInvoice> Create(BEReceivedEInvoice target)
		{

			// 同期処理
			new BCSyncProcess().Lock("ReceivedEInvoice");

			// The MethodException attribute joins ErrCode, the method code and ExpErrCode, so a
			// failure here reports "BCRECBCREC010900". The same method code is stored on the
			// context as its MethodCode.
			BCReceivedEInvoiceMethodContext_Create methodContext = this.MethodContextCreater.CreateMethodContext_Create(MethodCode_Create, target);

			// The cast matches the result object the Create context passes to its base
			// constructor. CheckConstraints runs the not-null and spec constraints that context
			// registers, before anything is written.
			BusinessEntityResult<BEReceivedEInvoice> result = (BusinessEntityResult<BEReceivedEInvoice>)methodContext.CheckConstraints();
			// Any status other than Normal ends the call before Execute, so nothing is inserted
			// when a constraint fails.
			if (result.Status != BusinessStatus.Normal)
			{
				return result;
			}

			// Execute performs the insert. A duplicate key on the access point id comes back as a
			// constraint error rather than an exception.
			return methodContext.Execute();
		}

		/// <summary>
		/// 受信デジタルインボイスの更新処理を行います。
		/// </summary>
		/// <param name="target">受信デジタルインボイスエンティティ</param>
		/// <returns>結果オブジェクト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Modify, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_Modify + BCReceivedEInvoice.ExpErrCode)]
		public virtual BusinessEntityResult<BEReceivedEInvoice> Modify(BEReceivedEInvoice target)
		{

			// 同期処理
			new BCSyncProcess().Lock("ReceivedEInvoice");

			// The Modify context registers lock, existence, stored-value comparison and
			// usage-status constraints, so the stored row is loaded as Source before Execute runs.
			BCReceivedEInvoiceMethodContext_Modify methodContext = this.MethodContextCreater.CreateMethodContext_Modify(MethodCode_Modify, target);

			BusinessEntityResult<BEReceivedEInvoice> result = (BusinessEntityResult<BEReceivedEInvoice>)methodContext.CheckConstraints();
			if (result.Status != BusinessStatus.Normal)
			{
				return result;
			}

			// Execute writes Target and releases the lock taken during the constraint checks.
			return methodContext.Execute();
		}

		/// <summary>
		/// 受信デジタルインボイスの物理削除処理を行います。
		/// </summary>
		/// <returns>結果オブジェクト</returns>
		/// <remarks>
		/// 論理削除済の受信デジタルインボイスの物理削除を行う
		/// </remarks>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Erase, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_Erase + BCReceivedEInvoice.ExpErrCode)]
		public virtual BusinessResult Erase_Physical()
		{

			// 同期処理
			new BCSyncProcess().Lock("ReceivedEInvoice");

			// No entity is passed. The context selects every logically deleted row itself and
			// deletes them one by one inside Execute.
			BCReceivedEInvoiceMethodContext_Erase_Physical methodContext = this.MethodContextCreater.CreateMethodContext_Erase_Physical(MethodCode_Erase);

			// Its constructor adds no constraints, so a lock or existence failure on a row is
			// reported by Execute rather than here.
			BusinessResult result = methodContext.CheckConstraints();
			if (result.Status != BusinessStatus.Normal)
			{
				return result;
			}

			return methodContext.Execute();
		}

		/// <summary>
		/// 受信デジタルインボイスの論理削除処理を行います。
		/// </summary>
		/// <param name="target">受信デジタルインボイスエンティティ</param>
		/// <returns>結果オブジェクト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Erase, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_Erase + BCReceivedEInvoice.ExpErrCode)]
		public virtual BusinessResult Erase_Logical(BEReceivedEInvoice target)
		{

			// 同期処理
			new BCSyncProcess().Lock("ReceivedEInvoice");

			// This uses the same constraint chain as Modify, without the usage-status rules.
			// Execute only sets IsDeleted, so the row stays in the table until Erase_Physical
			// removes it.
			BCReceivedEInvoiceMethodContext_Erase_Logical methodContext = this.MethodContextCreater.CreateMethodContext_Erase_Logical(MethodCode_Erase, target);

			BusinessResult result = methodContext.CheckConstraints();
			if (result.Status != BusinessStatus.Normal)
			{
				return result;
			}

			return methodContext.Execute();
		}

		/// <summary>
		/// 受信デジタルインボイスの検索処理を行います。
		/// </summary>
		/// <param name="condition">受信デジタルインボイス条件</param>
		/// <returns>結果オブジェクト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Find, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_Find + BCReceivedEInvoice.ExpErrCode)]
		public virtual BusinessEntityResult<List<BEReceivedEInvoice>> Find(BEReceivedEInvoiceCondition condition)
		{

			// Find takes no BCSyncProcess lock, and its context only checks the condition's spec
			// before selecting.
			BCReceivedEInvoiceMethodContext_Find methodContext = this.MethodContextCreater.CreateMethodContext_Find(MethodCode_Find, condition);

			BusinessEntityResult<List<BEReceivedEInvoice>> result = (BusinessEntityResult<List<BEReceivedEInvoice>>)methodContext.CheckConstraints();
			if (result.Status != BusinessStatus.Normal)
			{
				return result;
			}

			return methodContext.Execute();
		}

		/// <summary>
		/// 受信デジタルインボイスの取得処理を行います。
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="forUpdate">更新か判定</param>
		/// <returns>結果オブジェクト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Get, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_Get + BCReceivedEInvoice.ExpErrCode)]
		public virtual BusinessEntityWithLockResult<BEReceivedEInvoice> Get(int id, bool forUpdate)
		{

			// The forUpdate flag decides whether the context adds the lock constraint. Without it,
			// the row is only checked for existence.
			BCReceivedEInvoiceMethodContext_Get methodContext = this.MethodContextCreater.CreateMethodContext_Get(MethodCode_Get, id, forUpdate);

			// The cast matches the BusinessEntityWithLockResult the Get context passes to its base
			// constructor, even though that context's type argument is BusinessResult.
			BusinessEntityWithLockResult<BEReceivedEInvoice> result = (BusinessEntityWithLockResult<BEReceivedEInvoice>)methodContext.CheckConstraints();
			if (result.Status != BusinessStatus.Normal)
			{
				return result;
			}

			// Get never calls Execute, because the Get context does not override the base Execute,
			// which throws. The loaded Source and the lock state (ExclusiveRecord, IsRepeatedLock)
			// are copied onto the result here instead.
			result.Target = methodContext.Source;
			result.ExclusiveRecord = methodContext.ExclusiveRecord;
			result.IsRepeatedLock = methodContext.IsRepeatedLock;
			return result;
		}

		/// <summary>
		/// 受信デジタルインボイス・複数の集合更新処理を行います。
		/// </summary>
		/// <param name="targets">受信デジタルインボイス・エンティティの集合</param>
		/// <returns>結果オブジェクト</returns>
		/// <remarks>
		/// <para>複数の受信デジタルインボイス・エンティティのデフォルト集合更新処理を行います。
		/// また、集合更新内のそれぞれの更新処理は、ロールバック不可能更新コンテキストとして行われます。</para>
		/// <para>トランザクション成立=いいえ</para>
		/// <para>コンテキストが返すエンティティクラス=Result.Target</para>
		/// </remarks>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodException(ExceptionVerbType.Execute, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_BatchModify + BCReceivedEInvoice.ExpErrCode)]
		public virtual EInvoiceBusinessEntityResultList<BEReceivedEInvoice> BatchModify(List<BEReceivedEInvoice> targets)
		{

			// No lock is taken here. Each item goes through Modify, which takes its own lock, so
			// items succeed or fail independently.
			BCReceivedEInvoiceMethodContext_BatchModify methodContext = this.MethodContextCreater.CreateMethodContext_BatchModify(MethodCode_BatchModify, targets);

			EInvoiceBusinessEntityResultList<BEReceivedEInvoice> result = (EInvoiceBusinessEntityResultList<BEReceivedEInvoice>)methodContext.CheckConstraints();
			// Only Error stops the batch, whereas the single-entity methods stop on any non-Normal
			// status. Failures of individual items are collected by Execute instead of ending the
			// call.
			if (result.Status == BusinessStatus.Error)
			{
				return result;
			}

			return methodContext.Execute();
		}
		/// <summary>
		/// 受信デジタルインボイスの一括論理削除処理を行います。
		/// </summary>
		/// <param name="targets">受信デジタルインボイス・エンティティの集合</param>
		/// <returns>結果オブジェクト</returns>
		[TransactionSupport(TransactionMode.Supported)]
		[MethodException(ExceptionVerbType.Erase, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_BatchErase_Logical + BCReceivedEInvoice.ExpErrCode)]
		public EInvoiceBusinessEntityResultList<BEReceivedEInvoice> BatchErase_Logical
			(List<BEReceivedEInvoice> targets)
		{

			// The context receives the whole list of targets.
			BCReceivedEInvoiceMethodContext_BatchErase_Logical methodContext =
				this.MethodContextCreater.CreateMethodContext_BatchErase_Logical(
				MethodCode_BatchErase_Logical, targets);

			EInvoiceBusinessEntityResultList<BEReceivedEInvoice> result =
				(EInvoiceBusinessEntityResultList<BEReceivedEInvoice>)
				methodContext.CheckConstraints();

			// As with BatchModify, only an Error status from the constraints stops the call before
			// Execute.
			if (result.Status == BusinessStatus.Error)
			{
				return result;
			}

			return methodContext.Execute();
		}

		/// <summary>
		/// 受信デジタルインボイスの受信者一覧を取得する処理を行います。
		/// </summary>
		/// <param name="isDeleted">削除済みも含まれるか</param>
		/// <returns>結果オブジェクト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Get, ErrCode = BCReceivedEInvoice.ErrCode + MethodCode_GetReceivedUserList + BCReceivedEInvoice.ExpErrCode)]
		public virtual BusinessResult<List<int>> GetReceivedUserList(bool isDeleted)
		{

			// isDeleted is passed straight to the context. The result carries a list of integer
			// ids.
			BCReceivedEInvoiceMethodContext_GetReceivedUserList methodContext = 
				this.MethodContextCreater.CreateMethodContext_GetReceivedUserList(MethodCode_GetReceivedUserList, isDeleted);

			BusinessResult<List<int>> result = (BusinessResult<List<int>>)methodContext.CheckConstraints();
			if (result.Status != BusinessStatus.Normal)
			{
				return result;
			}

			return methodContext.Execute();
		}
	}
}
