using System;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票から伝票を開く（拡大）ときの設定です。
    /// </summary>
    [Serializable]
    public class ZoomSetting
    {
        /// <summary>伝票をいつも新しい画面で開くなら true（false なら開いている画面に出します）</summary>
        public bool AlwaysOpenInNewWindow { get; set; }
    }
}
