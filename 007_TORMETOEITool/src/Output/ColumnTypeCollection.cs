/*
 * Holds the column types of an output design, looks them up by TypeName, and reads them from and
 * writes them to the design XML. Load reads every ColumnType element found under a single
 * TypeDeclarations element. Save writes a ColumnTypes element only when the list is non-empty,
 * which matches Load treating ColumnTypes as optional. The three lookups differ only in how a miss
 * is reported: the string indexer throws, Find returns null and FindIndex returns -1. When type
 * names repeat, each lookup returns the first match.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// OutputDesignLayout用カラムタイプ集合
    /// </summary>
    public class ColumnTypeCollection : List<ColumnType>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ColumnTypeCollection()
            : base()
        {
        }

        /// <summary>
        /// プロパティ
        /// </summary>
        /// <param name="name">カラムタイプの型名</param>
        /// <returns>指定した型名のカラムタイプ</returns>
        public ColumnType this[string name]
        {
            // This is a linear scan using exact, case-sensitive string comparison; use Find
            // instead when a missing name is an expected case rather than an error.
            get
            {
                foreach (ColumnType type in this)
                {
                    if (type.TypeName == name)
                    {
                        return type;
                    }
                }
                throw new Exception(string.Format("存在しない列タイプ名'{0}'が指定されました。", name));
            }
        }

        /// <summary>
        /// カラムタイプの検索
        /// </summary>
        /// <param name="name">カラムタイプの型名</param>
        /// <returns>指定した型名のカラムタイプ</returns>
        public ColumnType Find(string name)
        {
            // This is the same scan as the string indexer, but a miss gives null instead of an
            // exception, so callers must check the result.
            foreach (ColumnType type in this)
            {
                if (type.TypeName == name)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// カラムタイプのIndex検索
        /// </summary>
        /// <param name="name">カラムタイプの型名</param>
        /// <returns>指定した型名のカラムタイプのIndex(見つからない場合は-1)</returns>
        public int FindIndex(string name)
        {
            // The index starts at -1, so an empty list or a miss returns -1; the break keeps the
            // first of any duplicate names, as Find does.
            int index = -1;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].TypeName == name)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// カラムタイプリストのクローンを作成
        /// </summary>
        /// <returns>カラムタイプリスト</returns>
        public List<ColumnType> CloneColumnTypes()
        {
            // The result is a plain List rather than a ColumnTypeCollection, and it holds the
            // objects returned by ColumnType.Clone, so adding to or removing from it leaves this
            // collection unchanged.
            List<ColumnType> newList = new List<ColumnType>();
            foreach (ColumnType orgType in this)
            {
                newList.Add((ColumnType)orgType.Clone());
            }
            return newList;
        }

        /// <summary>
        /// デザイン定義ファイルからのカラムタイプ読み込み
        /// </summary>
        /// <param name="outputDesign">デザイン定義ファイル</param>
        internal void Load(XmlElement outputDesign)
        {
            XmlNodeList list;

            // ---- ColumnTypes
            list = outputDesign.GetElementsByTagName("TypeDeclarations");
            // TypeDeclarations is validated as a single node before list[0] is read;
            // GetElementsByTagName searches all descendants, not only direct children.
            OutputDesignLayout.ValidateSingleNodeList(list, "TypeDeclarations");
            list = ((XmlElement)list[0]).GetElementsByTagName("ColumnTypes");
            // ColumnTypes may be absent; only when this check returns true are its ColumnType
            // elements parsed, in document order, and appended to whatever the list already holds.
            if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(list, "ColumnTypes"))
            {
                foreach (XmlElement element in ((XmlElement)list[0]).GetElementsByTagName("ColumnType"))
                {
                    Add(ColumnType.Load(element));
                }
            }
        }

        /// <summary>
        /// デザイン定義ファイルへのカラムタイプ書き込み
        /// </summary>
        /// <param name="designLayoutDocument">デザイン定義ファイル</param>
        /// <param name="typeDeclarations">型定義</param>
        internal void Save(XmlDocument designLayoutDocument, XmlElement typeDeclarations)
        {
            if (Count == 0)
            {
                // カラムタイプがなければ何も書かない
                return;
            }
            XmlElement columnTypes = designLayoutDocument.CreateElement("ColumnTypes");
            typeDeclarations.AppendChild(columnTypes);

            // 各列タイプ
            foreach (ColumnType item in this)
            {
                item.Save(designLayoutDocument, columnTypes);
            }
        }
    }
}
