/*
 * Holds one KmkReference record as a set of int ids plus an update time and two bool flags, and
 * checks those ids. Each id has a public caption constant and a static ValidateXxx method that
 * wraps one EntityValidator.CheckGreater call against 0 in the base ValidateItemHelper. The
 * instance Validate method runs all of those static checks with throwOnError set to true, collects
 * the TormetoBEException messages into one string kept in m_InvalidMessage, and returns false if
 * any were collected. GetInvalidMessage only returns the text stored by the most recent Validate
 * call, so callers must run Validate first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 科目キー参照用科目関連情報
	/// </summary>
	[Serializable]
	public class BEKmkReference : BusinessEntityBase, IRelationalKmkId
	{

        /// <summary>
        /// Text from the last Validate call. It starts as String.Empty and Validate clears it
        /// before every run, so it never keeps messages from an earlier run. It is a plain field of
        /// a [Serializable] class with no NonSerialized mark, so serialization carries it along
        /// with the ids.
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// 資金フラグキャプション（入力チェック用）
        /// </summary>
        public const string ShikinFundModeCaption = "資金収支資金科目フラグ";
        /// <summary>
        /// Backing value for ShikinFundMode. It defaults to false and changes only through the
        /// property setter. Validate does not read it.
        /// </summary>
        private bool m_ShikinFundMode;

        /// <summary>
        /// 資金フラグキャプション（入力チェック用）
        /// </summary>
        public const string CfShikinFundModeCaption = "ＣＦ資金科目フラグ";
        /// <summary>
        /// Backing value for CfShikinFundMode. It defaults to false like m_ShikinFundMode and is
        /// set only through its property.
        /// </summary>
        private bool m_CfShikinFundMode;

        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "KmkReference";
        /// <summary>マスタ名（表示目的）</summary>
        public const string MasterName = "科目関連情報";
        /// <summary>ＩＤキャプション（入力チェック用）</summary>
        public const string IdCaption = "科目関連情報ID";
        /// <summary>
        /// Every int id field starts at 0 on a new object. That is the same number the checks use
        /// as their bound, so running Validate on an object nobody has filled in tests every id
        /// with the value 0.
        /// </summary>
        private int m_Id;
        /// <summary>主科目キャプション（入力チェック用）</summary>
        public const string KmkIdCaption = "主科目ID";
        /// <summary>
        /// KmkId and HojoId are checked one by one, each against 0. No code here ties one to the
        /// other or compares them with the Dr/Cr groups below.
        /// </summary>
        private int m_KmkId;
        /// <summary>補助中小科目キャプション（入力チェック用）</summary>
        public const string HojoIdCaption = "補助中小科目ID";
        private int m_HojoId;
        /// <summary>資金収支借方科目コードキャプション（入力チェック用）</summary>
        public const string DrShikinKmkIdCaption = "資金収支借方科目ID";
        /// <summary>
        /// Start of the DrShikin group of three ids: Kmk, Cyu and Sho. Each has its own caption,
        /// check and property, and Validate checks them in that same order.
        /// </summary>
        private int m_DrShikinKmkId;
        /// <summary>資金収支借方中科目コードキャプション（入力チェック用）</summary>
        public const string DrShikinCyuIdCaption = "資金収支借方中科目ID";
        private int m_DrShikinCyuId;
        /// <summary>資金収支借方小科目コードキャプション（入力チェック用）</summary>
        public const string DrShikinShoIdCaption = "資金収支借方小科目ID";
        private int m_DrShikinShoId;
        /// <summary>資金収支貸方科目コードキャプション（入力チェック用）</summary>
        public const string CrShikinKmkIdCaption = "資金収支貸方科目ID";
        /// <summary>
        /// The CrShikin group mirrors the DrShikin one field for field. Validate runs its three
        /// checks right after the three DrShikin checks.
        /// </summary>
        private int m_CrShikinKmkId;
        /// <summary>資金収支貸方中科目コードキャプション（入力チェック用）</summary>
        public const string CrShikinCyuIdCaption = "資金収支貸方中科目ID";
        private int m_CrShikinCyuId;
        /// <summary>資金収支貸方小科目コードキャプション（入力チェック用）</summary>
        public const string CrShikinShoIdCaption = "資金収支貸方小科目ID";
        private int m_CrShikinShoId;
        /// <summary>ＣＦ直接法借方科目コードキャプション（入力チェック用）</summary>
        public const string DrCfDirectKmkIdCaption = "ＣＦ（直接法）借方科目ID";
        /// <summary>
        /// The DrCfDirect group uses the same Kmk, Cyu, Sho layout as the Shikin groups. Its
        /// captions differ only in the Dr/Cr part.
        /// </summary>
        private int m_DrCfDirectKmkId;
        /// <summary>ＣＦ直接法借方中科目コードキャプション（入力チェック用）</summary>
        public const string DrCfDirectCyuIdCaption = "ＣＦ（直接法）借方中科目ID";
        private int m_DrCfDirectCyuId;
        /// <summary>ＣＦ直接法借方小科目コードキャプション（入力チェック用）</summary>
        public const string DrCfDirectShoIdCaption = "ＣＦ（直接法）借方小科目ID";
        private int m_DrCfDirectShoId;
        /// <summary>ＣＦ直接法貸方科目コードキャプション（入力チェック用）</summary>
        public const string CrCfDirectKmkIdCaption = "ＣＦ（直接法）貸方科目ID";
        /// <summary>
        /// The CrCfDirect group completes the CfDirect pair. Validate checks its three ids after
        /// all of DrCfDirect.
        /// </summary>
        private int m_CrCfDirectKmkId;
        /// <summary>ＣＦ直接法貸方中科目コードキャプション（入力チェック用）</summary>
        public const string CrCfDirectCyuIdCaption = "ＣＦ（直接法）貸方中科目ID";
        private int m_CrCfDirectCyuId;
        /// <summary>ＣＦ直接法貸方小科目コードキャプション（入力チェック用）</summary>
        public const string CrCfDirectShoIdCaption = "ＣＦ（直接法）貸方小科目ID";
        private int m_CrCfDirectShoId;
        /// <summary>ＣＦ間接法借方科目コードキャプション（入力チェック用）</summary>
        public const string DrCfIndirectKmkIdCaption = "ＣＦ（間接法）借方科目ID";
        /// <summary>
        /// The DrCfIndirect group is the third Kmk, Cyu, Sho set on the Dr side.
        /// </summary>
        private int m_DrCfIndirectKmkId;
        /// <summary>ＣＦ間接法借方中科目コードキャプション（入力チェック用）</summary>
        public const string DrCfIndirectCyuIdCaption = "ＣＦ（間接法）借方中科目ID";
        private int m_DrCfIndirectCyuId;
        /// <summary>ＣＦ間接法借方小科目コードキャプション（入力チェック用）</summary>
        public const string DrCfIndirectShoIdCaption = "ＣＦ（間接法）借方小科目ID";
        private int m_DrCfIndirectShoId;
        /// <summary>ＣＦ間接法貸方科目コードキャプション（入力チェック用）</summary>
        public const string CrCfIndirectKmkIdCaption = "ＣＦ（間接法）貸方科目ID";
        /// <summary>
        /// The CrCfIndirect group pairs with DrCfIndirect. Validate checks it before the
        /// CfAdjustment group.
        /// </summary>
        private int m_CrCfIndirectKmkId;
        /// <summary>ＣＦ間接法貸方中科目コードキャプション（入力チェック用）</summary>
        public const string CrCfIndirectCyuIdCaption = "ＣＦ（間接法）貸方中科目ID";
        private int m_CrCfIndirectCyuId;
        /// <summary>ＣＦ間接法貸方小科目コードキャプション（入力チェック用）</summary>
        public const string CrCfIndirectShoIdCaption = "ＣＦ（間接法）貸方小科目ID";
        private int m_CrCfIndirectShoId;
        /// <summary>ＣＦ間接法調整科目コードキャプション（入力チェック用）</summary>
        public const string CfAdjustmentKmkIdCaption = "ＣＦ（間接法）調整科目ID";
        /// <summary>
        /// The CfAdjustment group has the same three levels but no Dr/Cr split, so it has three
        /// fields rather than six.
        /// </summary>
        private int m_CfAdjustmentKmkId;
        /// <summary>ＣＦ間接法調整中科目コードキャプション（入力チェック用）</summary>
        public const string CfAdjustmentCyuIdCaption = "ＣＦ（間接法）調整中科目ID";
        private int m_CfAdjustmentCyuId;
        /// <summary>ＣＦ間接法調整小科目コードキャプション（入力チェック用）</summary>
        public const string CfAdjustmentShoIdCaption = "ＣＦ（間接法）調整小科目ID";
        private int m_CfAdjustmentShoId;
        /// <summary>控除対象科目コードキャプション（入力チェック用）</summary>
        public const string ConnectionKmkIdCaption = "控除対象科目ID";
        /// <summary>
        /// ConnectionKmkId and ConnectionHojoId form a two-field pair. Each is checked on its own;
        /// no rule links the pair.
        /// </summary>
        private int m_ConnectionKmkId;
        /// <summary>控除対象補助科目コードキャプション（入力チェック用）</summary>
        public const string ConnectionHojoIdCaption = "控除対象補助科目ID";
        private int m_ConnectionHojoId;
        /// <summary>正味財産科目コードキャプション（入力チェック用）</summary>
        public const string ShomiIdCaption = "正味財産科目ID";
        /// <summary>
        /// ShomiId, KikinId and SubKikinId are single ids. Validate checks them last, in this
        /// order.
        /// </summary>
        private int m_ShomiId;
        /// <summary>基金科目コードキャプション（入力チェック用）</summary>
        public const string KikinIdCaption = "基金科目ID";
        /// <summary>
        /// KikinId has its own caption and check, and nothing compares it with SubKikinId.
        /// </summary>
        private int m_KikinId;
        /// <summary>代替基金科目コードキャプション（入力チェック用）</summary>
        public const string SubKikinIdCaption = "代替基金ID";
        /// <summary>
        /// SubKikinId's check is the last one Validate runs, so its message, if any, ends the error
        /// text.
        /// </summary>
        private int m_SubKikinId;
        /// <summary>更新日付時間キャプション（入力チェック用）</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// UpdateTime has a caption constant but no ValidateXxx method, and Validate checks nothing
        /// on it. An unset value stays at DateTime.MinValue, the default for a DateTime field.
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 資金フラグ（入力チェック用）
        /// </summary>
        public bool ShikinFundMode
        {
            // A plain field read. Nothing in this class derives this flag or changes it.
            get { return this.m_ShikinFundMode; }
            // The setter stores the value with no check and does not reset m_InvalidMessage.
            set { this.m_ShikinFundMode = value; }
        }

        /// <summary>
        /// 資金フラグ（入力チェック用）
        /// </summary>
        public bool CfShikinFundMode
        {
            // Same pattern as ShikinFundMode, but with its own separate backing field.
            get { return this.m_CfShikinFundMode; }
            // The setter stores the value unchecked, like every setter in this class.
            set { this.m_CfShikinFundMode = value; }
        }

        #region 存在検証メソッド

        /// <summary>
        /// Idの入力チェック
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateId(int id, bool throwOnError, Object tag)
        {
            // The check sits inside a lambda so that ValidateItemHelper, driven by throwOnError,
            // decides whether a failure comes out as an exception or as the bool result. Validate
            // always passes true and relies on a TormetoBEException being thrown.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // The lambda captures id and tag. IdCaption names the item in any message, and
                    // 0 is the bound handed to CheckGreater.
                    EntityValidator.CheckGreater<int>(id, 0, BEKmkReference.IdCaption, tag);
                });
        }

        /// <summary>
        /// 主科目の入力チェック
        /// </summary>
        /// <param name="kmkId">主科目</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, Object tag)
        {
            // Same shape as ValidateId, but KmkIdCaption is passed, so a message from this check
            // names KmkId rather than the record Id.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // kmkId is compared against the same 0 bound as every other id in this class.
                    // No separate range or lookup is applied here.
                    EntityValidator.CheckGreater<int>(kmkId, 0, BEKmkReference.KmkIdCaption, tag);
                });
        }

        /// <summary>
        /// 補助中小科目の入力チェック
        /// </summary>
        /// <param name="hojoId">補助中小科目</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, Object tag)
        {
            // ValidateHojoId is static like the others, so a screen can check one typed value
            // without building a BEKmkReference instance.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // HojoIdCaption and the caller's tag are passed through to CheckGreater
                    // unchanged.
                    EntityValidator.CheckGreater<int>(hojoId, 0, BEKmkReference.HojoIdCaption, tag);
                });
        }

        /// <summary>
        /// 資金収支借方科目コードの入力チェック
        /// </summary>
        /// <param name="drShikinKmkId">資金収支借方科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrShikinKmkId(int drShikinKmkId, bool throwOnError, Object tag)
        {
            // This is the first of the DrShikin checks. Validate calls it with DrShikinKmkId as
            // both the value and the tag.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // drShikinKmkId is the only value this check looks at. No check compares it
                    // with the Cyu or Sho ids of the same group.
                    EntityValidator.CheckGreater<int>(drShikinKmkId, 0, BEKmkReference.DrShikinKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// 資金収支借方中科目コードの入力チェック
        /// </summary>
        /// <param name="drShikinCyuId">資金収支借方中科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrShikinCyuId(int drShikinCyuId, bool throwOnError, Object tag)
        {
            // The Cyu level of the DrShikin group is checked on its own. A caller may validate it
            // without first validating DrShikinKmkId.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Passing DrShikinCyuIdCaption keeps the message apart from the Kmk and Sho
                    // levels, whose captions differ only in one word.
                    EntityValidator.CheckGreater<int>(drShikinCyuId, 0, BEKmkReference.DrShikinCyuIdCaption, tag);
                });
        }

        /// <summary>
        /// 資金収支借方小科目コードの入力チェック
        /// </summary>
        /// <param name="drShikinShoId">資金収支借方小科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrShikinShoId(int drShikinShoId, bool throwOnError, Object tag)
        {
            // The Sho level closes the DrShikin group. Its failure adds a third line when all
            // three levels fail.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // The bound is 0 here as well. Any change to the rule for Sho ids has to be
                    // made in each Sho method separately.
                    EntityValidator.CheckGreater<int>(drShikinShoId, 0, BEKmkReference.DrShikinShoIdCaption, tag);
                });
        }

        /// <summary>
        /// 資金収支貸方科目コードの入力チェック
        /// </summary>
        /// <param name="crShikinKmkId">資金収支貸方科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrShikinKmkId(int crShikinKmkId, bool throwOnError, Object tag)
        {
            // CrShikin checks mirror the Dr ones, and only the caption differs. For example, a
            // CrShikinKmkId of 0 passes 0 and CrShikinKmkIdCaption.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // crShikinKmkId is captured by the lambda and read only when
                    // ValidateItemHelper runs it.
                    EntityValidator.CheckGreater<int>(crShikinKmkId, 0, BEKmkReference.CrShikinKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// 資金収支貸方中科目コードの入力チェック
        /// </summary>
        /// <param name="crShikinCyuId">資金収支貸方中科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrShikinCyuId(int crShikinCyuId, bool throwOnError, Object tag)
        {
            // A standalone check for the CrShikin Cyu level, usable outside Validate with
            // throwOnError false to get a bool instead of an exception.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // The caption string distinguishes this item from the DrShikin Cyu item in
                    // user-facing text.
                    EntityValidator.CheckGreater<int>(crShikinCyuId, 0, BEKmkReference.CrShikinCyuIdCaption, tag);
                });
        }

        /// <summary>
        /// 資金収支貸方小科目コードの入力チェック
        /// </summary>
        /// <param name="crShikinShoId">資金収支貸方小科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrShikinShoId(int crShikinShoId, bool throwOnError, Object tag)
        {
            // The last of the six Shikin checks. Validate runs it before any of the CF checks.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // crShikinShoId and its caption go to CheckGreater. The tag is forwarded
                    // unchanged for the message suffix.
                    EntityValidator.CheckGreater<int>(crShikinShoId, 0, BEKmkReference.CrShikinShoIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ直接法借方科目コードの入力チェック
        /// </summary>
        /// <param name="drCfDirectKmkId">ＣＦ直接法借方科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrCfDirectKmkId(int drCfDirectKmkId, bool throwOnError, Object tag)
        {
            // This starts the CfDirect checks with the Dr side Kmk level. The pattern matches the
            // Shikin methods, with the CfDirect captions.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // drCfDirectKmkId is checked against 0. No Shikin value is consulted.
                    EntityValidator.CheckGreater<int>(drCfDirectKmkId, 0, BEKmkReference.DrCfDirectKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ直接法借方中科目コードの入力チェック
        /// </summary>
        /// <param name="drCfDirectCyuId">ＣＦ直接法借方中科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrCfDirectCyuId(int drCfDirectCyuId, bool throwOnError, Object tag)
        {
            // The Dr side Cyu level for CfDirect, kept separate so each level gets its own message
            // line.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // DrCfDirectCyuIdCaption is the item name placed in the message.
                    EntityValidator.CheckGreater<int>(drCfDirectCyuId, 0, BEKmkReference.DrCfDirectCyuIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ直接法借方小科目コードの入力チェック
        /// </summary>
        /// <param name="drCfDirectShoId">ＣＦ直接法借方小科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrCfDirectShoId(int drCfDirectShoId, bool throwOnError, Object tag)
        {
            // The Dr side Sho level for CfDirect. Validate calls it third in the group.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // The same 0 bound as the rest. Only the captured value and caption change.
                    EntityValidator.CheckGreater<int>(drCfDirectShoId, 0, BEKmkReference.DrCfDirectShoIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ直接法貸方科目コードの入力チェック
        /// </summary>
        /// <param name="crCfDirectKmkId">ＣＦ直接法貸方科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrCfDirectKmkId(int crCfDirectKmkId, bool throwOnError, Object tag)
        {
            // The Cr side of CfDirect begins here. Its order inside Validate is Kmk, Cyu, then
            // Sho.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // crCfDirectKmkId is the value checked. The tag is passed through for the
                    // message suffix.
                    EntityValidator.CheckGreater<int>(crCfDirectKmkId, 0, BEKmkReference.CrCfDirectKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ直接法貸方中科目コードの入力チェック
        /// </summary>
        /// <param name="crCfDirectCyuId">ＣＦ直接法貸方中科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrCfDirectCyuId(int crCfDirectCyuId, bool throwOnError, Object tag)
        {
            // The Cr side Cyu level for CfDirect. With throwOnError false, the bool result alone
            // reports the outcome.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // CrCfDirectCyuIdCaption keeps this message distinct from its Dr counterpart.
                    EntityValidator.CheckGreater<int>(crCfDirectCyuId, 0, BEKmkReference.CrCfDirectCyuIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ直接法貸方小科目コードの入力チェック
        /// </summary>
        /// <param name="crCfDirectShoId">ＣＦ直接法貸方小科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrCfDirectShoId(int crCfDirectShoId, bool throwOnError, Object tag)
        {
            // The last CfDirect check. A failure adds one line after any earlier CfDirect lines.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // crCfDirectShoId is compared against 0 through CheckGreater.
                    EntityValidator.CheckGreater<int>(crCfDirectShoId, 0, BEKmkReference.CrCfDirectShoIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法借方科目コードの入力チェック
        /// </summary>
        /// <param name="drCfIndirectKmkId">ＣＦ間接法借方科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrCfIndirectKmkId(int drCfIndirectKmkId, bool throwOnError, Object tag)
        {
            // The CfIndirect checks start with the Dr side Kmk level. Their layout is identical to
            // CfDirect, with only the captions changed.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // drCfIndirectKmkId and its caption are the only inputs apart from tag.
                    EntityValidator.CheckGreater<int>(drCfIndirectKmkId, 0, BEKmkReference.DrCfIndirectKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法借方中科目コードの入力チェック
        /// </summary>
        /// <param name="drCfIndirectCyuId">ＣＦ間接法借方中科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrCfIndirectCyuId(int drCfIndirectCyuId, bool throwOnError, Object tag)
        {
            // The Dr side Cyu level for CfIndirect is checked independently of its Kmk level.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // The caption passed is DrCfIndirectCyuIdCaption.
                    EntityValidator.CheckGreater<int>(drCfIndirectCyuId, 0, BEKmkReference.DrCfIndirectCyuIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法借方小科目コードの入力チェック
        /// </summary>
        /// <param name="drCfIndirectShoId">ＣＦ間接法借方小科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateDrCfIndirectShoId(int drCfIndirectShoId, bool throwOnError, Object tag)
        {
            // The Dr side Sho level for CfIndirect. Validate runs it before the Cr side starts.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // drCfIndirectShoId is checked against the shared bound 0.
                    EntityValidator.CheckGreater<int>(drCfIndirectShoId, 0, BEKmkReference.DrCfIndirectShoIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法貸方科目コードの入力チェック
        /// </summary>
        /// <param name="crCfIndirectKmkId">ＣＦ間接法貸方科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrCfIndirectKmkId(int crCfIndirectKmkId, bool throwOnError, Object tag)
        {
            // The Cr side of CfIndirect begins with the Kmk level.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // crCfIndirectKmkId goes to CheckGreater with its own caption.
                    EntityValidator.CheckGreater<int>(crCfIndirectKmkId, 0, BEKmkReference.CrCfIndirectKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法貸方中科目コードの入力チェック
        /// </summary>
        /// <param name="crCfIndirectCyuId">ＣＦ間接法貸方中科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrCfIndirectCyuId(int crCfIndirectCyuId, bool throwOnError, Object tag)
        {
            // The Cr side Cyu level for CfIndirect follows the same helper pattern.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // CrCfIndirectCyuIdCaption is passed as the item name.
                    EntityValidator.CheckGreater<int>(crCfIndirectCyuId, 0, BEKmkReference.CrCfIndirectCyuIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法貸方小科目コードの入力チェック
        /// </summary>
        /// <param name="crCfIndirectShoId">ＣＦ間接法貸方小科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCrCfIndirectShoId(int crCfIndirectShoId, bool throwOnError, Object tag)
        {
            // The last CfIndirect check, run just before the CfAdjustment group.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // crCfIndirectShoId is checked against 0.
                    EntityValidator.CheckGreater<int>(crCfIndirectShoId, 0, BEKmkReference.CrCfIndirectShoIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法調整科目コードの入力チェック
        /// </summary>
        /// <param name="cfAdjustmentKmkId">ＣＦ間接法調整科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCfAdjustmentKmkId(int cfAdjustmentKmkId, bool throwOnError, Object tag)
        {
            // The CfAdjustment group has no Dr/Cr sides, so three methods cover it, starting with
            // the Kmk level.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // cfAdjustmentKmkId and CfAdjustmentKmkIdCaption go to CheckGreater.
                    EntityValidator.CheckGreater<int>(cfAdjustmentKmkId, 0, BEKmkReference.CfAdjustmentKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法調整中科目コードの入力チェック
        /// </summary>
        /// <param name="cfAdjustmentCyuId">ＣＦ間接法調整中科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCfAdjustmentCyuId(int cfAdjustmentCyuId, bool throwOnError, Object tag)
        {
            // The Cyu level of CfAdjustment, checked on its own like every level.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // CfAdjustmentCyuIdCaption names the item in the message.
                    EntityValidator.CheckGreater<int>(cfAdjustmentCyuId, 0, BEKmkReference.CfAdjustmentCyuIdCaption, tag);
                });
        }

        /// <summary>
        /// ＣＦ間接法調整小科目コードの入力チェック
        /// </summary>
        /// <param name="cfAdjustmentShoId">ＣＦ間接法調整小科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateCfAdjustmentShoId(int cfAdjustmentShoId, bool throwOnError, Object tag)
        {
            // The Sho level of CfAdjustment, the last of the three-level groups.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // cfAdjustmentShoId is compared against 0.
                    EntityValidator.CheckGreater<int>(cfAdjustmentShoId, 0, BEKmkReference.CfAdjustmentShoIdCaption, tag);
                });
        }

        /// <summary>
        /// 控除対象科目コードの入力チェック
        /// </summary>
        /// <param name="connectionKmkId">控除対象科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateConnectionKmkId(int connectionKmkId, bool throwOnError, Object tag)
        {
            // The first of the Connection pair. Nothing checks it together with ConnectionHojoId.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // connectionKmkId and its caption go to CheckGreater unchanged.
                    EntityValidator.CheckGreater<int>(connectionKmkId, 0, BEKmkReference.ConnectionKmkIdCaption, tag);
                });
        }

        /// <summary>
        /// 控除対象補助科目コードの入力チェック
        /// </summary>
        /// <param name="connectionHojoId">控除対象補助科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateConnectionHojoId(int connectionHojoId, bool throwOnError, Object tag)
        {
            // The second of the Connection pair, checked the same way.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // ConnectionHojoIdCaption is the item name used.
                    EntityValidator.CheckGreater<int>(connectionHojoId, 0, BEKmkReference.ConnectionHojoIdCaption, tag);
                });
        }

        /// <summary>
        /// 正味財産科目コードの入力チェック
        /// </summary>
        /// <param name="shomiId">正味財産科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateShomiId(int shomiId, bool throwOnError, Object tag)
        {
            // A single-id check for ShomiId, with the same helper and bound as the groups above.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // shomiId is compared against 0.
                    EntityValidator.CheckGreater<int>(shomiId, 0, BEKmkReference.ShomiIdCaption, tag);
                });
        }

        /// <summary>
        /// 基金科目コードの入力チェック
        /// </summary>
        /// <param name="kikinId">基金科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateKikinId(int kikinId, bool throwOnError, Object tag)
        {
            // A single-id check for KikinId.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // kikinId and KikinIdCaption go to CheckGreater.
                    EntityValidator.CheckGreater<int>(kikinId, 0, BEKmkReference.KikinIdCaption, tag);
                });
        }

        /// <summary>
        /// 代替基金科目コードの入力チェック
        /// </summary>
        /// <param name="subKikinId">代替基金科目コード</param>
        /// <param name="throwOnError">エラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">この項目の入力チェックでコードエラーのあった場合にユーザーに表示するメッセージの後につける値</param>
        /// <returns>エラーがあっても例外を発生させない場合はこれがtrueを返せばその値は正しい</returns>
        public static bool ValidateSubKikinId(int subKikinId, bool throwOnError, Object tag)
        {
            // A single-id check for SubKikinId, the last static check in the region.
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // subKikinId is compared against 0, like every other id here.
                    EntityValidator.CheckGreater<int>(subKikinId, 0, BEKmkReference.SubKikinIdCaption, tag);
                });
        }

        #endregion 存在検証メソッド

		/// <summary>
		/// エンティティを検証する
		/// </summary>
		/// <returns>エンティティの値に問題がない場合はtrueを返す</returns>
		public bool Validate()
		{
            // This collects one line per failed check and stays empty when every check passes,
            // which is what the final test reads.
            StringBuilder errorList = new StringBuilder();

            // Clearing first means a passing run leaves String.Empty behind rather than the text
            // of an earlier failing run.
            this.m_InvalidMessage = string.Empty;

            // Checks run in a fixed order, Id first and SubKikinId last, and the messages keep
            // that order. The ShikinFundMode flags, CfShikinFundMode and UpdateTime are not part
            // of any check.
            try
            {
                // Each check runs in its own try block, so one failed item does not stop the rest;
                // every failure adds its message and the method reports them all at once. Only
                // TormetoBEException is caught, so any other exception from a check leaves
                // Validate without setting the message. The value itself is passed as the tag, so
                // each message ends with the number that failed.
                BEKmkReference.ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine adds Environment.NewLine after each message, so every line, including
                // the last, ends with a line break.
                errorList.AppendLine(ex.Message);
            }
            try
            {
                // KmkId is read through its property, which returns the field as is.
                BEKmkReference.ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            // The six Shikin checks follow, Dr side then Cr side, each in Kmk, Cyu, Sho order.
            try
            {
                BEKmkReference.ValidateDrShikinKmkId(this.DrShikinKmkId, true, this.DrShikinKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateDrShikinCyuId(this.DrShikinCyuId, true, this.DrShikinCyuId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateDrShikinShoId(this.DrShikinShoId, true, this.DrShikinShoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrShikinKmkId(this.CrShikinKmkId, true, this.CrShikinKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrShikinCyuId(this.CrShikinCyuId, true, this.CrShikinCyuId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrShikinShoId(this.CrShikinShoId, true, this.CrShikinShoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            // The six CfDirect checks follow, in the same Dr-then-Cr layout as the Shikin block.
            try
            {
                BEKmkReference.ValidateDrCfDirectKmkId(this.DrCfDirectKmkId, true, this.DrCfDirectKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateDrCfDirectCyuId(this.DrCfDirectCyuId, true, this.DrCfDirectCyuId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateDrCfDirectShoId(this.DrCfDirectShoId, true, this.DrCfDirectShoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrCfDirectKmkId(this.CrCfDirectKmkId, true, this.CrCfDirectKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrCfDirectCyuId(this.CrCfDirectCyuId, true, this.CrCfDirectCyuId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrCfDirectShoId(this.CrCfDirectShoId, true, this.CrCfDirectShoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            // The six CfIndirect checks follow, in the same layout.
            try
            {
                BEKmkReference.ValidateDrCfIndirectKmkId(this.DrCfIndirectKmkId, true, this.DrCfIndirectKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateDrCfIndirectCyuId(this.DrCfIndirectCyuId, true, this.DrCfIndirectCyuId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateDrCfIndirectShoId(this.DrCfIndirectShoId, true, this.DrCfIndirectShoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrCfIndirectKmkId(this.CrCfIndirectKmkId, true, this.CrCfIndirectKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrCfIndirectCyuId(this.CrCfIndirectCyuId, true, this.CrCfIndirectCyuId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCrCfIndirectShoId(this.CrCfIndirectShoId, true, this.CrCfIndirectShoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            // The three CfAdjustment checks follow, with no Dr/Cr split.
            try
            {
                BEKmkReference.ValidateCfAdjustmentKmkId(this.CfAdjustmentKmkId, true, this.CfAdjustmentKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCfAdjustmentCyuId(this.CfAdjustmentCyuId, true, this.CfAdjustmentCyuId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateCfAdjustmentShoId(this.CfAdjustmentShoId, true, this.CfAdjustmentShoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            // The Connection pair is checked next, Kmk before Hojo.
            try
            {
                BEKmkReference.ValidateConnectionKmkId(this.ConnectionKmkId, true, this.ConnectionKmkId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateConnectionHojoId(this.ConnectionHojoId, true, this.ConnectionHojoId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            // ShomiId, KikinId and SubKikinId close the list.
            try
            {
                BEKmkReference.ValidateShomiId(this.ShomiId, true, this.ShomiId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateKikinId(this.KikinId, true, this.KikinId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }
            try
            {
                BEKmkReference.ValidateSubKikinId(this.SubKikinId, true, this.SubKikinId);
            }
            catch (TormetoBEException ex)
            {
                errorList.AppendLine(ex.Message);
            }

            // A non-zero length means at least one check threw. For example, if only KmkId and
            // ShomiId fail, errorList holds two lines, KmkId first, and the method returns false.
            if (0 < errorList.Length)
            {
                // The stored text keeps the trailing line break from the last AppendLine.
                // GetInvalidMessage returns it unchanged.
                this.m_InvalidMessage = errorList.ToString();
                return (false);
            }
            // Reached only when no check added a message, leaving m_InvalidMessage as the
            // String.Empty set at the start.
            return (true);
		}

        #region プロパティ

        /// <summary>科目関連情報ＩＤ</summary>
        [ToStringParameter]
		public int Id
		{
			// Getters and setters throughout this region are plain field access. A bad value is
			// accepted here and surfaces only when Validate runs.
			get { return m_Id; }
			// Setting Id does not clear m_InvalidMessage, so the stored text can describe values
			// that have since changed.
			set { m_Id = value; }
		}
        /// <summary>主科目</summary>
        [ToStringParameter]
		public int KmkId
		{
			// Like every id property, KmkId carries ToStringParameter. UpdateTime and the two
			// flags do not.
			get { return m_KmkId; }
			set { m_KmkId = value; }
		}
        /// <summary>補助中小科目</summary>
        [ToStringParameter]
		public int HojoId
		{
			get { return m_HojoId; }
			set { m_HojoId = value; }
		}
        /// <summary>資金収支借方科目コード</summary>
        [ToStringParameter]
		public int DrShikinKmkId
		{
			// The property reads the DrShikin Kmk field, which Validate checks through this
			// getter.
			get { return m_DrShikinKmkId; }
			set { m_DrShikinKmkId = value; }
		}
        /// <summary>資金収支借方中科目コード</summary>
        [ToStringParameter]
		public int DrShikinCyuId
		{
			get { return m_DrShikinCyuId; }
			set { m_DrShikinCyuId = value; }
		}
        /// <summary>資金収支借方小科目コード</summary>
        [ToStringParameter]
		public int DrShikinShoId
		{
			get { return m_DrShikinShoId; }
			set { m_DrShikinShoId = value; }
		}
        /// <summary>資金収支貸方科目コード</summary>
        [ToStringParameter]
		public int CrShikinKmkId
		{
			get { return m_CrShikinKmkId; }
			set { m_CrShikinKmkId = value; }
		}
        /// <summary>資金収支貸方中科目コード</summary>
        [ToStringParameter]
		public int CrShikinCyuId
		{
			get { return m_CrShikinCyuId; }
			set { m_CrShikinCyuId = value; }
		}
        /// <summary>資金収支貸方小科目コード</summary>
        [ToStringParameter]
		public int CrShikinShoId
		{
			get { return m_CrShikinShoId; }
			set { m_CrShikinShoId = value; }
		}
        /// <summary>ＣＦ直接法借方科目コード</summary>
        [ToStringParameter]
		public int DrCfDirectKmkId
		{
			// This property is the one Validate reads for the CfDirect Dr Kmk check.
			get { return m_DrCfDirectKmkId; }
			set { m_DrCfDirectKmkId = value; }
		}
        /// <summary>ＣＦ直接法借方中科目コード</summary>
        [ToStringParameter]
		public int DrCfDirectCyuId
		{
			get { return m_DrCfDirectCyuId; }
			set { m_DrCfDirectCyuId = value; }
		}
        /// <summary>ＣＦ直接法借方小科目コード</summary>
        [ToStringParameter]
		public int DrCfDirectShoId
		{
			get { return m_DrCfDirectShoId; }
			set { m_DrCfDirectShoId = value; }
		}
        /// <summary>ＣＦ直接法貸方科目コード</summary>
        [ToStringParameter]
		public int CrCfDirectKmkId
		{
			get { return m_CrCfDirectKmkId; }
			set { m_CrCfDirectKmkId = value; }
		}
        /// <summary>ＣＦ直接法貸方中科目コード</summary>
        [ToStringParameter]
		public int CrCfDirectCyuId
		{
			get { return m_CrCfDirectCyuId; }
			set { m_CrCfDirectCyuId = value; }
		}
        /// <summary>ＣＦ直接法貸方小科目コード</summary>
        [ToStringParameter]
		public int CrCfDirectShoId
		{
			get { return m_CrCfDirectShoId; }
			set { m_CrCfDirectShoId = value; }
		}
        /// <summary>ＣＦ間接法借方科目コード</summary>
        [ToStringParameter]
		public int DrCfIndirectKmkId
		{
			// This property is the one Validate reads for the CfIndirect Dr Kmk check.
			get { return m_DrCfIndirectKmkId; }
			set { m_DrCfIndirectKmkId = value; }
		}
        /// <summary>ＣＦ間接法借方中科目コード</summary>
        [ToStringParameter]
		public int DrCfIndirectCyuId
		{
			get { return m_DrCfIndirectCyuId; }
			set { m_DrCfIndirectCyuId = value; }
		}
        /// <summary>ＣＦ間接法借方小科目コード</summary>
        [ToStringParameter]
		public int DrCfIndirectShoId
		{
			get { return m_DrCfIndirectShoId; }
			set { m_DrCfIndirectShoId = value; }
		}
        /// <summary>ＣＦ間接法貸方科目コード</summary>
        [ToStringParameter]
		public int CrCfIndirectKmkId
		{
			get { return m_CrCfIndirectKmkId; }
			set { m_CrCfIndirectKmkId = value; }
		}
        /// <summary>ＣＦ間接法貸方中科目コード</summary>
        [ToStringParameter]
		public int CrCfIndirectCyuId
		{
			get { return m_CrCfIndirectCyuId; }
			set { m_CrCfIndirectCyuId = value; }
		}
        /// <summary>ＣＦ間接法貸方小科目コード</summary>
        [ToStringParameter]
		public int CrCfIndirectShoId
		{
			get { return m_CrCfIndirectShoId; }
			set { m_CrCfIndirectShoId = value; }
		}
        /// <summary>ＣＦ間接法調整科目コード</summary>
        [ToStringParameter]
		public int CfAdjustmentKmkId
		{
			// There is one CfAdjustment property per level, with no Dr/Cr variants.
			get { return m_CfAdjustmentKmkId; }
			set { m_CfAdjustmentKmkId = value; }
		}
        /// <summary>ＣＦ間接法調整中科目コード</summary>
        [ToStringParameter]
		public int CfAdjustmentCyuId
		{
			get { return m_CfAdjustmentCyuId; }
			set { m_CfAdjustmentCyuId = value; }
		}
        /// <summary>ＣＦ間接法調整小科目コード</summary>
        [ToStringParameter]
		public int CfAdjustmentShoId
		{
			get { return m_CfAdjustmentShoId; }
			set { m_CfAdjustmentShoId = value; }
		}
        /// <summary>控除対象科目コード</summary>
        [ToStringParameter]
		public int ConnectionKmkId
		{
			// A plain Connection Kmk accessor, read by Validate.
			get { return m_ConnectionKmkId; }
			set { m_ConnectionKmkId = value; }
		}
        /// <summary>控除対象補助科目コード</summary>
        [ToStringParameter]
		public int ConnectionHojoId
		{
			get { return m_ConnectionHojoId; }
			set { m_ConnectionHojoId = value; }
		}
        /// <summary>正味財産科目コード</summary>
        [ToStringParameter]
		public int ShomiId
		{
			get { return m_ShomiId; }
			set { m_ShomiId = value; }
		}
        /// <summary>基金科目コード</summary>
        [ToStringParameter]
		public int KikinId
		{
			get { return m_KikinId; }
			set { m_KikinId = value; }
		}
        /// <summary>代替基金科目コード</summary>
        [ToStringParameter]
		public int SubKikinId
		{
			// SubKikinId is the last property checked by Validate.
			get { return m_SubKikinId; }
			set { m_SubKikinId = value; }
		}
        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime
		{
			// UpdateTime has no ToStringParameter attribute and no check. It is stored and
			// returned as given.
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
        #endregion

        /// <summary>
        /// 入力チェックで参照できるエラーメッセージを得る
        /// この値はValidateメソッドによって設定されます
        /// </summary>
        /// <returns>入力チェックで参照できるエラーメッセージ</returns>
        public string GetInvalidMessage()
		{
            // This returns String.Empty before any Validate call and after a passing one, and
            // otherwise returns the newline-separated messages from the last failing call.
            return this.m_InvalidMessage;
        }

		/// <summary>
		/// 指定したBEKmkReferenceオブジェクトに自分自身の内容をコピーします
		/// </summary>
		/// <param name="obj">内容の設定対象となるBEKmkReferenceオブジェクト</param>
		public void CopyTo(BEKmkReference obj)
		{
			// What gets copied is decided entirely by BusinessEntityBase.CopyTo. This overload
			// only narrows the parameter type to BEKmkReference.
			base.CopyTo(obj);
		}

		/// <summary>
		/// 自分自身の内容をコピーしたBEKmkReferenceオブジェクトを返します
		/// </summary>
		/// <returns>自分と同じ内容のBEKmkReferenceオブジェクト</returns>
		public new BEKmkReference Clone()
		{
			// `new` hides the base Clone, so a call through a BusinessEntityBase reference reaches
			// the base method, not this one. The cast throws InvalidCastException if the base
			// returns an object of another type.
			return (BEKmkReference)base.Clone();
		}

		/// <summary>
		/// エンティティのデータを判別しやすい文字列を取得する
		/// </summary>
		/// <remarks>デバッグ情報などの表示に使用する</remarks>
		public string DisplayEntity
		{
			get
			{
                // The builder gets only MasterName, so every instance yields the same text
                // whatever its ids hold.
                StringBuilder sb = new StringBuilder();
                sb.Append(BEKmkReference.MasterName);
                // The result equals MasterName; no field values are included.
                return (sb.ToString());
			}
		}
	}
}
