/*
 * Checks a single target entity for strings it reports as unusable, and only for the "Dream21"
 * edition. When one is found it records one constraint error naming the entity, or the master name
 * when one is set, along with the offending data and characters. Only the error code can be
 * configured; the message template is fixed.
 */
using System;
using TORMETO.BaseFramework.BusinessEntity;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// 受注などの入出庫業務で格納できない文字(補助平面上の文字)が含まれていないことを確認し、
	/// 格納できない場合に制約エラーを発出します。
	/// </summary>
	public class ConstraintSafeStringOnDream21 : IBusinessConstraint
	{
		/// <summary>
		/// 補助平面文字を含む の制約エラーのエラーコードを示す定数 です。
		/// </summary>
		private const String ErrorCode = "010";

		/// <summary>
		/// 補助平面文字を含む の制約エラーのエラーメッセージを示す定数 です。
		/// </summary>
		private const String ErrorMessage = "{0}の項目データ '{1}' に含まれる '{2}' は使用できません。";

		/// <summary>
		/// 発出する業務制約エラーのエラーコードを設定/取得します。
		/// </summary>
		private String m_ErrorCode = ErrorCode;

		/// <summary>
		/// <see cref="ConstraintSafeStringOnDream21"/> の新しいインスタンスを初期化します。
		/// </summary>
		public ConstraintSafeStringOnDream21()
		{
		}

		/// <summary>
		/// 所定のエラーコードで <see cref="ConstraintSafeStringOnDream21"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="errorCode">発出する業務制約エラーのエラーコード</param>
		public ConstraintSafeStringOnDream21(String errorCode)
		{
			// A null or empty code keeps the default "010".
			if (!String.IsNullOrEmpty(errorCode))
				this.m_ErrorCode = errorCode;
		}

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			#region 事前確認

			// Any session edition other than "Dream21" makes Check return without checking.
			var ctx = CallContextAccessor.GetBPContext();
			var errorMessage = ErrorMessage;

			// エラー文言の主体となるエンティティ名の設定
			var displayEntityName = methodContext.EntityName;

			// Dream21 のみ対象
			if (ctx.Session.Edition != "Dream21") return;

			// MasterMethodContext で 専らの名称を設定されているか
			BCMasterMethodContext masterMethodContext = methodContext as BCMasterMethodContext;
			// A non-empty MasterName replaces EntityName as the subject of the message.
			if (masterMethodContext != null && !String.IsNullOrEmpty(masterMethodContext.MasterName))
			{
				displayEntityName = masterMethodContext.MasterName;
			}
			#endregion 事前確認

			// チェック処理は Entity側に委譲
			if (methodContext.Target != null)
			{
				// A Target that is not a BusinessEntityBase is skipped without an error.
				BusinessEntityBase be = methodContext.Target as BusinessEntityBase;
				String targetData;

				if (be != null && be.ExistsUnusableStringOnDream21(out targetData))
				{
					// エラー時エラーメッセージに表示する文字を補足する

					string targetString;
					// When no supplementary-plane text is found in the data, "（不明）" is shown
					// instead.
					if (!StringTool.ExistsSupplementaryPlane(targetData, out targetString))
					{
						// ダメな文字が取得できなかったら不明と表示
						targetString = "（不明）";
					}

					// The constant template is always used, with {0} the display name, {1} the
					// data and {2} the offending text.
					errorMessage = String.Format(ErrorMessage, displayEntityName, targetData, targetString);

					// The error is recorded on the context rather than thrown.
					methodContext.SetConstraintError(this.m_ErrorCode, errorMessage);
				}
			}
		}
	}
}
