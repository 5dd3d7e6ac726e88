using System;

namespace TORMETO.UITools
{
    /// <summary>
    /// 入力フォームから一覧へのコード重複チェック要求のイベント データです。
    /// </summary>
    public class CheckCodeUniqueEventargs : EventArgs
    {
        /// <summary>チェックするコード</summary>
        public string Code { get; set; }

        /// <summary>他のエンティティのコードと一致したか</summary>
        public bool Duplicated { get; set; }
    }
}
