/*
 * Updates one received e-invoice under lock and enforces rules on usage-status changes. The
 * constructor registers, in order: not-null and spec checks, lock and load of the stored row as
 * Source, existence and stored-value comparison, then two nested rules that compare
 * Source.UsageStatus with Target.UsageStatus. Execute writes Target, stores the returned entity on
 * the result and unlocks.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
	/// <summary>
	/// コンテキストクラス：受信デジタルインボイスの更新コンテキストクラスです。
	/// </summary>
	public class BCReceivedEInvoiceMethodContext_Modify : BCReceivedEInvoiceMethodContextBase<TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice>>
	{

		#region コンストラクタ

		/// <summary>
		/// <para>受信デジタルインボイスの更新メソッドコンテキストクラスのコンストラクタです。</para>
		/// </summary>
		/// <param name="methodCode">メソッドコード</param>
		/// <param name="target">受信デジタルインボイスエンティティ</param>
		public BCReceivedEInvoiceMethodContext_Modify(string methodCode, BEReceivedEInvoice target)
			: base(new TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice>(), methodCode)
		{
			// エンティティの代入
			this.Target = target;

			//============================================
			// 制約の追加
			//============================================
			// 汎用的な制約
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintNotNull());
			// The spec check runs before locking, so an invalid entity is rejected without taking
			// the lock.
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ExceptionConstraintSpec());

			// ビジネス制御用制約（ロックを掛け、エンティティを取得）
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintBeginLock());

			// ビジネス制御用制約（存在しなければエラー）
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintExist());

			// ビジネス制御用制約（データベース格納値の比較）
			this.Constraints.Add(new TORMETO.BaseFramework.BusinessComponent.ConstraintUpdate());

			// 「利活用済」からは「利活用済」以外に遷移ＮＧ
			this.Constraints.Add(new ConstraintUnchangeableUsageFromUsed());

			// Both usage rules read Source, so they must stay after the lock and existence
			// constraints that load and require it.
			this.Constraints.Add(new ConstraintUnchangeableUsageToConfirmed());
		}

        #endregion

        #region ビジネスコンポーネントロジック



		/// <summary>
		/// 受信デジタルインボイスの更新処理を行います。
		/// </summary>
		/// <returns>結果オブジェクト</returns>
		public override TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice> Execute()
		{

			TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice> result = (TORMETO.BaseFramework.BusinessEntityResult<BEReceivedEInvoice>)this.BusinessResult;

			int count;
			// The entity returned by Update becomes the result's Target. BatchModify copies this
			// value into its per-item entries.
			result.Target = DAFactory.Instance.CreateDAReceivedEInvoice().Update(this.Target, out count);

			this.Unlock();

			return result;
		}
		#endregion

		#region ビジネス・コンポーネント制約

		#region 利活用済ステータスの変更制限
		/// <summary>
		/// 利活用済ステータスの変更制限
		/// </summary>
		protected sealed class ConstraintUnchangeableUsageFromUsed : TORMETO.BaseFramework.BusinessComponent.IBusinessConstraint
		{
			private const string ErrorCode = "500";
			private const string ErrorMessage = "状態が「利活用済」のものは状態変更できません。";
			#region IBusinessConstraint メンバ

			/// <summary>
			/// ビジネスコンポーネント内の制約を確認します。
			/// </summary>
			/// <param name="methodContext">メソッドコンテキスト</param>
			public void Check(BCMethodContext methodContext)
			{
				// The cast expects this Modify context. When the status is unchanged, the rule
				// passes at once.
				BCReceivedEInvoiceMethodContext_Modify context = methodContext as BCReceivedEInvoiceMethodContext_Modify;

				// ステータスが変更された時だけ
				if (context.Source.UsageStatus == context.Target.UsageStatus)
				{
					return;
				}

				//「利活用済」からは「利活用済」以外に遷移ＮＧ
				if (context.Source.UsageStatus == BEReceivedEInvoice.Usage.Used)
				{
					// For example, Source Used with Target in any other status gives error "500".
					// Used to Used was already let through by the equality check.
					methodContext.SetConstraintError(ErrorCode, ErrorMessage);
				}
			}

			#endregion
		}
		#endregion

		#region 請求項目解釈フラグをONの為、確認済以外に戻せない
		/// <summary>
		/// 請求項目解釈フラグをONの為、確認済以外に戻せない
		/// </summary>
		protected sealed class ConstraintUnchangeableUsageToConfirmed : TORMETO.BaseFramework.BusinessComponent.IBusinessConstraint
		{
			private const string ErrorCode = "500";
			private const string ErrorMessage = "デジタルインボイスのデータが不適切です。状態を「確認済」に変更できません。";
			#region IBusinessConstraint メンバ

			/// <summary>
			/// ビジネスコンポーネント内の制約を確認します。
			/// </summary>
			/// <param name="methodContext">メソッドコンテキスト</param>
			public void Check(BCMethodContext methodContext)
			{
				// Like the previous rule, this runs only when the usage status differs between
				// Source and Target.
				BCReceivedEInvoiceMethodContext_Modify context = methodContext as BCReceivedEInvoiceMethodContext_Modify;

				// ステータスが変更された時だけ
				if (context.Source.UsageStatus == context.Target.UsageStatus)
				{
					return;
				}

				// ステータスが確認済に変更された時だけ
				if (context.Target.UsageStatus != BEReceivedEInvoice.Usage.Confirmed)
				{
					return;
				}

				// A change into Confirmed fails with "500" when Target.IsConvertible is false.
				if (!context.Target.IsConvertible && context.Target.UsageStatus == BEReceivedEInvoice.Usage.Confirmed)
				{
					methodContext.SetConstraintError(ErrorCode, ErrorMessage);
                }
            }

			#endregion
		}
		#endregion
		#endregion
	}
}
