using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEInputCondition
    {
        /// <summary>部門コード（一つ比べるとき）</summary>
        public string BumonCode { get; set; } = string.Empty;

        /// <summary>部門コード（範囲のとき開始・終了）</summary>
        public List<string> BumonCodeCollection { get; set; } = new List<string>();

        /// <summary>部門コードの比べ方（None は指定なし）</summary>
        public WhereQueryOperator BumonCodeOperator { get; set; } = WhereQueryOperator.None;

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
