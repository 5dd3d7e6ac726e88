/*
 * For the "Dream21" edition only, scans a collection of entities for strings they report as
 * unusable, and records one constraint error for the first offender. Each entity decides for
 * itself whether it is affected. StringTool then extracts the offending supplementary-plane text
 * for the message. The name in the message is the master name when the context supplies one,
 * otherwise the entity name.
 */
using System;
using TORMETO.BaseFramework.BusinessEntity;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// 受注などの入出庫業務で格納できない文字(補助平面上の文字)が含まれていないことを確認し、
	/// 格納できない場合に制約エラーを発出します。
	/// </summary>
	/// <typeparam name="T">制約判定対象のエンティティを示す型</typeparam>
	public class ConstraintCollectionSafeStringOnDream21<T> : IBusinessConstraint where T : BusinessEntityBase
	{
		/// <summary>
		/// 補助平面文字を含む の制約エラーのエラーコードを示す定数です。
		/// </summary>
		private const String ErrorCode = "011";
		
		/// <summary>
		/// 補助平面文字を含む の制約エラーのエラーメッセージを示す定数です。
		/// </summary>
		private const String ErrorMessage = "指定した {0}リスト のインデックス '{1}' の項目データ '{2}' に含まれる '{3}' は使用できません。";

		/// <summary>
		/// 発出する業務制約エラーのエラーコードを設定/取得します。
		/// </summary>
		private String m_ErrorCode = ErrorCode;

		/// <summary>
		/// 発出する業務制約エラーのメッセージを設定/取得します。
		/// </summary>
		private String m_ErrorMessage = ConstraintCollectionSafeStringOnDream21<T>.ErrorMessage;

		/// <summary>
		/// <see cref="ConstraintCollectionSafeStringOnDream21{T}"/> の新しいインスタンスを初期化します。
		/// </summary>
		public ConstraintCollectionSafeStringOnDream21()
		{
		}

		/// <summary>
		/// <see cref="ConstraintCollectionSafeStringOnDream21{T}"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="errorCode">発出する業務制約エラーのエラーコード</param>
		public ConstraintCollectionSafeStringOnDream21(String errorCode)
		{
			// A null or empty code keeps the default "011".
			if (!String.IsNullOrEmpty(errorCode))
				this.m_ErrorCode = errorCode;
		}

		/// <summary>
		/// <see cref="ConstraintCollectionSafeStringOnDream21{T}"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="errorCode">発出する業務制約エラーのエラーコード</param>
		/// <param name="errorMessage">発出する業務制約エラーのエラーメッセージ <remarks>{0} :コレクション名、{1} : インデックス、{2} : 項目データ、{3} : 不正な文字</remarks></param>
		public ConstraintCollectionSafeStringOnDream21(string errorCode, string errorMessage)
		{
			if (!String.IsNullOrEmpty(errorCode))
				this.m_ErrorCode = errorCode;
			// A null or empty message keeps the default template, whose placeholders are
			// collection name, index, data and character.
			if (!String.IsNullOrEmpty(errorMessage))
				this.m_ErrorMessage = errorMessage;
		}

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			// The edition is read from this context's session, and any edition other than
			// "Dream21" skips the check entirely.
			var ctx = CallContextAccessor.GetBPContext();

			// エラーメッセージの表示名称には、取り扱うドメイン名を表示するため、エンティティ名を使わせる
			var errorDisplayEntityName = methodContext.EntityName;

			#region 事前確認

			// Dream21 のみ意識
			if (ctx.Session.Edition != "Dream21") return;

			// MasterMethodContext で専らの名称を設定されているか
			BCMasterMethodContext masterMethodContext = methodContext as BCMasterMethodContext;

			// A non-empty MasterName replaces EntityName in the message.
			if (masterMethodContext != null && !String.IsNullOrEmpty(masterMethodContext.MasterName))
			{
				errorDisplayEntityName = masterMethodContext.MasterName;
			}

			// The targets are read through ICollectionMethodContext<T>.
			ICollectionMethodContext<T> methodContext2 = methodContext as ICollectionMethodContext<T>;

			#endregion 事前確認

			// 判定処理は Entity側に委譲
			var index = 0;
			// The index is zero-based and counts every item visited, so a failure on the third
			// item reports '2'.
			foreach (var bcTarget in methodContext2.Targets)
			{
				String targetData;
				// The entity reports the offending data through the out parameter, and that value
				// is searched next.
				if (bcTarget.ExistsUnusableStringOnDream21(out targetData))
				{
					// エラー時エラーメッセージに表示する文字を補足する
					string targetString;

					// When StringTool finds no supplementary-plane text, the placeholder "（不明）" is
					// shown instead.
					if (!StringTool.ExistsSupplementaryPlane(targetData, out targetString))
					{
						// ダメな文字が取得できなかったら不明と表示
						targetString = "（不明）";
					}

					var message = String.Format(this.m_ErrorMessage,
						errorDisplayEntityName, index, targetData, targetString);
					methodContext.SetConstraintError(this.m_ErrorCode, message);
					// Scanning stops at the first offender, so one Check records at most one
					// error.
					break;
				}

				index++;
			}
		}
	}
}
