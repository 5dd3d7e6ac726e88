/*
 * Business entity for one entry of a file receive pattern. It links a column number, counted from
 * 1 at the leftmost column, to an item index, and records the ID of the parent pattern. Validate
 * checks the column number against MinColumnNumber and the item index against 0. Each check is
 * caught separately so both messages can be collected. The parent pattern's list validation calls
 * this Validate for each of its entries. FileReceivePatternId is not checked here.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// ファイル受入パターン内容ビジネスエンティティクラス
    /// </summary>
    [Serializable()]
    public class BEFileReceivePatternEntry : BusinessEntityBase, ICloneable
    {
        #region 定数、変数

        /// <summary>
        /// テーブル名
        /// </summary>
        public const String PhysicalTableName = "FileReceivePatternEntry";

        /// <summary>
        /// マスタ名
        /// </summary>
        public new const String MasterName = "ファイル受入パターン内容";

        /// <summary>
        /// FileReceivePatternId
        /// </summary>
        public const String FileReceivePatternIdCaption = "ファイル受入パターンID";

        /// <summary>
        /// ID of the pattern that owns this entry.
        /// </summary>
        private Int32 m_FileReceivePatternId;

        /// <summary>
        /// 列番号
        /// </summary>
        public const String ColumnNumberCaption = "列番号";

        private Int32 m_ColumnNumber;

        /// <summary>
        /// 項目インデックス
        /// </summary>
        public const String ItemIndexCaption = "項目インデックス";

        /// <summary>最小列番号</summary>
        public const Int32 MinColumnNumber = 1;

        /// <summary>
        /// Item index, compared against 0 in ValidateItemIndex.
        /// </summary>
        private Int32 m_ItemIndex;

        /// <summary>
        /// Invalidメッセージ
        /// </summary>
        private String m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// FileReceivePatternId
        /// </summary>
        [ToStringParameter]
        public Int32 FileReceivePatternId
        {
            get { return this.m_FileReceivePatternId; }
            set { this.m_FileReceivePatternId = value; }
        }

        /// <summary>
        /// 列番号
        ///     一番左の列は1始まりとする
        /// </summary>
        public Int32 ColumnNumber
        {
            get { return this.m_ColumnNumber; }
            set { this.m_ColumnNumber = value; }
        }

        /// <summary>
        /// 項目インデックス
        /// </summary>
        public Int32 ItemIndex
        {
            get { return this.m_ItemIndex; }
            set { this.m_ItemIndex = value; }
        }

        #endregion

        #region バリデートメソッド(static)

        /// <summary>
        /// 列番号
        /// </summary>
        /// <param name="columnNumber">列番号</param>
        /// <param name="throwOnError">エラー時スロー指定</param>
        /// <param name="tag">例外オブジェクト</param>
        /// <returns>True(OK)</returns>
        public static bool ValidateColumnNumber(Int32 columnNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The column number is compared against MinColumnNumber (1) using CheckGreater.
                EntityValidator.CheckGreater<Int32>(columnNumber, MinColumnNumber, ColumnNumberCaption, tag);
            });
        }

        /// <summary>
        /// 項目インデックス
        /// </summary>
        /// <param name="itemIndex">項目インデックス</param>
        /// <param name="throwOnError">エラー時スロー指定</param>
        /// <param name="tag">例外オブジェクト</param>
        /// <returns>True(OK)</returns>
        public static bool ValidateItemIndex(Int32 itemIndex, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The item index is compared against 0 using CheckGreater.
                EntityValidator.CheckGreater<Int32>(itemIndex, 0, ItemIndexCaption, tag);
            });
        }

        #endregion

        #region バリデートメソッド

        /// <summary>
        /// インスタンス変数の値が正しいかどうかを検証し、Invalidメッセージへ格納します。
        /// </summary>
        /// <returns>検証結果(True:正しい値／False:正しくない値)</returns>
        public Boolean Validate()
        {
            StringBuilder message = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            // Both checks run independently. A failing column number does not stop the item index
            // check, and the tag is the value being checked.
            try
            {
                ValidateColumnNumber(this.ColumnNumber, true, this.ColumnNumber);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateItemIndex(this.ItemIndex, true, this.ItemIndex);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            //エラーチェック
            if (0 < message.Length)
            {
                // Stored only on failure. BEFileReceivePattern reads just the false result and not
                // this text.
                this.m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region Invalidメッセージ取得メソッド

        /// <summary>
        /// Invalidメッセージから取得します。
        /// </summary>
        /// <returns>文字列</returns>
        public new String GetInvalidMessage()
        {
            // Returns the message from the most recent Validate call.
            return this.m_InvalidMessage;
        }
        #endregion

        #region CopyToメソッド

        /// <summary>
        /// 自クラスのインスタンスで持つプロパティを指定されたクラスのインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のクラスのインスタンス</param>
        public new void CopyTo(BEFileReceivePatternEntry obj)
        {
            // Copying is left to the base class implementation.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEFileReceivePatternEntry Clone()
        {
            // The base clone is cast back to this entry type.
            return (BEFileReceivePatternEntry)base.Clone();
        }
        #endregion

        /// <summary>
        /// 履歴用コンバーターの「デフォルトの履歴」欄表示用プロパティ
        /// </summary>
        public string DisplayEntity
        {
            get {
                // Only the master name is shown, with no field values, so every entry displays the
                // same text.
                StringBuilder buf = new StringBuilder();
                buf.Append(MasterName);
                return buf.ToString();
            }
        }
    }
}
