/*
 * Physically deletes every received e-invoice that is already logically deleted. Execute selects
 * those rows, and for each one calls BCReceivedEInvoice.Get with forUpdate to lock it and confirm
 * it exists, then deletes it by id. The first non-Normal Get result is returned at once, which
 * skips the remaining rows and the final Unlock.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信デジタルインボイスの物理削除メソッドコンテキストです。
	/// </summary>
	public class BCReceivedEInvoiceMethodContext_Erase_Physical : BCReceivedEInvoiceMethodContextBase<BusinessResult>
	{

        #region コンストラクタ

		/// <summary>
		/// <para>受信デジタルインボイスの物理削除メソッドコンテキストクラスのコンストラクタです。</para>
		/// </summary>
		/// <param name="methodCode">メソッドコード</param>
		public BCReceivedEInvoiceMethodContext_Erase_Physical(string methodCode)
			: base(new BusinessResult(), methodCode)
		{
		}

        #endregion

        #region ビジネスコンポーネントロジック

		/// <summary>
		/// 受信デジタルインボイスの物理削除処理を行います。
		/// </summary>
		/// <returns>結果オブジェクト</returns>
		public override BusinessResult Execute()
		{

			foreach (BEReceivedEInvoice target in this.FindTargets())
			{
				// 他で更新処理が行われていないか、をチェックする為にロックを行う。
				BusinessEntityWithLockResult<BEReceivedEInvoice> getResult = new BCReceivedEInvoice().Get(target.Id, true);
				// Rows processed earlier in the loop have already been deleted when this return
				// happens.
				if (getResult.Status != BusinessStatus.Normal)
				{
					return getResult;
				}

				// 物理削除
				DAReceivedEInvoice da = DAFactory.Instance.CreateDAReceivedEInvoice();
				da.Delete(target.Id);
			}

            // 明示的にUnLockすることによって、取得の際に取ったLockを解除し返します
			this.Unlock();

			return this.BusinessResult;

		}

		#endregion

        #region ビジネス・コンポーネント制約
        /// <summary>
        /// 論理削除済の受信デジタルインボイスを取得します。
        /// </summary>
		/// <returns>論理削除済の受信デジタルインボイス一覧</returns>
		private List<BEReceivedEInvoice> FindTargets()
		{
			BEReceivedEInvoiceCondition condition = new BEReceivedEInvoiceCondition();
			// IsDeleted set to true with IsNotDeleted set to false selects logically deleted rows
			// only.
			condition.IsDeleted = true;
			condition.IsNotDeleted = false;
			DAReceivedEInvoice da = DAFactory.Instance.CreateDAReceivedEInvoice();
			return da.Select(condition);
		}
		#endregion
	}
}
