using System;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 印刷の設定画面（正式印刷の設定）に出す項目です。
    /// </summary>
    [Flags]
    public enum PrintSettingItemFlags
    {
        None = 0,
        /// <summary>起動時に設定画面を出すか</summary>
        StartUpType = 0x0001,
        /// <summary>出力済みの伝票も印刷するか</summary>
        出力済伝票 = 0x0002,
        /// <summary>修正履歴の付いた伝票も印刷するか</summary>
        履歴付伝票 = 0x0004,

        // H7300 の名前（別名・別の版の値）：帳票の用紙（専用用紙）のプリンター設定を使う
        UseFormWorkPrinterSettings = 12912,
    }
}
