/*
 * Keeps the colour declarations of an output design as a list of ColorType, and adds lookup by
 * type name, copying, and reading and writing of the ColorTypes section under TypeDeclarations.
 * Load appends one ColorType for each ColorType element below the first ColorTypes element, and
 * Save writes them back in list order, so list order and document order match. The name indexer
 * and Find use the same scan and differ only when nothing matches.
 */
namespace TORMETO.OutputTools
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// カラー宣言の集合を表すクラス。
    /// </summary>
    public class ColorTypeCollection : List<ColorType>
    {
        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        internal ColorTypeCollection()
        {
        }

        /// <summary>
        /// 指定したインデックスにある要素を取得します。
        /// </summary>
        /// <param name="name">型名。</param>
        /// <returns><see cref="ColorType"/> オブジェクト。</returns>
        public ColorType this[string name]
        {
            // Linear scan using ordinal, case-sensitive string equality; when two entries share a
            // name, the earlier one is returned.
            get
            {
                foreach (ColorType ent in this)
                {
                    if (ent.TypeName == name)
                    {
                        return ent;
                    }
                }

                // Here a missing name is an error; use Find when absence is expected.
                throw new Exception(string.Format("存在しないカラータイプ名'{0}'が指定されました。", name));
            }
        }

        /// <summary>
        /// 指定された型名に一致する最初の要素を検索し、要素が見つかった場合はその要素を返します。
        /// 返された要素は、存在しなかった場合はnullとなります。
        /// </summary>
        /// <param name="name">検索する型名。</param>
        /// <returns>見つかっていたらColorTypeオブジェクト。見つからなかったらnull。
        /// 
        /// </returns>
        public ColorType Find(string name)
        {
            foreach (ColorType ent in this)
            {
                if (ent.TypeName == name)
                {
                    return ent;
                }
            }

            return null;
        }

        /// <summary>
        /// ColorTypeクラスのクローンを作る
        /// </summary>
        /// <returns>ColorType型のList。</returns>
        public List<ColorType> CloneColorTypes()
        {
            // Each entry is copied with ColorType.Clone, whose fields are all strings, Color
            // structs, a bool and an enum, so editing a copy leaves the original unchanged. The
            // result is a plain List, without the name indexer or Find.
            var cloneList = new List<ColorType>();
            foreach (ColorType clrType in this)
            {
                cloneList.Add((ColorType)clrType.Clone());
            }

            return cloneList;
        }

        /// <summary>
        /// Outputタイプのノードの内容を読み込み、<see cref="ColorTypeCollection"/> オブジェクトを作成します。
        /// </summary>
        /// <param name="outputDesign">outputDesignノードに対するXmlNode プロキシ。</param>
        internal void Load(XmlElement outputDesign)
        {
            // TypeDeclarationsノードは必須
            XmlNodeList typeDeclarationsList = outputDesign.GetElementsByTagName("TypeDeclarations");
            // GetElementsByTagName matches descendants at any depth, and only the first match is
            // used below.
            OutputDesignLayout.ValidateSingleNodeList(typeDeclarationsList, "TypeDeclarations");

            // ColorTypesノードは省略可能
            XmlNodeList colorTypesList = ((XmlElement)typeDeclarationsList[0]).GetElementsByTagName("ColorTypes");
            if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(colorTypesList, "ColorTypes"))
            {
                // Load adds to whatever the list already holds; it does not clear it first.
                foreach (XmlElement colorTypeElm in ((XmlElement)colorTypesList[0]).GetElementsByTagName("ColorType"))
                {
                    // ColorType.Load throws when name or foreColor is missing, and the entries
                    // read before that one stay in the list.
                    this.Add(ColorType.Load(colorTypeElm));
                }
            }
        }

        /// <summary>
        /// ColorTypeが０でないならTypeDeclarationsの値を入れる
        /// </summary>
        /// <param name="designLayoutDocument">XMLドキュメント。</param>
        /// <param name="typeDeclarations">タイプ宣言。</param>
        internal void Save(XmlDocument designLayoutDocument, XmlElement typeDeclarations)
        {
            // An empty collection writes no ColorTypes element at all, which Load accepts because
            // that element is optional.
            if (Count == 0)
            {
                return;
            }

            XmlElement colorTypesElement = designLayoutDocument.CreateElement("ColorTypes");
            typeDeclarations.AppendChild(colorTypesElement);

            foreach (ColorType clrType in this)
            {
                clrType.Save(designLayoutDocument, colorTypesElement);
            }
        }
    }
}
