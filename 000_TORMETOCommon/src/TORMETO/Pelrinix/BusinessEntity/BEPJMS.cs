using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// プロジェクトマスター（PJMS）のプロジェクトです。
    /// </summary>
    [Serializable]
    public class BEPJMS : BusinessEntityBase
    {
        /// <summary>プロジェクトコード</summary>
        public string pjms_code { get; set; }

        /// <summary>プロジェクト名</summary>
        public string pjms_name { get; set; }
    }
}
