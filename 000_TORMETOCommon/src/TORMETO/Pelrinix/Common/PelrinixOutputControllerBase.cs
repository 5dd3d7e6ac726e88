using System;
using System.IO;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の出力で共通に使う処理です。
    /// </summary>
    public static class PelrinixOutputControllerBase
    {
        /// <summary>帳票の設計書を置くフォルダー（実行ファイルの config/designs）</summary>
        public static string DesignFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "designs"); }
        }

        /// <summary>
        /// 設計書の名前から帳票の見栄え情報を読みます。設計書は config/designs/（名前）.xml です。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="designName">設計書の名前（例 TORMETO.Pelrinix.HP400.OutputDesign）</param>
        public static OutputDesignLayout GetDesign(string callerId, string designName)
        {
            string path = Path.Combine(DesignFolder, designName + ".xml");
            using (StringReader reader = new StringReader(File.ReadAllText(path)))
            {
                return new OutputDesignLayout(reader);
            }
        }
    }
}
