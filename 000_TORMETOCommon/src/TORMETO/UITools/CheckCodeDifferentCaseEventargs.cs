using System;

namespace TORMETO.UITools
{
    /// <summary>
    /// 入力フォームから一覧へのコード大文字小文字違いチェック要求のイベント データです。
    /// </summary>
    public class CheckCodeDifferentCaseEventargs : EventArgs
    {
        /// <summary>チェックするコード</summary>
        public string Code { get; set; }

        /// <summary>大文字小文字だけが異なるコードがすでにあるか</summary>
        public bool DifferentedCase { get; set; }
    }
}
