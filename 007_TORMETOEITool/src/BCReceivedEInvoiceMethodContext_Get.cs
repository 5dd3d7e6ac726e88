/*
 * Loads one received e-invoice by id for BCReceivedEInvoice.Get, locking it first when forUpdate
 * is true. It defines no Execute of its own, so all of its work happens in the constraints.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.EITool;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信デジタルインボイス取得（プライマリキー検索）メソッドコンテキストクラス
	/// </summary>
	public class BCReceivedEInvoiceMethodContext_Get : BCReceivedEInvoiceMethodContextBase<BusinessResult>
	{
		/// <summary>
		/// 受信デジタルインボイス取得（プライマリキー検索）メソッドコンテキストクラスのコンストラクタ
		/// </summary>
		/// <param name="methodCode">メソッドコード</param>
		/// <param name="id">ID</param>
		/// <param name="forUpdate">更新か判定</param>
		public BCReceivedEInvoiceMethodContext_Get(string methodCode, int id, bool forUpdate)
			: base(new TORMETO.BaseFramework.BusinessEntityWithLockResult<BEReceivedEInvoice>(), methodCode)
		{
			this.TargetId = id;

			// Without forUpdate only ConstraintExist(false) is registered, so the row is read
			// without taking a lock.
			if (forUpdate)
			{
				// ビジネス制御用制約（ロックを掛け、エンティティを取得）
				this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintBeginLock());
			}

			// ビジネス制御用制約（存在しなければエラー）
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintExist(false));
		}
	}
}
