/*
 * Inserts one received e-invoice after not-null and spec checks and returns the stored entity as
 * the result's Target. A duplicate key on the access point id unique constraint becomes constraint
 * error "010"; any other duplicate key, including the primary key, is rethrown.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.EITool;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信デジタルインボイス登録メソッドコンテキストクラス
	/// </summary>
	public class BCReceivedEInvoiceMethodContext_Create : BCReceivedEInvoiceMethodContextBase<TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice>>
	{
		/// <summary>
		/// 受信デジタルインボイス登録メソッドコンテキストクラスのコンストラクタ
		/// </summary>
		/// <param name="methodCode">メソッドコード</param>
		/// <param name="target">受信デジタルインボイスエンティティ</param>
		public BCReceivedEInvoiceMethodContext_Create(string methodCode, BEReceivedEInvoice target)
			: base(new TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice>(), methodCode)
		{
			this.Target = target;

			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintNotNull());
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintSpec());
		}

		/// <summary>
		/// 受信デジタルインボイスの登録処理を行います。
		/// </summary>
		/// <returns>結果オブジェクト</returns>
		/// <remarks>
		/// ビジネスコンポーネントサービス機能で行われるエラー処理にて、
		/// エラーログは開発者向け、画面へのエラーメッセージはユーザ向けに発行する。
		/// </remarks>
		public override TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice> Execute()
		{

			TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice> result = (TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice>)this.BusinessResult;
			try
			{
				// Target receives the entity that Insert returns, not the one passed in.
				result.Target = DAFactory.Instance.CreateDAReceivedEInvoice().Insert(this.Target);
			}
			catch (DuplicateKeyConstraintException ex)
			{
				IBusinessConstraintError error;
				// The constraint name is matched against the DbConstraints constant by exact
				// string.
				if (ex.Constraint == DbConstraints.UK_ReceivedEInvoice_AccessPointId)
				{
					error = new TORMETO.BaseFramework.BusinessComponent.ConstraintUnique("010", EInvoiceErrorMessageConstraint.GetUniqueIdMessage2(BCReceivedEInvoice.Info));
				}
				else
				{
					throw;
				}
				// The constraint error is recorded on the context, and the returned result is cast
				// back to the entity result type.
				return (TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice>)this.SetConstraintError(error);
			}

			return result;
		}
	}
}
