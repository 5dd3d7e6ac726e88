/*
 * Holds one output design layout: its name, page settings, row, column, color and pen type
 * definitions, and four groups of output items (header, body, footer, global). Both constructors
 * parse XML into an XmlDocument and hand it to LoadCore, which reads the OutputDesign root into
 * each collection and then turns digit-count widths into concrete widths using the page's base
 * font size. Save builds a new document with a declaration, the root element with its name
 * attribute, and Page, TypeDeclarations and OutputItems children. SetColor, SetLineColor and
 * Monochrome change the loaded color and pen type objects in place. The internal static helpers
 * parse strings and check node counts, replacing failures with an Exception that names the element
 * and attribute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools {
    /// <summary>
    /// Internal 出力デザインレイアウトクラス
    /// </summary>
    public class OutputDesignLayout {

        #region Private フィールド

        /// <summary>
        /// Changed only through the Monochrome setter; a value of true has already recolored the
        /// pen and color types.
        /// </summary>
        private bool m_Monochrome = false;

        /// <summary>
        /// Assigned through the Name property, so values pass through EntityValidator.CheckEmpty
        /// before being stored here.
        /// </summary>
        private string m_Name = String.Empty;

        /// <summary>
        /// Page.Load fills this during loading, and SetItemsWidth reads its BaseFont afterwards.
        /// </summary>
        private Page m_Page = new Page();

        /// <summary>
        /// Row, column, color and pen type collections are each filled from the OutputDesign
        /// element by LoadCore and written back under TypeDeclarations by SaveTypeDeclarations.
        /// </summary>
        private RowTypeCollection m_RowTypes = new RowTypeCollection();

        private ColumnTypeCollection m_ColumnTypes = new ColumnTypeCollection();

        private ColorTypeCollection m_ColorTypes = new ColorTypeCollection();

        private PenTypeCollection m_PenTypes = new PenTypeCollection();

        /// <summary>
        /// The four item collections are loaded by element name (HeaderItem, BodyItem, FooterItem,
        /// GlobalItem) and saved with the matching OutputClass value.
        /// </summary>
        private OutputItemCollection m_HeaderItems = new OutputItemCollection();

        private OutputItemCollection m_BodyItems = new OutputItemCollection();

        private OutputItemCollection m_FooterItems = new OutputItemCollection();

        private OutputItemCollection m_GlobalItems = new OutputItemCollection();

        #endregion


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputDesignLayout() {

            // Default layout: the XML text comes from OutputDesign.GetOutputDesign, and LoadXml
            // throws if that text is not well-formed XML.
            XmlDocument designLayoutDocument = new XmlDocument();
            designLayoutDocument.LoadXml(OutputDesign.GetOutputDesign());
           
            LoadCore(designLayoutDocument);
        }


        /// <summary>
        /// Same loading path as the default constructor, but the XML is read from the given reader.
        /// </summary>
        public OutputDesignLayout(StringReader stringReader) {
            XmlDocument designLayoutDocument = new XmlDocument();
            designLayoutDocument.Load(stringReader);

            LoadCore(designLayoutDocument);
        }

        #endregion


        #region Public メソッド

        /// <summary>
        /// ファイルに保存します
        /// </summary>
        /// <param name="fileName">保存するファイル名</param>
        public void Save(string fileName) {

            // A new document is built on every call, so saving twice does not add nodes twice; the
            // target file is overwritten.
            XmlDocument designLayoutDocument = new XmlDocument();
            SaveCore(designLayoutDocument);
            designLayoutDocument.Save(fileName);
        }


        /// <summary>
        /// 色と背景色を変更します
        /// </summary>
        /// <param name="name">色種類名</param>
        /// <param name="foreColor">色</param>
        /// <param name="backColor">背景色</param>
        public void SetColor(string name, Color foreColor, Color backColor) {

            // Every color type whose TypeName matches exactly (ordinal, case-sensitive) is
            // updated; if no name matches, nothing changes and no error is raised.
            ColorTypes.ForEach(delegate(ColorType target) {

                if (target.TypeName == name) {

                    target.ForeColor = foreColor;
                    target.BackColor = backColor;
                }
            });
        }


        /// <summary>
        /// 罫線の色を変更します
        /// </summary>
        /// <param name="name">罫線種類名</param>
        /// <param name="color">罫線の色</param>
        public void SetLineColor(string name, Color color) {

            // As with SetColor, every pen type with a matching TypeName gets the new color, and an
            // unknown name is silently ignored.
            PenTypes.ForEach(delegate(PenType target) {

                if (target.TypeName == name) {

                    target.Color = color;
                }
            });
        }

        #endregion


        #region Public プロパティ

        /// <summary>
        /// 出力項目を動的に拡張する場合のデジット数
        /// </summary>
        public Dictionary<string, int> ExtendItemDigits { get; set; }

        /// <summary>
        /// 出力デザインレイアウトの名前を取得または設定します
        /// </summary>
        public string Name {
            get { return m_Name; }
            set {

                EntityValidator.CheckEmpty(value);


                m_Name = value;
            }
        }

        /// <summary>
        /// ページ設定情報を取得または設定します
        /// </summary>
        public Page Page {
            get { return m_Page; }
            set { m_Page = value; }
        }

        /// <summary>
        /// 行定義種類のコレクションを取得します
        /// </summary>
        public RowTypeCollection RowTypes {
            get { return m_RowTypes; }
        }

        /// <summary>
        /// 列定義種類のコレクションを取得します
        /// </summary>
        public ColumnTypeCollection ColumnTypes {
            get { return m_ColumnTypes; }
        }

        /// <summary>
        /// 色定義種類のコレクションを取得します
        /// </summary>
        public ColorTypeCollection ColorTypes {
            get { return m_ColorTypes; }
        }

        /// <summary>
        /// 罫線定義種類のコレクションを取得します
        /// </summary>
        public PenTypeCollection PenTypes {
            get { return m_PenTypes; }
        }

        /// <summary>
        /// ヘッダ出力項目のコレクションを取得します
        /// </summary>
        internal OutputItemCollection HeaderItems {
            get { return m_HeaderItems; }
        }

        /// <summary>
        /// ボディ出力項目のコレクションを取得します
        /// </summary>
        internal OutputItemCollection BodyItems {
            get { return m_BodyItems; }
        }

        /// <summary>
        /// フッタ出力項目のコレクションを取得します
        /// </summary>
        internal OutputItemCollection FooterItems {
            get { return m_FooterItems; }
        }

        /// <summary>
        /// グローバル出力項目のコレクションを取得します
        /// </summary>
        internal OutputItemCollection GlobalItems {
            get { return m_GlobalItems; }
        }

        /// <summary>
        /// モノクロフラグを取得または設定します
        /// </summary>
        public bool Monochrome {

            get { return m_Monochrome; }
            set {

                // Only an actual change does anything, so setting the same value twice does not
                // recolor again.
                if (m_Monochrome != value) {

                    m_Monochrome = value;

                    // Switching to true overwrites colors in place; switching back to false does
                    // not restore the earlier colors.
                    if (m_Monochrome == true) {

                        PenTypes.ForEach(delegate(PenType pen) {
                            pen.Color = Color.Black;
                        });

                        ColorTypes.ForEach(delegate(ColorType color) {
                            color.ForeColor = Color.Black;

                            // Empty backgrounds stay empty and black ones stay black; any other
                            // background becomes light gray, e.g. a red background ends up as ARGB
                            // (255, 234, 234, 234). Color equality also compares how a color was
                            // created, so a black built with FromArgb is not equal to Color.Black
                            // and is also grayed.
                            if (color.BackColor.IsEmpty == false
                                && color.BackColor != Color.Black) {
                                color.BackColor = Color.FromArgb(
                                    234, 234, 234);
                            }
                        });
                    }
                }
            }
        }
        /// <summary>
        /// フッター罫線表示フラグを取得または設定します
        /// </summary>
        public bool FooterLineVisible {
            get { return Page.FooterTopLine; }
            // The setter can only clear Page.FooterTopLine; assigning true leaves the current
            // value as it is.
            set {
                if(!value){
                    Page.FooterTopLine = false;
                }
            }
        }

        #endregion


        #region プライベート メソッド
        /// <summary>
        /// XMLから読み込みます
        /// </summary>
        /// <param name="designLayoutDocument">出力デザインレイアウトXMLドキュメント</param>
        private void LoadCore(XmlDocument designLayoutDocument) {

            // The document's root must be named OutputDesign; otherwise this is null and the
            // attribute lookup in LoadName fails.
            XmlElement outputDesign = designLayoutDocument["OutputDesign"];

            // The name and page are read first, then the type definitions, then the item groups;
            // SetItemsWidth must run last because it needs Page.BaseFont and the loaded items.
            LoadName(outputDesign);
            Page.Load(outputDesign);

            RowTypes.Load(outputDesign);
            ColumnTypes.Load(outputDesign);
            ColorTypes.Load(outputDesign);
            PenTypes.Load(outputDesign);

            HeaderItems.Load(outputDesign, "HeaderItem");
            BodyItems.Load(outputDesign, "BodyItem");
            FooterItems.Load(outputDesign, "FooterItem");
            GlobalItems.Load(outputDesign, "GlobalItem");

            SetItemsWidth();
        }

        /// <summary>
        /// 出力デザインレイアウトXMLのname属性を読み込みます
        /// </summary>
        /// <param name="outputDesign">出力デザインレイアウトXMLドキュメント</param>
        private void LoadName(XmlElement outputDesign) {

            // A missing name attribute stops loading with an explicit exception; an empty value is
            // passed on to the Name setter.
            XmlAttribute nameAttribute = outputDesign.Attributes["name"];
            if (nameAttribute == null)
                throw new Exception("OutputDesign要素にname属性が見つかりませんでした。");

            Name = nameAttribute.Value;
        }


        /// <summary>
        /// 項目を設定します
        /// </summary>
        private void SetItemsWidth() {

            // Widths are measured for the page's base font size in points, so changing the base
            // font changes every width computed here.
            FontWidthList fontWidthList = new FontWidthList();
            fontWidthList.TargetFontSize = Page.BaseFont.SizeInPoints;

            ColumnTypes.ForEach(delegate(ColumnType columnType) {

                // A WidthDigits value of 0 means the width loaded from XML is kept; otherwise the
                // digit count is converted through FontWidthList.GetWidth.
                if (columnType.WidthDigits != 0) {

                    columnType.Width = fontWidthList.GetWidth(columnType.WidthDigits);
                }
            });

            HeaderItems.ForEach(delegate(OutputItem item) {

                if (item.WidthDigits != 0) {

                    // Items store their width as a string, so the computed number is converted
                    // with ToString, while column types take the number directly.
                    item.Width = fontWidthList.GetWidth(item.WidthDigits).ToString();
                }
            });

            BodyItems.ForEach(delegate(OutputItem item) {

                if (item.WidthDigits != 0) {

                    item.Width = fontWidthList.GetWidth(item.WidthDigits).ToString();
                }
            });

            FooterItems.ForEach(delegate(OutputItem item) {

                if (item.WidthDigits != 0) {

                    item.Width = fontWidthList.GetWidth(item.WidthDigits).ToString();
                }
            });

            GlobalItems.ForEach(delegate(OutputItem item) {

                if (item.WidthDigits != 0) {

                    item.Width = fontWidthList.GetWidth(item.WidthDigits).ToString();
                }
            });
        }


        /// <summary>
        /// 文字列を数値に変換します
        /// </summary>
        /// <param name="value">数値に変換したい文字列</param>
        /// <param name="elementName">要素名</param>
        /// <param name="attributeName">属性名</param>
        /// <returns>変換した数値</returns>
        internal static int StringToInt32(string value, string elementName, string attributeName) {
            // Int32.Parse uses the current culture; a null value, bad format or overflow (e.g.
            // "12a" or "99999999999") is replaced by a generic Exception, and the original
            // exception is discarded.
            try {
                return Int32.Parse(value);
            } catch (Exception) {

                // An empty attributeName means the value came from the element's text, so the
                // message refers to the element text rather than an attribute.
                if (String.IsNullOrEmpty(attributeName) == false)
                    throw new Exception(string.Format(
                        "{0}要素の属性'{1}'の書式が不正です。数値に変換できません。"
                        , elementName, attributeName));
                else
                    throw new Exception(string.Format(
                        "{0}要素のテキストの書式が不正です。数値に変換できません。"
                        , elementName));
            }
        }


        /// <summary>
        /// 文字列を浮動小数点に変換します
        /// </summary>
        /// <param name="value">浮動小数点に変換したい文字列</param>
        /// <param name="elementName">要素名</param>
        /// <param name="attributeName">属性名</param>
        /// <returns>変換した浮動小数点の値</returns>
        internal static float StringToFloat(string value, string elementName, string attributeName) {
            try {
                // Single.Parse follows the current thread culture, so the accepted decimal
                // separator depends on that culture; any failure becomes the same style of message
                // as StringToInt32.
                return Single.Parse(value);
            } catch (Exception) {

                if (String.IsNullOrEmpty(attributeName) == false)
                    throw new Exception(string.Format(
                        "{0}要素の属性'{1}'の書式が不正です。数値に変換できません。"
                        , elementName, attributeName));
                else
                    throw new Exception(string.Format(
                        "{0}要素のテキストの書式が不正です。数値に変換できません。"
                        , elementName));
            }
        }


        /// <summary>
        /// 文字列を指定した列挙体に変換します
        /// </summary>
        /// <typeparam name="T">指定した列挙体</typeparam>
        /// <param name="value">列挙体に変換したい文字列</param>
        /// <param name="elementName">要素名</param>
        /// <param name="attributeName">属性名</param>
        /// <returns>変換した列挙型</returns>
        internal static T StringToEnum<T>(string value, string elementName, string attributeName) {
            try {
                // Enum.Parse is case-sensitive and also accepts numeric strings and
                // comma-separated names; only a string it rejects, or null, reaches the catch
                // block.
                return (T)Enum.Parse(typeof(T), value);
            } catch (Exception) {

                if (String.IsNullOrEmpty(attributeName) == false)
                    throw new Exception(string.Format(
                        "{0}要素の属性'{1}'の書式が不正です。対応する列挙体に変換できません。"
                        , elementName, attributeName));
                else
                    throw new Exception(string.Format(
                        "{0}要素のテキストの書式が不正です。対応する列挙体に変換できません。"
                        , elementName));
            }
        }


        /// <summary>
        /// ノードリストを通常の検証を行います
        /// </summary>
        /// <param name="nodeList">検証するノードリスト</param>
        /// <param name="elementName">要素名</param>
        internal static void ValidateSingleNodeList(XmlNodeList nodeList, string elementName) {

            // Exactly one node is required. Null, an empty list or more than one node is rejected.
            if (nodeList == null || nodeList.Count == 0) {

                throw new Exception(
                    string.Format("{0}要素が見つかりませんでした。",
                    elementName));
            }

            // Reached only when at least one node exists, so this branch catches duplicate
            // elements.
            if (1 < nodeList.Count) {

                throw new Exception(
                    string.Format("{0}要素が複数みつかりました。",
                    elementName));
            }
        }


        /// <summary>
        /// ノードリストの任意検証を行います
        /// </summary>
        /// <param name="nodeList">検証するノードリスト</param>
        /// <param name="elementName">要素名</param>
        /// <returns>ノードリストが存在する場合はtrueを返します</returns>
        internal static bool ValidateSingleOrEmptyNodeList(XmlNodeList nodeList, string elementName) {

            // Unlike ValidateSingleNodeList, a missing element is allowed and reported as false,
            // so callers can treat the element as optional.
            if (nodeList == null || nodeList.Count == 0) {

                return false;
            }

            // Duplicates are still rejected even though absence is allowed.
            if (1 < nodeList.Count) {
                throw new Exception(
                    string.Format("{0}要素が複数みつかりました。",
                    elementName));
            }

            // A return value of true means exactly one node is present.
            return true;
        }

        /// <summary>
        /// XMLに保存します
        /// </summary>
        /// <param name="designLayoutDocument">出力デザインレイアウトXMLドキュメント</param>
        private void SaveCore(XmlDocument designLayoutDocument) {

            //宣言
            XmlDeclaration declaration
                = designLayoutDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            // The declaration is appended before the root element, so it comes first in the saved
            // file.
            designLayoutDocument.AppendChild(declaration);

            // CreteRootElement appends the root to the document itself, so the document has its
            // single root before any children are added.
            XmlElement outputDesign = CreteRootElement(designLayoutDocument);

            // The order of these calls sets the child order in the file: the Page content first,
            // then TypeDeclarations, then OutputItems.
            Page.Save(designLayoutDocument, outputDesign);
            SaveTypeDeclarations(designLayoutDocument, outputDesign);
            SaveOutputItems(designLayoutDocument, outputDesign);
        }


        /// <summary>
        /// ルート要素を作成します
        /// </summary>
        /// <param name="designLayoutDocument">出力デザインレイアウトXMLドキュメント</param>
        /// <returns>作成したルート要素</returns>
        private XmlElement CreteRootElement(XmlDocument designLayoutDocument) {

            //出力デザインレイアウト
            XmlElement outputDesign
                = designLayoutDocument.CreateElement("OutputDesign");
            designLayoutDocument.AppendChild(outputDesign);

            //name属性
            XmlAttribute nameAttribute
                = designLayoutDocument.CreateAttribute("name");
            // Written from the Name property, which loading always sets from the OutputDesign
            // element's name attribute.
            nameAttribute.Value = Name;
            outputDesign.Attributes.Append(nameAttribute);

            return outputDesign;
        }


        /// <summary>
        /// TypeDeclarations要素を作成します
        /// </summary>
        /// <param name="designLayoutDocument">出力デザインレイアウトXMLドキュメント</param>
        /// <param name="outputDesign">OutputDesign要素</param>
        private void SaveTypeDeclarations(XmlDocument designLayoutDocument, XmlElement outputDesign) {

            XmlElement typeDeclarations
                = designLayoutDocument.CreateElement("TypeDeclarations");
            outputDesign.AppendChild(typeDeclarations);

            // The four type collections share one TypeDeclarations element and appear in this
            // order.
            RowTypes.Save(designLayoutDocument, typeDeclarations);
            ColumnTypes.Save(designLayoutDocument, typeDeclarations);
            ColorTypes.Save(designLayoutDocument, typeDeclarations);
            PenTypes.Save(designLayoutDocument, typeDeclarations);
        }


        /// <summary>
        /// OutputItems要素を作成します
        /// </summary>
        /// <param name="designLayoutDocument">出力デザインレイアウトXMLドキュメント</param>
        /// <param name="outputDesign">OutputDesign要素</param>
        private void SaveOutputItems(XmlDocument designLayoutDocument, XmlElement outputDesign) {

            XmlElement outputItems
                = designLayoutDocument.CreateElement("OutputItems");
            outputDesign.AppendChild(outputItems);

            // All four item groups go under one OutputItems element; the OutputClass argument lets
            // each collection mark which group its items belong to.
            HeaderItems.Save(designLayoutDocument, outputItems, OutputClass.Header);
            BodyItems.Save(designLayoutDocument, outputItems, OutputClass.Body);
            FooterItems.Save(designLayoutDocument, outputItems, OutputClass.Footer);
            GlobalItems.Save(designLayoutDocument, outputItems, OutputClass.Global);
        }

        /// <summary>
        /// 出力定義クラスからプロパティを取得します
        /// </summary>
        /// <param name="outputClass">出力定義クラス</param>
        /// <returns>対象出力定義クラスのプロパティ</returns>
        public OutputItemCollection GetItemCollection(OutputClass outputClass) {

            // Returns the live collection, not a copy, so changes made by callers affect this
            // layout; an OutputClass value outside the four cases returns null.
            switch (outputClass) {

                case OutputClass.Header:
                    return m_HeaderItems;

                case OutputClass.Body:
                    return m_BodyItems;

                case OutputClass.Footer:
                    return m_FooterItems;

                case OutputClass.Global:
                    return m_GlobalItems;

                default:
                    return null;
            }
        }

        #endregion
    }
}
