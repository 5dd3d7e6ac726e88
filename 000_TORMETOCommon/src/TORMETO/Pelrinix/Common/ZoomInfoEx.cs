using System;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票から伝票の画面を開く（拡大）ときに渡す、開く伝票の ID です。
    /// </summary>
    [Serializable]
    public class ZoomInfoEx
    {
        /// <summary>開く伝票の ID</summary>
        public string Id { get; set; }
    }
}
