/*
 * Returns the electronic disclosure data rows grouped by paper type and the IDs of accounts that
 * did not match the account content setting; neither property is initialized.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BIWamDataResult : BusinessResult
    {
        public Dictionary<NpcPaperType, List<BEWamData>> WamDataDict { get; set; }

        /// <summary>
        /// 科目内容の設定で一致しない科目ID
        /// </summary>
        public List<int> MismatchKmkIdList { get; set; }
    }
}
