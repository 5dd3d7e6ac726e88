using System.Xml;

namespace TORMETO.BaseFramework.DbCommand
{
    /// <summary>
    /// DropIndexコマンドのクラス
    /// </summary>
    class DropIndexCommand : DdlCommand
    {
        /// <summary>
        /// 引数付きのコンストラクタ
        /// </summary>
        /// <param name="operation">DDLコマンドのコマンド名</param>
        /// <param name="target">DDLコマンドのターゲット</param>
        public DropIndexCommand(string operation, string target)
            :
            base(operation, target)
        {
        }     

        /// <summary>
        /// インデックスの対象テーブル名のプロパティ
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 削除するインデックス名のプロパティ
        /// </summary>
        public string IndexName { get; set; }

        /// <summary>
        /// 削除するインデックスの定義の解析
        /// </summary>
        /// <param name="node">コマンドのノード情報</param>
        public override void Parse(XmlNode node)
        {
            // Both attributes are read from the same node, and "index" is only passed as the
            // element label for GetAttributeValue. Renaming it changes that label, not which
            // attributes are read.
            string element = "index";
            IndexName = DdlCommand.GetAttributeValue(node, "name", element);
            // IndexName is assigned before TableName. If GetAttributeValue throws on a missing
            // "on" attribute, IndexName stays set from the earlier call.
            TableName = DdlCommand.GetAttributeValue(node, "on", element);
        }
    }
}
