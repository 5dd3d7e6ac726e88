using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Wrapper around the target business entry.
    /// </summary>
    public class JournalLogInfo
    {
        /// <summary> 対象事業 </summary>
        public BEReserve Reserve { get; set; }
    }
    /// <summary>
    /// 更新前データを格納するためのクラス。BE仕様書では"JournalMasterInfoContainer"という文字列を使っていたが、
    /// 他と名前を合わせるためあえて"Info"をつけていない。
    /// </summary>
    public class JournalMasterContainer
    {
        /// <summary> 対象年度 </summary>
        public BEXComp XComp { get; set; }
        /// <summary>
        /// Key:科目ID, Vakue:科目情報のDictionary
        /// </summary>
        public Dictionary<Int32, BEKmk> KmkDict { get; set; }
        /// <summary>
        /// Key:補助・中科目ID, Vakue:補助・中科目情報のDictionary
        /// </summary>
        public Dictionary<Int32, BEHojo> HojoDict { get; set; }
        /// <summary>
        /// Key:課税区分ID, Vakue:課税区分情報のDictionary
        /// </summary>
        public Dictionary<Int32, BETaxClass> TaxClassDict { get; set; }
        /// <summary>
        /// 操作者一覧
        /// </summary>
        public List<BEAreaUser> AreaUserList { get; set; }
        /// <summary> 対象年度の仮払税科目 </summary>
        public BEKmk KaribaraiZeiKmk { get; set; }
        /// <summary> 対象年度の仮受税科目 </summary>
        public BEKmk KariukeZeiKmk { get; set; }
        /// <summary> 対象年度の諸口科目 </summary>
        public BEKmk Shokuchi { get; set; }
        /// <summary> 入力ユーザ </summary>
        public BEAreaUser InputUser { get; set; }
        /// <summary>
        /// Key:事業ID, Value:事業情報のDictionary
        /// </summary>
        public Dictionary<Int32, BEBu> BuDict { get; set; }
        /// <summary>
        /// Key:会計区分ID, Value:会計区分情報のDictionary。少なくとも全社事業が1つあっていることが保障されている。
        /// </summary>
        public Dictionary<Int32, BEBu> CommonBuDictByMgrId { get; set; }
        /// <summary> 全社事業 </summary>
        public BEBu CommonBu { get; set; }
        /// <summary>
        /// 対象年度の決算マスターロックリスト。
        /// </summary>
        public List<BEMasterLock> MasterLockList { get; set; }
        /// <summary>
        /// 会計区分
        /// </summary>
        public Dictionary<Int32, BEMgr> MgrDict { get; set; }
        /// <summary>
        /// ソート順を一致させるためにDBの照合順序を参照
        /// </summary>
        public DatabaseCollationType? CollationType { get; set; }

        /// <summary> 対象年度の不課税科目区分ビットがメニュー情報･金額データの対象年度の科目区分ビットに立っていないことを確認し、
        /// 立っていなければより相性が良い不課税科目区分ビットを持つ課税区分になるような、決算予定部門の課税区分 </summary>
        public BETaxClass UnrelatedConsumptionTaxClass { get; set; }
    }
}
