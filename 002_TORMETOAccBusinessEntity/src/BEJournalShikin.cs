using TORMETO;
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳資金収支ビジネスエンティティクラス
    /// </summary>
    [Serializable()]
    public class BEJournalShikin : BusinessEntityBase, IJournalDataUniqueKey,ISlipDataUniqueKey,ILineNumber,IKmkMasterLock
    {
        #region 定数
        /// <summary>
        /// テーブルの物理名称
        /// </summary>
        public const string PhysicalTableName = "JournalShikin";

        /// <summary>
        /// エンティティ名称
        /// </summary>
        public const string MasterName = "仕訳資金収支";

        /// <summary>
        /// 仕訳資金収支ID項目名
        /// </summary>
        public const string IdCaption = "仕訳資金収支ID";

        /// <summary>
        /// ヘッダーID項目名
        /// </summary>
        public const string HeaderIdCaption = "ヘッダーID";

        /// <summary>
        /// 貸借区分項目名
        /// </summary>
        public const string DrCrModeCaption = "貸借区分";

        /// <summary>
        /// 行番号項目名
        /// </summary>
        public const string LineNumberCaption = "行番号";

        /// <summary>
        /// 資金収支読替え区分項目名
        /// </summary>
        public const string ShikinReplaceClassCaption = "資金収支読替え区分";

        /// <summary>
        /// 資金収支主科目ID項目名
        /// </summary>
        public const string ShikinKmkIdCaption = "資金収支主科目ID";

        /// <summary>
        /// 資金収支中科目ID項目名
        /// </summary>
        public const string ShikinCyuIdCaption = "資金収支中科目ID";

        /// <summary>
        /// 資金収支小科目ID項目名
        /// </summary>
        public const string ShikinShoIdCaption = "資金収支小科目ID";

        /// <summary>
        /// 相手資金収支主科目ID項目名
        /// </summary>
        public const string MatchShikinKmkIdCaption = "相手資金収支主科目ID";

        /// <summary>
        /// 相手資金収支中科目ID項目名
        /// </summary>
        public const string MatchShikinCyuIdCaption = "相手資金収支中科目ID";

        /// <summary>
        /// 相手資金収支小科目ID項目名
        /// </summary>
        public const string MatchShikinShoIdCaption = "相手資金収支小科目ID";

        /// <summary>
        /// 消費税資金収支主科目ID項目名
        /// </summary>
        public const string TaxShikinKmkIdCaption = "消費税資金収支主科目ID";

        /// <summary>
        /// 消費税資金収支中科目ID項目名
        /// </summary>
        public const string TaxShikinCyuIdCaption = "消費税資金収支中科目ID";

        /// <summary>
        /// 消費税資金収支小科目ID項目名
        /// </summary>
        public const string TaxShikinShoIdCaption = "消費税資金収支小科目ID";

        /// <summary>
        /// ＣＦ読替え区分項目名
        /// </summary>
        public const string CfReplaceClassCaption = "ＣＦ読替え区分";

        /// <summary>
        /// ＣＦ（直接法）主科目ID項目名
        /// </summary>
        public const string CfDirectKmkIdCaption = "ＣＦ（直接法）主科目ID";

        /// <summary>
        /// ＣＦ（直接法）中科目ID項目名
        /// </summary>
        public const string CfDirectCyuIdCaption = "ＣＦ（直接法）中科目ID";

        /// <summary>
        /// ＣＦ（直接法）小科目ID項目名
        /// </summary>
        public const string CfDirectShoIdCaption = "ＣＦ（直接法）小科目ID";

        /// <summary>
        /// 相手ＣＦ（直接法）主科目ID項目名
        /// </summary>
        public const string MatchCfDirectKmkIdCaption = "相手ＣＦ（直接法）主科目ID";

        /// <summary>
        /// 相手ＣＦ（直接法）中科目ID項目名
        /// </summary>
        public const string MatchCfDirectCyuIdCaption = "相手ＣＦ（直接法）中科目ID";

        /// <summary>
        /// 相手ＣＦ（直接法）小科目ID項目名
        /// </summary>
        public const string MatchCfDirectShoIdCaption = "相手ＣＦ（直接法）小科目ID";

        /// <summary>
        /// ＣＦ（直接法）消費税主科目ID項目名
        /// </summary>
        public const string CfDirectTaxKmkIdCaption = "ＣＦ（直接法）消費税主科目ID";

        /// <summary>
        /// ＣＦ（直接法）消費税中科目ID項目名
        /// </summary>
        public const string CfDirectTaxCyuIdCaption = "ＣＦ（直接法）消費税中科目ID";

        /// <summary>
        /// ＣＦ（直接法）消費税小科目ID項目名
        /// </summary>
        public const string CfDirectTaxShoIdCaption = "ＣＦ（直接法）消費税小科目ID";

        /// <summary>
        /// ＣＦ（間接法）主科目ID項目名
        /// </summary>
        public const string CfIndirectKmkIdCaption = "ＣＦ（間接法）主科目ID";

        /// <summary>
        /// ＣＦ（間接法）中科目ID項目名
        /// </summary>
        public const string CfIndirectCyuIdCaption = "ＣＦ（間接法）中科目ID";

        /// <summary>
        /// ＣＦ（間接法）小科目ID項目名
        /// </summary>
        public const string CfIndirectShoIdCaption = "ＣＦ（間接法）小科目ID";

        /// <summary>
        /// 相手ＣＦ（間接法）主科目ID項目名
        /// </summary>
        public const string MatchCfIndirectKmkIdCaption = "相手ＣＦ（間接法）主科目ID";

        /// <summary>
        /// 相手ＣＦ（間接法）中科目ID項目名
        /// </summary>
        public const string MatchCfIndirectCyuIdCaption = "相手ＣＦ（間接法）中科目ID";

        /// <summary>
        /// 相手ＣＦ（間接法）小科目ID項目名
        /// </summary>
        public const string MatchCfIndirectShoIdCaption = "相手ＣＦ（間接法）小科目ID";

        /// <summary>
        /// ＣＦ（間接法）消費税主科目ID項目名
        /// </summary>
        public const string CfIndirectTaxKmkIdCaption = "ＣＦ（間接法）消費税主科目ID";

        /// <summary>
        /// ＣＦ（間接法）消費税中科目ID項目名
        /// </summary>
        public const string CfIndirectTaxCyuIdCaption = "ＣＦ（間接法）消費税中科目ID";

        /// <summary>
        /// ＣＦ（間接法）消費税小科目ID項目名
        /// </summary>
        public const string CfIndirectTaxShoIdCaption = "ＣＦ（間接法）消費税小科目ID";

        /// <summary>
        /// ＣＦ（間接法）調整主科目ID項目名
        /// </summary>
        public const string CfAdjustmentKmkIdCaption = "ＣＦ（間接法）調整主科目ID";

        /// <summary>
        /// ＣＦ（間接法）調整中科目ID項目名
        /// </summary>
        public const string CfAdjustmentCyuIdCaption = "ＣＦ（間接法）調整中科目ID";

        /// <summary>
        /// ＣＦ（間接法）調整小科目ID項目名
        /// </summary>
        public const string CfAdjustmentShoIdCaption = "ＣＦ（間接法）調整小科目ID";

        /// <summary>
        /// 正味財産科目ID項目名
        /// </summary>
        public const string ShomiIdCaption = "正味財産科目ID";

        /// <summary>
        /// 基金科目ID項目名
        /// </summary>
        public const string KikinIdCaption = "基金主科目ID";

        /// <summary>
        /// 代替基金科目ID項目名
        /// </summary>
        public const string SubKikinIdCaption = "代替基金科目ID";
        /// <summary>
        /// CFPL取引フラグ項目名
        /// </summary>
        public const string CfPLTradeModeCaption = "CFPL取引フラグ";

        /// <summary>
        /// CF税自動計算仕訳フラグ項目名
        /// </summary>
        public const string CfAutoCalcTaxModeCaption = "CF税自動計算仕訳フラグ";

        /// <summary>
        /// 更新日付時間項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        #endregion

        #region 変数
        /// <summary>
        /// This property is not included in Validate, so any value passes validation.
        /// </summary>
        public MasterLockType KmkLockType { get; set; }
        /// <summary>
        /// 仕訳資金収支ID
        /// </summary>
        private int m_Id = 0;
        /// <summary>
        /// ヘッダーID
        /// </summary>
        private int m_HeaderId = 0;
        /// <summary>
        /// 貸借区分
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.None;
        /// <summary>
        /// 行番号
        /// </summary>
        private int m_LineNumber = 0;
        /// <summary>
        /// 資金収支読替え区分
        /// </summary>
        private bool m_ShikinReplaceClass = false;
        /// <summary>
        /// 資金収支主科目ID
        /// </summary>
        private int m_ShikinKmkId = 0;
        /// <summary>
        /// 資金収支中科目ID
        /// </summary>
        private int m_ShikinCyuId = 0;
        /// <summary>
        /// 資金収支小科目ID
        /// </summary>
        private int m_ShikinShoId = 0;
        /// <summary>
        /// 相手資金収支主科目ID
        /// </summary>
        private int m_MatchShikinKmkId = 0;
        /// <summary>
        /// 相手資金収支中科目ID
        /// </summary>
        private int m_MatchShikinCyuId = 0;
        /// <summary>
        /// 相手資金収支小科目ID
        /// </summary>
        private int m_MatchShikinShoId = 0;
        /// <summary>
        /// 消費税資金収支主科目ID
        /// </summary>
        private int m_TaxShikinKmkId = 0;
        /// <summary>
        /// 消費税資金収支中科目ID
        /// </summary>
        private int m_TaxShikinCyuId = 0;
        /// <summary>
        /// 消費税資金収支小科目ID
        /// </summary>
        private int m_TaxShikinShoId = 0;
        /// <summary>
        /// ＣＦ読替え区分
        /// </summary>
        private bool m_CfReplaceClass = false;
        /// <summary>
        /// ＣＦ（直接法）主科目ID
        /// </summary>
        private int m_CfDirectKmkId = 0;
        /// <summary>
        /// ＣＦ（直接法）中科目ID
        /// </summary>
        private int m_CfDirectCyuId = 0;
        /// <summary>
        /// ＣＦ（直接法）小科目ID
        /// </summary>
        private int m_CfDirectShoId = 0;
        /// <summary>
        /// 相手ＣＦ（直接法）主科目ID
        /// </summary>
        private int m_MatchCfDirectKmkId = 0;
        /// <summary>
        /// 相手ＣＦ（直接法）中科目ID
        /// </summary>
        private int m_MatchCfDirectCyuId = 0;
        /// <summary>
        /// 相手ＣＦ（直接法）小科目ID
        /// </summary>
        private int m_MatchCfDirectShoId = 0;
        /// <summary>
        /// ＣＦ（直接法）消費税主科目ID
        /// </summary>
        private int m_CfDirectTaxKmkId = 0;
        /// <summary>
        /// ＣＦ（直接法）消費税中科目ID
        /// </summary>
        private int m_CfDirectTaxCyuId = 0;
        /// <summary>
        /// ＣＦ（直接法）消費税小科目ID
        /// </summary>
        private int m_CfDirectTaxShoId = 0;
        /// <summary>
        /// ＣＦ（間接法）主科目ID
        /// </summary>
        private int m_CfIndirectKmkId = 0;
        /// <summary>
        /// ＣＦ（間接法）中科目ID
        /// </summary>
        private int m_CfIndirectCyuId = 0;
        /// <summary>
        /// ＣＦ（間接法）小科目ID
        /// </summary>
        private int m_CfIndirectShoId = 0;
        /// <summary>
        /// 相手ＣＦ（間接法）主科目ID
        /// </summary>
        private int m_MatchCfIndirectKmkId = 0;
        /// <summary>
        /// 相手ＣＦ（間接法）中科目ID
        /// </summary>
        private int m_MatchCfIndirectCyuId = 0;
        /// <summary>
        /// 相手ＣＦ（間接法）小科目ID
        /// </summary>
        private int m_MatchCfIndirectShoId = 0;
        /// <summary>
        /// ＣＦ（間接法）消費税主科目ID
        /// </summary>
        private int m_CfIndirectTaxKmkId = 0;
        /// <summary>
        /// ＣＦ（間接法）消費税中科目ID
        /// </summary>
        private int m_CfIndirectTaxCyuId = 0;
        /// <summary>
        /// ＣＦ（間接法）消費税小科目ID
        /// </summary>
        private int m_CfIndirectTaxShoId = 0;
        /// <summary>
        /// ＣＦ（間接法）調整主科目ID
        /// </summary>
        private int m_CfAdjustmentKmkId = 0;
        /// <summary>
        /// ＣＦ（間接法）調整中科目ID
        /// </summary>
        private int m_CfAdjustmentCyuId = 0;
        /// <summary>
        /// ＣＦ（間接法）調整小科目ID
        /// </summary>
        private int m_CfAdjustmentShoId = 0;
        /// <summary>
        /// 正味財産科目ID
        /// </summary>
        private int m_ShomiId = 0;
        /// <summary>
        /// 基金主科目ID
        /// </summary>
        private int m_KikinId = 0;
        /// <summary>
        /// 代替基金科目ID
        /// </summary>
        private int m_SubKikinId = 0;
        /// <summary>
        /// CFPL取引フラグ
        /// </summary>
        private bool m_CfPLTradeMode = false;
        /// <summary>
        /// CF税自動計算仕訳フラグ
        /// </summary>
        private bool m_CfAutoCalcTaxMode = false;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime = DateTime.MinValue;
        /// <summary>
        /// 無効なデータの状態
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ
        /// <summary>
        /// 仕訳資金収支ID
        /// </summary>
        [ToStringParameter]
        public int Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// ヘッダーID
        /// </summary>
        [ToStringParameter]
        public int HeaderId { get { return m_HeaderId; } set { m_HeaderId = value; } }

        /// <summary>
        /// 貸借区分
        /// </summary>
        public DrCrMode DrCrMode { get { return m_DrCrMode; } set { m_DrCrMode = value; } }

        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber { get { return m_LineNumber; } set { m_LineNumber = value; } }

        /// <summary>
        /// 資金収支読替え区分
        /// </summary>
        public bool ShikinReplaceClass { get { return m_ShikinReplaceClass; } set { m_ShikinReplaceClass = value; } }

        /// <summary>
        /// 資金収支主科目ID
        /// </summary>
        [ToStringParameter]
        public int ShikinKmkId { get { return m_ShikinKmkId; } set { m_ShikinKmkId = value; } }

        /// <summary>
        /// 資金収支中科目ID
        /// </summary>
        [ToStringParameter]
        public int ShikinCyuId { get { return m_ShikinCyuId; } set { m_ShikinCyuId = value; } }

        /// <summary>
        /// 資金収支小科目ID
        /// </summary>
        [ToStringParameter]
        public int ShikinShoId { get { return m_ShikinShoId; } set { m_ShikinShoId = value; } }

        /// <summary>
        /// 相手資金収支主科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchShikinKmkId { get { return m_MatchShikinKmkId; } set { m_MatchShikinKmkId = value; } }

        /// <summary>
        /// 相手資金収支中科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchShikinCyuId { get { return m_MatchShikinCyuId; } set { m_MatchShikinCyuId = value; } }

        /// <summary>
        /// 相手資金収支小科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchShikinShoId { get { return m_MatchShikinShoId; } set { m_MatchShikinShoId = value; } }

        /// <summary>
        /// 消費税資金収支主科目ID
        /// </summary>
        [ToStringParameter]
        public int TaxShikinKmkId { get { return m_TaxShikinKmkId; } set { m_TaxShikinKmkId = value; } }

        /// <summary>
        /// 消費税資金収支中科目ID
        /// </summary>
        [ToStringParameter]
        public int TaxShikinCyuId { get { return m_TaxShikinCyuId; } set { m_TaxShikinCyuId = value; } }

        /// <summary>
        /// 消費税資金収支小科目ID
        /// </summary>
        [ToStringParameter]
        public int TaxShikinShoId { get { return m_TaxShikinShoId; } set { m_TaxShikinShoId = value; } }

        /// <summary>
        /// ＣＦ読替え区分
        /// </summary>
        public bool CfReplaceClass { get { return m_CfReplaceClass; } set { m_CfReplaceClass = value; } }

        /// <summary>
        /// ＣＦ（直接法）主科目ID
        /// </summary>
        [ToStringParameter]
        public int CfDirectKmkId { get { return m_CfDirectKmkId; } set { m_CfDirectKmkId = value; } }

        /// <summary>
        /// ＣＦ（直接法）中科目ID
        /// </summary>
        [ToStringParameter]
        public int CfDirectCyuId { get { return m_CfDirectCyuId; } set { m_CfDirectCyuId = value; } }

        /// <summary>
        /// ＣＦ（直接法）小科目ID
        /// </summary>
        [ToStringParameter]
        public int CfDirectShoId { get { return m_CfDirectShoId; } set { m_CfDirectShoId = value; } }

        /// <summary>
        /// 相手ＣＦ（直接法）主科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchCfDirectKmkId { get { return m_MatchCfDirectKmkId; } set { m_MatchCfDirectKmkId = value; } }

        /// <summary>
        /// 相手ＣＦ（直接法）中科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchCfDirectCyuId { get { return m_MatchCfDirectCyuId; } set { m_MatchCfDirectCyuId = value; } }

        /// <summary>
        /// 相手ＣＦ（直接法）小科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchCfDirectShoId { get { return m_MatchCfDirectShoId; } set { m_MatchCfDirectShoId = value; } }

        /// <summary>
        /// ＣＦ（直接法）消費税主科目ID
        /// </summary>
        [ToStringParameter]
        public int CfDirectTaxKmkId { get { return m_CfDirectTaxKmkId; } set { m_CfDirectTaxKmkId = value; } }

        /// <summary>
        /// ＣＦ（直接法）消費税中科目ID
        /// </summary>
        [ToStringParameter]
        public int CfDirectTaxCyuId { get { return m_CfDirectTaxCyuId; } set { m_CfDirectTaxCyuId = value; } }

        /// <summary>
        /// ＣＦ（直接法）消費税小科目ID
        /// </summary>
        [ToStringParameter]
        public int CfDirectTaxShoId { get { return m_CfDirectTaxShoId; } set { m_CfDirectTaxShoId = value; } }

        /// <summary>
        /// ＣＦ（間接法）主科目ID
        /// </summary>
        [ToStringParameter]
        public int CfIndirectKmkId { get { return m_CfIndirectKmkId; } set { m_CfIndirectKmkId = value; } }

        /// <summary>
        /// ＣＦ（間接法）中科目ID
        /// </summary>
        [ToStringParameter]
        public int CfIndirectCyuId { get { return m_CfIndirectCyuId; } set { m_CfIndirectCyuId = value; } }

        /// <summary>
        /// ＣＦ（間接法）小科目ID
        /// </summary>
        [ToStringParameter]
        public int CfIndirectShoId { get { return m_CfIndirectShoId; } set { m_CfIndirectShoId = value; } }

        /// <summary>
        /// 相手ＣＦ（間接法）主科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchCfIndirectKmkId { get { return m_MatchCfIndirectKmkId; } set { m_MatchCfIndirectKmkId = value; } }

        /// <summary>
        /// 相手ＣＦ（間接法）中科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchCfIndirectCyuId { get { return m_MatchCfIndirectCyuId; } set { m_MatchCfIndirectCyuId = value; } }

        /// <summary>
        /// 相手ＣＦ（間接法）小科目ID
        /// </summary>
        [ToStringParameter]
        public int MatchCfIndirectShoId { get { return m_MatchCfIndirectShoId; } set { m_MatchCfIndirectShoId = value; } }

        /// <summary>
        /// ＣＦ（間接法）消費税主科目ID
        /// </summary>
        [ToStringParameter]
        public int CfIndirectTaxKmkId { get { return m_CfIndirectTaxKmkId; } set { m_CfIndirectTaxKmkId = value; } }

        /// <summary>
        /// ＣＦ（間接法）消費税中科目ID
        /// </summary>
        [ToStringParameter]
        public int CfIndirectTaxCyuId { get { return m_CfIndirectTaxCyuId; } set { m_CfIndirectTaxCyuId = value; } }

        /// <summary>
        /// ＣＦ（間接法）消費税小科目ID
        /// </summary>
        [ToStringParameter]
        public int CfIndirectTaxShoId { get { return m_CfIndirectTaxShoId; } set { m_CfIndirectTaxShoId = value; } }

        /// <summary>
        /// ＣＦ（間接法）調整主科目ID
        /// </summary>
        [ToStringParameter]
        public int CfAdjustmentKmkId { get { return m_CfAdjustmentKmkId; } set { m_CfAdjustmentKmkId = value; } }

        /// <summary>
        /// ＣＦ（間接法）調整中科目ID
        /// </summary>
        [ToStringParameter]
        public int CfAdjustmentCyuId { get { return m_CfAdjustmentCyuId; } set { m_CfAdjustmentCyuId = value; } }

        /// <summary>
        /// ＣＦ（間接法）調整小科目ID
        /// </summary>
        [ToStringParameter]
        public int CfAdjustmentShoId { get { return m_CfAdjustmentShoId; } set { m_CfAdjustmentShoId = value; } }

        /// <summary>
        /// 正味財産科目ID
        /// </summary>
        [ToStringParameter]
        public int ShomiId { get { return m_ShomiId; } set { m_ShomiId = value; } }

        /// <summary>
        /// 基金主科目ID
        /// </summary>
        [ToStringParameter]
        public int KikinId { get { return m_KikinId; } set { m_KikinId = value; } }

        /// <summary>
        /// 代替基金科目ID
        /// </summary>
        [ToStringParameter]
        public int SubKikinId { get { return m_SubKikinId; } set { m_SubKikinId = value; } }
        /// <summary>
        /// CFPL取引フラグ
        /// </summary>
        public bool CfPLTradeMode { get { return m_CfPLTradeMode; } set { m_CfPLTradeMode = value; } }

        /// <summary>
        /// CF税自動計算仕訳フラグ
        /// </summary>
        public bool CfAutoCalcTaxMode { get { return m_CfAutoCalcTaxMode; } set { m_CfAutoCalcTaxMode = value; } }

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime { get { return m_UpdateTime; } set { m_UpdateTime = value; } }

        #endregion

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 無効なデータの状態を取得する（Validateの例外を拾いたくない場合に使用する）
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the text set by the most recent Validate call. It is empty if Validate has
            // not run or if its last run passed. When it is not empty, it holds one line per
            // failed check.
            return m_InvalidMessage;
        }

        #endregion

        #region コピーメソッド
        /// <summary>
        /// プロパティをコピーする
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEJournalShikin obj)
        {
            // Copying is left entirely to the base class. This method adds no steps for the fields
            // declared in this class.
            base.CopyTo(obj);
        }
        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <returns></returns>
        public new BEJournalShikin Clone()
        {
            // The base clone is cast to this type. The cast relies on the base Clone returning an
            // object of the runtime type, which for this class is BEJournalShikin.
            return (BEJournalShikin)base.Clone();
        }
        #endregion

        #region ValidateID項目用メソッド
        /// <summary>
        /// 仕訳資金収支IDを検証する
        /// </summary>
        /// <param name="id">仕訳資金収支ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 仕訳資金収支IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため仕訳Idが不正です。
        /// </exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Every Validate method follows the same pattern. With throwOnError true, the check's
            // exception reaches the caller. With throwOnError false, the helper reports the result
            // as a bool instead.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The lower bound passed here is 0. Most of the account ID checks below use the
                // same bound.
                EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// ヘッダーIDを検証する
        /// </summary>
        /// <param name="headerId">ヘッダーID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ヘッダーIDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// ヘッダーIDが0以下のためヘッダーIdが不正です。
        /// </exception>
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The lower bound for the header ID is 1, unlike the 0 used for the ID and the
                // account IDs. Changing either bound changes which values pass.
                EntityValidator.CheckGreater<int>(headerId, 1, HeaderIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸借区分を検証する
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBEEnumException">
        /// 貸借区分にNoneがセットされています。Debit、Creditのいずれかをセットしてください。
        /// </exception>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // There are two checks here: the value must be a member of the enum, and it must not
            // be None.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The enum check alone would accept DrCrMode.None because it is a defined member.
                // The explicit test below is what rejects None.
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                // None is the default value of the field, so an entity whose direction was never
                // set fails here.
                if (drCrMode == DrCrMode.None)
                {
                    // DrCrMode.Noneがセットされていては困る
                    throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
                }
            });
        }
        /// <summary>
        /// 行番号を検証する
        /// </summary>
        /// <param name="lineNumber">行番号</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。</returns>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The line number uses a lower bound of 1, the same as the header ID.
                EntityValidator.CheckGreater(lineNumber, 1, LineNumberCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支主科目IDを検証する
        /// </summary>
        /// <param name="shikinKmkId">資金収支主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 資金収支主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため資金収支主科目Idが不正です。
        /// </exception>
        public static bool ValidateShikinKmkId(int shikinKmkId, bool throwOnError, object tag)
        {
            // All account IDs in this block are checked against the same bound of 0. Validate
            // checks each of them on every call, whatever the values of ShikinReplaceClass,
            // CfReplaceClass, CfPLTradeMode or CfAutoCalcTaxMode.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(shikinKmkId, 0, ShikinKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支中科目IDを検証する
        /// </summary>
        /// <param name="shikinCyuId">資金収支中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 資金収支中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため資金収支中科目Idが不正です。
        /// </exception>
        public static bool ValidateShikinCyuId(int shikinCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(shikinCyuId, 0, ShikinCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支小科目IDを検証する
        /// </summary>
        /// <param name="shikinShoId">資金収支小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 資金収支小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため資金収支小科目Idが不正です。
        /// </exception>
        public static bool ValidateShikinShoId(int shikinShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(shikinShoId, 0, ShikinShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手資金収支主科目IDを検証する
        /// </summary>
        /// <param name="matchShikinKmkId">相手資金収支主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手資金収支主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手資金収支主科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchShikinKmkId(int matchShikinKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchShikinKmkId, 0, MatchShikinKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手資金収支中科目IDを検証する
        /// </summary>
        /// <param name="matchShikinCyuId">相手資金収支中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手資金収支中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手資金収支中科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchShikinCyuId(int matchShikinCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchShikinCyuId, 0, MatchShikinCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手資金収支小科目IDを検証する
        /// </summary>
        /// <param name="matchShikinShoId">相手資金収支小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手資金収支小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手資金収支小科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchShikinShoId(int matchShikinShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchShikinShoId, 0, MatchShikinShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 消費税資金収支主科目IDを検証する
        /// </summary>
        /// <param name="taxShikinKmkId">消費税資金収支主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 消費税資金収支主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため消費税資金収支主科目Idが不正です。
        /// </exception>
        public static bool ValidateTaxShikinKmkId(int taxShikinKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(taxShikinKmkId, 0, TaxShikinKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 消費税資金収支中科目IDを検証する
        /// </summary>
        /// <param name="taxShikinCyuId">消費税資金収支中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 消費税資金収支中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため消費税資金収支中科目Idが不正です。
        /// </exception>
        public static bool ValidateTaxShikinCyuId(int taxShikinCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(taxShikinCyuId, 0, TaxShikinCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// 消費税資金収支小科目IDを検証する
        /// </summary>
        /// <param name="taxShikinShoId">消費税資金収支小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 消費税資金収支小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため消費税資金収支小科目Idが不正です。
        /// </exception>
        public static bool ValidateTaxShikinShoId(int taxShikinShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(taxShikinShoId, 0, TaxShikinShoIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（直接法）主科目IDを検証する
        /// </summary>
        /// <param name="cfDirectKmkId">ＣＦ（直接法）主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（直接法）主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（直接法）主科目Idが不正です。
        /// </exception>
        public static bool ValidateCfDirectKmkId(int cfDirectKmkId, bool throwOnError, object tag)
        {
            // The cash-flow direct-method IDs use the same bound of 0 as the fund-flow IDs.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfDirectKmkId, 0, CfDirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（直接法）中科目IDを検証する
        /// </summary>
        /// <param name="cfDirectCyuId">ＣＦ（直接法）中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（直接法）中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（直接法）中科目Idが不正です。
        /// </exception>
        public static bool ValidateCfDirectCyuId(int cfDirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfDirectCyuId, 0, CfDirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（直接法）小科目IDを検証する
        /// </summary>
        /// <param name="cfDirectShoId">ＣＦ（直接法）小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（直接法）小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（直接法）小科目Idが不正です。
        /// </exception>
        public static bool ValidateCfDirectShoId(int cfDirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfDirectShoId, 0, CfDirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手ＣＦ（直接法）主科目IDを検証する
        /// </summary>
        /// <param name="matchCfDirectKmkId">相手ＣＦ（直接法）主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手ＣＦ（直接法）主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手ＣＦ（直接法）主科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchCfDirectKmkId(int matchCfDirectKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchCfDirectKmkId, 0, MatchCfDirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手ＣＦ（直接法）中科目IDを検証する
        /// </summary>
        /// <param name="matchCfDirectCyuId">相手ＣＦ（直接法）中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手ＣＦ（直接法）中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手ＣＦ（直接法）中科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchCfDirectCyuId(int matchCfDirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchCfDirectCyuId, 0, MatchCfDirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手ＣＦ（直接法）小科目IDを検証する
        /// </summary>
        /// <param name="matchCfDirectShoId">相手ＣＦ（直接法）小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手ＣＦ（直接法）小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手ＣＦ（直接法）小科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchCfDirectShoId(int matchCfDirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchCfDirectShoId, 0, MatchCfDirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（直接法）消費税主科目IDを検証する
        /// </summary>
        /// <param name="cfDirectTaxKmkId">ＣＦ（直接法）消費税主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（直接法）消費税主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（直接法）消費税主科目Idが不正です。
        /// </exception>
        public static bool ValidateCfDirectTaxKmkId(int cfDirectTaxKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfDirectTaxKmkId, 0, CfDirectTaxKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（直接法）消費税中科目IDを検証する
        /// </summary>
        /// <param name="cfDirectTaxCyuId">ＣＦ（直接法）消費税中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（直接法）消費税中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（直接法）消費税中科目Idが不正です。
        /// </exception>
        public static bool ValidateCfDirectTaxCyuId(int cfDirectTaxCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfDirectTaxCyuId, 0, CfDirectTaxCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（直接法）消費税小科目IDを検証する
        /// </summary>
        /// <param name="cfDirectTaxShoId">ＣＦ（直接法）消費税小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（直接法）消費税小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（直接法）消費税小科目Idが不正です。
        /// </exception>
        public static bool ValidateCfDirectTaxShoId(int cfDirectTaxShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfDirectTaxShoId, 0, CfDirectTaxShoIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）主科目IDを検証する
        /// </summary>
        /// <param name="cfIndirectKmkId">ＣＦ（間接法）主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）主科目Idが不正です。
        /// </exception>
        public static bool ValidateCfIndirectKmkId(int cfIndirectKmkId, bool throwOnError, object tag)
        {
            // The cash-flow indirect-method IDs, including the tax and adjustment IDs, use the
            // same bound of 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfIndirectKmkId, 0, CfIndirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）中科目IDを検証する
        /// </summary>
        /// <param name="cfIndirectCyuId">ＣＦ（間接法）中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）中科目Idが不正です。
        /// </exception>
        public static bool ValidateCfIndirectCyuId(int cfIndirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfIndirectCyuId, 0, CfIndirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）小科目IDを検証する
        /// </summary>
        /// <param name="cfIndirectShoId">ＣＦ（間接法）小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）小科目Idが不正です。
        /// </exception>
        public static bool ValidateCfIndirectShoId(int cfIndirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfIndirectShoId, 0, CfIndirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手ＣＦ（間接法）主科目IDを検証する
        /// </summary>
        /// <param name="matchCfIndirectKmkId">相手ＣＦ（間接法）主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手ＣＦ（間接法）主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手ＣＦ（間接法）主科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchCfIndirectKmkId(int matchCfIndirectKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchCfIndirectKmkId, 0, MatchCfIndirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手ＣＦ（間接法）中科目IDを検証する
        /// </summary>
        /// <param name="matchCfIndirectCyuId">相手ＣＦ（間接法）中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手ＣＦ（間接法）中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手ＣＦ（間接法）中科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchCfIndirectCyuId(int matchCfIndirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchCfIndirectCyuId, 0, MatchCfIndirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// 相手ＣＦ（間接法）小科目IDを検証する
        /// </summary>
        /// <param name="matchCfIndirectShoId">相手ＣＦ（間接法）小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 相手ＣＦ（間接法）小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため相手ＣＦ（間接法）小科目Idが不正です。
        /// </exception>
        public static bool ValidateMatchCfIndirectShoId(int matchCfIndirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(matchCfIndirectShoId, 0, MatchCfIndirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）消費税主科目IDを検証する
        /// </summary>
        /// <param name="cfIndirectTaxKmkId">ＣＦ（間接法）消費税主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）消費税主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）消費税主科目Idが不正です。
        /// </exception>
        public static bool ValidateCfIndirectTaxKmkId(int cfIndirectTaxKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfIndirectTaxKmkId, 0, CfIndirectTaxKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）消費税中科目IDを検証する
        /// </summary>
        /// <param name="cfIndirectTaxCyuId">ＣＦ（間接法）消費税中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）消費税中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）消費税中科目Idが不正です。
        /// </exception>
        public static bool ValidateCfIndirectTaxCyuId(int cfIndirectTaxCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfIndirectTaxCyuId, 0, CfIndirectTaxCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）消費税小科目IDを検証する
        /// </summary>
        /// <param name="cfIndirectTaxShoId">ＣＦ（間接法）消費税小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）消費税小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）消費税小科目Idが不正です。
        /// </exception>
        public static bool ValidateCfIndirectTaxShoId(int cfIndirectTaxShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfIndirectTaxShoId, 0, CfIndirectTaxShoIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）調整主科目IDを検証する
        /// </summary>
        /// <param name="cfAdjustmentKmkId">ＣＦ（間接法）調整主科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）調整主科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）調整主科目Idが不正です。
        /// </exception>
        public static bool ValidateCfAdjustmentKmkId(int cfAdjustmentKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfAdjustmentKmkId, 0, CfAdjustmentKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）調整中科目IDを検証する
        /// </summary>
        /// <param name="cfAdjustmentCyuId">ＣＦ（間接法）調整中科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）調整中科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）調整中科目Idが不正です。
        /// </exception>
        public static bool ValidateCfAdjustmentCyuId(int cfAdjustmentCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfAdjustmentCyuId, 0, CfAdjustmentCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// ＣＦ（間接法）調整小科目IDを検証する
        /// </summary>
        /// <param name="cfAdjustmentShoId">ＣＦ（間接法）調整小科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// ＣＦ（間接法）調整小科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のためＣＦ（間接法）調整小科目Idが不正です。
        /// </exception>
        public static bool ValidateCfAdjustmentShoId(int cfAdjustmentShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(cfAdjustmentShoId, 0, CfAdjustmentShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 正味財産科目IDを検証する
        /// </summary>
        /// <param name="shomiId">正味財産科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 正味財産科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため正味財産科目Idが不正です。
        /// </exception>
        public static bool ValidateShomiId(int shomiId, bool throwOnError, object tag)
        {
            // The net-asset, fund and substitute fund IDs use the same bound of 0 and are checked
            // unconditionally by Validate.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(shomiId, 0, ShomiIdCaption, tag);
            });
        }

        /// <summary>
        /// 基金科目IDを検証する
        /// </summary>
        /// <param name="kikinId">基金科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 基金科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため基金科目Idが不正です。
        /// </exception>
        public static bool ValidateKikinId(int kikinId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(kikinId, 0, KikinIdCaption, tag);
            });
        }

        /// <summary>
        /// 代替基金科目IDを検証する
        /// </summary>
        /// <param name="subKikinId">代替基金科目ID</param>
        /// <returns>
        /// true         - 正常
        /// false        - 異常
        /// ※throwOnError=falseの場合。
        /// </returns>
        /// <exception cref="TormetoBENullOrEmptyException">
        /// 代替基金科目IDがNullまたは空です。
        /// </exception>
        /// <exception cref="TormetoBERangeException">
        /// IDが0以下のため代替基金科目Idが不正です。
        /// </exception>
        public static bool ValidateSubKikinId(int subKikinId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(subKikinId, 0, SubKikinIdCaption, tag);
            });
        }

        #endregion

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <returns>
        /// true         - 正常値
        /// false        - 異常値
        /// </returns>
        public bool Validate()
        {
            // Messages from failed checks are collected here, one line each. All checks run even
            // after one fails, so the caller sees every problem at once.
            StringBuilder builder = new StringBuilder();

            // The stored message is cleared before any check runs, so a message from an earlier
            // failed call does not outlive a later successful one. GetInvalidMessage reflects only
            // the most recent Validate call.
            m_InvalidMessage = string.Empty;

            // ID項目
            try { ValidateId(Id, true, Id); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ヘッダーID
            try { ValidateHeaderId(HeaderId, true, HeaderId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 貸借区分
            try { ValidateDrCrMode(DrCrMode, true, DrCrMode); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 行番号
            try { ValidateLineNumber(LineNumber, true, LineNumber); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 資金収支主科目ID
            try { ValidateShikinKmkId(ShikinKmkId, true, ShikinKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 資金収支中科目ID
            try { ValidateShikinCyuId(ShikinCyuId, true, ShikinCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 資金収支小科目ID
            try { ValidateShikinShoId(ShikinShoId, true, ShikinShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手資金収支主科目ID
            try { ValidateMatchShikinKmkId(MatchShikinKmkId, true, MatchShikinKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手資金収支中科目ID
            try { ValidateMatchShikinCyuId(MatchShikinCyuId, true, MatchShikinCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手資金収支小科目ID
            try { ValidateMatchShikinShoId(MatchShikinShoId, true, MatchShikinShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 消費税資金収支主科目ID
            try { ValidateTaxShikinKmkId(TaxShikinKmkId, true, TaxShikinKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 消費税資金収支中科目ID
            try { ValidateTaxShikinCyuId(TaxShikinCyuId, true, TaxShikinCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 消費税資金収支小科目ID
            try { ValidateTaxShikinShoId(TaxShikinShoId, true, TaxShikinShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（直接法）主科目ID
            try { ValidateCfDirectKmkId(CfDirectKmkId, true, CfDirectKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（直接法）中科目ID
            try { ValidateCfDirectCyuId(CfDirectCyuId, true, CfDirectCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（直接法）小科目ID
            try { ValidateCfDirectShoId(CfDirectShoId, true, CfDirectShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手ＣＦ（直接法）主科目ID
            try { ValidateMatchCfDirectKmkId(MatchCfDirectKmkId, true, MatchCfDirectKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手ＣＦ（直接法）中科目ID
            try { ValidateMatchCfDirectCyuId(MatchCfDirectCyuId, true, MatchCfDirectCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手ＣＦ（直接法）小科目ID
            try { ValidateMatchCfDirectShoId(MatchCfDirectShoId, true, MatchCfDirectShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（直接法）消費税主科目ID
            try { ValidateCfDirectTaxKmkId(CfDirectTaxKmkId, true, CfDirectTaxKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（直接法）消費税中科目ID
            try { ValidateCfDirectTaxCyuId(CfDirectTaxCyuId, true, CfDirectTaxCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（直接法）消費税小科目ID
            try { ValidateCfDirectTaxShoId(CfDirectTaxShoId, true, CfDirectTaxShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）主科目ID
            try { ValidateCfIndirectKmkId(CfIndirectKmkId, true, CfIndirectKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）中科目ID
            try { ValidateCfIndirectCyuId(CfIndirectCyuId, true, CfIndirectCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）小科目ID
            try { ValidateCfIndirectShoId(CfIndirectShoId, true, CfIndirectShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手ＣＦ（間接法）主科目ID
            try { ValidateMatchCfIndirectKmkId(MatchCfIndirectKmkId, true, MatchCfIndirectKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手ＣＦ（間接法）中科目ID
            try { ValidateMatchCfIndirectCyuId(MatchCfIndirectCyuId, true, MatchCfIndirectCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 相手ＣＦ（間接法）小科目ID
            try { ValidateMatchCfIndirectShoId(MatchCfIndirectShoId, true, MatchCfIndirectShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）消費税主科目ID
            try { ValidateCfIndirectTaxKmkId(CfIndirectTaxKmkId, true, CfIndirectTaxKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）消費税中科目ID
            try { ValidateCfIndirectTaxCyuId(CfIndirectTaxCyuId, true, CfIndirectTaxCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）消費税小科目ID
            try { ValidateCfIndirectTaxShoId(CfIndirectTaxShoId, true, CfIndirectTaxShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）調整主科目ID
            try { ValidateCfAdjustmentKmkId(CfAdjustmentKmkId, true, CfAdjustmentKmkId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）調整中科目ID
            try { ValidateCfAdjustmentCyuId(CfAdjustmentCyuId, true, CfAdjustmentCyuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // ＣＦ（間接法）調整小科目ID
            try { ValidateCfAdjustmentShoId(CfAdjustmentShoId, true, CfAdjustmentShoId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 正味財産科目ID
            try { ValidateShomiId(ShomiId, true, ShomiId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 基金主科目ID
            try { ValidateKikinId(KikinId, true, KikinId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // 代替基金科目ID
            try { ValidateSubKikinId(SubKikinId, true, SubKikinId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // Failure is decided by whether any message text was collected, not by a separate
            // flag. A check that failed but threw an exception with empty text would add only a
            // line break, which still makes the length non-zero.
            if (0 < builder.Length)
            {
                // The full text is kept here only when validation fails. Callers that do not want
                // to catch exceptions read it through GetInvalidMessage.
                m_InvalidMessage = builder.ToString();
                // Each check above catches only TormetoBEException. Any other exception type
                // escapes Validate and leaves the stored message empty, because it was cleared at
                // the start.
                return false;
            }

            // Reached only when every check passed. The stored message stays empty, as set at the
            // start of this method.
            return true;
        }

        #endregion

        /// <summary>
        /// ダミー表示メソッド
        /// </summary>
        /// <returns></returns>
        public string DisplayEntity
        {
            get {

                // The returned text is always just MasterName. It does not depend on any field
                // value of this instance.
                StringBuilder builder = new StringBuilder();
                builder.Append(MasterName);

                return builder.ToString();
            }
        }
    }
}
