/*
 * Updates a list of received e-invoices one at a time and keeps a result for each item instead of
 * stopping at the first failure. The constructor requires a non-null, spec-valid collection.
 * Execute calls BCReceivedEInvoice.Modify for each entity and stores each outcome in the shared
 * EInvoiceBusinessEntityResultList. It then marks the whole list as an error if any item failed.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信デジタルインボイスの集合更新メソッドコンテキストです。
	/// </summary>
	public class BCReceivedEInvoiceMethodContext_BatchModify : BCReceivedEInvoiceMethodContextBase<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>>, ICollectionMethodContext<BEReceivedEInvoice>
	{

		#region ICollectionMethodContext<BEReceivedEInvoice> メンバ

		/// <summary>
		/// 受信デジタルインボイスのチェック集合を取得、または設定します。
		/// </summary>
		public List<BEReceivedEInvoice> Targets { get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// <para>受信デジタルインボイスの集合更新メソッドコンテキストクラスのコンストラクタです。</para>
		/// </summary>
		/// <param name="methodCode">メソッドコード</param>
		/// <param name="targets">受信デジタルインボイス・エンティティの集合</param>
		public BCReceivedEInvoiceMethodContext_BatchModify(string methodCode, List<BEReceivedEInvoice> targets)
			: base(new EInvoiceBusinessEntityResultList<BEReceivedEInvoice>(), methodCode)
		{
			// エンティティの代入
			this.Targets = targets;

			//============================================
			// 制約の追加
			//============================================
			// 汎用的な制約
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintCollectionNotNull<BEReceivedEInvoice>());
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintCollectionSpec<BEReceivedEInvoice>());
		}

		#endregion

		#region その他 公開メソッド

		/// <summary>
		/// 受信デジタルインボイス集合更新 処理を行います。
		/// </summary>
		/// <returns>結果オブジェクト</returns>
		public override EInvoiceBusinessEntityResultList<BEReceivedEInvoice> Execute()
		{
			// The result object passed to the base constructor is reused, so the per-item entries
			// accumulate in its Target list.
			EInvoiceBusinessEntityResultList<BEReceivedEInvoice> result = (EInvoiceBusinessEntityResultList<BEReceivedEInvoice>)this.BusinessResult;

			foreach (BEReceivedEInvoice target in this.Targets)
			{
				var result1 = new BusinessEntityResult<BEReceivedEInvoice>();
				result1.Target = target;

				// The finally block adds result1 on every path: after success, after the continue
				// on error, and when Modify throws, in which case the exception still leaves the
				// loop.
				try
				{
					// 1件ずつ更新処理を呼び出す
					BusinessEntityResult<BEReceivedEInvoice> subResult = new BCReceivedEInvoice().Modify(target);
					if (subResult.Status == BusinessStatus.Error)
					{
						// The item's entry keeps the original target and carries the error code
						// and message from Modify.
						result1.SetErrorInfo(subResult.ErrorCode, subResult.ErrorMessage);
						continue;
					}

					// ここで戻り値を更新しているのは、必要な行単位のロック情報も引き渡す為
					result1.Target = subResult.Target;
				}
				finally
				{
					result.Target.Add(result1);
				}
			}

			// For example, three targets where the second fails give three entries, one of them in
			// error, and the overall code "BCREC602565" (MethodCode plus "565").
			if (result.Target.Any(x => x.Status == BusinessStatus.Error))
			{
				result.SetErrorInfo(this.MethodCode + "565", "更新に失敗したデータがあります。個別の処理結果を確認してください。");
			}

			return result;
		}
		#endregion
	}
}
