/*
 * Holds the layout, text and drawing settings of one output item and moves them to and from an XML
 * design-layout element. Load looks up each attribute by name and builds a new OutputItem, keeping
 * the constructor defaults for most optional attributes that are missing or empty. Save creates a
 * new element and writes back mostly the values that differ from those same defaults. Position,
 * size, borders and docking live in a DesignRectangle, and inner margins live in a PaddingF; the
 * public properties wrap both. The pen names are held in an OutputPen created in the constructor,
 * and Clone gives each copy its own DesignRectangle and PaddingF.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using TORMETO.Controls;

namespace TORMETO.OutputTools
{
	// 出力項目クラス
	public class OutputItem
	{
		// 項目名
		public string Name { get; set; }

		// 出力する行リスト。
		public string RowType { get; set; }

		// 出力する列リスト。
		public string ColumnType { get; set; }

		// 出力項目タイプ
		public OutputItemType Type { get; set; }

		// データ型
		public DataType DataType { get; set; }

		// 固定テキスト
		public string FixText { get; set; }

		// イメージの名前
		public string ImageName { get; set; }

		// 区画指定を含めずにミリメートルで表現した位置・サイズ
		private DesignRectangle m_DesignRect = new DesignRectangle();
		/// <summary>
		/// Load, Save and Clone never assign this rectangle. Because RectangleF is a struct,
		/// MemberwiseClone carries it over by value.
		/// </summary>
		internal RectangleF Bounds { get; set; }

		// 区画指定を含めずにミリメートルで表現した位置・サイズ
		internal DesignRectangle DesignRect { get { return m_DesignRect; } }

		// 左端
		public string Left { get { return m_DesignRect.Left; } set { m_DesignRect.Left = value; } }
		// 上端
		public string Top { get { return m_DesignRect.Top; } set { m_DesignRect.Top = value; } }
		// 幅
		public string Width { get { return m_DesignRect.Width; } set { m_DesignRect.Width = value; } }
		// 高さ
		public string Height { get { return m_DesignRect.Height; } set { m_DesignRect.Height = value; } }

		// 幅計算に固定テキストを使用する場合の文字数
		private int m_WidthDigits;
		/// <summary>
		/// When non-zero, Save writes this count as widthDigits and leaves out the width attribute
		/// entirely. Zero means the width attribute is used instead.
		/// </summary>
		public int WidthDigits { get { return m_WidthDigits; } set { m_WidthDigits = value; } }

		// 行と列の幅を合わせるためのキー。
		private string m_ExtendWidthKey;
		// 行と列の幅を合わせるためのキー。
		public string ExtendWidthKey { get { return m_ExtendWidthKey; } set { m_ExtendWidthKey = value; } }
		// 幅を合わせる際に相方を取るかどうか
		private bool m_ExtendWidthPartner;
		// 幅を合わせる際に相方を取るかどうか
		public bool ExtendWidthPartner { get { return m_ExtendWidthPartner; } set { m_ExtendWidthPartner = value; } }

		// 左黒線
		public LineStyle BorderLeft { get { return m_DesignRect.BorderLeft; } set { m_DesignRect.BorderLeft = value; } }
		// 上黒線
		public LineStyle BorderTop { get { return m_DesignRect.BorderTop; } set { m_DesignRect.BorderTop = value; } }
		// 右黒線
		public LineStyle BorderRight { get { return m_DesignRect.BorderRight; } set { m_DesignRect.BorderRight = value; } }
		// 下黒線
		public LineStyle BorderBottom { get { return m_DesignRect.BorderBottom; } set { m_DesignRect.BorderBottom = value; } }

		// 水平方向のドッキング
		public DockingStyle DockH { get { return m_DesignRect.DockH; } set { m_DesignRect.DockH = value; } }
		// 垂直方向のドッキング
		public DockingStyle DockV { get { return m_DesignRect.DockV; } set { m_DesignRect.DockV = value; } }

		// 内部余白（左）。
		private PaddingF m_ItemPadding = new PaddingF(0.0f, 0.0f, 0.0f, 0.0f);
		/// <summary>
		/// The four padding properties read and write the PaddingF instance above, which starts at
		/// zero on every side. Save writes each side only when it is non-zero, and Clone replaces
		/// the instance with its own copy.
		/// </summary>
		public float PaddingLeft { get { return m_ItemPadding.Left; } set { m_ItemPadding.Left = value; } }
		// 内部余白（上）。
		public float PaddingTop { get { return m_ItemPadding.Top; } set { m_ItemPadding.Top = value; } }
		// 内部余白（右）。
		public float PaddingRight { get { return m_ItemPadding.Right; } set { m_ItemPadding.Right = value; } }
		// 内部余白（下）。
		public float PaddingBottom { get { return m_ItemPadding.Bottom; } set { m_ItemPadding.Bottom = value; } }

		// 文字間隔
		public float LetterSpacing { get; set; }
		/// <summary>
		/// Load reads letterSpacingMaxDigits only after a non-zero letterSpacing has been parsed,
		/// and Save writes it only under the same condition. With LetterSpacing at 0, this value is
		/// neither loaded nor saved.
		/// </summary>
		public int LetterSpacingMaxDigits { get; set; }

		// 水平方向の位置合わせ
		public TormetoStringAlignment Alignment { get; set; }

		// 垂直方向の位置合わせ
		public TormetoStringAlignment LineAlignment { get; set; }

		// 四隅の丸み
		public RoundRectFlags RoundFlags { get; set; }

		// フォント名
		public string FontName { get; set; }
		// フォントの大きさ
		public float FontSize { get; set; }
		// フォントのスタイル
		public FontStyle FontStyle { get; set; }

		// 書式文字列
		public string Format { get; set; }

		// 条件
		public int Condition { get; set; }
		/// <summary>
		/// Stored as given and written back only when not empty. Condition beside it is written
		/// only when non-zero.
		/// </summary>
		public string ConditionText { get; set; }

		// 表示文字数
		public int DisplayDigits { get; set; }

		// 長文印刷
		public bool Multiline { get; set; }

		// ワードラップをしないか
		private bool m_NoWrap;
		/// <summary>
		/// While Multiline is false, the getter reports true and the setter discards its value, so
		/// the backing field changes only once Multiline is already true. Turning Multiline on
		/// later keeps whatever the field last held. Example: with Multiline false, setting NoWrap
		/// = false and then reading NoWrap gives true.
		/// </summary>
		public bool NoWrap
		{
			get
			{
				if (!Multiline)
				{
					return true;
				}
				return m_NoWrap;
			}
			set
			{
				if (!Multiline)
				{
					return;
				}
				m_NoWrap = value;
			}
		}

		// 文字幅の自動リサイズをするか
		private bool m_ShrinkToFit;
		/// <summary>
		/// This mirrors NoWrap: while Multiline is true, the getter reports false and the setter is
		/// ignored. Shrinking can therefore be stored only for single-line items, and it must be
		/// set before Multiline is turned on.
		/// </summary>
		public bool ShrinkToFit
		{
			get
			{
				if (Multiline)
				{
					return false;
				}
				return m_ShrinkToFit;
			}
			set
			{
				if (Multiline)
				{
					return;
				}
				m_ShrinkToFit = value;
			}
		}

		/// <summary>
		/// The constructor starts this at Reduction, Load maps unknown text to Reduction, and Save
		/// omits it when it is Reduction. Reduction is therefore the implicit value whenever the
		/// attribute is absent.
		/// </summary>
		public LengthOverAction LengthOverAction { get; set; }

		// 出力項目改良用
		// 円グラフ
		public int StartAngle { get; set; }
		/// <summary>
		/// Defaults to 360 in the constructor while StartAngle stays 0. Save writes either angle
		/// only for Circle items, and only when it differs from these defaults.
		/// </summary>
		public int EndAngle { get; set; }
		// OCR
		public OCRType OCRType { get; set; }
		/// <summary>
		/// Save writes this width, OCRFirstBoxWidth and BoxCount only when non-zero, and writes
		/// OCRType only when it is not Space, the constructor default.
		/// </summary>
		public float OCRBoxWidth { get; set; }
		public float OCRFirstBoxWidth { get; set; }
		public int BoxCount { get; set; }

		// 宣言した色条件リストから使用する色条件を次項目を使用
		public string ColorType { get; set; }
		// 宣言したマイナス値色条件から使用する決定色条件を次項目を使用
		public string MinusValueColorType { get; set; }
		// マイナス値色設定
		internal Color MinusValueColor { get; set; }

		// 決定論理ペング
		public string PenType
		{
			// Each pen-name property forwards to the OutputPen in Pen, so Pen must be non-null
			// before any of them is used. The constructor creates Pen before it assigns PenType.
			get { return Pen.DefaultName; }
			set { Pen.DefaultName = value; }
		}
		// 決定論理ペング（左）
		public string PenTypeLeft
		{
			get { return Pen.LeftName; }
			set { Pen.LeftName = value; }
		}
		// 決定論理ペング（上）
		public string PenTypeTop
		{
			get { return Pen.TopName; }
			set { Pen.TopName = value; }
		}
		// 決定論理ペング（右）
		public string PenTypeRight
		{
			get { return Pen.RightName; }
			set { Pen.RightName = value; }
		}
		// 決定論理ペング（下）
		public string PenTypeBottom
		{
			get { return Pen.BottomName; }
			set { Pen.BottomName = value; }
		}

		// ペンリスト
		internal OutputPen Pen { get; set; }

		// 前景色
		internal Color ForeColor { get; set; }
		// 背景色
		internal Color BackColor { get; set; }
		// ハッチ背景色
		internal Color HatchColor { get; set; }
		// ハッチブラシを使用するか
		internal bool UseHatchBrush { get; set; }
		// ハッチスタイル
		internal HatchStyle HatchStyle { get; set; }

		// 決定色条件を使用する次項目を始める章
		public bool Section1 { get; set; }
		// 決定色条件を使用する次項目を最後にする章
		public bool Section2 { get; set; }
		// ペンリストを使用する次項目を始める章
		public bool Section3 { get; set; }
		// ペンリストを使用する次項目を最後にする章
		public bool Section4 { get; set; }
		// ペンリストを使用する次項目を右側にする章
		public bool SectionRight { get; set; }

		/// <summary>
		/// Sets the defaults that Load keeps for absent attributes and that Save compares against
		/// when deciding what to omit. Examples are BusinessValue, Near and Center alignment,
		/// Reduction, an end angle of 360 and OCRType Space. Pen is created first because the
		/// PenType assignment further down forwards to it.
		/// </summary>
		public OutputItem()
		{
			// 決定論理幅ペングのインスタンス作成
			Pen = new OutputPen();
			// 項目名
			Name = String.Empty;
			// 行・列束縛
			RowType = String.Empty;
			ColumnType = String.Empty;
			// 行・列の幅を合わせるためのキー
			ExtendWidthKey = String.Empty;
			// 出力項目タイプ
			this.Type = OutputItemType.BusinessValue;
			// 固定テキスト
			this.FixText = String.Empty;
			// イメージの名前
			this.ImageName = String.Empty;
			// フォントスタイルは通常
			this.FontStyle = FontStyle.Regular;
			// データ型
			this.DataType = DataType.String;
			// 水平方向の左位置合わせ
			this.Alignment = TormetoStringAlignment.Near;
			// 垂直方向の中央位置合わせ
			this.LineAlignment = TormetoStringAlignment.Center;
			// 文字数オーバー制御
			this.LengthOverAction = LengthOverAction.Reduction;
			// 円グラフ
			this.EndAngle = 360;
			// 書式文字列
			Format = String.Empty;
			// 条件
			Condition = 0;
			ConditionText = String.Empty;
			// 四隅の丸み
			this.RoundFlags = RoundRectFlags.None;
			// 使用する色条件
			this.ColorType = String.Empty;
			// 使用するマイナス値色条件
			this.MinusValueColorType = String.Empty;
			// 使用するペンリスト
			this.PenType = String.Empty;
			// 前景色
			// 文字テキストは黒、線は黒、塗りつぶしは透明
			this.ForeColor = Color.Black;
			// 背景色
			this.BackColor = Color.Empty;
			// OCR用
			this.OCRType = OCRType.Space;
			// Multiline is still false here, so the setter discards this value and the backing
			// field stays false. The getter already reports true for single-line items.
			this.NoWrap = true;
		}

		// 項目テキスト系の判定
		private bool IsItemText(OutputItemType type)
		{
			// FixText, BusinessValue and BuildInItem count as text items. Save writes alignment,
			// font, format, digit, multiline and overflow attributes only for these types, while
			// Load reads those attributes for any type.
			if (type == OutputItemType.FixText
				|| type == OutputItemType.BusinessValue
				|| type == OutputItemType.BuildInItem)
			{
				return true;
			}
			return false;
		}

		// 出力項目の読み込み。
		internal static OutputItem Load(XmlElement outputItem, string outputItemName)
		{
			// The attribute collection indexer returns null for an absent attribute. Every later
			// step therefore tests for null, and optional attributes also skip empty values so the
			// constructor default stays in place.
			XmlAttribute nameAttribute = outputItem.Attributes["name"];
			XmlAttribute rowAttribute = outputItem.Attributes["row"];
			XmlAttribute columnAttribute = outputItem.Attributes["column"];
			XmlAttribute typeAttribute = outputItem.Attributes["type"];
			XmlAttribute dataTypeAttribute = outputItem.Attributes["dataType"];
			XmlAttribute fixTextAttribute = outputItem.Attributes["fixText"];
			XmlAttribute imageTypeAttribute = outputItem.Attributes["image"];
			XmlAttribute dockHAttribute = outputItem.Attributes["dockH"];
			XmlAttribute dockVAttribute = outputItem.Attributes["dockV"];
			XmlAttribute leftAttribute = outputItem.Attributes["left"];
			XmlAttribute topAttribute = outputItem.Attributes["top"];
			XmlAttribute widthAttribute = outputItem.Attributes["width"];
			XmlAttribute heightAttribute = outputItem.Attributes["height"];
			XmlAttribute widthDigitsAttribute = outputItem.Attributes["widthDigits"];
			XmlAttribute extendWidthKeyAttribute = outputItem.Attributes["extendWidthKey"];
			XmlAttribute extendWidthPartnerAttribute = outputItem.Attributes["extendWidthPartner"];
			XmlAttribute paddingLeftAttribute = outputItem.Attributes["paddingLeft"];
			XmlAttribute paddingTopAttribute = outputItem.Attributes["paddingTop"];
			XmlAttribute paddingRightAttribute = outputItem.Attributes["paddingRight"];
			XmlAttribute paddingBottomAttribute = outputItem.Attributes["paddingBottom"];
			XmlAttribute letterSpacingAttribute = outputItem.Attributes["letterSpacing"];
			XmlAttribute letterSpacingMaxDigitsAttribute = outputItem.Attributes["letterSpacingMaxDigits"];
			XmlAttribute borderLeftAttribute = outputItem.Attributes["borderLeft"];
			XmlAttribute borderTopAttribute = outputItem.Attributes["borderTop"];
			XmlAttribute borderRightAttribute = outputItem.Attributes["borderRight"];
			XmlAttribute borderBottomAttribute = outputItem.Attributes["borderBottom"];
			XmlAttribute alignHAttribute = outputItem.Attributes["alignH"];
			XmlAttribute alignVAttribute = outputItem.Attributes["alignV"];
			XmlAttribute roundRectAttribute = outputItem.Attributes["roundRect"];
			XmlAttribute fontNameAttribute = outputItem.Attributes["fontName"];
			XmlAttribute fontSizeAttribute = outputItem.Attributes["fontSize"];
			XmlAttribute fontStyleAttribute = outputItem.Attributes["fontStyle"];
			XmlAttribute formatAttribute = outputItem.Attributes["format"];
			XmlAttribute conditionAttribute = outputItem.Attributes["condition"];
			XmlAttribute conditionTextAttribute = outputItem.Attributes["conditionText"];
			XmlAttribute displayDigitsAttribute = outputItem.Attributes["displayDigits"];
			XmlAttribute multilineAttribute = outputItem.Attributes["multiline"];
			XmlAttribute noWrapAttribute = outputItem.Attributes["nowrap"];
			XmlAttribute lengthOverActionAttribute = outputItem.Attributes["lengthOverAction"];
			XmlAttribute startAngleAttribute = outputItem.Attributes["startAngle"];
			XmlAttribute endAngleAttribute = outputItem.Attributes["endAngle"];
			XmlAttribute ocrTypeAttribute = outputItem.Attributes["ocrType"];
			XmlAttribute ocrBoxWidthAttribute = outputItem.Attributes["ocrBoxWidth"];
			XmlAttribute ocrFirstBoxWidthAttribute = outputItem.Attributes["ocrFirstBoxWidth"];
			XmlAttribute boxCountAttribute = outputItem.Attributes["boxCount"];
			XmlAttribute colorAttribute = outputItem.Attributes["color"];
			XmlAttribute minusValueColorAttribute = outputItem.Attributes["minusValueColor"];
			XmlAttribute penAttribute = outputItem.Attributes["pen"];
			XmlAttribute penLeftAttribute = outputItem.Attributes["penLeft"];
			XmlAttribute penTopAttribute = outputItem.Attributes["penTop"];
			XmlAttribute penRightAttribute = outputItem.Attributes["penRight"];
			XmlAttribute penBottomAttribute = outputItem.Attributes["penBottom"];
			XmlAttribute section1Attribute = outputItem.Attributes["section1"];
			XmlAttribute section2Attribute = outputItem.Attributes["section2"];
			XmlAttribute section3Attribute = outputItem.Attributes["section3"];
			XmlAttribute section4Attribute = outputItem.Attributes["section4"];
			XmlAttribute sectionRightAttribute = outputItem.Attributes["sectionRight"];
			XmlAttribute shrinkToFitAttribute = outputItem.Attributes["shrinkToFit"];
			// 必須属性の存在をチェック。
			if (rowAttribute == null || columnAttribute == null || nameAttribute == null || typeAttribute == null)
			{
				// row, column, name and type must exist, but they may be empty. outputItemName
				// names the element in this message.
				throw new Exception(String.Format("{0}要素に必要な属性が見つかりませんでした。", outputItemName));
			}
			OutputItem result = new OutputItem();
			result.RowType = rowAttribute.Value;
			result.ColumnType = columnAttribute.Value;
			result.Name = nameAttribute.Value;
			// type is known to be present here. An empty value leaves Type at the BusinessValue
			// default.
			if (typeAttribute != null && string.IsNullOrEmpty(typeAttribute.Value) != true)
			{
				result.Type = OutputDesignLayout.StringToEnum<OutputItemType>(typeAttribute.Value, outputItemName, "type");
			}
			// BuildInItem accepts only these four names, compared case-sensitively. Any other
			// name, or a different casing such as page, throws.
			if (result.Type == OutputItemType.BuildInItem
				&& result.Name != "CompName" && result.Name != "Page"
				&& result.Name != "PrintDateTime" && result.Name != "OutputUserInfo")
			{
				throw new Exception(String.Format("出力項目名({0})はBuildInItemに指定できません。", result.Name));
			}
			// データ型
			if (dataTypeAttribute != null && string.IsNullOrEmpty(dataTypeAttribute.Value) != true)
			{
				result.DataType = OutputDesignLayout.StringToEnum<DataType>(dataTypeAttribute.Value, outputItemName, "dataType");
			}
			if (imageTypeAttribute != null && string.IsNullOrEmpty(imageTypeAttribute.Value) != true)
			{
				result.ImageName = imageTypeAttribute.Value;
			}
			// 固定テキストの場合固定テキストを取得。
			if (fixTextAttribute != null && string.IsNullOrEmpty(fixTextAttribute.Value) != true)
			{
				result.FixText = fixTextAttribute.Value;
			}
			// 水平ドッキング。
			if (dockHAttribute != null && string.IsNullOrEmpty(dockHAttribute.Value) != true)
			{
				result.DockH = OutputDesignLayout.StringToEnum<DockingStyle>(dockHAttribute.Value, outputItemName, "dockH");
			}
			// 垂直ドッキング。
			if (dockVAttribute != null && string.IsNullOrEmpty(dockVAttribute.Value) != true)
			{
				result.DockV = OutputDesignLayout.StringToEnum<DockingStyle>(dockVAttribute.Value, outputItemName, "dockV");
			}

			// 区画指定を含めずミリメートルで表現したサイズの取得
			// 必須ではない項目なのでデフォルト値を指定しておく
			string left = "0";
			string top = "0";
			string width = "0";
			string height = "0";
			if (leftAttribute != null && string.IsNullOrEmpty(leftAttribute.Value) != true)
			{
				left = leftAttribute.Value;
			}
			if (topAttribute != null && string.IsNullOrEmpty(topAttribute.Value) != true)
			{
				top = topAttribute.Value;
			}
			if (widthAttribute != null && string.IsNullOrEmpty(widthAttribute.Value) != true)
			{
				width = widthAttribute.Value;
			}
			if (heightAttribute != null && string.IsNullOrEmpty(heightAttribute.Value) != true)
			{
				height = heightAttribute.Value;
			}
			// ToString on these strings returns the same text, and the values go into the
			// DesignRectangle without being parsed. Save later compares them with the literal "0",
			// so a width of 0.0 is written back while 0 is dropped.
			result.Left = left.ToString();
			result.Top = top.ToString();
			result.Width = width.ToString();
			result.Height = height.ToString();

			if (widthDigitsAttribute != null && string.IsNullOrEmpty(widthDigitsAttribute.Value) != true)
			{
				// int.Parse throws on text that is not an integer. Unlike the OutputDesignLayout
				// helpers, it receives no element or attribute name.
				result.WidthDigits = int.Parse(widthDigitsAttribute.Value);
			}

			// 列と行の幅を同じにする機能のキー。
			if (extendWidthKeyAttribute != null && string.IsNullOrEmpty(extendWidthKeyAttribute.Value) != true)
			{
				result.ExtendWidthKey = extendWidthKeyAttribute.Value;
			}
			// Only a case-insensitive match of true sets the flag. Save writes bool.ToString(),
			// which is True, and this check accepts it; text such as yes or 1 leaves the flag
			// false.
			if (extendWidthPartnerAttribute != null && string.IsNullOrEmpty(extendWidthPartnerAttribute.Value) != true && String.Compare(extendWidthPartnerAttribute.Value, "true", true) == 0)
			{
				result.ExtendWidthPartner = true;
			}
			if (paddingLeftAttribute != null && string.IsNullOrEmpty(paddingLeftAttribute.Value) != true)
			{
				// float.Parse without a format provider follows the current culture, as does the
				// float ToString used in Save. A file written and read under the same culture
				// keeps its values.
				result.PaddingLeft = float.Parse(paddingLeftAttribute.Value);
			}
			if (paddingRightAttribute != null && string.IsNullOrEmpty(paddingRightAttribute.Value) != true)
			{
				result.PaddingRight = float.Parse(paddingRightAttribute.Value);
			}
			if (paddingTopAttribute != null && string.IsNullOrEmpty(paddingTopAttribute.Value) != true)
			{
				result.PaddingTop = float.Parse(paddingTopAttribute.Value);
			}
			if (paddingBottomAttribute != null && string.IsNullOrEmpty(paddingBottomAttribute.Value) != true)
			{
				result.PaddingBottom = float.Parse(paddingBottomAttribute.Value);
			}
			if (letterSpacingAttribute != null && string.IsNullOrEmpty(letterSpacingAttribute.Value) != true)
			{
				result.LetterSpacing = float.Parse(letterSpacingAttribute.Value);
				// 文字間隔を指定している場合テキスト長制限が存在する場合があるので、
				// 文字制限用の属性を取得する
				if (result.LetterSpacing != 0 && letterSpacingMaxDigitsAttribute != null && string.IsNullOrEmpty(letterSpacingMaxDigitsAttribute.Value) != true)
				{
					// Parsed only when the spacing just read is non-zero. With letterSpacing=0, a
					// letterSpacingMaxDigits attribute is ignored and the property stays 0.
					result.LetterSpacingMaxDigits = int.Parse(letterSpacingMaxDigitsAttribute.Value);
				}
			}

			if (borderLeftAttribute != null && string.IsNullOrEmpty(borderLeftAttribute.Value) != true)
			{
				result.BorderLeft = OutputDesignLayout.StringToEnum<LineStyle>(borderLeftAttribute.Value, outputItemName, "borderLeft");
			}
			if (borderTopAttribute != null && string.IsNullOrEmpty(borderTopAttribute.Value) != true)
			{
				result.BorderTop = OutputDesignLayout.StringToEnum<LineStyle>(borderTopAttribute.Value, outputItemName, "borderTop");
			}
			if (borderRightAttribute != null && string.IsNullOrEmpty(borderRightAttribute.Value) != true)
			{
				result.BorderRight = OutputDesignLayout.StringToEnum<LineStyle>(borderRightAttribute.Value, outputItemName, "borderRight");
			}
			if (borderBottomAttribute != null && string.IsNullOrEmpty(borderBottomAttribute.Value) != true)
			{
				result.BorderBottom = OutputDesignLayout.StringToEnum<LineStyle>(borderBottomAttribute.Value, outputItemName, "borderBottom");
			}
			// 水平アラインシーンが設定されている場合。
			if (alignHAttribute != null && string.IsNullOrEmpty(alignHAttribute.Value) != true)
			{
				// Matching uses the lowercased text, so enum names written by Save, such as
				// DistributeSpecial, read back. Any unrecognised value falls to Near, and the
				// Vertical values are matched only in the vertical switch below.
				switch (alignHAttribute.Value.ToLower())
				{
					case "far":
						result.Alignment = TormetoStringAlignment.Far;
						break;
					case "center":
						result.Alignment = TormetoStringAlignment.Center;
						break;
					case "distribute":
						result.Alignment = TormetoStringAlignment.Distribute;
						break;
					case "distributespecial":
						result.Alignment = TormetoStringAlignment.DistributeSpecial;
						break;
					case "distributecustom":
						result.Alignment = TormetoStringAlignment.DistributeCustom;
						break;
					case "near":
					default:
						result.Alignment = TormetoStringAlignment.Near;
						break;
				}
			}
			// 垂直アラインシーンが設定されている場合。
			if (alignVAttribute != null && string.IsNullOrEmpty(alignVAttribute.Value) != true)
			{
				// Uses the same lowercase matching, plus three Vertical cases. Unknown text falls
				// to Center, the constructor default.
				switch (alignVAttribute.Value.ToLower())
				{
					case "far":
						result.LineAlignment = TormetoStringAlignment.Far;
						break;
					case "near":
						result.LineAlignment = TormetoStringAlignment.Near;
						break;
					case "distribute":
						result.LineAlignment = TormetoStringAlignment.Distribute;
						break;
					case "distributespecial":
						result.LineAlignment = TormetoStringAlignment.DistributeSpecial;
						break;
					case "verticalnear":
						result.LineAlignment = TormetoStringAlignment.VerticalNear;
						break;
					case "verticalcenter":
						result.LineAlignment = TormetoStringAlignment.VerticalCenter;
						break;
					case "verticalfar":
						result.LineAlignment = TormetoStringAlignment.VerticalFar;
						break;
					case "center":
					default:
						result.LineAlignment = TormetoStringAlignment.Center;
						break;
				}
			}
			if (roundRectAttribute != null && string.IsNullOrEmpty(roundRectAttribute.Value) != true)
			{
				result.RoundFlags = OutputDesignLayout.StringToEnum<RoundRectFlags>(roundRectAttribute.Value, outputItemName, "roundRect");
			}

			if (fontNameAttribute != null && string.IsNullOrEmpty(fontNameAttribute.Value) != true)
			{
				result.FontName = fontNameAttribute.Value;
			}
			if (fontSizeAttribute != null && string.IsNullOrEmpty(fontSizeAttribute.Value) != true)
			{
				result.FontSize = OutputDesignLayout.StringToFloat(fontSizeAttribute.Value, outputItemName, "fontSize");
			}
			if (fontStyleAttribute != null && string.IsNullOrEmpty(fontStyleAttribute.Value) != true)
			{
				result.FontStyle = OutputDesignLayout.StringToEnum<FontStyle>(fontStyleAttribute.Value, outputItemName, "fontStyle");
			}
			if (formatAttribute != null && string.IsNullOrEmpty(formatAttribute.Value) != true)
			{
				result.Format = formatAttribute.Value;
			}
			if (conditionAttribute != null && string.IsNullOrEmpty(conditionAttribute.Value) != true)
			{
				// Condition uses int.Parse directly, so a non-integer value throws from here.
				result.Condition = int.Parse(conditionAttribute.Value);
			}
			if (conditionTextAttribute != null && string.IsNullOrEmpty(conditionTextAttribute.Value) != true)
			{
				result.ConditionText = conditionTextAttribute.Value;
			}
			if (displayDigitsAttribute != null && string.IsNullOrEmpty(displayDigitsAttribute.Value) != true)
			{
				result.DisplayDigits = OutputDesignLayout.StringToInt32(displayDigitsAttribute.Value, outputItemName, "displayDigits");
			}
			// multiline must be applied before nowrap and shrinkToFit, because both of their
			// setters check Multiline. With multiline and nowrap both true, NoWrap is stored,
			// while shrinkToFit=true on the same element is dropped.
			if (multilineAttribute != null && string.IsNullOrEmpty(multilineAttribute.Value) != true && String.Compare(multilineAttribute.Value, "true", true) == 0)
			{
				result.Multiline = true;
			}
			if (noWrapAttribute != null && string.IsNullOrEmpty(noWrapAttribute.Value) != true && String.Compare(noWrapAttribute.Value, "true", true) == 0)
			{
				// Only a true value is applied. When multiline is absent, the setter discards this
				// assignment and NoWrap still reads true.
				result.NoWrap = true;
			}
			if (shrinkToFitAttribute != null && string.IsNullOrEmpty(shrinkToFitAttribute.Value) != true && String.Compare(shrinkToFitAttribute.Value, "true", true) == 0)
			{
				// Takes effect only for single-line items. For a multiline item, the setter
				// ignores it and the getter returns false.
				result.ShrinkToFit = true;
			}

			if (lengthOverActionAttribute != null && string.IsNullOrEmpty(lengthOverActionAttribute.Value) != true)
			{
				// Uses the same lowercase matching as alignment. Both an explicit reduction and
				// any unknown text give Reduction.
				switch (lengthOverActionAttribute.Value.ToLower())
				{
					case "lengthcut":
						result.LengthOverAction = LengthOverAction.LengthCut;
						break;
					case "none":
						result.LengthOverAction = LengthOverAction.None;
						break;
					case "clip":
						result.LengthOverAction = LengthOverAction.Clip;
						break;
					case "horizontalreduction":
						result.LengthOverAction = LengthOverAction.HorizontalReduction;
						break;
					case "reduction":
					default:
						result.LengthOverAction = LengthOverAction.Reduction;
						break;
				}
			}
			// 円グラフ向け出力項目で使用する項目
			// 開始・終了角度
			if (startAngleAttribute != null && string.IsNullOrEmpty(startAngleAttribute.Value) != true)
			{
				result.StartAngle = OutputDesignLayout.StringToInt32(startAngleAttribute.Value, outputItemName, "startAngle");
			}
			if (endAngleAttribute != null && string.IsNullOrEmpty(endAngleAttribute.Value) != true)
			{
				// Angles are read for every item type, though Save writes them back only for
				// Circle items.
				result.EndAngle = OutputDesignLayout.StringToInt32(endAngleAttribute.Value, outputItemName, "endAngle");
			}
			// OCR出力項目向け出力項目で使用する項目
			if (ocrTypeAttribute != null && string.IsNullOrEmpty(ocrTypeAttribute.Value) != true)
			{
				result.OCRType = OutputDesignLayout.StringToEnum<OCRType>(ocrTypeAttribute.Value, outputItemName, "ocrType");
			}
			if (ocrBoxWidthAttribute != null && string.IsNullOrEmpty(ocrBoxWidthAttribute.Value) != true)
			{
				result.OCRBoxWidth = OutputDesignLayout.StringToFloat(ocrBoxWidthAttribute.Value, outputItemName, "ocrBoxWidth");
			}
			if (ocrFirstBoxWidthAttribute != null && string.IsNullOrEmpty(ocrFirstBoxWidthAttribute.Value) != true)
			{
				result.OCRFirstBoxWidth = OutputDesignLayout.StringToFloat(ocrFirstBoxWidthAttribute.Value, outputItemName, "ocrFirstBoxWidth");
			}
			if (boxCountAttribute != null && string.IsNullOrEmpty(boxCountAttribute.Value) != true)
			{
				result.BoxCount = OutputDesignLayout.StringToInt32(boxCountAttribute.Value, outputItemName, "boxCount");
			}
			// 色条件決定
			if (colorAttribute != null && string.IsNullOrEmpty(colorAttribute.Value) != true)
			{
				result.ColorType = colorAttribute.Value;
			}
			if (minusValueColorAttribute != null && string.IsNullOrEmpty(minusValueColorAttribute.Value) != true)
			{
				result.MinusValueColorType = minusValueColorAttribute.Value;
			}
			// ペンリスト決定
			if (penAttribute != null && string.IsNullOrEmpty(penAttribute.Value) != true)
			{
				// The general pen name is applied before the four sides. Save later omits any side
				// whose name matches this one.
				result.PenType = penAttribute.Value;
			}
			if (penLeftAttribute != null && string.IsNullOrEmpty(penLeftAttribute.Value) != true)
			{
				result.PenTypeLeft = penLeftAttribute.Value;
			}
			if (penTopAttribute != null && string.IsNullOrEmpty(penTopAttribute.Value) != true)
			{
				result.PenTypeTop = penTopAttribute.Value;
			}
			if (penRightAttribute != null && string.IsNullOrEmpty(penRightAttribute.Value) != true)
			{
				result.PenTypeRight = penRightAttribute.Value;
			}
			if (penBottomAttribute != null && string.IsNullOrEmpty(penBottomAttribute.Value) != true)
			{
				result.PenTypeBottom = penBottomAttribute.Value;
			}
			// 色条件を決定して次項目を行う章
			if (section1Attribute != null && string.IsNullOrEmpty(section1Attribute.Value) != true && String.Compare(section1Attribute.Value, "true", true) == 0)
			{
				// Each section flag turns on only for a case-insensitive true; otherwise it keeps
				// its false default. Save writes True only for flags that are set, so they
				// round-trip.
				result.Section1 = true;
			}
			// 色条件を使用して次項目を行う最後の章
			if (section2Attribute != null && string.IsNullOrEmpty(section2Attribute.Value) != true && String.Compare(section2Attribute.Value, "true", true) == 0)
			{
				result.Section2 = true;
			}
			// ペンリストを決定して次項目を行う章
			if (section3Attribute != null && string.IsNullOrEmpty(section3Attribute.Value) != true && String.Compare(section3Attribute.Value, "true", true) == 0)
			{
				result.Section3 = true;
			}
			// ペンリストを使用して次項目を行う最後の章
			if (section4Attribute != null && string.IsNullOrEmpty(section4Attribute.Value) != true && String.Compare(section4Attribute.Value, "true", true) == 0)
			{
				result.Section4 = true;
			}
			// ペンリストを利用して次項目を右側に引く章
			if (sectionRightAttribute != null && string.IsNullOrEmpty(sectionRightAttribute.Value) != true && String.Compare(sectionRightAttribute.Value, "true", true) == 0)
			{
				result.SectionRight = true;
			}

			// Load does not touch ForeColor, BackColor, the hatch settings, MinusValueColor or
			// Bounds. They keep their constructor or type default values.
			return result;
		}

		// XMLファイルに出力項目を保存
		internal void Save(XmlDocument designLayoutDocument, XmlElement outputItems, string outputItemName)
		{
			// 出力項目。
			XmlElement outputItemElement = designLayoutDocument.CreateElement(outputItemName);
			// The new element is added to outputItems before any attribute is written, and
			// attributes follow the order of the calls below. Each call to Save creates and
			// appends a fresh element, so saving twice adds two elements.
			outputItems.AppendChild(outputItemElement);
			// These four are written on every save, even when empty, because Load rejects an
			// element that lacks any of them.
			AppendAttribute(designLayoutDocument, outputItemElement, "row", this.RowType);
			AppendAttribute(designLayoutDocument, outputItemElement, "column", this.ColumnType);
			AppendAttribute(designLayoutDocument, outputItemElement, "name", this.Name);
			AppendAttribute(designLayoutDocument, outputItemElement, "type", this.Type.ToString());
			// 項目テキストの場合はデータ型を書き出しておく
			if (this.Type == OutputItemType.BusinessValue
				|| this.Type == OutputItemType.BuildInItem)
			{
				// dataType is written only for BusinessValue and BuildInItem items, and only when
				// it is not String. For any other type, a non-String DataType is not saved.
				if (this.DataType != DataType.String)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "dataType", this.DataType.ToString());
				}
			}
			// 固定テキストの場合。
			if (this.Type == OutputItemType.FixText && !String.IsNullOrEmpty(this.FixText))
			{
				// fixText is written only for FixText items, although Load reads it whatever the
				// type.
				AppendAttribute(designLayoutDocument, outputItemElement, "fixText", this.FixText);
			}
			// イメージの名前。
			if (!String.IsNullOrEmpty(this.ImageName))
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "image", this.ImageName);
			}
			// 水平ドッキング。
			if (this.DockH != DockingStyle.None)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "dockH", this.DockH.ToString());
			}
			// 垂直ドッキング。
			if (this.DockV != DockingStyle.None)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "dockV", this.DockV.ToString());
			}
			// 左端。
			if (this.DesignRect.Left != "0")
			{
				// left is written only with DockH None or Far, and top below only with DockV None
				// or Far; with any other docking, a non-zero offset is not saved. Example: Left 5
				// with DockH Fill is not written, so it reads back as 0.
				if (this.DockH == DockingStyle.None || this.DockH == DockingStyle.Far)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "left", this.DesignRect.Left);
				}
			}
			// 上端。
			if (this.DesignRect.Top != "0")
			{
				if (this.DockV == DockingStyle.None || this.DockV == DockingStyle.Far)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "top", this.DesignRect.Top);
				}
			}
			// 字幅Libで計算する場合
			if (this.WidthDigits != 0)
			{
				// widthDigits takes the place of the width attribute. While it is non-zero, width
				// is not written, whatever DesignRect.Width holds.
				AppendAttribute(designLayoutDocument, outputItemElement, "widthDigits", this.WidthDigits.ToString());
			}
			// 固定幅を使う場合
			else
			{
				// 幅。
				if (this.DesignRect.Width != "0" && this.DockH != DockingStyle.Fill)
				{
					// Width is also left out when it is "0" or the item fills horizontally.
					AppendAttribute(designLayoutDocument, outputItemElement, "width", this.DesignRect.Width);
				}
			}
			// 高さ。
			if (this.DesignRect.Height != "0" && this.DockV != DockingStyle.Fill)
			{
				// Height follows the same rule with vertical Fill docking. WidthDigits has no
				// counterpart for height.
				AppendAttribute(designLayoutDocument, outputItemElement, "height", this.DesignRect.Height);
			}
			if (!String.IsNullOrEmpty(this.ExtendWidthKey))
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "extendWidthKey", this.ExtendWidthKey);
				// extendWidthPartner is written only together with a non-empty key. The partner
				// flag of an item with no key is therefore not saved.
				if (this.ExtendWidthPartner)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "extendWidthPartner", this.ExtendWidthPartner.ToString());
				}
			}
			// 内部左余白。
			if (this.PaddingLeft != 0f)
			{
				// Each padding side is written separately, only when non-zero, using the
				// culture-dependent float ToString.
				AppendAttribute(designLayoutDocument, outputItemElement, "paddingLeft", this.PaddingLeft.ToString());
			}
			// 内部右余白。
			if (this.PaddingRight != 0f)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "paddingRight", this.PaddingRight.ToString());
			}
			// 内部上余白
			if (this.PaddingTop != 0f)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "paddingTop", this.PaddingTop.ToString());
			}
			// 内部下余白
			if (this.PaddingBottom != 0f)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "paddingBottom", this.PaddingBottom.ToString());
			}
			// 文字間隔
			if (this.LetterSpacing != 0f)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "letterSpacing", this.LetterSpacing.ToString());
				// Nested so that the digit limit is saved only with a non-zero spacing, which
				// matches the condition Load applies when reading it.
				if (this.LetterSpacingMaxDigits != 0)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "letterSpacingMaxDigits", this.LetterSpacingMaxDigits.ToString());
				}
			}
			// 左黒線。
			if (this.BorderLeft != LineStyle.None)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "borderLeft", this.BorderLeft.ToString());
			}
			// 上黒線。
			if (this.BorderTop != LineStyle.None)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "borderTop", this.BorderTop.ToString());
			}
			// 右黒線。
			if (this.BorderRight != LineStyle.None)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "borderRight", this.BorderRight.ToString());
			}
			// 下黒線。
			if (this.BorderBottom != LineStyle.None)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "borderBottom", this.BorderBottom.ToString());
			}
			// 円丸み。
			if (this.RoundFlags != RoundRectFlags.None)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "roundRect", this.RoundFlags.ToString());
			}
			// alignH is written for every text item, even at the Near default, while alignV below
			// is written only when it is not Center. No attribute in this block is written for
			// other item types.
			if (IsItemText(this.Type) == true)
			{
				// 水平位置合わせ。
				AppendAttribute(designLayoutDocument, outputItemElement, "alignH", this.Alignment.ToString());
				// 垂直位置合わせ。
				if (this.LineAlignment != TormetoStringAlignment.Center)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "alignV", this.LineAlignment.ToString());
				}

				// フォント名。
				if (String.IsNullOrEmpty(this.FontName) != true)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "fontName", this.FontName);
				}
				// フォントの大きさ。
				if (0f < this.FontSize)
				{
					// A font size of 0 or less counts as unset and is not written. FontName is
					// likewise written only when not empty.
					AppendAttribute(designLayoutDocument, outputItemElement, "fontSize", this.FontSize.ToString());
				}
				// フォントスタイル
				if (this.FontStyle != FontStyle.Regular)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "fontStyle", this.FontStyle.ToString());
				}
				// 書式文字列。
				if (String.IsNullOrEmpty(this.Format) != true)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "format", this.Format);
				}
				// 表示文字数
				if (this.DisplayDigits != 0)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "displayDigits", this.DisplayDigits.ToString());
				}

				// 長文印刷
				if (this.Multiline == true)
				{
					// These branches match the getters: nowrap can be written only while Multiline
					// is true, and shrinkToFit is considered only for single-line items. Because
					// the NoWrap getter reports true for every single-line item, checking it
					// outside this branch would put nowrap on items that never set it.
					AppendAttribute(designLayoutDocument, outputItemElement, "multiline", this.Multiline.ToString());
					// ワードラップをしない
					if (this.NoWrap == true)
					{
						AppendAttribute(designLayoutDocument, outputItemElement, "nowrap", this.NoWrap.ToString());
					}
				}
				// 文字幅自動調整
				else
				{
					if (this.ShrinkToFit == true)
					{
						AppendAttribute(designLayoutDocument, outputItemElement, "shrinkToFit", this.ShrinkToFit.ToString());
					}
				}
				// 文字数オーバー制御
				if (this.LengthOverAction != LengthOverAction.Reduction)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "lengthOverAction", this.LengthOverAction.ToString());
				}
			}
			// 条件。
			if (this.Condition != 0)
			{
				// Condition and conditionText are written for any type, each only when set.
				AppendAttribute(designLayoutDocument, outputItemElement, "condition", this.Condition.ToString());
			}
			// 条件テキスト。
			if (String.IsNullOrEmpty(this.ConditionText) != true)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "conditionText", this.ConditionText);
			}
			// 円グラフ向け出力項目用項目
			if (this.Type == OutputItemType.Circle)
			{
				// 開始・終了角度
				if (this.StartAngle != 0)
				{
					// Angles are saved only for Circle items. For any other type, non-default
					// angles are not written.
					AppendAttribute(designLayoutDocument, outputItemElement, "startAngle", this.StartAngle.ToString());
				}
				if (this.EndAngle != 360)
				{
					AppendAttribute(designLayoutDocument, outputItemElement, "endAngle", this.EndAngle.ToString());
				}
			}
			// OCR出力項目向け出力項目で使用する項目
			if (this.OCRType != OCRType.Space)
			{
				// OCR values are written for any type, each only when it differs from its default:
				// Space for the type, and zero for the widths and the count.
				AppendAttribute(designLayoutDocument, outputItemElement, "ocrType", this.OCRType.ToString());
			}
			if (this.OCRBoxWidth != 0f)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "ocrBoxWidth", this.OCRBoxWidth.ToString());
			}
			if (this.OCRFirstBoxWidth != 0f)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "ocrFirstBoxWidth", this.OCRFirstBoxWidth.ToString());
			}
			if (this.BoxCount != 0)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "boxCount", this.BoxCount.ToString());
			}
			// 色条件
			if (!String.IsNullOrEmpty(this.ColorType))
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "color", this.ColorType);
			}
			// マイナス値
			if (!String.IsNullOrEmpty(this.MinusValueColorType))
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "minusValueColor", this.MinusValueColorType);
			}

			// ペンリスト決定
			if (!String.IsNullOrEmpty(this.PenType))
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "pen", this.PenType);
			}
			// A side pen name is saved only when it is non-empty and String.Compare finds it
			// different from PenType. Example: pen Thin with penLeft Thin writes only pen, and
			// Load then sets no left name of its own.
			if (!String.IsNullOrEmpty(this.PenTypeLeft) && String.Compare(this.PenType, this.PenTypeLeft) != 0)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "penLeft", this.PenTypeLeft.ToString());
			}
			if (!String.IsNullOrEmpty(this.PenTypeTop) && String.Compare(this.PenType, this.PenTypeTop) != 0)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "penTop", this.PenTypeTop.ToString());
			}
			if (!String.IsNullOrEmpty(this.PenTypeRight) && String.Compare(this.PenType, this.PenTypeRight) != 0)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "penRight", this.PenTypeRight.ToString());
			}
			if (!String.IsNullOrEmpty(this.PenTypeBottom) && String.Compare(this.PenType, this.PenTypeBottom) != 0)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "penBottom", this.PenTypeBottom.ToString());
			}

			// 色条件を決定して次項目を行う章
			if (this.Section1)
			{
				// The five section flags are written as True only when set. Load accepts that
				// casing through its case-insensitive check.
				AppendAttribute(designLayoutDocument, outputItemElement, "section1", this.Section1.ToString());
			}
			// 色条件を使用して次項目を行う章
			if (this.Section2)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "section2", this.Section2.ToString());
			}
			// ペンリストを決定して次項目を行う章
			if (this.Section3)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "section3", this.Section3.ToString());
			}
			// ペンリストを使用して次項目を行う章
			if (this.Section4)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "section4", this.Section4.ToString());
			}
			// ペンリストを利用して次項目を右側に引く章
			if (this.SectionRight)
			{
				AppendAttribute(designLayoutDocument, outputItemElement, "sectionRight", this.SectionRight.ToString());
			}
		}

		// 属性の追加。
		private void AppendAttribute(XmlDocument designLayoutDocument, XmlElement itemElement, string name, string value)
		{
			// Creates the attribute through designLayoutDocument, the document that owns
			// itemElement, and then appends it with the value as given.
			XmlAttribute attribute = designLayoutDocument.CreateAttribute(name);
			attribute.Value = value;
			itemElement.Attributes.Append(attribute);
		}

		public object Clone()
		{
			// MemberwiseClone copies every field. The DesignRectangle and PaddingF fields are then
			// replaced with the results of their own Clone methods, so the copy does not hold the
			// source's references to those two objects.
			OutputItem cloned = (OutputItem)this.MemberwiseClone();
			cloned.m_DesignRect = (DesignRectangle)this.DesignRect.Clone();
			cloned.m_ItemPadding = (PaddingF)this.m_ItemPadding.Clone();
			return cloned;
		}
	}
}
