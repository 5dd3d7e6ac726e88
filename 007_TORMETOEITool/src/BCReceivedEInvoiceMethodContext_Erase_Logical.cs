/*
 * Marks one received e-invoice as deleted instead of removing it. The constraints run in order:
 * not-null, spec, lock and load of the stored row, a check that the row exists, then a
 * stored-value comparison. Execute then sets IsDeleted on Target, writes it with Update and
 * releases the lock.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
	/// <summary>
	/// 受信デジタルインボイスの論理削除メソッドコンテキストです。
	/// </summary>
	public class BCReceivedEInvoiceMethodContext_Erase_Logical : BCReceivedEInvoiceMethodContextBase<BusinessResult>
	{

		#region コンストラクタ

		/// <summary>
		/// <para>受信デジタルインボイスの論理削除メソッドコンテキストクラスのコンストラクタです。</para>
		/// </summary>
		/// <param name="methodCode">メソッドコード</param>
		/// <param name="target">受信デジタルインボイスエンティティ</param>
		public BCReceivedEInvoiceMethodContext_Erase_Logical(string methodCode, BEReceivedEInvoice target)
			: base(new BusinessResult(), methodCode)
		{
            // エンティティの代入
			this.Target = target;

			//============================================
			// 制約の追加
			//============================================
			// 汎用的な制約
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintNotNull());
			// Order matters here: the lock constraint has to load the stored row before
			// ConstraintExist and ConstraintUpdate can inspect it.
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintSpec());
			// ビジネス制御用制約（ロックを掛け、エンティティを取得）
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintBeginLock());
			// ビジネス制御用制約（存在しなければエラー）
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintExist());
			// ビジネス制御用制約（データベース格納値の比較）
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintUpdate());
		}

        #endregion

        #region ビジネスコンポーネントロジック

		/// <summary>
		/// 受信デジタルインボイスの論理削除処理を行います。
		/// </summary>
		/// <returns>結果オブジェクト</returns>
		public override BusinessResult Execute()
		{

			// The caller's Target object is changed in place and written, not the loaded Source.
			this.Target.IsDeleted = true;

			int count;
			// The affected row count is not used, and the returned result is the one built in the
			// constructor.
			DAFactory.Instance.CreateDAReceivedEInvoice().Update(this.Target, out count);

			// 明示的にUnLockすることによって、取得の際に取ったLockを解除し返します
			this.Unlock();

			return this.BusinessResult;
		}
        #endregion
	}
}
