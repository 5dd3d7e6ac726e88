/*
 * Result type for BEPastZan operations, extending BusinessEntityResult<BEPastZan> with one extra
 * list of BEPastZan rows for the accounts being reflected.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// BIPastZanの検索・登録応答データ。
	/// </summary>
	[Serializable()]
	public class BIPastZanResult : BusinessEntityResult<BEPastZan>
	{
		#region プロパティ
		#region ReflectKmkPastZanList
		/// <summary>
		/// 反映させている勘定科目の補助中科目ID・小科目IDを格納したリストを取得・設定します。
		/// </summary>
		public List<BEPastZan> ReflectKmkPastZanList
		{
			get;
			set;
		}
		#endregion
		#endregion
	}
}
