/*
 * Holds one past-year actual record. The record is keyed by YearBefore, JournalClass, MgrId, BuId,
 * KmkId, HojoId, ShoId and DrCrMode, and it carries a list of BEPastZanMonthlyItem rows with the
 * per-month amounts. Each static ValidateX method wraps one field's checks in a lambda and hands
 * it to ValidateItemHelper with the caller's throwOnError flag and tag. The instance Validate runs
 * the eight field checks through BEPastZan's same-named static validators in throwing mode. It
 * gathers every failure message into m_InvalidMessage, so GetInvalidMessage reflects only the most
 * recent Validate call. The three lock-type properties back the master-lock interfaces the class
 * implements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEPastZanBachItemエンティティクラスです。
    /// </summary>
    [Serializable()]
    public class BEPastZanBachItem : BusinessEntityBase, IMasterEntity, IKmkMasterLock, IBuMasterLock, IMgrMasterLock
    {
        #region メンバー

        #region 共通定義

        /// <summary>
        /// 物理テーブル名を定義します。
        /// </summary>
        public const string PhysicalTableName = "PastZan";
        /// <summary>
        /// マスターの名称を定義します。
        /// </summary>
        public const string MasterName = "過年度実績データ";

        /// <summary>
        /// 会計区分IDのキャプションを定義します。
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        /// <summary>
        /// 事業IDのキャプションを定義します。
        /// </summary>
        public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);

        /// <summary>
        /// 年区分のキャプションを定義します。
        /// </summary>
        public const string YearBeforeCaption = "年区分";

        /// <summary>
        /// Starts at the enum's default value, not at a chosen member; whether an untouched record
        /// passes validation therefore depends on what that default is.
        /// </summary>
        private YearBefore m_YearBefore = default(YearBefore);

        /// <summary>
        /// 仕訳区分のキャプションを定義します。
        /// </summary>
        public const string JournalClassCaption = "仕訳区分";

        private JournalClass m_JournalClass = default(JournalClass);

        /// <summary>
        /// The integer keys start at 0. The static checks further down pass a bound of 1 for MgrId
        /// and KmkId and a bound of 0 for BuId, HojoId and ShoId.
        /// </summary>
        private int m_MgrId = 0;

        private int m_BuId = 0;

        /// <summary>
        /// 主科目IDのキャプションを定義します。
        /// </summary>
        public const string KmkIdCaption = "主科目ID";

        private int m_KmkId = 0;

        /// <summary>
        /// 補助中科目IDのキャプションを定義します。
        /// </summary>
        public const string HojoIdCaption = "補助中科目ID";

        private int m_HojoId = 0;

        /// <summary>
        /// 小科目IDのキャプションを定義します。
        /// </summary>
        public const string ShoIdCaption = "小科目ID";

        private int m_ShoId = 0;

        /// <summary>
        /// 貸借区分のキャプションを定義します。
        /// </summary>
        public const string DrCrModeCaption = "貸借区分";

        /// <summary>
        /// Defaults to DrCrMode.Dr rather than to the enum's default value, so a freshly built
        /// record already carries an explicit debit/credit side.
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;

        /// <summary>
        /// 月次金額セットのキャプションを定義します。
        /// </summary>
        public static readonly string MonthlyItemCaption = "月次項目";

        #endregion 共通定義

        #endregion メンバー

        /// <summary>
        /// コンストラクター
        /// </summary>
        public BEPastZanBachItem()
        {
            // Starts with an empty list so monthly rows can be added straight away. The setter is
            // public, so the list can later be replaced or set to null.
            this.MonthlyItem = new List<BEPastZanMonthlyItem>();
        }

        #region プロパティ

        #region 共通項目

        /// <summary>
        /// 年区分を取得または設定します。
        /// </summary>
        public YearBefore YearBefore
        {
            get
            {
                return this.m_YearBefore;
            }
            set
            {
                this.m_YearBefore = value;
            }
        }

        /// <summary>
        /// 仕訳区分を取得または設定します。
        /// </summary>
        public JournalClass JournalClass
        {
            get
            {
                return this.m_JournalClass;
            }
            set
            {
                this.m_JournalClass = value;
            }
        }

        /// <summary>
        /// 会計区分IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get
            {
                return this.m_MgrId;
            }
            set
            {
                this.m_MgrId = value;
            }
        }

        /// <summary>
        /// 事業IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int BuId
        {
            get
            {
                return this.m_BuId;
            }
            set
            {
                this.m_BuId = value;
            }
        }

        /// <summary>
        /// 主科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int KmkId
        {
            get
            {
                return this.m_KmkId;
            }
            set
            {
                this.m_KmkId = value;
            }
        }

        /// <summary>
        /// 補助中科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int HojoId
        {
            get
            {
                return this.m_HojoId;
            }
            set
            {
                this.m_HojoId = value;
            }
        }

        /// <summary>
        /// 小科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int ShoId
        {
            get
            {
                return this.m_ShoId;
            }
            set
            {
                this.m_ShoId = value;
            }
        }

        /// <summary>
        /// 貸借区分を取得または設定します。
        /// </summary>
        public DrCrMode DrCrMode
        {
            get
            {
                return this.m_DrCrMode;
            }
            set
            {
                this.m_DrCrMode = value;
            }
        }

        #endregion 共通項目

        #region 変換項目

        /// <summary>
        /// 月別金額情報のコレクションを取得または設定します。
        /// </summary>
        public List<BEPastZanMonthlyItem> MonthlyItem { get; set; }

        #endregion 変換項目

        #region 再設定項目

        /// <summary>
        /// 事業のマスターロック対象区分を取得または設定します。
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 主科目のマスターロック対象区分を取得または設定します。
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 会計区分のマスターロック対象区分を取得または設定します。
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        #endregion 再設定項目

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// ValidateメソッドがFalseを返した場合、その理由を返します。
        /// </summary>
        /// <returns>Validateのエラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Returns the text built by the last Validate call. It is empty before any call and
            // after a passing run; otherwise it holds one line per failed check.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 受取ったオブジェクトにプロパティ値をコピーします。
        /// </summary>
        /// <param name="obj">受取る側のオブジェクト</param>
        public void CopyTo(BEPastZanBachItem obj)
        {
            // All copying is delegated to BusinessEntityBase.CopyTo. This overload only narrows
            // the parameter type to this entity.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーを作成します。
        /// </summary>
        /// <returns>コピーを返します。</returns>
        public new BEPastZanBachItem Clone()
        {
            // The new modifier hides the base Clone, so only calls made through a
            // BEPastZanBachItem reference get this typed version. The cast succeeds only when the
            // base clone keeps the runtime type.
            return (BEPastZanBachItem)base.Clone();
        }

        #region エンティティ実装

        /// <summary>
        /// エンティティの画面表示名を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The builder receives only the constant MasterName, so every record shows the
                // same display name and no key value is added.
                var sb = new StringBuilder();
                sb.Append(MasterName);

                return sb.ToString();
            }
        }

        #endregion エンティティ実装

        #region 共通Validate

        /// <summary>
        /// 年区分をチェックします。
        /// </summary>
        /// <param name="yearBefore">年区分</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateYearBefore(YearBefore yearBefore, bool throwOnError, object tag)
        {
            // The lambda bundles the checks, and ValidateItemHelper runs it with the caller's
            // throwOnError and tag. One body therefore serves both the throwing and the true/false
            // calling styles.
            return ValidateItemHelper(throwOnError, () =>
                {
                    // None is itself a member of YearBefore, so the enum check alone does not
                    // refuse it; the explicit test below adds that rule.
                    EntityValidator.CheckEnum(yearBefore, typeof(YearBefore), BEPastZanBachItem.YearBeforeCaption, tag);
                    if (yearBefore == TORMETO.Acc.BusinessEntity.YearBefore.None)
                    {
                        // The exception carries both the caption and the caller's tag, so whoever
                        // catches it can tell which field and value failed.
                        throw new TormetoBEEnumException(BEPastZanBachItem.YearBeforeCaption,
                            string.Format("{0}にYearBefore.None(指定なし)を設定することはできません。", BEPastZanBachItem.YearBeforeCaption), tag);
                    }
                });
        }

        /// <summary>
        /// 仕訳区分をチェックします。
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
                {
                    // Only the enum check applies here. Unlike YearBefore and DrCrMode,
                    // JournalClass has no extra test that refuses a None value.
                    EntityValidator.CheckEnum(journalClass, typeof(JournalClass), BEPastZanBachItem.JournalClassCaption, tag);
                });
        }

        /// <summary>
        /// 会計区分IDをチェックします。
        /// </summary>
        /// <param name="mgrId">会計区分ID</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
                {
                    // Uses BEPastZan.MgrIdCaption instead of this class's MgrIdCaption. It passes
                    // a bound of 1, the same as KmkId, while BuId, HojoId and ShoId pass 0.
                    EntityValidator.CheckGreater(mgrId, 1, BEPastZan.MgrIdCaption, tag);
                });
        }

        /// <summary>
        /// 事業IDをチェックします。
        /// </summary>
        /// <param name="buId">事業</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
                {
                    // BuId is checked against 0, not against 1 as MgrId and KmkId are, and its
                    // caption also comes from BEPastZan.
                    EntityValidator.CheckGreater(buId, 0, BEPastZan.BuIdCaption, tag);
                });
        }

        /// <summary>
        /// 主科目IDをチェックします。
        /// </summary>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
                {
                    // KmkId shares MgrId's bound of 1 but takes its caption from this class.
                    EntityValidator.CheckGreater(kmkId, 1, BEPastZanBachItem.KmkIdCaption, tag);
                });
        }

        /// <summary>
        /// 補助中科目IDをチェックします。
        /// </summary>
        /// <param name="hojoId">補助中科目ID</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
                {
                    // HojoId uses the lower bound of 0, the same as BuId and ShoId.
                    EntityValidator.CheckGreater(hojoId, 0, BEPastZanBachItem.HojoIdCaption, tag);
                });
        }

        /// <summary>
        /// 小科目IDをチェックします。
        /// </summary>
        /// <param name="shoId">小科目ID</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // ShoId uses the same bound of 0 as HojoId.
                EntityValidator.CheckGreater(shoId, 0, BEPastZanBachItem.ShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸借区分をチェックします。
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="throwOnError">エラー時　（true＝例外スロー／false＝返り値にFalse）</param>
        /// <param name="tag">例外のタグに格納するオブジェクト</param>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Follows the same two steps as ValidateYearBefore: an enum check, then an
                // explicit refusal of DrCrMode.None, which the enum check would accept as a
                // defined member.
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), BEPastZanBachItem.DrCrModeCaption, tag);
                if (drCrMode == TORMETO.Acc.BusinessEntity.DrCrMode.None)
                {
                    throw new TormetoBEEnumException(BEPastZanBachItem.DrCrModeCaption,
                        string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", BEPastZanBachItem.DrCrModeCaption), tag);
                }
            });
        }

        /// <summary>
        /// プロパティの値チェックを行います。
        /// </summary>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public bool Validate()
        {
            // Collects one line per failing check. Each check sits in its own try, so a failure in
            // one field does not stop the later fields from being examined.
            var sb = new StringBuilder();

            // Clearing first keeps a message from an earlier failed run from surviving a later
            // passing run.
            this.m_InvalidMessage = string.Empty;

            // These calls go to BEPastZan's static validators, not the ones declared in this
            // class, and they pass the field's own value as the exception tag. Only
            // TormetoBEException is caught; any other exception leaves Validate at once with
            // m_InvalidMessage still empty.
            try { BEPastZan.ValidateYearBefore(this.YearBefore, true, this.YearBefore); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            try { BEPastZan.ValidateJournalClass(this.JournalClass, true, this.JournalClass); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            try { BEPastZan.ValidateMgrId(this.MgrId, true, this.MgrId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            try { BEPastZan.ValidateBuId(this.BuId, true, this.BuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            try { BEPastZan.ValidateKmkId(this.KmkId, true, this.KmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            try { BEPastZan.ValidateHojoId(this.HojoId, true, this.HojoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            try { BEPastZan.ValidateShoId(this.ShoId, true, this.ShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            try { BEPastZan.ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // Example: if the MgrId and DrCrMode checks both throw, sb holds two lines in check
            // order. They are stored for GetInvalidMessage and the method returns false.
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        #endregion 共通Validate

        #region プライベート

        /// <summary>
        /// Only Validate writes this field. The empty initial value means GetInvalidMessage never
        /// returns null before the first Validate call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion プライベート

        #endregion メソッド
    }
}
