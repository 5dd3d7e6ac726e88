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

        // S5300 の名前（別名・別の版の値）
        // （この版の設定画面がビットとして読むのは StartUpType だけです。）
        /// <summary>用紙の設定</summary>
        FormSettings = 12544,
        /// <summary>印刷の形式</summary>
        PrintFormat = 12560,
    }
}
