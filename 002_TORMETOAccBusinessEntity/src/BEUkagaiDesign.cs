/*
 * Describes a printable layout header and its list of BEUkagaiDesignItem entries. The header holds
 * a name, a printer name, a paper size and direction, four margins, a detail line count, a
 * deletable flag and an update time. Each checked field has a static Validate* rule that runs
 * EntityValidator checks inside ValidateItemHelper and takes a throwOnError flag. The instance
 * Validate calls every rule with throwing on and gathers each TormetoBEException message. It then
 * validates the item list and keeps one combined text for GetInvalidMessage. PaperSize values are
 * converted to and from XML text with XmlSerializer, and DisplayEntity builds a display label from
 * MasterName and Name.
 */
using System;
using System.Linq;
using TORMETO.BaseFramework;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// The defaults that matter are: all margins 100, PaperDirection and Deletable true, PaperSize
    /// null, LineTotalCount and Id 0. The constructor supplies an empty DesignItemList.
    /// </summary>
    [Serializable()]
    public class BEUkagaiDesign
        : BusinessEntityBase
        , IMasterName
        , IDeleteFlag
    {
        #region 定数
        /// <summary>
        /// ロック文字列です。
        /// </summary>
        public const string LockName = "UkagaiDesign";
        /// <summary>
        /// 明細行数の最大値です。
        /// </summary>
        public const short MaxLineTotalCount = 99;
        /// <summary>
        /// 最小余白(ミリメートル)です。
        /// </summary>
        public const int MinBlank = -300;
        /// <summary>
        /// マスタ名です。
        /// </summary>
        public new const string MasterName = "伺書レイアウト";
        /// <summary>
        /// 物理テーブル名です。
        /// </summary>
        public const string PhysicalTableName = "UkagaiDesignHeader";
        #endregion

        #region プロパティ
        /// <summary>
        /// The setter is public. If the list is replaced with null, Validate throws
        /// ArgumentNullException from FirstOrDefault, so callers must keep a list here, even an
        /// empty one.
        /// </summary>
        public List<BEUkagaiDesignItem> DesignItemList { get; set; }
        #region ID

        private int m_Id;

        /// <summary>
        /// Each *Caption constant is the item name passed to EntityValidator for that field's
        /// checks.
        /// </summary>
        public const string IdCaption = "ID";

        /// <summary>
        /// IDプロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダID の値</value>
        [ToStringParameter]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        #endregion ../ID
        #region 名前

        private string m_Name = string.Empty;

        public const string NameCaption = "名称";

        /// <summary>
        /// Upper bound for the length check in ValidateName. PrinterNameLength plays the same role
        /// for ValidatePrinterName.
        /// </summary>
        public const int NameLength = 40;

        /// <summary>
        /// 名称プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 名称 の値</value>
        [ToStringParameter]
        public string Name
        {
            get { return this.m_Name; }
            // Null becomes empty and trailing whitespace is dropped, so the property is never
            // null. For example, "Report  " is stored as "Report", and "   " becomes an empty
            // string, which then reaches ValidateName's emptiness check.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion ../名前
        #region プリンター名

        private string m_PrinterName = string.Empty;

        public const string PrinterNameCaption = "印刷プリンター名";

        public const int PrinterNameLength = 256;

        /// <summary>
        /// プリンター名プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ プリンター名 の値</value>
        [ToStringParameter]
        public string PrinterName
        {
            get { return this.m_PrinterName; }
            // Same normalisation as Name: never null, and trailing whitespace is removed before
            // the 256-character length check.
            set { this.m_PrinterName = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion ../プリンター名
        #region 用紙サイズ
        public const string PaperSizeCaption = "用紙サイズ";

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned; ValidatePaperSize checks it
        /// for null.
        /// </summary>
        private PaperSize m_PaperSize;

        /// <summary>
        /// 用紙サイズプロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 用紙サイズ の値</value>
        public PaperSize PaperSize
        {
            get { return this.m_PaperSize; }
            set { this.m_PaperSize = value; }
        }
        #endregion ../用紙サイズ
        #region 用紙方向

        private bool m_PaperDirection = true;

        public const string PaperDirectionCaption = "用紙方向縦";

        /// <summary>
        /// 用紙方向プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 用紙方向 の値</value>
        public bool PaperDirection
        {
            get { return this.m_PaperDirection; }
            set { this.m_PaperDirection = value; }
        }
        #endregion ../用紙方向
        #region 上余白

        /// <summary>
        /// All four margins default to 100 and share one lower bound, MinBlank, through
        /// ValidateBlank.
        /// </summary>
        private int m_BlankTop = 100;

        public const string BlankTopCaption = "上余白";

        /// <summary>
        /// 上余白プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 上余白 の値</value>
        public int BlankTop
        {
            get { return this.m_BlankTop; }
            set { this.m_BlankTop = value; }
        }
        #endregion ../上余白
        #region 下余白

        private int m_BlankBottom = 100;

        public const string BlankBottomCaption = "下余白";

        /// <summary>
        /// 下余白プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 下余白 の値</value>
        public int BlankBottom
        {
            get { return this.m_BlankBottom; }
            set { this.m_BlankBottom = value; }
        }
        #endregion ../下余白
        #region 左余白

        private int m_BlankLeft = 100;

        public const string BlankLeftCaption = "左余白";

        /// <summary>
        /// 左余白プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 左余白 の値</value>
        public int BlankLeft
        {
            get { return this.m_BlankLeft; }
            set { this.m_BlankLeft = value; }
        }
        #endregion ../左余白
        #region 右余白

        private int m_BlankRight = 100;

        public const string BlankRightCaption = "右余白";

        /// <summary>
        /// 右余白プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 右余白 の値</value>
        public int BlankRight
        {
            get { return this.m_BlankRight; }
            set { this.m_BlankRight = value; }
        }
        #endregion ../右余白
        #region 明細行数

        /// <summary>
        /// Starts at 0 and is checked against 0 and MaxLineTotalCount by ValidateLineTotalCount.
        /// </summary>
        private short m_LineTotalCount;

        public const string LineTotalCountCaption = "明細行数";

        /// <summary>
        /// 明細行数プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 明細行数 の値</value>
        public short LineTotalCount
        {
            get { return this.m_LineTotalCount; }
            set { this.m_LineTotalCount = value; }
        }
        #endregion ../明細行数
        #region 削除可能フラグ

        /// <summary>
        /// Not examined by Validate; it carries no rule in this class.
        /// </summary>
        private bool m_Deletable = true;

        public const string DeletableCaption = "削除可能フラグ";

        /// <summary>
        /// 削除可能フラグプロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 削除可能フラグ の値</value>
        public bool Deletable
        {
            get { return this.m_Deletable; }
            set { this.m_Deletable = value; }
        }
        #endregion ../削除可能フラグ
        #region 更新日付

        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Not examined by Validate.
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新日付時間プロパティの値を取得または設定を行います。
        /// </summary>
        /// <value>伺書ヘッダ 更新日付 の値</value>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        #endregion ../更新日付

        #endregion

        #region コンストラクタ
        /// <summary>
        /// BEUkagaiDesignの標準コンストラクタです。
        /// </summary>
        public BEUkagaiDesign()
        {
            // Only the item list needs creating here; every other field gets its value from its
            // initializer.
            this.DesignItemList = new List<BEUkagaiDesignItem>();
        }

        #region EntityValidate
        /// <summary>
        /// IDの妥当性を検証します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The rule body is handed to ValidateItemHelper as a lambda together with
            // throwOnError. Every call in this document passes true and catches
            // TormetoBEException.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 名称の妥当性を検証します。
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The checks run in this order: null, length against NameLength (40), then
                // emptiness. A trimmed all-blank name reaches the last check as "".
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// プリンター名の妥当性を検証します。
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidatePrinterName(string printerName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Unlike Name there is no emptiness check, so an empty printer name is not
                // rejected by this rule.
                EntityValidator.CheckNull(printerName, PrinterNameCaption, tag);
                EntityValidator.CheckLength(printerName, PrinterNameLength, PrinterNameCaption, tag);
            });
        }

        /// <summary>
        /// 用紙サイズの妥当性を検証します。
        /// </summary>
        /// <param name="paperSize">用紙サイズ</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidatePaperSize(PaperSize paperSize, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Only presence is checked; the size's dimensions are not examined here.
                EntityValidator.CheckNull(paperSize, PaperSizeCaption, tag);
            });
        }

        /// <summary>
        /// 上余白の妥当性を検証します。
        /// </summary>
        /// <param name="blankTop">上余白</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidateBlankTop(int blankTop, bool throwOnError, object tag)
        {
            // The top, bottom, left and right rules all forward to ValidateBlank and differ only
            // in the caption they pass.
            return ValidateBlank(blankTop, throwOnError, BlankTopCaption, tag);
        }

        /// <summary>
        /// 下余白の妥当性を検証します。
        /// </summary>
        /// <param name="blankBottom">下余白</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidateBlankBottom(int blankBottom, bool throwOnError, object tag)
        {
            return ValidateBlank(blankBottom, throwOnError, BlankBottomCaption, tag);
        }

        /// <summary>
        /// 左余白の妥当性を検証します。
        /// </summary>
        /// <param name="blankLeft">左余白</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidateBlankLeft(int blankLeft, bool throwOnError, object tag)
        {
            return ValidateBlank(blankLeft, throwOnError, BlankLeftCaption, tag);
        }

        /// <summary>
        /// 右余白の妥当性を検証します。
        /// </summary>
        /// <param name="blankRight">右余白</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidateBlankRight(int blankRight, bool throwOnError, object tag)
        {
            return ValidateBlank(blankRight, throwOnError, BlankRightCaption, tag);
        }

        /// <summary>
        /// 余白の妥当性を検証します。
        /// </summary>
        /// <param name="blank">余白</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        static bool ValidateBlank(int blank, bool throwOnError, string itemName, object tag)
        {
            // One helper serves all four margins, so changing MinBlank (-300) or this check moves
            // all four together. itemName keeps their messages apart.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(blank, MinBlank, itemName, tag);
            });
        }

        /// <summary>
        /// 明細行数の妥当性を検証します。
        /// </summary>
        /// <param name="lineTotalCount">明細行数</param>
        /// <param name="throwOnError">不正の場合に例外をスローするかどうか</param>
        /// <param name="tag">例外のタグに設定する情報</param>
        /// <returns>true: 妥当性検証成功、false: 妥当性検証失敗</returns>
        public static bool ValidateLineTotalCount(short lineTotalCount, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The (short)0 cast keeps both bounds the same type as lineTotalCount and
                // MaxLineTotalCount (99).
                EntityValidator.CheckGreater(lineTotalCount, (short)0, LineTotalCountCaption, tag);
                EntityValidator.CheckLessThan(lineTotalCount, MaxLineTotalCount, LineTotalCountCaption, tag);
            });
        }

        #endregion
        #endregion コンストラクタ

        #region Validate
        /// <summary>
        /// Holds the text from the last Validate call. When only a design item failed, it holds
        /// that item's message instead.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        ///  不正な値の状態を取得します。
        /// </summary>
        /// <returns>不正な値の状態</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// データの妥当性を検証します。
        /// </summary>
        /// <returns>true: 妥当、false: 妥当でない</returns>
        public bool Validate()
        {
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            this.m_InvalidMessage = string.Empty;

            // Each rule sits in its own try block, so one failure does not stop the rest. Each
            // message goes on its own line, and the checked value itself is passed as the
            // exception tag.
            try { ValidateId(this.Id, true, this.Id); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateName(this.Name, true, this.Name); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidatePrinterName(this.PrinterName, true, this.PrinterName); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidatePaperSize(this.PaperSize, true, this.PaperSize); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateBlankTop(this.BlankTop, true, this.BlankTop); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateBlankBottom(this.BlankBottom, true, this.BlankBottom); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateBlankLeft(this.BlankLeft, true, this.BlankLeft); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateBlankRight(this.BlankRight, true, this.BlankRight); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            try { ValidateLineTotalCount(this.LineTotalCount, true, this.LineTotalCount); }
            catch (TormetoBEException ex) { stb.AppendLine(ex.Message); }

            // FirstOrDefault stops at the first item whose Validate returns false. Items after it
            // are not validated in this call, and only that one item's message is kept.
            BEUkagaiDesignItem invalidItem 
                = this.DesignItemList.FirstOrDefault(item => !item.Validate());
            if (invalidItem != null)
            {
                // This is stored before the header result is known and is overwritten below if any
                // header rule failed. For example, an empty Name plus an invalid second item
                // returns false with only the header text.
                this.m_InvalidMessage = invalidItem.GetInvalidMessage();
            }

            // Header failures take priority over item failures in the reported text.
            if (0 < stb.Length)
            {
                m_InvalidMessage = stb.ToString();
                return false;
            }

            // Reached only when every header rule passed, so the stored text is the failing item's
            // own message.
            if (invalidItem != null)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region PaperSizeSerialization
        /// <summary>
        /// 用紙サイズをXML文字列にシリアライズします。
        /// </summary>
        /// <param name="paperSize">用紙サイズ</param>
        /// <returns>用紙サイズのXML文字列</returns>
        public static string PaperSizeSerialization(PaperSize paperSize)
        {
            // Writes into a StringBuilder through a StringWriter. The writer is disposed before
            // ToString, which still reads the builder's content.
            var outDocument = new System.Text.StringBuilder();
            var serializer =
                new System.Xml.Serialization.XmlSerializer(typeof(PaperSize));
            using (var writer = new System.IO.StringWriter(outDocument))
            {
                // XmlSerializer writes the public read/write members of PaperSize. The result is
                // the text that PaperSizeDeserialization reads back.
                serializer.Serialize(writer, paperSize);
            }
            return outDocument.ToString();
        }
        #endregion

        #region PaperSizeDeserialization
        /// <summary>
        /// 用紙サイズXML文字列をデシリアライズします。
        /// </summary>
        /// <param name="paperSizeString">用紙サイズXML文字列</param>
        /// <returns>用紙サイズ</returns>
        public static PaperSize PaperSizeDeserialization(string paperSizeString)
        {   
            var serializer =
                new System.Xml.Serialization.XmlSerializer(typeof(PaperSize));
            // A null string makes StringReader throw ArgumentNullException. Text that is not a
            // serialized PaperSize makes Deserialize throw InvalidOperationException.
            using (var reader = new System.IO.StringReader(paperSizeString))
            {
                return (PaperSize)serializer.Deserialize(reader);
            }
        }
        #endregion

        #region CopyTo
        /// <summary>
        /// 自身の値を指定されたBEUkagaiDesignにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のBEUkagaiDesignクラスのオブジェクト</param>
        public void CopyTo(BEUkagaiDesign obj)
        {
            // Delegates entirely to BusinessEntityBase.CopyTo; nothing here copies DesignItemList
            // separately.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーとなる新しいBEUkagaiDesignクラスのインスタンスを作成します。
        /// </summary>
        /// <returns>コピーしたBEUkagaiDesign</returns>
        public new BEUkagaiDesign Clone()
        {
            // The cast needs base.Clone to return a BEUkagaiDesign; any other runtime type throws
            // InvalidCastException.
            return (BEUkagaiDesign)base.Clone();
        }
        #endregion CopyTo

        #region DisplayEntity プロパティ
        /// <summary>
        /// 画面表示用データを表します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                var entity = new System.Text.StringBuilder();
                // MasterName here is this class's own constant, which hides the inherited one. For
                // example, Name "標準" gives "伺書レイアウト [標準]". Since Name is never null, an unnamed
                // layout gives "伺書レイアウト []".
                entity.Append(MasterName);
                entity.Append(" [");
                entity.Append(this.Name);
                entity.Append("]");
                return entity.ToString();
            }
        }
        #endregion DisplayEntity プロパティ
    }
}
