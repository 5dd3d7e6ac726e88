/*
 * Represents one line of inventory detail content. String columns are trimmed on assignment, each
 * column has a static validator, and IsEmpty's blank-row rule depends on the product type. The
 * static Validate* methods wrap EntityValidator checks in ValidateItemHelper, which uses
 * throwOnError to choose between an exception and a false return. The instance Validate calls
 * seven of them in throwing mode and collects the messages for GetInvalidMessage. Three length
 * limits depend on ApplicationConfig.AppId and the others are fixed constants, while Clone, CopyTo
 * and DisplayEntity are thin wrappers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity {

    #region "財産目録詳細内容データ"

    /// <summary>
    /// InventoryEditId and LineNumber are the two members marked ToStringParameter. Other columns
    /// have no rules linking one field to another.
    /// </summary>
    [Serializable]
    public class BEInventoryEditData : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity {

        #region "定数"

        /// <summary>
        /// 行番号最大値
        /// </summary>
        public const int MaximumLineNumber = 100;

        /// <summary>
        /// ItemValueBSKmkの文字列長（癸プロ）文字単位
        /// </summary>
        /// <remarks>全角９文字</remarks>
        public const int ItemValueBSKmkLengthPsc = 18;

        /// <summary>
        /// ItemValueBSKmkの文字列長（個別）文字単位
        /// </summary>
        /// <remarks>半角４０文字</remarks>
        public const int ItemValueBSKmkLengthSsc = 40;

        /// <summary>
        /// ItemValueLocationQuantityの文字列長（癸プロ）文字単位
        /// </summary>
        /// <remarks>全角１０文字</remarks>
        public const int ItemValueLocationQuantityLengthPsc = 20;

        /// <summary>
        /// ItemValueLocationQuantityの文字列長（個別）文字単位
        /// </summary>
        /// <remarks>半角４０文字</remarks>
        public const int ItemValueLocationQuantityLengthSsc = 40;

        /// <summary>
        /// ItemValuePurposeの文字列長（癸プロ）文字単位
        /// </summary>
        /// <remarks>全角２０文字</remarks>
        public const int ItemValuePurposeLengthPsc = 40;

        /// <summary>
        /// ItemValuePurposeの文字列長（個別）文字単位
        /// </summary>
        /// <remarks>半角４０文字</remarks>
        public const int ItemValuePurposeLengthSsc = 40;

        #endregion

        #region "マスタ検索用"

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "InventoryEditData";

        /// <summary>
        /// マスタの名称
        /// </summary>
        public const string MasterName = "財産目録詳細内容データ";

        #endregion

        #region "データメンバ"

        /// <summary>
        /// 財産目録詳細内容ID
        /// </summary>
        private int m_InventoryEditId;
        
        /// <summary>
        /// 行番号
        /// </summary>
        private int m_LineNumber;
        
        /// <summary>
        /// 貸借対照表科目
        /// </summary>
        private string m_ItemValueBSKmk = string.Empty;
        
        /// <summary>
        /// 場所・物量等
        /// </summary>
        private string m_ItemValueLocationQuantity = string.Empty;
        
        /// <summary>
        /// 取得年度
        /// </summary>
        private string m_ItemValueAcquisitionDate = string.Empty;
        
        /// <summary>
        /// 使用目的等
        /// </summary>
        private string m_ItemValuePurpose = string.Empty;
        
        /// <summary>
        /// 科目
        /// </summary>
        private string m_ItemValueKmk = string.Empty;
        
        /// <summary>
        /// 予備文字列１
        /// </summary>
        private string m_ReserveString1 = string.Empty;
        
        /// <summary>
        /// 予備文字列２
        /// </summary>
        private string m_ReserveString2 = string.Empty;
        
        /// <summary>
        /// 予備金額１
        /// </summary>
        private decimal m_ReserveMoney1;
        
        /// <summary>
        /// 予備金額２
        /// </summary>
        private decimal m_ReserveMoney2;
        
        /// <summary>
        /// 予備真偽１
        /// </summary>
        private bool m_ReserveBoolean1;
        
        /// <summary>
        /// 予備真偽２
        /// </summary>
        private bool m_ReserveBoolean2;
        
        #endregion

        #region "プロパティ"

        /// <summary>
        /// 財産目録詳細内容ID
        /// </summary>
        [ToStringParameter]
        public int InventoryEditId {
            get { return m_InventoryEditId; }
            set { m_InventoryEditId = value; }
        }
        
        /// <summary>
        /// 行番号
        /// </summary>
        [ToStringParameter]
        public int LineNumber {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }
        
        /// <summary>
        /// 貸借対照表科目
        /// </summary>
        public string ItemValueBSKmk {
            get { return m_ItemValueBSKmk; }
            // A null becomes an empty string and trailing whitespace is removed, so "ABC  " is
            // stored as "ABC" and "   " as "". Leading spaces are kept. IsEmpty and the length
            // checks see the trimmed value, and every string setter here does the same.
            set { m_ItemValueBSKmk = (value ?? string.Empty).TrimEnd(); }
        }
        
        /// <summary>
        /// 場所・物量等
        /// </summary>
        public string ItemValueLocationQuantity {
            get { return m_ItemValueLocationQuantity; }
            set { m_ItemValueLocationQuantity = (value ?? string.Empty).TrimEnd(); }
        }
        
        /// <summary>
        /// 取得年度
        /// </summary>
        public string ItemValueAcquisitionDate {
            get { return m_ItemValueAcquisitionDate; }
            set { m_ItemValueAcquisitionDate = (value ?? string.Empty).TrimEnd(); }
        }
        
        /// <summary>
        /// 使用目的等
        /// </summary>
        public string ItemValuePurpose {
            get { return m_ItemValuePurpose; }
            set { m_ItemValuePurpose = (value ?? string.Empty).TrimEnd(); }
        }
        
        /// <summary>
        /// 科目
        /// </summary>
        public string ItemValueKmk {
            get { return m_ItemValueKmk; }
            set { m_ItemValueKmk = (value ?? string.Empty).TrimEnd(); }
        }
        
        /// <summary>
        /// 予備文字列１
        /// </summary>
        public string ReserveString1 {
            get { return m_ReserveString1; }
            set { m_ReserveString1 = (value ?? string.Empty).TrimEnd(); }
        }
        
        /// <summary>
        /// 予備文字列２
        /// </summary>
        public string ReserveString2 {
            get { return m_ReserveString2; }
            set { m_ReserveString2 = (value ?? string.Empty).TrimEnd(); }
        }
        
        /// <summary>
        /// 予備金額１
        /// </summary>
        public decimal ReserveMoney1 {
            get { return m_ReserveMoney1; }
            set { m_ReserveMoney1 = value; }
        }
        
        /// <summary>
        /// 予備金額２
        /// </summary>
        public decimal ReserveMoney2 {
            get { return m_ReserveMoney2; }
            set { m_ReserveMoney2 = value; }
        }
        
        /// <summary>
        /// 予備真偽１
        /// </summary>
        public bool ReserveBoolean1 {
            get { return m_ReserveBoolean1; }
            set { m_ReserveBoolean1 = value; }
        }
        
        /// <summary>
        /// 予備真偽２
        /// </summary>
        public bool ReserveBoolean2 {
            get { return m_ReserveBoolean2; }
            set { m_ReserveBoolean2 = value; }
        }

        #endregion

        #region "ビジネスロジック"

        /// <summary>
        /// 空行かどうか判定する。
        /// </summary>
        /// <param name="productType">製品区分</param>
        /// <returns>
        /// trueの場合は空行。falseの場合は空行ではない。
        /// </returns>
        public bool IsEmpty(NpcProductType productType) {

            // The columns that decide blankness differ by product. Koeki20 looks at BSKmk,
            // LocationQuantity and Purpose, Koeki62 looks only at Kmk, and Syafuku23 looks at
            // those three plus AcquisitionDate. All other columns are ignored, so under Koeki62 a
            // row that fills only ItemValueBSKmk still counts as empty.
            switch (productType) {
                case NpcProductType.Koeki20:
                    return string.IsNullOrEmpty(ItemValueBSKmk)
                        && string.IsNullOrEmpty(ItemValueLocationQuantity)
                        && string.IsNullOrEmpty(ItemValuePurpose);
                case NpcProductType.Koeki62:
                    return string.IsNullOrEmpty(ItemValueKmk);
                case NpcProductType.Syafuku23:
                    return string.IsNullOrEmpty(ItemValueBSKmk)
                        && string.IsNullOrEmpty(ItemValueLocationQuantity)
                        && string.IsNullOrEmpty(ItemValueAcquisitionDate)
                        && string.IsNullOrEmpty(ItemValuePurpose);
                // Any other NpcProductType throws instead of answering false.
                default:
                    throw new TormetoArgumentException("不正な製品種別です。");
            }
        }

        #endregion

        #region "検証"

        /// <summary>
        /// 財産目録詳細内容ID検証
        /// </summary>
        /// <param name="inventoryEditId">検証値</param>
        /// <param name="throwOnError">不正時に例外を発生させるかどうか(true:例外を発生させる false:不正値を戻り値で返す)</param>
        /// <returns>false:不正値 true:正常値</returns>
        /// <param name="tag">付属情報。<br/>
        /// 不正な子エンティティが見つかったときに渡す情報。 任意。</param>
        /// <exception cref="TormetoArgumentException">不正な引数。<paramref name="throwOnError"/> がtrueの場合に限る。</exception>
        public static bool ValidateInventoryEditId(int inventoryEditId, bool throwOnError, object tag) {
            // The lambda only calls EntityValidator. ValidateItemHelper decides from throwOnError
            // whether a failed check propagates or becomes a false result.
            return ValidateItemHelper(throwOnError, () => {
                
                // The value is checked against a lower bound of 0, and the caption names the
                // column to the validator.
                EntityValidator.CheckGreater<int>(inventoryEditId, 0, InventoryEditIdCaption, tag);
            });
        }

        /// <summary>
        /// 行番号検証
        /// </summary>
        /// <param name="lineNumber">検証値</param>
        /// <param name="throwOnError">不正時に例外を発生させるかどうか(true:例外を発生させる false:不正値を戻り値で返す)</param>
        /// <param name="tag">付属情報。<br/>
        /// 不正な子エンティティが見つかったときに渡す情報。 任意。</param>
        /// <returns>false:不正値 true:正常値</returns>
        /// <exception cref="TormetoArgumentException">不正な引数。<paramref name="throwOnError"/> がtrueの場合に限る。</exception>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag) {
            // Two bounds are checked in order: 1 as the lower bound, then MaximumLineNumber (100)
            // as the upper one. When the first check throws, the second is not reached.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater<int>(lineNumber, 1, LineNumberCaption, tag);
                EntityValidator.CheckLessThan<int>(lineNumber, MaximumLineNumber, LineNumberCaption, tag);
            });
        }

        /// <summary>
        /// 貸借対照表科目検証
        /// </summary>
        /// <param name="itemValueBSKmk">検証値</param>
        /// <param name="throwOnError">不正時に例外を発生させるかどうか(true:例外を発生させる false:不正値を戻り値で返す)</param>
        /// <param name="tag">付属情報。<br/>
        /// 不正な子エンティティが見つかったときに渡す情報。 任意。</param>
        /// <returns>false:不正値 true:正常値</returns>
        /// <exception cref="TormetoArgumentException">不正な引数。<paramref name="throwOnError"/> がtrueの場合に限る。</exception>
        public static bool ValidateItemValueBSKmk(string itemValueBSKmk, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // The null check runs before the length check. Through the instance Validate the
                // value is never null, because the setter stores an empty string instead.
                EntityValidator.CheckNull(itemValueBSKmk, ItemValueBSKmkCaption, tag);
                // The length limit comes from the running application id: "Psc20" uses 18 and
                // "Ssc20" uses 40. Any other id throws InvalidOperationException from inside the
                // lambda, which is not a TormetoBEException.
                switch (ApplicationConfig.AppId) {
                    case "Psc20":
                        EntityValidator.CheckLength(itemValueBSKmk, ItemValueBSKmkLengthPsc, ItemValueBSKmkCaption, tag);
                        break;
                    case "Ssc20":
                        EntityValidator.CheckLength(itemValueBSKmk, ItemValueBSKmkLengthSsc, ItemValueBSKmkCaption, tag);
                        break;
                    default:
                        throw new InvalidOperationException("不正なアプリケーション識別IDです。");
                }
            });
        }
        /// <summary>
        /// 場所・物量等検証
        /// </summary>
        /// <param name="itemValueLocationQuantity">検証値</param>
        /// <param name="throwOnError">不正時に例外を発生させるかどうか(true:例外を発生させる false:不正値を戻り値で返す)</param>
        /// <param name="tag">付属情報。<br/>
        /// 不正な子エンティティが見つかったときに渡す情報。 任意。</param>
        /// <returns>false:不正値 true:正常値</returns>
        /// <exception cref="TormetoArgumentException">不正な引数。<paramref name="throwOnError"/> がtrueの場合に限る。</exception>
        public static bool ValidateItemValueLocationQuantity(string itemValueLocationQuantity, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckNull(itemValueLocationQuantity, ItemValueLocationQuantityCaption, tag);
                // Same switch as for BSKmk, with limits of 20 for "Psc20" and 40 for "Ssc20".
                switch (ApplicationConfig.AppId) {
                    case "Psc20":
                        EntityValidator.CheckLength(itemValueLocationQuantity, ItemValueLocationQuantityLengthPsc, ItemValueLocationQuantityCaption, tag);
                        break;
                    case "Ssc20":
                        EntityValidator.CheckLength(itemValueLocationQuantity, ItemValueLocationQuantityLengthSsc, ItemValueLocationQuantityCaption, tag);
                        break;
                    default:
                        throw new InvalidOperationException("不正なアプリケーション識別IDです。");
                }
            });
        }
        /// <summary>
        /// 取得年度検証
        /// </summary>
        /// <param name="itemValueAcquisitionDate">検証値</param>
        /// <param name="throwOnError">不正時に例外を発生させるかどうか(true:例外を発生させる false:不正値を戻り値で返す)</param>
        /// <param name="tag">付属情報。<br/>
        /// 不正な子エンティティが見つかったときに渡す情報。 任意。</param>
        /// <returns>false:不正値 true:正常値</returns>
        /// <exception cref="TormetoArgumentException">不正な引数。<paramref name="throwOnError"/> がtrueの場合に限る。</exception>
        public static bool ValidateItemValueAcquisitionDate(string itemValueAcquisitionDate, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                
                EntityValidator.CheckNull(itemValueAcquisitionDate, ItemValueAcquisitionDateCaption, tag);
                // Uses the fixed ItemValueAcquisitionDateLength of 12, whatever the application
                // id.
                EntityValidator.CheckLength(itemValueAcquisitionDate, ItemValueAcquisitionDateLength, ItemValueAcquisitionDateCaption, tag);
            });
        }
        /// <summary>
        /// 使用目的等検証
        /// </summary>
        /// <param name="itemValuePurpose">検証値</param>
        /// <param name="throwOnError">不正時に例外を発生させるかどうか(true:例外を発生させる false:不正値を戻り値で返す)</param>
        /// <param name="tag">付属情報。<br/>
        /// 不正な子エンティティが見つかったときに渡す情報。 任意。</param>
        /// <returns>false:不正値 true:正常値</returns>
        /// <exception cref="TormetoArgumentException">不正な引数。<paramref name="throwOnError"/> がtrueの場合に限る。</exception>
        public static bool ValidateItemValuePurpose(string itemValuePurpose, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                
                EntityValidator.CheckNull(itemValuePurpose, ItemValuePurposeCaption, tag);
                // Both known ids use 40 here, but the switch still throws for any other id.
                switch (ApplicationConfig.AppId) {
                    case "Psc20":
                        EntityValidator.CheckLength(itemValuePurpose, ItemValuePurposeLengthPsc, ItemValuePurposeCaption, tag);
                        break;
                    case "Ssc20":
                        EntityValidator.CheckLength(itemValuePurpose, ItemValuePurposeLengthSsc, ItemValuePurposeCaption, tag);
                        break;
                    default:
                        throw new InvalidOperationException("不正なアプリケーション識別IDです。");
                }
            });
        }
        /// <summary>
        /// 科目検証
        /// </summary>
        /// <param name="itemValueKmk">検証値</param>
        /// <param name="throwOnError">不正時に例外を発生させるかどうか(true:例外を発生させる false:不正値を戻り値で返す)</param>
        /// <param name="tag">付属情報。<br/>
        /// 不正な子エンティティが見つかったときに渡す情報。 任意。</param>
        /// <returns>false:不正値 true:正常値</returns>
        /// <exception cref="TormetoArgumentException">不正な引数。<paramref name="throwOnError"/> がtrueの場合に限る。</exception>
        public static bool ValidateItemValueKmk(string itemValueKmk, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                
                EntityValidator.CheckNull(itemValueKmk, ItemValueKmkCaption, tag);
                // Uses the fixed ItemValueKmkLength of 40 with no application id switch.
                EntityValidator.CheckLength(itemValueKmk, ItemValueKmkLength, ItemValueKmkCaption, tag);
            });
        }

        #region "検証・既定値取得用の列名"

        /// <summary>
        /// Each caption is passed to EntityValidator along with the value it checks.
        /// ItemValueAcquisitionDateLength and ItemValueKmkLength, declared among them, are the
        /// fixed limits used above.
        /// </summary>
        public const string InventoryEditIdCaption = "財産目録詳細内容ID";
        public const string LineNumberCaption = "行番号";
        public const string ItemValueBSKmkCaption = "貸借対照表科目";
        public const string ItemValueLocationQuantityCaption = "場所・物量等";
        public const string ItemValueAcquisitionDateCaption = "取得年度";
        public const int ItemValueAcquisitionDateLength = 12;
        public const string ItemValuePurposeCaption = "使用目的等";
        public const string ItemValueKmkCaption = "科目";
        public const int ItemValueKmkLength = 40;
        public const string ReserveString1Caption = "予備文字列１";
        public const int ReserveString1Length = 64;
        public const string ReserveString2Caption = "予備文字列２";
        public const int ReserveString2Length = 128;
        public const string ReserveMoney1Caption = "予備金額１";
        public const string ReserveMoney2Caption = "予備金額２";
        public const string ReserveBoolean1Caption = "予備真偽１";
        public const string ReserveBoolean2Caption = "予備真偽２";

        #endregion

        /// <summary>
        /// 不正だった場合:false　正当だった場合:true
        /// </summary>
        public bool Validate() {
            
            // Each check runs in throwing mode and only TormetoBEException is caught, so every
            // field is reported, one line each. InvalidOperationException from an unknown
            // application id escapes instead.
            StringBuilder message = new StringBuilder();
            // Clears the previous result so that a successful call leaves GetInvalidMessage empty.
            m_InvalidMessage = string.Empty;

            
            // Each column's own value is also passed as the tag, so the object given to
            // EntityValidator alongside a failure is the rejected value.
            try{ ValidateInventoryEditId(InventoryEditId, true, InventoryEditId); }catch(TormetoBEException ex){ message.AppendLine(ex.Message); }
            
            try{ ValidateLineNumber(LineNumber, true, LineNumber); }catch(TormetoBEException ex){ message.AppendLine(ex.Message); }
            
            try{ ValidateItemValueBSKmk(ItemValueBSKmk, true, ItemValueBSKmk); }catch(TormetoBEException ex){ message.AppendLine(ex.Message); }
            
            try{ ValidateItemValueLocationQuantity(ItemValueLocationQuantity, true, ItemValueLocationQuantity); }catch(TormetoBEException ex){ message.AppendLine(ex.Message); }
            
            try{ ValidateItemValueAcquisitionDate(ItemValueAcquisitionDate, true, ItemValueAcquisitionDate); }catch(TormetoBEException ex){ message.AppendLine(ex.Message); }
            
            try{ ValidateItemValuePurpose(ItemValuePurpose, true, ItemValuePurpose); }catch(TormetoBEException ex){ message.AppendLine(ex.Message); }
            
            try{ ValidateItemValueKmk(ItemValueKmk, true, ItemValueKmk); }catch(TormetoBEException ex){ message.AppendLine(ex.Message); }
            
            // AppendLine ends every collected message with a newline, so two failed columns give
            // two lines. Any line at all makes the row invalid.
            if (message.Length > 0) {
                // Invalidだった
                m_InvalidMessage = message.ToString();
                return false;
            } else {
                // 正常
                return true;
            }
        }

        #endregion

        #region "入力検証用の先行定義"

        /// <summary>
        /// 不正な入力値内容（プロパティ設定時）
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region "IBusinessEntityBase"

        /// <summary>
        /// 不正だった理由を取得する
        /// </summary>
        /// <returns>不正だった理由</returns>
        public string GetInvalidMessage() {
            // Returns the text from the latest Validate call; it is empty before any call.
            return m_InvalidMessage;
        }

        #endregion

        
        #region "ICloneable"
        /// <summary>
        /// クローン作成
        /// </summary>
        public void CopyTo(BEInventoryEditData obj) {
            // Defers entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }
        /// <summary>
        /// クローン作成
        /// </summary>
        public new BEInventoryEditData Clone() {
            // Hides the base Clone to return the derived type. The cast assumes base.Clone
            // produces this class.
            return (BEInventoryEditData)base.Clone();
        }
        #endregion
        #region "IMasterEntity"

        /// <summary>
        /// ビジネスオブジェクトを表現する文字列を取得します。
        /// </summary>
        public string DisplayEntity {
            // Returns MasterName alone, so every instance shows the same text and no column
            // values.
            get {
                StringBuilder sb = new StringBuilder();
                sb.Append(BEInventoryEditData.MasterName);
                return sb.ToString();
            }
        }
        #endregion
    }
    #endregion
}
