/*
 * Attaches manager entities to a list of slip headers by matching each header's MgrId against the
 * manager Ids.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// BE銀行振込依頼書伝票ヘッダの拡張メソッドを集めた静的クラス
	/// </summary>
	public static class BEBankTransferRequestFormHeaderExtension
	{
		/// <summary>
		/// BE銀行振込依頼書伝票ヘッダのリストに対してJoinオペレーションを行います
		/// </summary>
		/// <param name="headerList">BE銀行振込依頼書伝票ヘッダのリスト</param>
		/// <param name="mgrList">BE担当者のリスト</param>
		internal static void Join(this List<BEBankTransferRequestFormHeader> headerList, IList<BEMgr> mgrList)
		{
			// ToDictionary throws on a duplicate manager Id or a null list.
			var mgr_D = mgrList.ToDictionary(mgr => mgr.Id);
			headerList.ForEach(header =>
			{
				BEMgr targetMgr = null;
				// A MgrId with no match sets Mgr to null, replacing any earlier value.
				header.Mgr = mgr_D.TryGetValue(header.MgrId, out targetMgr) ? targetMgr : null;
			});
		}
	}
}
