using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEInputCondition
    {
        /// <summary>伝票日付（一つ比べるとき）</summary>
        public IntDate DenpyoHizuke { get; set; } = IntDate.Empty;

        /// <summary>伝票日付（範囲のとき開始・終了）</summary>
        public List<IntDate> DenpyoHizukeCollection { get; set; } = new List<IntDate>();

        /// <summary>伝票日付の比べ方（None は指定なし）</summary>
        public WhereQueryOperator DenpyoHizukeOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>部門コード（一つ比べるとき）</summary>
        public string BumonCode { get; set; } = string.Empty;

        /// <summary>部門コード（範囲のとき開始・終了）</summary>
        public List<string> BumonCodeCollection { get; set; } = new List<string>();

        /// <summary>部門コードの比べ方（None は指定なし）</summary>
        public WhereQueryOperator BumonCodeOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>入力日時（一つ比べるとき）</summary>
        public DateTime NyuryokuHizuke { get; set; }

        /// <summary>入力日時（範囲のとき開始・終了）</summary>
        public List<DateTime> NyuryokuHizukeCollection { get; set; } = new List<DateTime>();

        /// <summary>入力日時の比べ方（None は指定なし）</summary>
        public WhereQueryOperator NyuryokuHizukeOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>入力者（利用者の ID）</summary>
        public short NyuryokuUser { get; set; }

        /// <summary>入力者の比べ方（None は指定なし）</summary>
        public WhereQueryOperator NyuryokuUserOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>納品書余白（伝票の納品書の様式）</summary>
        public short NohinsyoYoshi { get; set; }

        /// <summary>納品書余白の比べ方（None は指定なし）</summary>
        public WhereQueryOperator NohinsyoYoshiOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>伝区</summary>
        public Denku Denku { get; set; }

        /// <summary>伝区の比べ方（None は指定なし）</summary>
        public WhereQueryOperator DenkuOperator { get; set; } = WhereQueryOperator.None;

        /// <summary>直送先コード</summary>
        public string ChokusosakiCode { get; set; } = string.Empty;

        /// <summary>直送先コードの比べ方（None は指定なし）</summary>
        public WhereQueryOperator ChokusosakiCodeOperator { get; set; } = WhereQueryOperator.None;
    }
}
