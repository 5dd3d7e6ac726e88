/*
 * Search condition for InputSlipKeiri that has no condition properties of its own. Validate,
 * GetInvalidMessage, CopyTo and Clone have the same shape as in the other condition classes shown
 * here.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using TORMETO.BaseFramework;

	/// <summary>
	/// 仕訳入力規程_検索条件(BEInputSlipKeiriCondition)
	/// </summary>
	[Serializable]
	public class BEInputSlipKeiriCondition : BusinessEntityBase, IBusinessEntityBase
	{

		#region 検証メソッド

		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// 条件の検証を行い、不正な場合は例外をスローする。
		/// </summary>
		/// <returns>検証結果がOKならTrue、NGならFalse</returns>
		public bool Validate()
		{
			//--戻り値初期化
			m_InvalidMessage = string.Empty;
			//--チェック機能
			StringBuilder sbCheck = new StringBuilder();
			// Nothing is appended to the builder before this test, so Validate returns true and
			// leaves m_InvalidMessage empty.
			if (0 < sbCheck.Length)
			{
				m_InvalidMessage = sbCheck.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 検証メソッドの戻り値で、検証結果がNGだった項目の名前とメッセージを文字列で返します。
		/// </summary>
		/// <returns>検証結果がOKならString.Empty、NGなっら項目名＋メッセージが格納された文字列を返す</returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		#endregion // 検証メソッド
		#region 各プロパティのバリデート用メソッド

		#endregion // 各プロパティのバリデート用メソッド
		#region 汎用メソッド

		/// <summary>
		/// 自分自身のコピーをobjに行う。
		/// </summary>
		/// <param name="obj">コピー先</param>
		/// <remarks>ディープコピー</remarks>
		public void CopyTo(BEInputSlipKeiriCondition obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// 自分自身と同じ値を持つインスタンスを作成する。
		/// </summary>
		/// <returns>作成したコピー</returns>
		/// <remarks>ディープコピー</remarks>
		public new BEInputSlipKeiriCondition Clone()
		{
			// Hides the base Clone rather than overriding it, and casts the base result to this
			// type.
			return (BEInputSlipKeiriCondition)base.Clone();
		}

		#endregion // 汎用メソッド
	}
}
#pragma warning restore 1591
