using System;
using System.IO;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 出力デザインのレイアウト（デザインファイルの内容）です。
    /// </summary>
    [Serializable]
    public class BECommonOutputDesign : BusinessEntityBase
    {
        [ToStringParameter]
        public string Name { get; set; }

        /// <summary>デザインファイルの内容。</summary>
        public byte[] Layout { get; set; }

        public DateTime UpdateTime { get; set; }

        /// <summary>デザインファイルを読んで <see cref="Layout"/> に入れます。</summary>
        public void ReadDesignLayoutFile(string path)
        {
            this.Layout = File.ReadAllBytes(path);
        }
    }
}
