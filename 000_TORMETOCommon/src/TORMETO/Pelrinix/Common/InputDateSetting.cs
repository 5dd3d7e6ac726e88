using System;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 日付入力の設定（利用者ごと）です。
    /// </summary>
    [Serializable]
    public class InputDateSetting
    {
        /// <summary>日付の入力欄に入ったとき最初にフォーカスを置く項目（年・月・日）</summary>
        public DateItemType FirstFocusCondition { get; set; }
    }
}
