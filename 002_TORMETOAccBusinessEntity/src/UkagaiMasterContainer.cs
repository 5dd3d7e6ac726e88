using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 伺書グループ データ取得用マスタコンテナ層
	/// </summary>
	public class UkagaiMasterContainer {
		/// <summary> 改良レベル情報 </summary>
		public BEXComp XComp { get; set; }
		/// <summary> 伺書設定 </summary>
		public BEUkagaiSetting UkagaiSetting { get; set; }
		/// <summary> key : 科目ID ， value : BE科目</summary>
		public Dictionary<int, BEKmk> KmkDict { get; set; }
		/// <summary> key : 補助ID ， value : BE補助</summary>
		public Dictionary<int, BEHojo> HojoDict { get; set; }
		/// <summary> key : 課税区分ID ， value : BE課税区分</summary>
		public Dictionary<int, BETaxClass> TaxClassDict { get; set; }
		/// <summary> 次払者・配賦先 </summary>
		public List<BEAreaUser> AreaUserList { get; set; }
		/// <summary> 科目 右借  ( 仮払消費税科目・補助情報のハードコード用 ) </summary>
		public BEKmk KaribaraiZeiKmk { get; set; }
		/// <summary> 科目 左貸  ( 仮受消費税科目・補助情報のハードコード用 ) </summary>
		public BEKmk KariukeZeiKmk { get; set; }
		/// <summary> 初期表示 入力者情報 </summary>
		public BEAreaUser InputUser { get; set; }
		/// <summary> key : 部門ID ， value : BE部門</summary>
		public Dictionary<int, BEBu> BuDict { get; set; }
		/// <summary> key : 管理ID ， value : BE部門  ( 部門マスタ参照用 ) </summary>
		public Dictionary<int, BEBu> CommonBuDictByMgrId { get; set; }
		/// <summary> 部門マスタ上の伺書設定管理IDの部門 </summary>
		public BEBu CommonBu { get; set; }
		/// <summary> 伺書パターン </summary>
		public BEUkagaiPattern UkagaiPattern { get; set; }
		/// <summary> マスタロック </summary>
		public List<BEMasterLock> MasterLockList { get; set; }
		/// <summary> key : 管理ID ， value : BE管理情報  (依頼部門リスト情報用) </summary>
		public Dictionary<int, BEMgr> MgrDict { get; set; }
		/// <summary> 照合順序設定法人設定 </summary>
		public DatabaseCollationType? CollationType { get; set; }
	}
}
