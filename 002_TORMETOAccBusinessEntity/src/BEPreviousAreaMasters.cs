/*
 * Bundles what is read from the previous-year data area into one serializable object: company
 * info, area users, the IDs of users who entered slips, and six master lists. No property is
 * initialized, so each stays null until the loader sets it.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 前年データ領域（会社情報の前年度領域名）の法人情報とマスタです。伝票入力が前期の伝票を表示・複写するときに使います。
    /// </summary>
    [Serializable]
    public class BEPreviousAreaMasters : BusinessEntityBase
    {
        /// <summary>前年データ領域の法人基本情報</summary>
        public BEXComp XComp { get; set; }

        /// <summary>前年データ領域のユーザー</summary>
        public List<BEAreaUser> AreaUsers { get; set; }

        /// <summary>前年データ領域で伝票を入力したユーザー（データ領域のユーザー ID）</summary>
        public List<int> InputUsers { get; set; }

        public List<BEInTranName> InTranNameList { get; set; }
        public List<BELabel> LabelList { get; set; }
        public List<BEMgr> MgrList { get; set; }
        public List<BEBu> BuList { get; set; }
        public List<BEKmk> KmkList { get; set; }
        public List<BEHojo> HojoList { get; set; }
    }
}
