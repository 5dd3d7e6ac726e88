using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BERAYCondition
    {
        // C2B00 の名前（区分・番号の一覧、番号・枝番の条件）
        /// <summary>区分の一覧（ray_flidOperator が IsIn のとき）</summary>
        public List<short> ray_flidCollection { get; set; }

        /// <summary>様式の番号</summary>
        public short ray_rayno { get; set; }

        /// <summary>様式の番号の比べ方（Equal・IsIn、None は指定なし）</summary>
        public WhereQueryOperator ray_raynoOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>様式の番号の一覧（ray_raynoOperator が IsIn のとき）</summary>
        public List<short> ray_raynoCollection { get; set; }

        /// <summary>枝番</summary>
        public short ray_eda { get; set; }

        /// <summary>枝番の比べ方（None は指定なし）</summary>
        public WhereQueryOperator ray_edaOperator { get; set; } = WhereQueryOperator.None;
    }
}
