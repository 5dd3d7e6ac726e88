/*
 * Search condition for Ukagai records: creation and input date ranges, pattern ID, state, a number
 * range, input user and a list of label IDs. Each static Validate* method wraps one rule in
 * ValidateItemHelper. Validate calls them all with throwOnError true, collects every failure into
 * a message with one line per error, and returns whether none occurred. AdjastFromTo, reachable
 * only within the assembly, reorders each from/to pair so the start is not after the end; it does
 * not validate. Calling it before Validate therefore means a reversed range is swapped rather than
 * reported by ValidateDateFromTo. The constructor starts LabelList as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書条件の入出力データ格納用ビジネスエンティティです。
    /// </summary>
    [Serializable]
    public class BEMaintenanceUkagaiCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 表示名

        /// <summary> 作成日付(開始) の見出し</summary>
        public const string DateFromCaption = "作成日付(開始)";

        /// <summary> 作成日付(終了) の見出し</summary>
        public const string DateToCaption = "作成日付(終了)";

        /// <summary> 入力日付(開始) の見出し</summary>
        public const string InputDateFromCaption = "入力日付(開始)";

        /// <summary> 入力日付(終了) の見出し</summary>
        public const string InputDateToCaption = "入力日付(終了)";

        /// <summary> 伺書パターンID の見出し</summary>
        public const string UkagaiPatternIdCaption = "伺書パターンID";

        /// <summary> 伺書状態区分 の見出し</summary>
        public const string UkagaiStateCaption = "伺書状態区分";

        /// <summary> 伺書番号(開始) の見出し</summary>
        public const string UkagaiNumberFromCaption = "伺書番号(開始)";

        /// <summary> 伺書番号(終了) の見出し</summary>
        public const string UkagaiNumberToCaption = "伺書番号(終了)";

        /// <summary> 入力担当者 の見出し</summary>
        public const string InputuserCaption = "入力担当者";

        /// <summary> フセン の見出し</summary>
        public const string LabelCaption = "フセン";

        #endregion

        #region バリデーション

        /// <summary>
        /// 【必須入力】
        /// </summary>
        /// <param name="date">項目の値</param> 
        /// <param name="throwOnError">エラーthrowの発生</param>
        /// <param name="itemName">項目の名称</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        public static Boolean ValidateDate(IntDate date, Boolean throwOnError, string itemName, object tag)
        {
            // Required-date check: CheckDateEmpty is called with false, under the caption passed
            // in itemName, so the same method serves all four dates.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckDateEmpty(date, false, itemName, tag);
            });
        }

        /// <summary>
        /// 日付の大小関係チェック
        /// </summary>
        /// <param name="dateFrom">項目の値</param> 
        /// <param name="dateTo">項目の値</param> 
        /// <param name="throwOnError">エラーthrowの発生</param>
        /// <param name="fromItemName">項目の名称</param>
        /// <param name="toItemName">項目の名称</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        public static Boolean ValidateDateFromTo(IntDate dateFrom, IntDate dateTo, Boolean throwOnError, string fromItemName, string toItemName, object tag)
        {
            // Order check between two dates. The captions go to CheckMagnitudeCorrelationDate as
            // to-name, then from-name, the reverse of this method's parameter order, so keep that
            // mapping when editing either side.
            return ValidateItemHelper(throwOnError, delegate()
            {
                AccEntityValidator.CheckMagnitudeCorrelationDate(dateFrom, dateTo, toItemName, fromItemName, tag);
            });
        }

        /// <summary>
        /// 伺書パターンID
        /// </summary>
        /// <param name="ukagaiPatternId">項目の値</param>
        /// <param name="throwOnError">エラーthrowの発生</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        public static Boolean ValidateUkagaiPatternId(Int32 ukagaiPatternId, Boolean throwOnError, object tag)
        {
            // Passes the pattern ID to CheckNull under UkagaiPatternIdCaption.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(ukagaiPatternId, UkagaiPatternIdCaption, tag);
            });
        }

        /// <summary>
        /// 伺書状態区分
        /// </summary>
        /// <param name="ukagaiState">項目の値</param>
        /// <param name="throwOnError">エラーthrowの発生</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        public static Boolean ValidateUkagaiState(UkagaiState ukagaiState, Boolean throwOnError, object tag)
        {
            // The state is checked by CheckEnum against the UkagaiState type.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckEnum(ukagaiState, typeof(UkagaiState), BEMaintenanceUkagaiCondition.UkagaiStateCaption, tag);
            });
        }

        /// <summary>
        /// 伺書番号
        /// </summary>
        /// <param name="ukagaiNumber">項目の値</param> 
        /// <param name="throwOnError">エラーthrowの発生</param>
        /// <param name="itemName">項目の名称</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        public static Boolean ValidateUkagaiNumber(String ukagaiNumber, Boolean throwOnError, string itemName, object tag)
        {
            // A null or empty number is accepted before ValidateItemHelper runs, so an open end of
            // the range returns true even with throwOnError set.
            if (String.IsNullOrEmpty(ukagaiNumber))
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, delegate()
            {
                // The length limit is the literal 20 passed to CheckLength, not a named constant.
                EntityValidator.CheckLength(ukagaiNumber, 20, itemName, tag);
            });
        }

        /// <summary>
        /// フセンID（複数入力のチェック）
        /// </summary>
        /// <param name="labelCollection">フセンID</param>
        /// <param name="throwOnError">エラーthrowの発生</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        private static Boolean ValidateLabelCollection(List<Int32> labelCollection, Boolean throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The null check comes before the loop that enumerates the list. Each label ID is
                // checked with CheckGreater against 1 under LabelCaption, whatever itemName is,
                // and the first failing ID ends the loop.
                EntityValidator.CheckNull(labelCollection, itemName, tag);

                foreach (var item in labelCollection)
                {
                    EntityValidator.CheckGreater(item, 1, BEMaintenanceUkagaiCondition.LabelCaption, tag);
                }
            });
        }

        #endregion

        #region コンストラクタ
        /// <summary> ビジネスエンティティのコンストラクタ
        /// </summary>
        public BEMaintenanceUkagaiCondition()
            : base()
        {
            // Starts with an empty list, so Validate's label check sees a non-null list when the
            // caller sets no labels.
            this.LabelList = new List<int>();
        }
        #endregion

        #region プロパティ実体

        /// <summary> 作成日付(開始) プロパティ
        /// </summary>
        public IntDate DateFrom { get; set; }

        /// <summary> 作成日付(終了) プロパティ
        /// </summary>
        public IntDate DateTo { get; set; }

        /// <summary> 入力日付(開始) プロパティ
        /// </summary>
        public IntDate InputDateFrom { get; set; }

        /// <summary> 入力日付(終了) プロパティ
        /// </summary>
        public IntDate InputDateTo { get; set; }

        /// <summary> 伺書パターンID プロパティ
        /// </summary>
        public Int32 UkagaiPatternId { get; set; }

        /// <summary> 伺書状態区分 プロパティ
        /// </summary>
        public UkagaiState UkagaiState { get; set; }

        /// <summary> 伺書番号(開始) プロパティ
        /// </summary>
        public String UkagaiNumberFrom { get; set; }

        /// <summary> 伺書番号(終了) プロパティ
        /// </summary>
        public String UkagaiNumberTo { get; set; }

        /// <summary> 入力担当者 プロパティ
        /// </summary>
        public Int32 InputUser { get; set; }

        /// <summary> フセン プロパティ
        /// </summary>
        public List<Int32> LabelList { get; set; }

        #endregion

        #region プロパティ変数

        #region エラーメッセージ格納変数

        /// <summary>
        /// Holds the text from the latest Validate call; every call sets it in one of its two exit
        /// branches.
        /// </summary>
        private String m_InvalidMessage = String.Empty; // エラー確認

        #endregion

        #endregion

        #region メソッド

        #region 共通

        /// <summary>
        /// 開始・終了項目の整合性をとる。
        /// </summary>
        internal void AdjastFromTo()
        {
            // 日付
            if (this.DateFrom > this.DateTo)
            {
                // IntDate values are swapped through an Int32 temporary using their explicit
                // conversions. When From is later than To, From ends up with the old To and To
                // with the old From.
                Int32 tmp = (Int32)this.DateTo;
                this.DateTo = this.DateFrom;
                this.DateFrom = (IntDate)tmp;
            }
            
            // 入力日付
            if (this.InputDateFrom > this.InputDateTo)
            {
                Int32 tmp = (Int32)this.InputDateTo;
                this.InputDateTo = this.InputDateFrom;
                this.InputDateFrom = (IntDate)tmp;
            }

            // 伺書番号
            if (0 < String.Compare(this.UkagaiNumberFrom, this.UkagaiNumberTo))
            {
                String tmp = this.UkagaiNumberTo;
                this.UkagaiNumberTo = this.UkagaiNumberFrom;
                this.UkagaiNumberFrom = tmp;
            }
        }

        /// <summary>
        /// 自分のコピーを作成する
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEMaintenanceUkagaiCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分のクローンを作成する
        /// </summary>
        /// <returns>作成されたクローン</returns>
        public new BEMaintenanceUkagaiCondition Clone()
        {
            return (BEMaintenanceUkagaiCondition)base.Clone();
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 必須入力、項目間の検証
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            StringBuilder error = new StringBuilder();

            // Every rule runs in its own try, so all failures are listed, one line each, in this
            // order: creation dates, creation range, input dates, input range, pattern ID, state,
            // numbers, labels.
            try
            {
                ValidateDate(this.DateFrom, true, DateFromCaption, this.DateFrom);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateDate(this.DateTo, true, DateToCaption, this.DateTo);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                // The range check runs whatever the result of the date checks above; the end date
                // is its tag.
                ValidateDateFromTo(this.DateFrom, this.DateTo, true, DateFromCaption, DateToCaption, this.DateTo);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateDate(this.InputDateFrom, true, InputDateFromCaption, this.InputDateFrom);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateDate(this.InputDateTo, true, InputDateToCaption, this.InputDateTo);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateDateFromTo(this.InputDateFrom, this.InputDateTo, true, InputDateFromCaption, InputDateToCaption, this.InputDateTo);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateUkagaiPatternId(this.UkagaiPatternId, true, this.UkagaiPatternId);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateUkagaiState(this.UkagaiState, true, this.UkagaiState);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateUkagaiNumber(this.UkagaiNumberFrom, true, UkagaiNumberFromCaption, this.UkagaiNumberFrom);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try
            {
                ValidateUkagaiNumber(this.UkagaiNumberTo, true, UkagaiNumberToCaption, this.UkagaiNumberTo);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            // フセン
            try
            {
                // LabelCaption is passed as itemName, so a null list is reported under the label
                // caption.
                ValidateLabelCollection(this.LabelList, true, LabelCaption, this.LabelList);
            }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            if (0 < error.Length)
            {
                this.m_InvalidMessage = error.ToString();
                return false;
            }

            // Cleared only on success, so the stored message always matches the latest result.
            this.m_InvalidMessage = String.Empty;
            return true;
        }
        #endregion

        #endregion
    }
}
