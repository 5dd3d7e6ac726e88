/*
 * Holds one row of the layout master named by MasterName as a serializable entity: a data type,
 * output level, money-column bracket, link number, group type, three ids and a bottom-layer flag,
 * each in a private field behind a plain property. Static Validate* methods check single values
 * through EntityValidator, wrapped by ValidateItemHelper. The instance Validate runs six of them
 * in turn and gathers every failure message rather than stopping at the first. That text is kept
 * in m_InvalidMessage, so GetInvalidMessage reflects only the most recent Validate call; copying
 * and cloning are handed to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目出力階層レイアウト用ビジネスエンティティクラス
    /// </summary>
    [Serializable]
    public class BEKmkOutputLayout : BusinessEntityBase, ICloneable, IBusinessEntityBase ,IMasterEntity
    {
        public const string PhysicalTableName = "KmkOutputLayout";

        #region マスタ名

        public const string MasterName = "科目出力階層レイアウト";

        #endregion

        #region Type

        /// <summary>
        /// Each Caption constant is passed to EntityValidator as the item name, so it is the label
        /// that appears in that item's error message.
        /// </summary>
        public const string TypeCaption = "データタイプ";

        /// <summary>
        /// Starts as the DataType value 0 until the property is set.
        /// </summary>
        private DataType m_Type;

        #endregion

        #region OutLevel

        public const string OutLevelCaption = "出力階層";

        private IndentCount m_OutLevel;

        #endregion

        #region MoneyColumnBracket

        public const string MoneyColumnBracketCaption = "金額欄括弧";

        private MoneyColumnBracket m_MoneyColumnBracket;

        #endregion

        #region KmkAttributeLinkNumber

        public const string KmkAttributeLinkNumberCaption = "科目属性連結番号";

        private int m_KmkAttributeLinkNumber;

        #endregion

        #region GroupType

        public const string GroupTypeCaption = "分類タイプ";

        /// <summary>
        /// A long with no validation; Validate never checks GroupType, KmkAttributeLinkNumber or
        /// BottomLayer.
        /// </summary>
        private long m_GroupType;

        #endregion

        #region KmkId

        public const string KmkIdCaption = "主科目";  // 科目Ｉｄ
        /// <summary>
        /// The three id fields start at 0, the same bound the id checks compare against, so a new
        /// entity's ids meet that boundary until they are set.
        /// </summary>
        private int m_KmkId;

        #endregion

        #region HojoId

        public const string HojoIdCaption = "補助・中科目";  // 補助科目Ｉｄ
        private int m_HojoId;

        #endregion

        #region ShoId

        public const string ShoIdCaption = "小科目";  // 小科目Ｉｄ
        private int m_ShoId;

        #endregion

        #region BottomLayer

        public const string BottomLayerCaption = "最下層区分";

        /// <summary>
        /// Plain flag with no check in Validate.
        /// </summary>
        private bool m_BottomLayer;

        #endregion

        /// <summary>
        /// データタイプバリデートチェック
        /// </summary>
        public static bool ValidateType(DataType type, bool throwOnError, object tag)
        {
            // The check is handed to ValidateItemHelper as a delegate together with throwOnError,
            // so whether a failure throws or only yields false is decided there.
            return ValidateItemHelper(throwOnError, () =>
            {
                // tag is passed through to the validator; Validate passes the checked value itself
                // as the tag.
                EntityValidator.CheckEnum(type, typeof(DataType), TypeCaption, tag);
            });
        }

        /// <summary>
        ///   出力階層バリデートチェック
        /// </summary>
        public static bool ValidateOutLevel(IndentCount outLevel, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(outLevel, typeof(IndentCount), OutLevelCaption, tag);
            });
        }

        /// <summary>
        /// 金額欄括弧バリデートチェック
        /// </summary>
        public static bool ValidateMoneyColumnBracket(MoneyColumnBracket moneyColumnBracket, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(moneyColumnBracket, typeof(MoneyColumnBracket), MoneyColumnBracketCaption, tag);
            });
        }

        /// <summary>
        /// 科目ＩＤバリデートチェック
        /// </summary>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The id is compared with 0 by CheckGreater; the HojoId and ShoId checks below use
                // the same bound.
                EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 補助科目ＩＤバリデートチェック
        /// </summary>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 小科目ＩＤバリデートチェック
        /// </summary>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 入力された値の精査を実施します。<br/>
        /// Validateメソッドを呼ぶと、GetInvalidMessageメソッドで無効エラーメッセージが取得できます。<br/>
        /// </summary>
        public bool Validate()
        {
            // Messages from failed checks are appended here in check order: type, level, bracket,
            // then the three ids.
            StringBuilder errorMessages = new StringBuilder();
            // Cleared first so a message from an earlier failed call does not survive a later
            // passing call.
            this.m_InvalidMessage = String.Empty;

            // Each check has its own try so one failure does not skip the rest. Only
            // TormetoBEException is caught; any other exception leaves Validate.
            try
            {//データタイプ
                // throwOnError is true so a failed check arrives as a TormetoBEException that the
                // catch below turns into one message line.
                ValidateType(this.Type, true, this.Type);
            }
            catch (TormetoBEException ex)
            {
                errorMessages.AppendLine(ex.Message);
            }

            try
            {//出力階層
                ValidateOutLevel(this.OutLevel, true, this.OutLevel);
            }
            catch (TormetoBEException ex)
            {
                errorMessages.AppendLine(ex.Message);
            }

            try
            {//金額欄括弧
                ValidateMoneyColumnBracket(this.MoneyColumnBracket, true, this.MoneyColumnBracket);
            }
            catch (TormetoBEException ex)
            {
                errorMessages.AppendLine(ex.Message);
            }

            try
            {//科目ＩＤ
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                errorMessages.AppendLine(ex.Message);
            }

            try
            {//補助科目ＩＤ
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                errorMessages.AppendLine(ex.Message);
            }

            try
            {//小科目ＩＤ
                ValidateShoId(this.ShoId, true, this.ShoId);
            }
            catch (TormetoBEException ex)
            {
                errorMessages.AppendLine(ex.Message);
            }

            // Example: if the Type and KmkId checks fail, the builder holds two lines, the message
            // is stored, and the result is false; with no failures the message stays empty and the
            // result is true.
            if (0 < errorMessages.Length)
            {
                // Each message ends with a line break because it was added with AppendLine.
                this.m_InvalidMessage = errorMessages.ToString();
                return false;
            }

            return true;
        }

        #region データタイプ

        /// <summary>
        /// Type is one of five properties marked ToStringParameter, with GroupType, KmkId, HojoId
        /// and ShoId.
        /// </summary>
        [ToStringParameter]
        public DataType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        #endregion

        #region 出力階層

        public IndentCount OutLevel
        {
            get { return m_OutLevel; }
            set { m_OutLevel = value; }
        }
        #endregion

        #region 金額欄括弧

        public MoneyColumnBracket MoneyColumnBracket
        {
            get { return m_MoneyColumnBracket; }
            set { m_MoneyColumnBracket = value; }
        }
        #endregion

        #region 科目属性連結番号

        public int KmkAttributeLinkNumber
        {
            get { return m_KmkAttributeLinkNumber; }
            set { m_KmkAttributeLinkNumber = value; }
        }
        #endregion

        #region 分類タイプ

        [ToStringParameter]
        public long GroupType
        {
            get { return m_GroupType; }
            set { m_GroupType = value; }
        }
        #endregion

        #region 科目ＩＤ

        [ToStringParameter]
        public int KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }
        #endregion

        #region 補助科目ＩＤ

        [ToStringParameter]
        public int HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }
        #endregion

        #region 小科目ＩＤ

        [ToStringParameter]
        public int ShoId
        {
            get { return m_ShoId; }
            set { m_ShoId = value; }
        }
        #endregion

        #region 最下層区分

        public bool BottomLayer
        {
            get { return m_BottomLayer; }
            set { m_BottomLayer = value; }
        }
        #endregion

        #region GetInvalidMessageメソッド
        /// <summary>
        /// 無効エラーメッセージを取得する。
        /// </summary>
        /// <returns>無効エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Empty before any Validate call and after a passing one; otherwise the line-separated
            // messages from the last failing Validate.
            return m_InvalidMessage;
        }
        #endregion

        /// <summary>
        /// オブジェクトのコピーを行う
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEKmkOutputLayout obj)
        {
            // Only the base copy runs here; no field of this class is assigned in this method.
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// クローンを作成します
        /// </summary>
        public new BEKmkOutputLayout Clone()
        {
            // The new modifier hides the base Clone so callers get a BEKmkOutputLayout without
            // casting.
            return (BEKmkOutputLayout)base.Clone();
        }

        /// <summary>
        /// 表示用Entity名
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always just MasterName; the builder holds that one string.
                var result = new StringBuilder();
                result.Append(MasterName);
                return result.ToString();
            }
        }

        /// <summary>
        /// Set to empty at creation, and in this class it is only ever assigned empty or a built
        /// message, so GetInvalidMessage does not return null.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
    }
}
