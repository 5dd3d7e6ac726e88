/*
 * Chooses the row template name for each H6F00 output row in the table layouts. GetRowType starts
 * from the base class's choice and replaces it only for total rows whose tax type is Tanpyou.
 * Those rows get a name ending in "2", and all other rows keep the base result.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// 決済先別帳票の出力用エンティティクラスです。
	/// </summary>
	public class OutputEntityTable : OutputEntity
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="entity">
		/// 業務エンティティクラスです。
		/// </param>
		/// <param name="sysInfo">
		/// システム情報エンティティクラスです。
		/// </param>
		public OutputEntityTable(BEH6F00 entity, BESysInfo sysInfo)
			: base(entity, sysInfo)
		{
		}
		
		#endregion

		#region オーバーライド

		/// <summary>
		/// 行タイプを取得します。
		/// </summary>
		/// <param name="dataKubun">
		/// データ区分です。
		/// </param>
		/// <param name="zeiType">
		/// 税区分です。
		/// </param>
		/// <returns>
		/// 行タイプ種類文字列です。
		/// </returns>
		protected override string GetRowType(BEH6F00.DataKubunType dataKubun, BEH6F00.ZeiType zeiType)
		{
			// The base choice is always computed and serves as the fallback for every path below.
			string result = base.GetRowType(dataKubun, zeiType);

			switch (dataKubun)
			{
				// 3キー合計
				case BEH6F00.DataKubunType.Key3Total:
					// For example, a Key3Total row with ZeiType.Tanpyou maps to RowKey3Total2,
					// while the same row with any other tax type keeps the base name.
					if (zeiType == BEH6F00.ZeiType.Tanpyou)
					{
						return "RowKey3Total2";
					}
					else
					{
						return result;
					}
				// 2キー合計
				case BEH6F00.DataKubunType.Key2Total:
					if (zeiType == BEH6F00.ZeiType.Tanpyou)
					{
						return "RowKey2Total2";
					}
					else
					{
						return result;
					}
				// 1キー合計
				case BEH6F00.DataKubunType.Key1Total:
					if (zeiType == BEH6F00.ZeiType.Tanpyou)
					{
						return "RowKey1Total2";
					}
					else
					{
						return result;
					}
				// 期間合計
				case BEH6F00.DataKubunType.KikanTotal:
					if (zeiType == BEH6F00.ZeiType.Tanpyou)
					{
						return "RowKikanTotal2";
					}
					else
					{
						return result;
					}
				// Detail rows and any other data kind are left to the base class, whatever their
				// tax type.
				default:
					return result;
			}
		}

		#endregion
	}
}
