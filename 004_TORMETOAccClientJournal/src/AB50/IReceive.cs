using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.AB50
{
	/// <summary>
	/// 受入処理クラスの上位クラスです
	/// </summary>
	internal interface IReceive
	{
		#region プロパティ

		/// <summary>
		/// The EB records held by the receiving class.
		/// </summary>
		List<EBData> EBDataList { get; }
		#endregion

		#region メソッド

		/// <summary>
		/// ファイル読込
		/// </summary>
		/// <param name="fileInformation"></param>
		bool ReadFile(EBFileInformation fileInformation);

		/// <summary>
		/// 相手先金融機関名の読込
		/// </summary>
		/// <param name="fileInformation"></param>
		bool ReadBankName(EBFileInformation fileInformation);
		#endregion
	}
}
