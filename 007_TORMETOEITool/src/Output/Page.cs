/*
 * Holds the page-level layout settings of a report design: paper size and orientation, margins,
 * padding, band heights, section layout, auto-sizing, frame lines, base font and Excel border
 * output. The constructor and field initialisers set the defaults. Load then overwrites them from
 * the PageSettings element of a design XML element, and Save writes them back under a new
 * PageSettings element. The two methods mirror each other: Save leaves out several elements whose
 * values equal the defaults, and Load leaves a property untouched when its optional element is
 * absent, so a saved design read into a fresh Page gets the same values back. Clone copies the
 * page, giving the copy its own Margin and Padding objects.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;
using System.Collections.Generic;

namespace TORMETO.OutputTools {
  /// <summary>
  /// 設計に基づくレイアウトを扱うためのクラスです。
  /// </summary>
    public class Page {

    /// <summary>
    /// 既定の用紙サイズ（A4）とフォントで初期化します。
    /// </summary>
    internal Page() {
      // 9 is the value that PaperKindToRowKind gives PaperKind.A4, so a new page starts as A4.
      // Load only replaces it when the design names another kind or gives an explicit name, width
      // and height.
      this.PaperSize.RawKind = 9;
      // The Font constructor without a unit argument measures the size in points, which matches
      // Save writing SizeInPoints and Load passing that number straight back into the same
      // constructor.
      this.BaseFont = new System.Drawing.Font("ＭＳ ゴシック", 10f);
      // Starting at true matters for the round trip: Save writes a FirstRowHigh element only when
      // the value is false, and Load only ever switches it to false.
      this.FirstRowHigh = true;
    }

    /// <summary>
    /// 設計で指定する用紙サイズへの参照を取得します。取得した用紙サイズのプロパティ値を変更した場合、変更結果が設計に反映されます。
    /// </summary>
    public PaperSize PaperSize {
      get { return m_PaperSize; }
      set { m_PaperSize = value; }
    }
    /// <summary>
    /// The getter hands out this same object, so a caller that changes Width, Height or RawKind on
    /// it changes the page. Load relies on this when it sets RawKind, Width and Height in place for
    /// a named paper kind.
    /// </summary>
    private PaperSize m_PaperSize = new PaperSize();

    /// <summary>
    /// 印刷用紙の向きを取得または設定します。
    /// </summary>
    public bool Landscape { get; set; }

    /// <summary>
    /// ページに適用する単位を取得または設定します。
    /// </summary>
    public GraphicsUnit GraphicsUnit {
      get { return m_GraphicsUnit; }
      set { m_GraphicsUnit = value; }
    }
    /// <summary>
    /// Load accepts only Document or Millimeter here and throws for any other unit. A value set
    /// through the property is not checked.
    /// </summary>
    private GraphicsUnit m_GraphicsUnit = GraphicsUnit.Document;

    /// <summary>
    /// 設計で指定する余白への参照を取得します。取得した余白のプロパティ値を変更した場合、変更結果が設計に反映されます。
    /// </summary>
    public MarginF Margin {
      get { return m_Margin; }
      set { m_Margin = value; }
    }
    /// <summary>
    /// The constructor arguments run in the same left, right, top, bottom order that Load uses, so
    /// the defaults are 150 left, 100 right, 150 top and 100 bottom, in the page's GraphicsUnit.
    /// </summary>
    private MarginF m_Margin = new MarginF(150, 100, 150, 100);

    /// <summary>
    /// 明細の高さのスタイルを取得または設定します。
    /// </summary>
    public HeightStyle HeightStyle {
      get { return m_HeightStyle; }
      set { m_HeightStyle = value; }
    }
    /// <summary>
    /// Starts at the enum's default value. Save writes a HeightStyle element only when the value
    /// differs from HeightStyle.Normal.
    /// </summary>
    private HeightStyle m_HeightStyle;

    /// <summary>
    /// ヘッダ領域の高さを取得または設定します。
    /// </summary>
    public float HeaderHeight {
      get { return m_HeaderHeight; }
      set { m_HeaderHeight = value; }
    }
    /// <summary>
    /// Load treats HeaderHeight as a required element, so this 300 only survives on pages that are
    /// built in code and never loaded.
    /// </summary>
    private float m_HeaderHeight = 300;

    /// <summary>
    /// ヘッダ領域の固定高さを取得または設定します。
    /// </summary>
    public float FixedHeaderHeight { get; set; }

    /// <summary>
    /// 明細領域の高さを取得または設定します。
    /// </summary>
    public float DetailsHeight {
      get { return m_DetailsHeight; }
      set { m_DetailsHeight = value; }
    }
    /// <summary>
    /// Zero doubles as "not set": Save omits the DetailsHeight element when the value is 0, and
    /// Load then keeps whatever value the page already holds.
    /// </summary>
    private float m_DetailsHeight;

    /// <summary>
    /// フッタ領域の高さを取得または設定します。
    /// </summary>
    public float FooterHeight {
      get { return m_FooterHeight; }
      set { m_FooterHeight = value; }
    }
    /// <summary>
    /// Load reads FooterHeight as optional, so 90 remains when the design has no such element. Save
    /// always writes the element.
    /// </summary>
    private float m_FooterHeight = 90;

    /// <summary>
    /// ページの末尾からこの位置となるようフッタ領域の位置を自動調整しません。
    /// </summary>
    public float FixedFooterTop {
      get { return m_FixedFooterTop; }
      set { m_FixedFooterTop = value; }
    }
    /// <summary>
    /// As with DetailsHeight, 0 means the element is left out of the saved design.
    /// </summary>
    private float m_FixedFooterTop;

    /// <summary>
    /// 固定行の数を取得または設定します。
    /// </summary>
    public int FixRowCount { get; set; }

    /// <summary>
    /// 固定列の数を取得または設定します。
    /// </summary>
    public int FixColumnCount { get; set; }

    /// <summary>
    /// 繰り返し列の数を取得または設定します。
    /// </summary>
    public int RepeatColumnCount { get; set; }

    /// <summary>
    /// 1ページ内に配置するセクションの数を取得または設定します。
    /// </summary>
    public int SectionCount {
      get { return m_SectionCount; }
      set { m_SectionCount = value; }
    }
    /// <summary>
    /// A value above 1 is what makes Load read, and Save write, the copy and sectionNTop attributes
    /// on the SectionCount element. With 1 those attributes are ignored.
    /// </summary>
    private int m_SectionCount = 1;

    /// <summary>
    /// 1つ目の帳票の内容を複製するかどうかを示す値を取得または設定します。
    /// </summary>
    public bool Copy {
      get { return m_Copy; }
      set { m_Copy = value; }
    }
    /// <summary>
    /// Load can only clear this flag, when copy="false" appears with more than one section. It
    /// never sets it back to true, so the default decides the result whenever the attribute is
    /// missing.
    /// </summary>
    private bool m_Copy = true;

    /// <summary>
    /// section1Topパラメータの値を取得または設定します。
    /// </summary>
    public int Section1Top { get; set; }

    /// <summary>
    /// section2Topパラメータの値を取得または設定します。
    /// </summary>
    public int Section2Top { get; set; }

    /// <summary>
    /// section3Topパラメータの値を取得または設定します。
    /// </summary>
    public int Section3Top { get; set; }

    /// <summary>
    /// section4Topパラメータの値を取得または設定します。
    /// </summary>
    public int Section4Top { get; set; }

    /// <summary>
    /// 余白への参照を取得します。取得した余白のプロパティ値を変更した場合、変更結果が設計に反映されます。
    /// </summary>
    public PaddingF Padding {
      get { return m_Padding; }
      set { m_Padding = value; }
    }
    /// <summary>
    /// Using the same constructor order as Load, the defaults are 6 left, 6 right, 0 top and 0
    /// bottom.
    /// </summary>
    private PaddingF m_Padding = new PaddingF(6, 6, 0, 0);

    
      /// <summary>
      /// 行間の余白を取得または設定します。
      /// </summary>
      public float LineInterval {
      get { return m_LineInterval; }
      set { m_LineInterval = value; }
    }
    /// <summary>
    /// The default of 4 is kept when LineInterval is missing from the design. Save always writes
    /// the element.
    /// </summary>
    private float m_LineInterval = 4;

    /// <summary>
    /// 文字列の折り返し処理などを必要に応じて行い、ページに収まるように自動拡大するかどうかを示す値を取得または設定します。
    /// </summary>
    public bool AutoSize {
      get { return m_AutoSize; }
      set { m_AutoSize = value; }
    }

    /// <summary>
    /// Load treats any AutoSize text other than a case-insensitive "false" as true, which matches
    /// this default of true.
    /// </summary>
    private bool m_AutoSize = true;

    /// <summary>
    /// 自動拡大の倍率を取得または設定します。0 または 100 以上の値のみ設定できます。
    /// </summary>
    public int Magnification {
      get { return m_Magnification; }
      set {
        // Only 0 or values of 100 and up are stored; any other value is silently ignored and the
        // old value stays. For example, after setting 150 and then 50, Magnification still returns
        // 150; setting 0 afterwards clears it.
        if (value == 0) {
          m_Magnification = 0;
        } else if (100 <= value) {
          m_Magnification = value;
        }
      }
    }
    /// <summary>
    /// Starts at 0, which Save treats as "no magnification" and does not write.
    /// </summary>
    private int m_Magnification;

    /// <summary>
    /// 自動拡大のスタイルを取得または設定します。
    /// </summary>
    public AutoSizeStyle AutoSizeStyle {
      get { return m_AutoSizeStyle; }
      set { m_AutoSizeStyle = value; }
    }
    private AutoSizeStyle m_AutoSizeStyle;

    /// <summary>
    /// 印刷領域より小さいページの横幅を取得または設定します。
    /// </summary>
    public float MinWidth {
      get { return m_MinWidth; }
      set { m_MinWidth = value; }
    }
    /// <summary>
    /// Load reads and Save writes this value only while AutoSize is true, as the minWidth attribute
    /// of the AutoSize element.
    /// </summary>
    private float m_MinWidth;

    /// <summary>
    /// 表設定の行を結合しない設定を有効にするかどうかを示す値を取得または設定します。
    /// </summary>
    public bool RowBase {
      get { return m_RowBase; }
      set { m_RowBase = value; }
    }
    private bool m_RowBase;

    /// <summary>
    /// 行ごとの枠線を取得または設定します。
    /// </summary>
    public FrameStyle Frame {
      get { return m_Frame; }
      set { m_Frame = value; }
    }

    /// <summary>
    /// Load reads this from the text of the Frame element, which also carries the pen type and
    /// footerTopLine attributes. Save always writes the element.
    /// </summary>
    private FrameStyle m_Frame;

    /// <summary>
    /// フッターの枠線が有効になっているかどうかを返します。
    /// </summary>
    public bool FooterTopLine { get; set; }

    /// <summary>
    /// 外枠に適用するペンの名前を取得または設定します。
    /// </summary>
    public string OuterFramePenType {
      get { return m_OuterFramePenType; }
      set { m_OuterFramePenType = value; }
    }
    /// <summary>
    /// An empty or null pen type makes Save leave out the matching attribute on the Frame element.
    /// Load only assigns a pen type when the attribute exists.
    /// </summary>
    private string m_OuterFramePenType = string.Empty;

    /// <summary>
    /// 内枠に適用するペンの名前を取得または設定します。
    /// </summary>
    public string InnerFramePenType {
      get { return m_InnerFramePenType; }
      set { m_InnerFramePenType = value; }
    }
    private string m_InnerFramePenType = string.Empty;

    /// <summary>
    /// すべてのテキストの描画に使用される既定フォントを取得または設定します。
    /// </summary>
    public Font BaseFont { get; set; }

    /// <summary>
    /// 先頭行はどの様な時でも、大きな幅を当てる。
    /// </summary>
   public bool FirstRowHigh { get; set; }

    /// <summary>
    /// 論理行数を取得または設定します。
    /// </summary>
    public int LogicalRowCount { get; set; }

    /// <summary>
    /// Excel への罫線の出力方法を取得または設定します。
    /// </summary>
    public ExcelBorderOutputMethod ExcelBorderOutputMethod { get; set; }

    /// <summary>
    /// 外枠の色を取得または設定します。
    /// </summary>
    public Color OuterFrameColor {
      get { return m_OuterFrameColor; }
      set { m_OuterFrameColor = value; }
    }
    /// <summary>
    /// Color.Empty is the unset state. Neither Load nor Save reads or writes the frame colours or
    /// widths, so they live only in memory.
    /// </summary>
    private Color m_OuterFrameColor = Color.Empty;

    /// <summary>
    /// 外枠の幅を取得または設定します。
    /// </summary>
    public float OuterFrameWidth { get; set; }

    /// <summary>
    /// 内枠の色を取得または設定します。
    /// </summary>
    public Color InnerFrameColor {
      get { return m_InnerFrameColor; }
      set { m_InnerFrameColor = value; }
    }
    private Color m_InnerFrameColor = Color.Empty;

    /// <summary>
    /// 内枠の幅を取得または設定します。
    /// </summary>
    public float InnerFrameWidth { get; set; }

    /// <summary>
    /// このインスタンスの複製を作成します。
    /// </summary>
    /// <returns>このインスタンスの複製。</returns>
    public object Clone() {
      // MemberwiseClone copies every field shallowly, so value-type settings are independent in
      // the copy while reference-type fields start out pointing at the same objects as the
      // original.
      Page cloned = (Page)this.MemberwiseClone();
      // Margin and Padding are replaced with their own clones, so changing an edge on the copy
      // does not affect the original page. The casts depend on the Clone methods of MarginF and
      // PaddingF returning those types.
      cloned.Margin = (MarginF)this.Margin.Clone();
      cloned.Padding = (PaddingF)this.Padding.Clone();

      // PaperSize and BaseFont are not replaced here, so the clone shares those two objects with
      // the original page.
      return cloned;
    }// object Clone()


    /// <summary>
    /// デザイン情報設定のうち、出力設定に関わる部分を読み込みます。
    /// </summary>
    /// <param name="outputDesign">読み込むデザイン情報</param>
    internal void Load(XmlElement outputDesign) {
      // GetElementsByTagName searches all descendants, not just direct children. Every lookup
      // below is counted in the same way, so a matching element at any depth counts toward the
      // single-node validation.
      XmlNodeList lists = outputDesign.GetElementsByTagName("PageSettings");
      OutputDesignLayout.ValidateSingleNodeList(lists, "PageSettings");
      XmlElement pageSettings = (XmlElement)lists[0];

      lists = pageSettings.GetElementsByTagName("PaperSize");
      OutputDesignLayout.ValidateSingleNodeList(lists, "PaperSize");
      XmlElement paperSize = (XmlElement)lists[0];
      // With three or more attributes the paper is taken as a custom size given by name, width and
      // height. This is the form Save produces whenever PaperName is non-empty. Otherwise the
      // element's text is parsed as a PaperKind name.
      if (3 <= paperSize.Attributes.Count) {
        XmlAttribute name = paperSize.Attributes["name"];
        XmlAttribute width = paperSize.Attributes["width"];
        XmlAttribute height = paperSize.Attributes["height"];
        if (name != null && width != null && height != null) {
          // The new PaperSize replaces the default A4 object. If one of the three attributes is
          // missing, for example name, width and some other attribute, nothing is assigned and the
          // page keeps its previous paper size without any error.
          PaperSize = new PaperSize(name.Value, OutputDesignLayout.StringToInt32(width.Value, "PaperSize", "width"), OutputDesignLayout.StringToInt32(height.Value, "PaperSize", "height"));
        }
      } else {
        // This initial value is overwritten by the parse below or discarded by the throw, so A4
        // never comes through silently from here.
        PaperKind paperKind = System.Drawing.Printing.PaperKind.A4;
        try {
          // Any parse failure is rethrown with one message quoting the offending text, whatever
          // the original exception was.
          paperKind = OutputDesignLayout.StringToEnum<PaperKind>(paperSize.InnerText, "PaperSize", string.Empty);
        } catch (Exception) {
          throw new Exception(string.Format("PaperSize要素のテキスト'{0}'の書式が正しくありません。", paperSize.InnerText));
        }
        // The RawKind number comes from the local mapping table and is set on the existing
        // PaperSize object; kinds that are not in the table give -1.
        this.PaperSize.RawKind = PaperKindToRowKind(paperKind);
        Size sz = TORMETO.UITools.PrinterTool.PaperSizeFromPeperKind(paperKind);
        // A zero width or height from PrinterTool is taken to mean the kind has no known
        // dimensions, and the design is rejected instead of being laid out on a zero-sized page.
        if (sz.Width == 0 || sz.Height == 0) {
          throw new Exception("現段階では設計用紙サイズとしてサポートされていません。");
        }
        this.PaperSize.Width = sz.Width;
        this.PaperSize.Height = sz.Height;
      }

      // Landscape
      lists = pageSettings.GetElementsByTagName("Landscape");
      // When the element exists, only a case-insensitive "true" sets landscape; any other text,
      // including an empty string, gives portrait. When the element is absent the current value
      // stays.
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "Landscape")) {
        if (0 == string.Compare(((XmlElement)lists[0]).InnerText, "true", true)) {
          Landscape = true;
        } else {
          Landscape = false;
        }
      }

      // Margin
      lists = pageSettings.GetElementsByTagName("Margin");
      // Margin is required. The null check below only matters if the validation helper lets an
      // empty list through, in which case lists[0] on an XmlNodeList returns null.
      OutputDesignLayout.ValidateSingleNodeList(lists, "Margin");
      XmlElement margin = (XmlElement)lists[0];
      if (margin != null) {
        XmlAttribute top = margin.Attributes["top"];
        XmlAttribute left = margin.Attributes["left"];
        XmlAttribute right = margin.Attributes["right"];
        XmlAttribute bottom = margin.Attributes["bottom"];
        // All four edges must be present or the load fails, unlike Padding further down, which
        // accepts a partial set.
        if (top == null || left == null || right == null || bottom == null) {
          throw new Exception("Margin要素に必要な属性が見つかりませんでした。");
        }
        // Values are passed in the left, right, top, bottom order that MarginF's constructor
        // takes, not in the top, left, right, bottom order in which the attributes were fetched.
        this.Margin = new MarginF(OutputDesignLayout.StringToFloat(left.Value, "Margin", "left"), OutputDesignLayout.StringToFloat(right.Value, "Margin", "right"), OutputDesignLayout.StringToFloat(top.Value, "Margin", "top"), OutputDesignLayout.StringToFloat(bottom.Value, "Margin", "bottom"));
      }

      // GraphicsUnit
      lists = pageSettings.GetElementsByTagName("GraphicsUnit");
      OutputDesignLayout.ValidateSingleNodeList(lists, "GraphicsUnit");
      XmlElement graphicsUnit = (XmlElement)lists[0];
      GraphicsUnit = OutputDesignLayout.StringToEnum<GraphicsUnit>(graphicsUnit.InnerText, "GraphicsUnit", string.Empty);
      // Only Document and Millimeter pass this check, so the rest of the layout can assume one of
      // those two units.
      if (GraphicsUnit != System.Drawing.GraphicsUnit.Document && GraphicsUnit != System.Drawing.GraphicsUnit.Millimeter) {
        throw new Exception("GraphicsUnitにサポート対象外の設定されています。");
      }

      // HeightStyle
      lists = pageSettings.GetElementsByTagName("HeightStyle");
      // Each optional element follows the same pattern: when the helper returns true the first
      // match is parsed; otherwise the property keeps the value it already holds.
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "HeightStyle")) {
        XmlElement heightStyle = (XmlElement)lists[0];
        this.HeightStyle = OutputDesignLayout.StringToEnum<HeightStyle>(heightStyle.InnerText, "HeightStyle", string.Empty);
      }

      // HeaderHeight
      lists = pageSettings.GetElementsByTagName("HeaderHeight");
      OutputDesignLayout.ValidateSingleNodeList(lists, "HeaderHeight");
      XmlElement headerHeight = (XmlElement)lists[0];
      // Required element: its text is parsed as a float, and the helper is passed the element name
      // and an empty attribute name for error reporting.
      this.HeaderHeight = OutputDesignLayout.StringToFloat(headerHeight.InnerText, "HeaderHeight", string.Empty);

      // DetailsHeight
      lists = pageSettings.GetElementsByTagName("DetailsHeight");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "DetailsHeight")) {
        XmlElement detailsHeight = (XmlElement)lists[0];
        this.DetailsHeight = OutputDesignLayout.StringToFloat(detailsHeight.InnerText, "DetailsHeight", string.Empty);
      }

      // FooterHeight
      lists = pageSettings.GetElementsByTagName("FooterHeight");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "FooterHeight")) {
        XmlElement footerHeight = (XmlElement)lists[0];
        this.FooterHeight = OutputDesignLayout.StringToFloat(footerHeight.InnerText, "FooterHeight", string.Empty);
      }

      // FixedFooterTop
      lists = pageSettings.GetElementsByTagName("FixedFooterTop");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "FixedFooterTop")) {
        XmlElement fixedFooterTop = (XmlElement)lists[0];
        this.FixedFooterTop = OutputDesignLayout.StringToFloat(fixedFooterTop.InnerText, "FixedFooterTop", string.Empty);
      }

      // 先頭行はどの様な時でも、大きな幅を当てる。
      lists = pageSettings.GetElementsByTagName("FirstRowHigh");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "FirstRowHigh")) {
        // Only an explicit "false", in any letter case, changes the setting; "true" or any other
        // text leaves the constructor default of true in place.
        if (0 == string.Compare(((XmlElement)lists[0]).InnerText, "false", true)) {
          this.FirstRowHigh = false;
        }
      }

      // FixRowCount
      lists = pageSettings.GetElementsByTagName("FixRowCount");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "FixRowCount")) {
        XmlElement fixRowCount = (XmlElement)lists[0];
        this.FixRowCount = OutputDesignLayout.StringToInt32(fixRowCount.InnerText, "FixRowCount", string.Empty);
      }

      // FixColumnCount
      lists = pageSettings.GetElementsByTagName("FixColumnCount");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "FixColumnCount")) {
        XmlElement fixColumnCount = (XmlElement)lists[0];
        this.FixColumnCount = OutputDesignLayout.StringToInt32(fixColumnCount.InnerText, "FixColumnCount", string.Empty);
      }

      // RepeatColumnCount
      lists = pageSettings.GetElementsByTagName("RepeatColumnCount");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "RepeatColumnCount")) {
        XmlElement fixColumnCount = (XmlElement)lists[0];
        // The local is named fixColumnCount but holds the RepeatColumnCount element; its text goes
        // to RepeatColumnCount.
        this.RepeatColumnCount = OutputDesignLayout.StringToInt32(fixColumnCount.InnerText, "RepeatColumnCount", string.Empty);
      }

      // SectionCount
      lists = pageSettings.GetElementsByTagName("SectionCount");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "SectionCount")) {
        XmlElement sectionCount = (XmlElement)lists[0];
        this.SectionCount = OutputDesignLayout.StringToInt32(sectionCount.InnerText, "SectionCount", string.Empty);
        // The copy flag and section positions are only looked at when more than one section is
        // requested; with SectionCount 1 those attributes are ignored even if present.
        if (1 < this.SectionCount) {
          XmlAttribute copyAttribute = sectionCount.Attributes["copy"];
          if (copyAttribute != null) {
            // Only "false" clears Copy; any other value, or no attribute, leaves it as it was.
            if (0 == string.Compare(copyAttribute.InnerText, "false", true)) {
              this.Copy = false;
            }
          }
          // Each of the four section tops is optional and parsed on its own; a missing attribute
          // leaves that property at its current value, which is 0 on a new page.
          XmlAttribute section1Top = sectionCount.Attributes["section1Top"];
          if (section1Top != null) {
            this.Section1Top = OutputDesignLayout.StringToInt32(section1Top.Value, "SectionCount", "section1Top");
          }
          XmlAttribute section2Top = sectionCount.Attributes["section2Top"];
          if (section2Top != null) {
            this.Section2Top = OutputDesignLayout.StringToInt32(section2Top.Value, "SectionCount", "section2Top");
          }
          XmlAttribute section3Top = sectionCount.Attributes["section3Top"];
          if (section3Top != null) {
            this.Section3Top = OutputDesignLayout.StringToInt32(section3Top.Value, "SectionCount", "section3Top");
          }
          XmlAttribute section4Top = sectionCount.Attributes["section4Top"];
          if (section4Top != null) {
            this.Section4Top = OutputDesignLayout.StringToInt32(section4Top.Value, "SectionCount", "section4Top");
          }
        }
      }

      // Padding
      lists = pageSettings.GetElementsByTagName("Padding");
      OutputDesignLayout.ValidateSingleNodeList(lists, "Padding");
      XmlElement padding = (XmlElement)lists[0];
      if (padding != null) {
        XmlAttribute top = padding.Attributes["top"];
        XmlAttribute left = padding.Attributes["left"];
        XmlAttribute right = padding.Attributes["right"];
        XmlAttribute bottom = padding.Attributes["bottom"];
        // With all four edges given, a new PaddingF is built in left, right, top, bottom order, as
        // for Margin.
        if (top != null && left != null && right != null && bottom != null) {
          this.Padding = new PaddingF(OutputDesignLayout.StringToFloat(left.Value, "Padding", "left"), OutputDesignLayout.StringToFloat(right.Value, "Padding", "right"), OutputDesignLayout.StringToFloat(top.Value, "Padding", "top"), OutputDesignLayout.StringToFloat(bottom.Value, "Padding", "bottom"));
        } else {
          // With a partial set, the page's padding is first replaced by a fresh PaddingF and only
          // the edges present are then assigned, so missing edges take PaddingF's own defaults
          // rather than the 6, 6, 0, 0 from the field initialiser. The in-place assignments work
          // because PaddingF is a class.
          this.Padding = new PaddingF();
          if (left != null) {
            this.Padding.Left = OutputDesignLayout.StringToFloat(left.Value, "Padding", "left");
          }
          if (top != null) {
            this.Padding.Top = OutputDesignLayout.StringToFloat(top.Value, "Padding", "top");
          }
          if (right != null) {
            this.Padding.Right = OutputDesignLayout.StringToFloat(right.Value, "Padding", "right");
          }
          if (bottom != null) {
            this.Padding.Bottom = OutputDesignLayout.StringToFloat(bottom.Value, "Padding", "bottom");
          }
        }
      }

      // LineInterval
      lists = pageSettings.GetElementsByTagName("LineInterval");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "LineInterval")) {
        XmlElement lineInterval = (XmlElement)lists[0];
        this.LineInterval = OutputDesignLayout.StringToFloat(lineInterval.InnerText, "LineInterval", string.Empty);
      }

      // AutoSize
      lists = pageSettings.GetElementsByTagName("AutoSize");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "AutoSize")) {
        XmlElement autoSize = (XmlElement)lists[0];
        // Save writes this text with bool.ToString, for example "True", so the comparison ignores
        // letter case.
        if (0 == string.Compare(autoSize.InnerText, "false", true)) {
          this.AutoSize = false;
        } else {
          this.AutoSize = true;
        }

        // The magnification, style and minWidth attributes are read only when auto-sizing is on. A
        // magnification between 1 and 99 is dropped by the property setter.
        if (this.AutoSize) {
          XmlAttribute magnification = autoSize.Attributes["magnification"];
          if (magnification != null) {
            this.Magnification = OutputDesignLayout.StringToInt32(magnification.InnerText, "AutoSize", "magnification");
          }

          XmlAttribute style = autoSize.Attributes["style"];
          if (style != null) {
            this.AutoSizeStyle = OutputDesignLayout.StringToEnum<AutoSizeStyle>(style.InnerText, "AutoSize", "style");
          }

          XmlAttribute minWidth = autoSize.Attributes["minWidth"];
          if (minWidth != null) {
            this.MinWidth = OutputDesignLayout.StringToFloat(minWidth.InnerText, "AutoSize", "minWidth");
          }
        }
      }

      // 表設定の行を結合しない設定を有効にするか。
      lists = pageSettings.GetElementsByTagName("RowBase");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "RowBase")) {
        XmlElement rowBase = (XmlElement)lists[0];
        // Only a case-insensitive "true" enables RowBase, which matches the "True" text that Save
        // writes.
        this.RowBase = 0 == string.Compare(rowBase.InnerText, "true", true) ? true : false;
      }

      // Frame
      lists = pageSettings.GetElementsByTagName("Frame");
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "Frame")) {
        XmlElement frame = (XmlElement)lists[0];
        // The element text must name a FrameStyle value. The attributes that follow are each
        // optional and only assigned when present.
        this.Frame = OutputDesignLayout.StringToEnum<FrameStyle>(frame.InnerText, "Frame", string.Empty);

        XmlAttribute OuterFramePenTypeAttribute = frame.Attributes["outerFramePenType"];
        XmlAttribute innerFramePenTypeAttribute = frame.Attributes["innerFramePenType"];
        XmlAttribute footerTopLineAttribute = frame.Attributes["footerTopLine"];
        if (OuterFramePenTypeAttribute != null) {
          this.OuterFramePenType = OuterFramePenTypeAttribute.Value;
        }
        if (innerFramePenTypeAttribute != null) {
          this.InnerFramePenType = innerFramePenTypeAttribute.Value;
        }
        if (footerTopLineAttribute != null) {
          // FooterTopLine is only set when the attribute exists; Save writes it only when it is
          // true, so an absent attribute means the value the page already has.
          this.FooterTopLine = (0 == string.Compare(footerTopLineAttribute.InnerText, "true", true) ? true : false);
        }
      }

      // BaseFont
      lists = pageSettings.GetElementsByTagName("BaseFont");
      OutputDesignLayout.ValidateSingleNodeList(lists, "BaseFont");
      XmlElement baseFont = (XmlElement)lists[0];
      XmlAttribute baseName = baseFont.Attributes["name"];
      XmlAttribute baseSize = baseFont.Attributes["size"];
      // BaseFont is required with both name and size, and a missing attribute stops the load with
      // its own error message.
      if (baseName == null || baseSize == null) {
        throw new Exception("BaseFont要素に必要な属性が見つかりませんでした。");
      }
      // float.Parse uses the current culture, as does the ToString call in Save, so a saved size
      // reads back correctly only under a culture with the same decimal separator. The size is
      // taken in points.
      this.BaseFont = new System.Drawing.Font(baseName.Value, float.Parse(baseSize.Value));

      // ExcelBorderOutputMethod
      lists = pageSettings.GetElementsByTagName("ExcelBorderOutputMethod");
      // Optional: when the element is missing, the property keeps its current value, which Save
      // treats as None and does not write.
      if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(lists, "ExcelBorderOutputMethod")) {
        XmlElement method = (XmlElement)lists[0];
        this.ExcelBorderOutputMethod = OutputDesignLayout.StringToEnum<ExcelBorderOutputMethod>(method.InnerText, "ExcelBorderOutputMethod", string.Empty);
      }
    } // Load()

    /// <summary>
    /// 用紙サイズを帳票レイアウト用に変換する
    /// </summary>
    /// <param name="paperKind">.NETの用紙サイズ</param>
    /// <returns>帳票レイアウトの用紙サイズ</returns>
    private int PaperKindToRowKind(System.Drawing.Printing.PaperKind paperKind) {
      // Maps PaperKind to the RawKind numbers used for the report layout. The dictionary is
      // rebuilt on every call. Most entries mirror the PaperKind sequence, so for example A3 maps
      // to 8 and B5 to 13.
      Dictionary<System.Drawing.Printing.PaperKind, int> paperKindToRowKind = new Dictionary<System.Drawing.Printing.PaperKind, int>();
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Letter] = 1; // レター サイズ、8 1/2 x 11 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.LetterSmall] = 2; // スモール レター サイズ、8 1/2 x 11 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Tabloid] = 3; // タブロイド サイズ、11 x 17 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Ledger] = 4; // 台帳の用紙サイズ、17 x 11 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Legal] = 5; // リーガル用紙のサイズ、8 1/2 x 14 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Statement] = 6; // ステートメントの用紙サイズ、5 1/2 x 8 1/2 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Executive] = 7; // エグゼクティブの用紙サイズ、7 1/4 x 10 1/2 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A3] = 8; // A3 用紙サイズ、297 x 420 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A4] = 9; // A4 用紙サイズ、210 x 297 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A4Small] = 10; // スモール A4 サイズ、210 x 297 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A5] = 11; // A5 用紙サイズ、148 x 210 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B4] = 12; // B4 用紙サイズ、250 x 354 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B5] = 13; // B5 用紙サイズ、182 x 257 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Folio] = 14; // フォリオ用紙のサイズ、216 x 330 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Quarto] = 15; // 4 ツ折用紙のサイズ、215 x 275 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Standard10x14] = 16; // Standard用紙のサイズ、10 x 14 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Standard11x17] = 17; // Standard用紙のサイズ、11 x 17 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Note] = 18; // ノートのサイズ、8 1/2 x 11 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Number9Envelope] = 19; // #9 封筒のサイズ、3 7/8 x 8 7/8 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Number10Envelope] = 20; // #10 封筒のサイズ、4 1/8 x 9 1/2 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Number11Envelope] = 21; // #11 封筒のサイズ、4 1/2 x 10 3/8 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Number12Envelope] = 22; // #12 封筒のサイズ、4 3/4 x 11 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Number14Envelope] = 23; // #14 封筒のサイズ、5 x 11 1/2 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.CSheet] = 24; // C サイズ、用紙のサイズ、17 x 22 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.DSheet] = 25; // Dサイズの用紙のサイズ、22 x 34 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.ESheet] = 26; // Eサイズの用紙のサイズ、34 x 44 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.DLEnvelope] = 27; // DL サイズの用紙 (110 x 220 ミリ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.C5Envelope] = 28; // C5 封筒のサイズ、162 x 229 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.C3Envelope] = 29; // C3 封筒のサイズ、324 x 458 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.C4Envelope] = 30; // C4 封筒のサイズ、229 x 324 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.C6Envelope] = 31; // C6 封筒のサイズ、114 x 162 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.C65Envelope] = 32; // C65 封筒のサイズ、114 x 229 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B4Envelope] = 33; // B4 封筒のサイズ、250 x 353 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B5Envelope] = 34; // B5 封筒のサイズ、176 x 250 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B6Envelope] = 35; // B6のサイズの封筒、176 x 125 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.ItalyEnvelope] = 36; // イタリア の封筒のサイズ、110 x 230 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.MonarchEnvelope] = 37; // Monarch封筒のサイズ、3 7/8 x 7 1/2 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PersonalEnvelope] = 38; // 6 3/4 封筒のサイズ、3 5/8 x 6 1/2 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.USStandardFanfold] = 39; // 米国標準ファンフォールドの紙のサイズ、14 7/8 x 11 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.GermanStandardFanfold] = 40; // ドイツ語規格ファンフォールドの紙のサイズ、8 1/2 x 12 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.GermanLegalFanfold] = 41; // ドイツのリーガルのファンフォールドの紙のサイズ、8 1/2 x 13 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.IsoB4] = 42; // B4 (ISO) サイズの用紙 250 x 353 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapanesePostcard] = 43; // 日本 のはがきサイズ、100 x 148 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Standard9x11] = 44; // 9 x 11 インチの用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Standard10x11] = 45; // 10 x 11 インチの用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Standard15x11] = 46; // 15 x 11 インチの用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.InviteEnvelope] = 47; // 招待状の封筒、220 x 220 ミリ
      // The numbering jumps from 47 to 50, so no PaperKind in this table maps to 48 or 49.
      paperKindToRowKind[System.Drawing.Printing.PaperKind.LetterExtra] = 50; // レター Extra の用紙          
      paperKindToRowKind[System.Drawing.Printing.PaperKind.LegalExtra] = 51; // リーガル Extra の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.TabloidExtra] = 52; // タブロイド Extra の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A4Extra] = 53; // A4 Extra の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.LetterTransverse] = 54; // レター Transverse の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A4Transverse] = 55; // A4 Transverse の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.LetterExtraTransverse] = 56; // レター Extra Transverse の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.APlus] = 57; // SuperA/SuperA/A4 の用紙、227 x 356 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.BPlus] = 58; // SuperB/SuperB/A3 の用紙、305 x 487 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.LetterPlus] = 59; // レター Plus の用紙、8.5 x 12.69 インチ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A4Plus] = 60; // A4 Plus の用紙、210 x 330 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A5Transverse] = 61; // A5 Transverse の用紙、148 x 210 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B5Transverse] = 62; // B5 (JIS) Transverse の用紙、182 x 257 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A3Extra] = 63; // A3 Extra の用紙、322 x 445 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A5Extra] = 64; // A5 Extra の用紙、174 x 235 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B5Extra] = 65; // B5 (ISO) Extra の用紙、201 x 276 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A2] = 66; // A2 の用紙、420 x 594 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A3Transverse] = 67; // A3 Transverse の用紙、297 x 420 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A3ExtraTransverse] = 68; // A3 Extra Transverse の用紙、322 x 445 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseDoublePostcard] = 69; // ダブル形式の日本 の郵便はがきのサイズ 148 x 200 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A6] = 70; // A6 の用紙 (105 x 148 mm)、古い封筒
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeKakuNumber2] = 71; // 日本の角形2号の封筒
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeKakuNumber3] = 72; // 日本の角形3号の封筒
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeChouNumber3] = 73; // 日本の封筒の番号 3 乗、120 x 235 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeChouNumber4] = 74; // 日本 の封筒の番号 4 乗、90 x 205 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.LetterRotated] = 75; // レター Rotated (11 x 8 1/2 インチ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A3Rotated] = 76; // A3 Rotated (420 x 297 ミリ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A4Rotated] = 77; // A4 Rotated の用紙 (297 x 210 mm)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A5Rotated] = 78; // A5 Rotated の用紙 (210 x 148 mm)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B4JisRotated] = 79; // B4 (JIS) Rotated の用紙 (364 x 257 mm)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B5JisRotated] = 80; // B5 (JIS) Rotated の用紙 (257 x 182 mm)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapanesePostcardRotated] = 81; // 100 x 148 ミリ (148 x 100 ミリ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseDoublePostcardRotated] = 82; // 148 x 200 ミリ (200 x 148 ミリ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.A6Rotated] = 83; // A6 Rotated の用紙 (148 x 105 ミリ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeKakuNumber2Rotated] = 84; // 日本の角形2号の封筒 Rotated
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeKakuNumber3Rotated] = 85; // 日本の角形3号の封筒 Rotated
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeChouNumber3Rotated] = 86; // 235 x 120 ミリ (235 x 120 ミリ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeChouNumber4Rotated] = 87; // 日本の長形4号の封筒 Rotated
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B6Jis] = 88; // B6 (JIS) の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.B6JisRotated] = 89; // B6 (JIS) Rotated の用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Standard12x11] = 90; // 12 x 11 インチの用紙
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeYouNumber4] = 91; // 105 x 235 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.JapaneseEnvelopeYouNumber4Rotated] = 92; // 105 x 235 ミリ (235 x 105 ミリ)
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Prc16K] = 93; // 中国の 16K の用紙、146 x 215 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Prc32K] = 94; // 中国の 32K の用紙、97 x 151 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Prc32KBig] = 95; // 中国の Big 32K の用紙、97 x 151 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber1] = 96; // 中国の封筒の 1 位の番号、102 x 165 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber2] = 97; // 中国の封筒の数値 2 の価値、102 x 176 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber3] = 98; // 中国の封筒の番号 3 乗、125 x 176 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber4] = 99; // 中国の封筒の 4 位の番号、110 x 208 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber5] = 100; // 中国の封筒の 5 位の番号、110 x 220 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber6] = 101; // 中国の封筒の 6 位の番号、120 x 230 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber7] = 102; // 中国の封筒の 7 位の番号、160 x 230 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber8] = 103; // 中国の封筒の 8 位の番号、120 x 309 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber9] = 104; // 中国の封筒の 9 位の番号、229 x 324 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber10] = 105; // 中国の Number_x0020_10 封筒、324 x 458 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Prc16KRotated] = 106; // 中国の 16K の用紙 Rotated、215 x 146 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Prc32KRotated] = 107; // 中国の 32K Rotated の用紙、151 x 97 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.Prc32KBigRotated] = 108; // 中国の Big 32K Rotated の用紙、151 x 97 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber1Rotated] = 109; // 165 x 102 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber2Rotated] = 110; // 176 x 102 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber3Rotated] = 111; // 176 x 125 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber4Rotated] = 112; // 208 x 110 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber5Rotated] = 113; // 220 x 110 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber6Rotated] = 114; // 中国の封筒 6 位の番号 120 x 230 ミリ Rotated
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber7Rotated] = 115; // 中国の封筒の 7 位の番号 160 x 230 ミリ Rotated
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber8Rotated] = 116; // 309 x 120 ミリ
      paperKindToRowKind[System.Drawing.Printing.PaperKind.PrcEnvelopeNumber9Rotated] = 117; // 324 x 229 ミリ
      // Any kind not listed, such as PaperKind.Custom, falls through to -1. Load stores that value
      // as RawKind without checking it.
      if (paperKindToRowKind.ContainsKey(paperKind)) {
        return paperKindToRowKind[paperKind];
      }
      return -1;
    }


    /// <summary>
    /// デザインし情報設定に出力設定に関わる部分を出力します。
    /// </summary>
    /// <param name="designLayoutDocument">出力先のドキュメント</param>
    /// <param name="outputDesign">出力先のデザイン情報</param>
    internal void Save(XmlDocument designLayoutDocument, XmlElement outputDesign) {
      // The new PageSettings element is attached to outputDesign before it is filled, so child
      // elements appear in the order they are appended below. Load looks each one up by name, so
      // it does not depend on that order.
      XmlElement pageSettingsElement = designLayoutDocument.CreateElement("PageSettings");
      outputDesign.AppendChild(pageSettingsElement);

      XmlElement paperSizeElement = designLayoutDocument.CreateElement("PaperSize");
      pageSettingsElement.AppendChild(paperSizeElement);

      // The text always holds the kind name. When PaperName is non-empty, three attributes are
      // added as well, and on reading those three attributes take priority over the text.
      paperSizeElement.InnerText = this.PaperSize.Kind.ToString();
      if (0 < this.PaperSize.PaperName.Length) {
        XmlAttribute nameAttribute = designLayoutDocument.CreateAttribute("name");
        nameAttribute.Value = this.PaperSize.PaperName;
        paperSizeElement.Attributes.Append(nameAttribute);
        XmlAttribute heightAttribute = designLayoutDocument.CreateAttribute("height");
        heightAttribute.Value = this.PaperSize.Height.ToString();
        paperSizeElement.Attributes.Append(heightAttribute);
        XmlAttribute widthAttribute = designLayoutDocument.CreateAttribute("width");
        widthAttribute.Value = this.PaperSize.Width.ToString();
        paperSizeElement.Attributes.Append(widthAttribute);
      }

      // Landscape
      XmlElement landscapeElement = designLayoutDocument.CreateElement("Landscape");
      pageSettingsElement.AppendChild(landscapeElement);
      // Written in lower case, for example "false"; Load only checks it against "true" while
      // ignoring case.
      landscapeElement.InnerText = this.Landscape.ToString().ToLower();

      // GraphicsUnit
      XmlElement graphicsUnitElement = designLayoutDocument.CreateElement("GraphicsUnit");
      pageSettingsElement.AppendChild(graphicsUnitElement);
      graphicsUnitElement.InnerText = this.GraphicsUnit.ToString();

      // Margin
      XmlElement marginElement = designLayoutDocument.CreateElement("Margin");
      pageSettingsElement.AppendChild(marginElement);
      XmlAttribute leftAttribute = designLayoutDocument.CreateAttribute("left");
      leftAttribute.Value = this.Margin.Left.ToString();
      marginElement.Attributes.Append(leftAttribute);
      XmlAttribute rightAttribute = designLayoutDocument.CreateAttribute("right");
      rightAttribute.Value = this.Margin.Right.ToString();
      marginElement.Attributes.Append(rightAttribute);
      XmlAttribute topAttribute = designLayoutDocument.CreateAttribute("top");
      topAttribute.Value = this.Margin.Top.ToString();
      marginElement.Attributes.Append(topAttribute);
      XmlAttribute bottomAttribute = designLayoutDocument.CreateAttribute("bottom");
      bottomAttribute.Value = this.Margin.Bottom.ToString();
      marginElement.Attributes.Append(bottomAttribute);

      // HeightStyle
      if (this.HeightStyle != TORMETO.OutputTools.HeightStyle.Normal) {
        // The element is written only for styles other than Normal, so a design without it means
        // Normal to Save, while Load keeps the current value.
        XmlElement heightStyle = designLayoutDocument.CreateElement("HeightStyle");
        pageSettingsElement.AppendChild(heightStyle);
        heightStyle.InnerText = this.HeightStyle.ToString();
      }

      // HeaderHeight
      XmlElement headerHeightElement = designLayoutDocument.CreateElement("HeaderHeight");
      pageSettingsElement.AppendChild(headerHeightElement);
      // HeaderHeight is always written, because Load treats it as required.
      headerHeightElement.InnerText = this.HeaderHeight.ToString();

      // DetailsHeight
      if (this.DetailsHeight != 0) {
        // The value 0 is treated as unset and omitted, matching Load's handling of DetailsHeight
        // as optional.
        XmlElement detailsHeight = designLayoutDocument.CreateElement("DetailsHeight");
        pageSettingsElement.AppendChild(detailsHeight);
        detailsHeight.InnerText = this.DetailsHeight.ToString();
      }

      // FooterHeight
      XmlElement footerHeightElement = designLayoutDocument.CreateElement("FooterHeight");
      pageSettingsElement.AppendChild(footerHeightElement);
      footerHeightElement.InnerText = this.FooterHeight.ToString();

      // FixedFooterTop
      if (this.FixedFooterTop != 0) {
        XmlElement fixedFooterTopElement = designLayoutDocument.CreateElement("FixedFooterTop");
        pageSettingsElement.AppendChild(fixedFooterTopElement);
        fixedFooterTopElement.InnerText = this.FixedFooterTop.ToString();
      }

      // FirstRowHigh
      if (!this.FirstRowHigh) {
        XmlElement firstRoweHiogh = designLayoutDocument.CreateElement("FirstRowHigh");
        pageSettingsElement.AppendChild(firstRoweHiogh);
        // This branch only runs when the value is false, so the text is always "false", the one
        // value Load acts on.
        firstRoweHiogh.InnerText = this.FirstRowHigh.ToString().ToLower();
      }

      // FixRowCount
      if (0 < this.FixRowCount) {
        // Counts of 0 or below are not written; Load then leaves the count at its existing value,
        // which is 0 on a new page.
        XmlElement fixRowCount = designLayoutDocument.CreateElement("FixRowCount");
        pageSettingsElement.AppendChild(fixRowCount);
        fixRowCount.InnerText = this.FixRowCount.ToString();
      }

      // FixColumnCount
      if (0 < this.FixColumnCount) {
        XmlElement fixColumnCount = designLayoutDocument.CreateElement("FixColumnCount");
        pageSettingsElement.AppendChild(fixColumnCount);
        fixColumnCount.InnerText = this.FixColumnCount.ToString();
      }

      // RepeatColumnCount
      if (0 < this.RepeatColumnCount) {
        XmlElement repeatColumnCount = designLayoutDocument.CreateElement("RepeatColumnCount");
        pageSettingsElement.AppendChild(repeatColumnCount);
        repeatColumnCount.InnerText = this.RepeatColumnCount.ToString();
      }

      // SectionCount
      XmlElement sectionCountElement = designLayoutDocument.CreateElement("SectionCount");
      pageSettingsElement.AppendChild(sectionCountElement);
      // SectionCount is always written, even when it is 1, the default.
      sectionCountElement.InnerText = this.SectionCount.ToString();
      // With more than one section, the copy flag and all four section tops are written, including
      // tops that are 0; Load reads each of them back when present.
      if (1 < this.SectionCount) {
        XmlAttribute copyAttribute = designLayoutDocument.CreateAttribute("copy");
        // bool.ToString gives "True" or "False", and Load's case-insensitive check for "false"
        // reads either one correctly.
        copyAttribute.Value = this.Copy.ToString();
        sectionCountElement.Attributes.Append(copyAttribute);
        XmlAttribute section1TopAttribute = designLayoutDocument.CreateAttribute("section1Top");
        section1TopAttribute.Value = this.Section1Top.ToString();
        sectionCountElement.Attributes.Append(section1TopAttribute);
        XmlAttribute section2TopAttribute = designLayoutDocument.CreateAttribute("section2Top");
        section2TopAttribute.Value = this.Section2Top.ToString();
        sectionCountElement.Attributes.Append(section2TopAttribute);
        XmlAttribute section3TopAttribute = designLayoutDocument.CreateAttribute("section3Top");
        section3TopAttribute.Value = this.Section3Top.ToString();
        sectionCountElement.Attributes.Append(section3TopAttribute);
        XmlAttribute section4TopAttribute = designLayoutDocument.CreateAttribute("section4Top");
        section4TopAttribute.Value = this.Section4Top.ToString();
        sectionCountElement.Attributes.Append(section4TopAttribute);
      }

      // Padding
      XmlElement paddingElement = designLayoutDocument.CreateElement("Padding");
      pageSettingsElement.AppendChild(paddingElement);
      XmlAttribute paddingLeftAttribute = designLayoutDocument.CreateAttribute("left");
      // All four padding edges are always written, so Load reads them back through the complete
      // four-attribute branch.
      paddingLeftAttribute.Value = this.Padding.Left.ToString();
      paddingElement.Attributes.Append(paddingLeftAttribute);
      XmlAttribute paddingRightAttribute = designLayoutDocument.CreateAttribute("right");
      paddingRightAttribute.Value = this.Padding.Right.ToString();
      paddingElement.Attributes.Append(paddingRightAttribute);
      XmlAttribute paddingTopAttribute = designLayoutDocument.CreateAttribute("top");
      paddingTopAttribute.Value = this.Padding.Top.ToString();
      paddingElement.Attributes.Append(paddingTopAttribute);
      XmlAttribute paddingBottomAttribute = designLayoutDocument.CreateAttribute("bottom");
      paddingBottomAttribute.Value = this.Padding.Bottom.ToString();
      paddingElement.Attributes.Append(paddingBottomAttribute);

      // LineInterval
      XmlElement lineIntervalElement = designLayoutDocument.CreateElement("LineInterval");
      pageSettingsElement.AppendChild(lineIntervalElement);
      lineIntervalElement.InnerText = this.LineInterval.ToString();

      // AutoSize
      XmlElement autoSizeElement = designLayoutDocument.CreateElement("AutoSize");
      pageSettingsElement.AppendChild(autoSizeElement);
      // The text is "True" or "False". On reading, anything other than "false" means true.
      autoSizeElement.InnerText = this.AutoSize.ToString();
      // Magnification is written only when it is at least 100, since 0 stands for no magnification
      // and the setter never stores values from 1 to 99.
      if (this.AutoSize && 100 <= this.Magnification) {
        XmlAttribute magnificationAttribute = designLayoutDocument.CreateAttribute("magnification");
        magnificationAttribute.Value = this.Magnification.ToString();
        autoSizeElement.Attributes.Append(magnificationAttribute);
      }
      // Style and minWidth are written whenever auto-sizing is on, even at their default values,
      // because Load only reads them in that case.
      if (this.AutoSize) {
        XmlAttribute styleAttribute = designLayoutDocument.CreateAttribute("style");
        styleAttribute.Value = this.AutoSizeStyle.ToString();
        autoSizeElement.Attributes.Append(styleAttribute);

        XmlAttribute minWidthAttribute = designLayoutDocument.CreateAttribute("minWidth");
        minWidthAttribute.Value = this.MinWidth.ToString();
        autoSizeElement.Attributes.Append(minWidthAttribute);
      }

      // 表設定の行を結合しない設定を有効にするか。
      XmlElement rowBaseElement = designLayoutDocument.CreateElement("RowBase");
      pageSettingsElement.AppendChild(rowBaseElement);
      // Written as "True" or "False"; Load enables RowBase only for a case-insensitive "true".
      rowBaseElement.InnerText = this.RowBase.ToString();

      // Frame
      XmlElement frameElement = designLayoutDocument.CreateElement("Frame");
      pageSettingsElement.AppendChild(frameElement);
      // The Frame element is always written, so Load always finds it and parses its text as a
      // FrameStyle.
      frameElement.InnerText = this.Frame.ToString();

      // A false FooterTopLine is represented by leaving the attribute out.
      if (this.FooterTopLine) {
        XmlAttribute footerTopLineAttribute = designLayoutDocument.CreateAttribute("footerTopLine");
        footerTopLineAttribute.Value = this.FooterTopLine.ToString();
        frameElement.Attributes.Append(footerTopLineAttribute);
      }

      // Pen type names are written only when non-empty, matching Load, which only assigns them
      // when the attribute exists.
      if (!string.IsNullOrEmpty(this.OuterFramePenType)) {
        XmlAttribute OuterFramePenTypeAttribute = designLayoutDocument.CreateAttribute("outerFramePenType");
        OuterFramePenTypeAttribute.Value = this.OuterFramePenType;
        frameElement.Attributes.Append(OuterFramePenTypeAttribute);
      }

      if (!string.IsNullOrEmpty(this.InnerFramePenType)) {
        XmlAttribute innerFramePenTypeAttribute = designLayoutDocument.CreateAttribute("innerFramePenType");
        innerFramePenTypeAttribute.Value = this.InnerFramePenType;
        frameElement.Attributes.Append(innerFramePenTypeAttribute);
      }

      // BaseFont
      XmlElement baseFontElement = designLayoutDocument.CreateElement("BaseFont");
      pageSettingsElement.AppendChild(baseFontElement);

      XmlAttribute nameAttribute2 = designLayoutDocument.CreateAttribute("name");
      // Name and size are written unconditionally because Load requires both attributes on
      // BaseFont.
      nameAttribute2.Value = this.BaseFont.Name.ToString();
      baseFontElement.Attributes.Append(nameAttribute2);

      XmlAttribute sizeAttribute2 = designLayoutDocument.CreateAttribute("size");
      // SizeInPoints is written because Load rebuilds the font with the constructor that takes its
      // size in points, so the size survives even if the font was created with another unit.
      sizeAttribute2.Value = this.BaseFont.SizeInPoints.ToString();
      baseFontElement.Attributes.Append(sizeAttribute2);

      // Skipped for None, which is how Load leaves the value on a new page when the element is
      // absent.
      if (this.ExcelBorderOutputMethod != TORMETO.OutputTools.ExcelBorderOutputMethod.None) {
        XmlElement method = designLayoutDocument.CreateElement("ExcelBorderOutputMethod");
        pageSettingsElement.AppendChild(method);
        method.InnerText = this.ExcelBorderOutputMethod.ToString();
      }
    } // Save()
  }// class Page
} // namespace TORMETO.EITool.Output
