using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票の印刷条件の基本クラスです。
    /// </summary>
    [Serializable]
    public abstract class BEPelrinixConditionBase : BusinessEntityBase
    {
        /// <summary>システム管理情報（条件を作ったときのもの）</summary>
        public BESysInfo SysInfo { get; set; }

        /// <summary>プログラムキー（メニューのプログラムID）</summary>
        public string ProgramKey { get; set; }

        /// <summary>キー１項目</summary>
        public KomokuID Key1 { get; set; }

        /// <summary>キー２項目</summary>
        public KomokuID Key2 { get; set; }

        /// <summary>キー３項目</summary>
        public KomokuID Key3 { get; set; }

        /// <summary>起動したら条件画面を出さずにこの条件で計算する</summary>
        public bool LoadOnInit { get; set; }
    }
}
