using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEInputCondition
    {
        /// <summary>伝票日付（一つ比べるとき）</summary>
        public IntDate DenpyoHizuke { get; set; }

        /// <summary>伝票日付（範囲のとき：開始・終了）</summary>
        public List<IntDate> DenpyoHizukeCollection { get; set; } = new List<IntDate>();

        /// <summary>伝票日付の比べ方</summary>
        public WhereQueryOperator DenpyoHizukeOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>入力日時（一つ比べるとき）</summary>
        public DateTime NyuryokuHizuke { get; set; }

        /// <summary>入力日時（範囲のとき：開始・終了）</summary>
        public List<DateTime> NyuryokuHizukeCollection { get; set; } = new List<DateTime>();

        /// <summary>入力日時の比べ方</summary>
        public WhereQueryOperator NyuryokuHizukeOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>入力者（領域ユーザーのID）</summary>
        public short NyuryokuUser { get; set; }

        /// <summary>入力者の比べ方</summary>
        public WhereQueryOperator NyuryokuUserOperator { get; set; } = WhereQueryOperator.None;
    }
}
