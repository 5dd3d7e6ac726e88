/*
 * Searches received e-invoices by a condition, checking only that the condition is spec-valid
 * before calling the data access Select.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.EITool;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信デジタルインボイス検索メソッドコンテキストクラス
	/// </summary>
	public class BCReceivedEInvoiceMethodContext_Find : BCReceivedEInvoiceMethodContextBase<TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<BEReceivedEInvoice>>>
	{
		/// <summary>
		/// 受信デジタルインボイス検索メソッドコンテキストクラスのコンストラクタ
		/// </summary>
		/// <param name="methodCode">メソッドコード</param>
		/// <param name="condition">受信デジタルインボイス条件</param>
		public BCReceivedEInvoiceMethodContext_Find(string methodCode, BEReceivedEInvoiceCondition condition)
			: base(new TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<BEReceivedEInvoice>>(), methodCode)
		{
			// The condition is stored through the typed Condition property, which casts on read.
			this.Condition = condition;

			// 制約チェックを初期化
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintConditionSpec());
		}

		/// <summary>
		/// 受信デジタルインボイスの検索処理を行います。
		/// </summary>
		/// <returns>結果オブジェクト</returns>
		public override TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<BEReceivedEInvoice>> Execute()
		{
			// A new result object is returned rather than the one passed to the base constructor,
			// so anything recorded on that one during the checks is not part of this return.
			return new TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<BEReceivedEInvoice>> { Target = DAFactory.Instance.CreateDAReceivedEInvoice().Select(this.Condition) };
		}
	}
}
