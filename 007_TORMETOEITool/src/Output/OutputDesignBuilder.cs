/*
 * Builds an editable design model from an OutputDesignLayout and turns it back into one. Either
 * constructor creates a layout, empty or parsed from a StringReader, and ReflectDesign copies its
 * page, type collections and item collections into this builder's own lists. Callers then edit
 * those collections, use MinDesignWidth, GetWidthFromDigits and GetAllocatableSize for sizing, and
 * call ToDesignLayout. ToDesignLayout copies the collections into a fresh layout and then
 * recomputes widths from digit counts. The widths come from FontWidthList values chosen by font
 * size.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;

namespace TORMETO.OutputTools
{
    public class OutputDesignBuilder
    {
        /// <summary>
        /// 文字列の長さからサイズを取得するための字幅数を持っているクラス
        /// </summary>
        private FontWidthList m_FontWidthList = new FontWidthList();

        /// <summary>
        /// 構造体：用紙設定
        /// </summary>
        private Page m_Page = new Page();

        /// <summary>
        /// ページ中の行タイプ集合
        /// </summary>
        private RowTypeCollection m_RowTypes = new RowTypeCollection();

        /// <summary>
        /// ページ中の列タイプ集合
        /// </summary>
        private ColumnTypeCollection m_ColumnTypes = new ColumnTypeCollection();

        /// <summary>
        /// ページ中の色タイプ集合
        /// </summary>
        private ColorTypeCollection m_ColorTypes = new ColorTypeCollection();

        /// <summary>
        /// ページ中のペンタイプ集合
        /// </summary>
        private PenTypeCollection m_PenTypes = new PenTypeCollection();

        /// <summary>
        /// ページ中のページヘッダー集合
        /// </summary>
        private OutputItemCollection m_HeaderItems = new OutputItemCollection();

        /// <summary>
        /// ページ中の明細集合
        /// </summary>
        private OutputItemCollection m_BodyItems = new OutputItemCollection();

        /// <summary>
        /// ページ中のページフッター集合
        /// </summary>
        private OutputItemCollection m_FooterItems = new OutputItemCollection();

        /// <summary>
        /// 明細外に配置される出力要素の集合
        /// </summary>
        /// <remarks>
        /// 用紙単位の位置指定(Page方式)が指定された場合、
        /// 出力要素が明細要素の座標指定(BodyRelative方式)を使っていると、
        /// 明細行数が増えても必ず1ページ目のBody領域前半部分に出力される。<br/>
        /// 明細要素から独立して出力要素を配置出来るようにするため、
        /// このプロパティを設けた。<br/>
        /// 複数ページを指定してもBodyの項目が印刷される不変条件も維持できる。
        /// </remarks>
        private OutputItemCollection m_GlobalItems = new OutputItemCollection();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputDesignBuilder()
        {
            // 既存のデザインファイルが選択されていない時

            // デザイン情報を取得する
            OutputDesignLayout outputEngine = new OutputDesignLayout();
            // 要素を取得
            ReflectDesign(outputEngine);
        }

        /// <summary>
        /// セッティングファイルのストリームからデザインを作成
        /// </summary>
        /// <param name="stringReader">セッティングファイルのストリーム</param>
        public OutputDesignBuilder(System.IO.StringReader stringReader)
        {
            // デザイン情報を取得する
            OutputDesignLayout outputEngine = new OutputDesignLayout(stringReader);
            // 要素を取得
            ReflectDesign(outputEngine);
        }

        /// <summary>
        /// セッティングファイルからのデザインの反映
        /// </summary>
        /// <param name="outputEngine">デザインファイル</param>
        private void ReflectDesign(OutputDesignLayout outputEngine)
        {
            // 用紙設定の反映
            this.Page = outputEngine.Page;

            // タイプ定義の反映
            this.PenTypes.AddRange(outputEngine.PenTypes);
            // AddRange appends to the lists created by the field initializers, so reflecting a
            // layout adds to whatever is already there; each constructor calls this once, on empty
            // lists.
            this.ColorTypes.AddRange(outputEngine.ColorTypes);
            this.RowTypes.AddRange(outputEngine.RowTypes);
            this.ColumnTypes.AddRange(outputEngine.ColumnTypes);

            // アイテム要素の反映
            this.HeaderItems.AddRange(outputEngine.HeaderItems);
            this.BodyItems.AddRange(outputEngine.BodyItems);
            this.FooterItems.AddRange(outputEngine.FooterItems);
            this.GlobalItems.AddRange(outputEngine.GlobalItems);
        }

        /// <summary>
        /// 用紙設定
        /// </summary>
        public Page Page
        {
            get
            {
                return this.m_Page;
            }
            // The setter is internal, so code outside the assembly can read the page and change
            // its members but cannot replace it.
            internal set
            {
                this.m_Page = value;
            }
        }

        /// <summary>
        /// ページ中の行タイプ集合
        /// </summary>
        public RowTypeCollection RowTypes
        {
            get
            {
                return this.m_RowTypes;
            }
        }

        /// <summary>
        /// ページ中の列タイプ集合
        /// </summary>
        public ColumnTypeCollection ColumnTypes
        {
            get
            {
                return this.m_ColumnTypes;
            }
        }

        /// <summary>
        /// ページ中の色タイプ集合
        /// </summary>
        public ColorTypeCollection ColorTypes
        {
            get
            {
                return this.m_ColorTypes;
            }
        }

        /// <summary>
        /// ページ中のペンタイプ集合
        /// </summary>
        public PenTypeCollection PenTypes
        {
            get
            {
                return this.m_PenTypes;
            }
        }

        /// <summary>
        /// ページ中のページヘッダー集合
        /// </summary>
        public OutputItemCollection HeaderItems
        {
            get
            {
                return this.m_HeaderItems;
            }
        }

        /// <summary>
        /// ページ中の明細集合
        /// </summary>
        public OutputItemCollection BodyItems
        {
            get
            {
                return this.m_BodyItems;
            }
        }

        /// <summary>
        /// ページ中のページフッター集合
        /// </summary>
        public OutputItemCollection FooterItems
        {
            get
            {
                return this.m_FooterItems;
            }
        }

        /// <summary>
        /// 明細外に配置される出力要素の集合
        /// </summary>
        public OutputItemCollection GlobalItems
        {
            get { return m_GlobalItems; }
        }

        /// <summary>
        /// Excel用に作られたデザイン(幅が文字数で定義される)か
        /// </summary>
        public bool IsExcelDesign
        {
            // Defaults to false; when true, MinDesignWidth treats widths as character counts and
            // skips the font tables.
            get;
            set;
        }

        /// <summary>
        /// 設計時の最小項目幅を計算する
        /// </summary>
        /// <param name="length">項目長(文英数字は1文字、漢字は2文字)</param>
        /// <returns>csファイルで計算した最小値</returns>
        public virtual float MinDesignWidth(int length)
        {
            // The result is 0 for a negative length, for length 0, and for a font size outside 8
            // to 12 after Page.BaseFont.Size is truncated to int, so 10.5 counts as 10.
            float minWidth = 0;

            if (length < 0)
            {
                return minWidth;
            }

            System.Collections.Generic.List<int> iList = null;
            // The Excel check comes before the font lookup, so an Excel design gets length + 2
            // whatever the page font is; for length 10 that is 12.
            if (this.IsExcelDesign)
            {
                return length + 2;
            }

            switch ((int)Page.BaseFont.Size)
            {
                case 8:
                    iList = FontWidthList.Size8List;
                    break;
                case 9:
                    iList = FontWidthList.Size9List;
                    break;
                case 10:
                    iList = FontWidthList.Size10List;
                    break;
                case 11:
                    iList = FontWidthList.Size11List;
                    break;
                case 12:
                    iList = FontWidthList.Size12List;
                    break;
                default:
                    return 0;
            }

            // The tables start at one digit, so length n reads entry n - 1. Past the end of a
            // table, each extra digit adds 7 to the last entry: with a 20-entry table and length
            // 25, the width is the last entry + 35, and the whole value is then multiplied by 3.
            if (length == 0)
                minWidth = 0;
            else if (length <= iList.Count)
                minWidth = iList[length - 1];
            else			//桁数が自分の持っている数を越えた場合は、、、
            {
                // 一番大きい値をセット
                minWidth = iList[iList.Count - 1];
                // 長さ分のサイズに加算する
                minWidth += (length - iList.Count) * 7;
            }

            // FontWidthListの値は×３して使用する
            return (minWidth) * 3;
        }

        public float GetWidthFromDigits(int digits, float fontSize)
        {
            // The target size is set on the shared m_FontWidthList before every lookup, so each
            // call uses its own fontSize and leaves that size set on the field.
            m_FontWidthList.TargetFontSize = fontSize;
            return m_FontWidthList.GetWidth(digits);
        }

        /// <summary>
        /// Starts from the paper size for Page.PaperSize.RawKind and subtracts a tenth of each
        /// margin pair's sum. It swaps the axes for landscape, then converts with the
        /// Document-to-Millimeter rate.
        /// </summary>
        public Size GetAllocatableSize()
        {
            Size allocatableSize = new Size(); // 単位：dmm(1 / 100 [mm])

            System.Drawing.Size docSize = new System.Drawing.Size();
            SizeF paperSize = new SizeF();

            // ドキュメントサイズを取得
            docSize = TORMETO.UITools.PrinterTool.PaperSizeFromPeperKind((PaperKind)this.Page.PaperSize.RawKind);
            // ページ余白を計算
            float marginX = ((this.Page.Margin.Left + this.Page.Margin.Right) / 10);
            float marginY = ((this.Page.Margin.Top + this.Page.Margin.Bottom) / 10);

            // ページ横幅を算出
            if (!this.Page.Landscape)
            {
                // For a paper size of 2100 by 2970 with all margins at 100, both margin sums
                // become 20; portrait then gives 2080 by 2950.
                paperSize.Width = (docSize.Width - marginX);
                paperSize.Height = (docSize.Height - marginY);
            }
            else
            {
                // In landscape, the horizontal margin sum is still subtracted from the paper
                // width, which becomes the printable height; the example above gives 2950 wide by
                // 2080 high.
                paperSize.Height = (docSize.Width - marginX);
                paperSize.Width = (docSize.Height - marginY);
            }

            // dmmに直す
            float rate = OutputUtility.GetUnitRateFromGraphicUnit(System.Drawing.GraphicsUnit.Document, OutputUtility.Unit.Millimeter);
            // Each dimension is truncated to int, so any fraction of the target unit is dropped.
            allocatableSize.Width = (int)(paperSize.Width * rate);
            allocatableSize.Height = (int)(paperSize.Height * rate);

            return allocatableSize;
        }

        /// <summary>
        /// OutputDesignLayout形式に変換する
        /// </summary>
        /// <returns>OutputDesignLayout形式の情報を持ったクラス</returns>
        public OutputDesignLayout ToDesignLayout()
        {
            // Each call creates a new layout and fills it from this builder's current collections,
            // in the order page, types, items, then width correction.
            OutputDesignLayout outputDesign = new OutputDesignLayout();

            // 抽出したpageをページに反映させる
            outputDesign.Page = this.Page;

            // タイプ定義の追加
            AddTypeDeclarations(outputDesign);

            // 要素の追加
            AddItems(outputDesign);

            // 要素の桁数から出力幅を補正する
            SetItemsWidth();

            // 書き出し
            return outputDesign;
        }

        /// <summary>
        /// 各タイプの追加処理
        /// </summary>
        /// <param name="layout">追加するデザインレイアウト</param>
        private void AddTypeDeclarations(OutputDesignLayout layout)
        {
            // 行タイプの追加
            layout.RowTypes.AddRange(this.m_RowTypes);
            // 列タイプの追加
            layout.ColumnTypes.AddRange(this.m_ColumnTypes);
            // 色タイプの追加
            layout.ColorTypes.AddRange(this.m_ColorTypes);
            // ペンタイプの追加
            layout.PenTypes.AddRange(this.m_PenTypes);
        }

        /// <summary>
        /// アイテムの追加
        /// </summary>
        /// <param name="layout">追加するデザインレイアウト</param>
        private void AddItems(OutputDesignLayout layout)
        {
            // These assertions are checked only in debug builds; the four item collections are
            // then copied in header, body, footer, global order.
            System.Diagnostics.Debug.Assert(this.HeaderItems != null);     // ページヘッダー配列
            System.Diagnostics.Debug.Assert(this.BodyItems != null);       // ページ明細配列
            System.Diagnostics.Debug.Assert(this.FooterItems != null);     // ページフッター配列
            System.Diagnostics.Debug.Assert(this.GlobalItems != null);    // ページ外項目

            layout.HeaderItems.AddRange(this.m_HeaderItems);
            layout.BodyItems.AddRange(this.m_BodyItems);
            layout.FooterItems.AddRange(this.m_FooterItems);
            layout.GlobalItems.AddRange(this.m_GlobalItems);
        }

        /// <summary>
        /// 項目タイプ、アイテムの桁数から出力幅を補正する
        /// </summary>
        private void SetItemsWidth()
        {
            // A separate FontWidthList is set to the page font's size in points, so widths follow
            // Page.BaseFont and not the size last set through GetWidthFromDigits. This runs after
            // the elements were added to the layout, and the layout's ColumnTypes holds the same
            // ColumnType objects, so the new widths appear there too.
            FontWidthList list = new FontWidthList();
            // フォントサイズはポイント単位で指定する
            list.TargetFontSize = this.Page.BaseFont.SizeInPoints;

            ColumnTypes.ForEach(delegate(ColumnType columnType)
            {
                // A WidthDigits of 0 keeps the designed width; otherwise the numeric width from
                // the table replaces it.
                if (columnType.WidthDigits != 0)
                {
                    columnType.Width =
                        list.GetWidth(columnType.WidthDigits);
                }
            });

            HeaderItems.ForEach(delegate(OutputItem item)
            {
                if (item.WidthDigits != 0)
                {
                    // Items store width as text, so the computed float is written with ToString,
                    // while column types take the float directly.
                    item.Width =
                        list.GetWidth(item.WidthDigits).ToString();
                }
            });

            BodyItems.ForEach(delegate(OutputItem item)
            {
                if (item.WidthDigits != 0)
                {
                    item.Width =
                        list.GetWidth(item.WidthDigits).ToString();
                }
            });

            FooterItems.ForEach(delegate(OutputItem item)
            {
                if (item.WidthDigits != 0)
                {
                    item.Width =
                        list.GetWidth(item.WidthDigits).ToString();
                }
            }
            );
            GlobalItems.ForEach(delegate(OutputItem item)
            {
                if (item.WidthDigits != 0)
                {
                    item.Width =
                        list.GetWidth(item.WidthDigits).ToString();
                }
            }
            );
        }
    }
}
