using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 主科目マスタの項目（フィールド）定義とデータ検証を列挙＆提供するビジネスエンティティです。
    /// </summary>
    /// <seealso cref="IDbReader.ReadEntity(int, System.Collections.Generic.Dictionary{string, object})"/>
    /// <seealso cref="IDbReader.ReadList(TORMETO.Acc.BusinessEntity.BEKmk, System.Collections.Generic.Dictionary{string, object})"/>
    /// <seealso cref="IDbWriter.WriteEntity(BEKmk)"/>
    [Serializable]
    public class BEKmk : BusinessEntityBase, IDeleteFlag, IMgrMasterLock, IKmkMasterLock, IMasterCodeAndName, IMasterName, IMasterKana, IKmkIsType, IRelationalKmkId, IAccIntId, ICloneable
    {
        //// 【注意】
        //// 属性を追加した場合は、フィールドとの関連を一定にするエラー防止として、次の処理が必要です。
        //// ・Cloneメソッド
        //// ・CopyToメソッド
        //// ・ToStringメソッド
        //// ・Validateメソッド

        /// <summary>
        /// 物理テーブル名を示す文字列定数です。
        /// </summary>
        public const string PhysicalTableName = "Kmk";

        /// <summary>
        /// 参照先テーブル名を示す文字列定数です。
        /// </summary>
        public const string PhysicalTableNameKmkReference = "KmkReference";

        /// <summary>
        /// 主科目を示す文字列定数です。
        /// </summary>
        public const string MasterName = "主科目";

        /// <summary>
        /// 科目IDを示す文字列定数です。
        /// </summary>
        public const string IdCaption = "科目ID";

        /// <summary>
        /// 科目属性連結番号を示す文字列定数です。
        /// </summary>
        public const string KmkAttributeLinkNumberCaption = "科目属性連結番号";

        /// <summary>
        /// 主科目コードを示す文字列定数です。
        /// </summary>
        public const string CodeCaption = "主科目コード";

        /// <summary>
        /// 拡張科目コードを示す文字列定数です。
        /// </summary>
        public const string ExtendedCodeCaption = "拡張科目コード";

        /// <summary>
        /// 削除可能フラグを示す文字列定数です。
        /// </summary>
        public const string DeletableCaption = "削除可能フラグ";

        /// <summary>
        /// 主科目名/科目名（短）を示す文字列定数です。
        /// </summary>
        public const string NameCaption = "主科目名";

        /// <summary>
        /// 主科目正式名/科目名（長）を示す文字列定数です。
        /// </summary>
        public const string FormalNameCaption = "主科目正式名";

        /// <summary>
        /// ﾌﾘｶﾞﾅ(全角ｶﾅ)索引を示す文字列定数です。
        /// </summary>
        public const string KanaCaption = "ｶﾅ索引";

        /// <summary>
        /// 貸借区分を示す文字列定数です。
        /// </summary>
        public const string DrCrModeCaption = "貸借区分";

        /// <summary>
        /// 借方税区分IDを示す文字列定数です。
        /// </summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";

        /// <summary>
        /// 貸方税区分IDを示す文字列定数です。
        /// </summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";

        /// <summary>
        /// 使用区分を示す文字列定数です。
        /// </summary>
        public const string UseModeCaption = "使用区分";

        /// <summary>
        /// 消費税自動計算を示す文字列定数です。
        /// </summary>
        public const string TaxCalcModeCaption = "消費税自動計算";

        /// <summary>
        /// 消費税端数処理を示す文字列定数です。
        /// </summary>
        public const string TaxRoundModeCaption = "消費税端数処理";

        /// <summary>
        /// 簡易課税業種別フラグを示す文字列定数です。
        /// </summary>
        public const string TaxCategoryCaption = "簡易課税業種別フラグ";

        /// <summary>
        /// 更新元科目IDを示す文字列定数です。
        /// </summary>
        public const string OrgIdCaption = "更新元科目ID";

        /// <summary>
        /// 見出し科目を示す文字列定数です。
        /// </summary>
        public const string KmkGroupCaption = "見出し科目";

        /// <summary>
        /// 見出し科目IDを示す文字列定数です。
        /// </summary>
        public const string KmkGroupIdCaption = "見出し科目ID";

        /// <summary>
        /// 見出し階層区分を示す文字列定数です。
        /// </summary>
        public const string KmkGroupLevelCaption = "見出し階層区分";

        /// <summary>
        /// 内訳科目を示す文字列定数です。
        /// </summary>
        public const string ChildKmkCaption = "内訳科目";

        /// <summary>
        /// 資金収支資金科目フラグを示す文字列定数です。
        /// </summary>
        public const string ShikinFundModeCaption = "資金収支資金科目フラグ";

        /// <summary>
        /// 資金収支資金科目借方項目の借方中科目を示す文字列定数です。
        /// </summary>
        public const string DrShikinCyuCaption = "資金収支借方中科目";

        /// <summary>
        /// 資金収支資金科目借方項目の借方中科目IDを示す文字列定数です。
        /// </summary>
        public const string DrShikinCyuIdCaption = "資金収支借方中科目ID";

        /// <summary>
        /// 資金収支資金科目借方項目の借方小科目を示す文字列定数です。
        /// </summary>
        public const string DrShikinShoCaption = "資金収支借方小科目";

        /// <summary>
        /// 資金収支資金科目借方項目の借方小科目IDを示す文字列定数です。
        /// </summary>
        public const string DrShikinShoIdCaption = "資金収支借方小科目ID";

        /// <summary>
        /// 資金収支資金科目貸方項目の貸方中科目を示す文字列定数です。
        /// </summary>
        public const string CrShikinCyuCaption = "資金収支貸方中科目";

        /// <summary>
        /// 資金収支資金科目貸方項目の貸方中科目IDを示す文字列定数です。
        /// </summary>
        public const string CrShikinCyuIdCaption = "資金収支貸方中科目ID";

        /// <summary>
        /// 資金収支資金科目貸方項目の貸方小科目を示す文字列定数です。
        /// </summary>
        public const string CrShikinShoCaption = "資金収支貸方小科目";

        /// <summary>
        /// 資金収支資金科目貸方項目の貸方小科目IDを示す文字列定数です。
        /// </summary>
        public const string CrShikinShoIdCaption = "資金収支貸方小科目ID";

        /// <summary>
        /// ＣＦ資金科目フラグを示す文字列定数です。
        /// </summary>
        public const string CfShikinFundModeCaption = "ＣＦ資金科目フラグ";

        /// <summary>
        /// ＣＦ（直接法）借方科目IDを示す文字列定数です。
        /// </summary>
        public const string DrCfDirectKmkIdCaption = "ＣＦ（直接法）借方科目ID";

        /// <summary>
        /// ＣＦ（直接法）借方中科目IDを示す文字列定数です。
        /// </summary>
        public const string DrCfDirectCyuIdCaption = "ＣＦ（直接法）借方中科目ID";

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方中科目を示す文字列定数です。
        /// </summary>
        public const string DrCfDirectCyuCaption = "キャッシュ・フロー (直接法) 借方中科目";

        /// <summary>
        /// ＣＦ（直接法）借方小科目IDを示す文字列定数です。
        /// </summary>
        public const string DrCfDirectShoIdCaption = "ＣＦ（直接法）借方小科目ID";

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方小科目を示す文字列定数です。
        /// </summary>
        public const string DrCfDirectShoCaption = "キャッシュ・フロー (直接法) 借方小科目";

        /// <summary>
        /// ＣＦ（直接法）貸方科目IDを示す文字列定数です。
        /// </summary>
        public const string CrCfDirectKmkIdCaption = "ＣＦ（直接法）貸方科目ID";

        /// <summary>
        /// ＣＦ（直接法）貸方中科目IDを示す文字列定数です。
        /// </summary>
        public const string CrCfDirectCyuIdCaption = "ＣＦ（直接法）貸方中科目ID";

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方中科目を示す文字列定数です。
        /// </summary>
        public const string CrCfDirectCyuCaption = "キャッシュ・フロー (直接法) 貸方中科目";

        /// <summary>
        /// ＣＦ（直接法）貸方小科目IDを示す文字列定数です。
        /// </summary>
        public const string CrCfDirectShoIdCaption = "ＣＦ（直接法）貸方小科目ID";

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方小科目を示す文字列定数です。
        /// </summary>
        public const string CrCfDirectShoCaption = "キャッシュ・フロー (直接法) 貸方小科目";

        /// <summary>
        /// ＣＦ（間接法）借方科目IDを示す文字列定数です。
        /// </summary>
        public const string DrCfIndirectKmkIdCaption = "ＣＦ（間接法）借方科目ID";

        /// <summary>
        /// ＣＦ（間接法）借方中科目IDを示す文字列定数です。
        /// </summary>
        public const string DrCfIndirectCyuIdCaption = "ＣＦ（間接法）借方中科目ID";

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方中科目を示す文字列定数です。
        /// </summary>
        public const string DrCfIndirectCyuCaption = "キャッシュ・フロー (間接法) 借方中科目";

        /// <summary>
        /// ＣＦ（間接法）借方小科目IDを示す文字列定数です。
        /// </summary>
        public const string DrCfIndirectShoIdCaption = "ＣＦ（間接法）借方小科目ID";

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方小科目を示す文字列定数です。
        /// </summary>
        public const string DrCfIndirectShoCaption = "キャッシュ・フロー (間接法) 借方小科目";

        /// <summary>
        /// ＣＦ（間接法）貸方科目IDを示す文字列定数です。
        /// </summary>
        public const string CrCfIndirectKmkIdCaption = "ＣＦ（間接法）貸方科目ID";

        /// <summary>
        /// ＣＦ（間接法）貸方中科目IDを示す文字列定数です。
        /// </summary>
        public const string CrCfIndirectCyuIdCaption = "ＣＦ（間接法）貸方中科目ID";

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方中科目を示す文字列定数です。
        /// </summary>
        public const string CrCfIndirectCyuCaption = "キャッシュ・フロー (間接法) 貸方中科目";

        /// <summary>
        /// ＣＦ（間接法）貸方小科目IDを示す文字列定数です。
        /// </summary>
        public const string CrCfIndirectShoIdCaption = "ＣＦ（間接法）貸方小科目ID";

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方小科目を示す文字列定数です。
        /// </summary>
        public const string CrCfIndirectShoCaption = "キャッシュ・フロー (間接法) 貸方小科目";

        /// <summary>
        /// ＣＦ（間接法）調整科目IDを示す文字列定数です。
        /// </summary>
        public const string CfAdjustmentKmkIdCaption = "ＣＦ（間接法）調整科目ID";

        /// <summary>
        /// ＣＦ（間接法）調整中科目IDを示す文字列定数です。
        /// </summary>
        public const string CfAdjustmentCyuIdCaption = "ＣＦ（間接法）調整中科目ID";

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整中科目を示す文字列定数です。
        /// </summary>
        public const string CfAdjustmentCyuCaption = "キャッシュ・フロー (間接法) 調整中科目";

        /// <summary>
        /// ＣＦ（間接法）調整小科目IDを示す文字列定数です。
        /// </summary>
        public const string CfAdjustmentShoIdCaption = "ＣＦ（間接法）調整小科目ID";

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整小科目を示す文字列定数です。
        /// </summary>
        public const string CfAdjustmentShoCaption = "キャッシュ・フロー (間接法) 調整小科目";

        /// <summary>
        /// 控除対象補助科目を示す文字列定数です。
        /// </summary>
        public const string ConnectionHojoCaption = "控除対象補助科目";

        /// <summary>
        /// 控除対象補助科目IDを示す文字列定数です。
        /// </summary>
        public const string ConnectionHojoIdCaption = "控除対象補助科目ID";

        /// <summary>
        /// 見出科目件数を示す文字列定数です。
        /// </summary>
        public const string KmkGroupCountCaption = "見出し科目件数";

        /// <summary>
        /// 主科目件数を示す文字列定数です。
        /// </summary>
        public const string KmkCountCaption = "主科目件数";

        /// <summary>
        /// 補助科目件数を示す文字列定数です。
        /// </summary>
        public const string HojoCountCaption = "補助科目件数";

        /// <summary>
        /// 中科目件数を示す文字列定数です。
        /// </summary>
        public const string CyuCountCaption = "中科目件数";

        /// <summary>
        /// 小科目件数を示す文字列定数です。
        /// </summary>
        public const string ShoCountCaption = "小科目件数";

        /// <summary>
        /// 説明文を示す文字列定数です。
        /// </summary>
        public const string MemoCaption = "説明文";

        /// <summary>
        /// 表示区分を示す文字列定数です。
        /// </summary>
        public const string WindLockCaption = "表示区分";

        /// <summary>
        /// 科目属性名を示す文字列定数です。
        /// </summary>
        public const string AttributeNameCaption = "科目属性名";

        /// <summary>
        /// 科目属性名の文字数を示す整数定数です。
        /// </summary>
        public const int AttributeNameLength = 34;

        /// <summary>
        /// 科目属性名を格納する変数です。
        /// </summary>
        private string m_AttributeName;

        /// <summary>
        /// 子階層科目区分を示す文字列定数です。
        /// </summary>
        public const string CombineTypeCaption = "子階層科目区分";

        /// <summary>
        /// 帳票区分を示す文字列定数です。
        /// </summary>
        public const string PaperTypeCaption = "帳票区分";

        /// <summary>
        /// 特別科目区分を示す文字列定数です。
        /// </summary>
        public const string SpecialModeCaption = "特殊科目区分";

        /// <summary>
        /// 拡張科目パラメータを示す文字列定数です。
        /// </summary>
        public const string ExpansionParameterCaption = "拡張科目パラメータ";

        #region 予備項目の文字列定数

        /// <summary>
        /// 初期内部取引区分を示す文字列定数です。
        /// </summary>
        public const string InitInTranTypeCaption = "初期内部取引区分";

        /// <summary>
        /// 予備項目1を示す文字列定数です。
        /// </summary>
        public const string Reserve1Caption = "予備1";

        /// <summary>
        /// 予備項目2を示す文字列定数です。
        /// </summary>
        public const string Reserve2Caption = "予備2";

        /// <summary>
        /// 予備項目3を示す文字列定数です。
        /// </summary>
        public const string Reserve3Caption = "予備3";
        #endregion

        /// <summary>
        /// 所属する勘定科目属性グループを示す文字列定数です。
        /// </summary>
        internal const string GroupTypeCaption = "所属する勘定科目属性グループ";

        /// <summary>
        /// データパターンを示す文字列定数です。
        /// </summary>
        internal const string PatternCaption = "データパターン";

        /// <summary>
        /// 更新日付時間を示す文字列定数です。
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 新しいエンティティオブジェクトを生成します。
        /// </summary>
        public BEKmk()
        {
            // The list is created here so that ValidateWindLockList and callers start from an
            // empty list instead of null. It is excluded from XML serialization, so it is never
            // filled from that source.
            WindLockList = new List<BEKmkWindLock>();
        }

        #region プロパティ
        /// <summary>
        /// 表示用の主科目文字列を返します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The display text has the form "主科目 [code name]". For example, code 100 and name
                // 現金 give "主科目 [100 現金]".
                sb.Append(MasterName);
                sb.Append(" [");
                sb.Append(Code);
                sb.Append(" ");
                sb.Append(Name);
                sb.Append("]");
                return sb.ToString();
            }
        }

        private System.Int32 m_Id = 0;
        /// <summary>
        /// 科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目のID
        /// </exception>
        [ToStringParameter]
        public System.Int32 Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 科目属性連結番号を取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 科目属性連結番号100000以上,999999以下
        /// </exception>
        [OperationLogDetailItem("勘定科目属性", Important = true, ConversionExplicitly = true)]
        public System.Int32 KmkAttributeLinkNumber
        {
            get { return m_KmkAttributeLinkNumber; }
            set { m_KmkAttributeLinkNumber = value; }
        }
        private System.Int32 m_KmkAttributeLinkNumber = 0;

        private System.String m_Code = string.Empty;
        /// <summary>
        /// 主科目コードの文字数を示す整数定数です。
        /// </summary>
        public const int CodeLength = 10;
        /// <summary>
        /// 主科目コードを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目コード10文字,NULL文字不可,EMPTY文字不可
        /// </exception>
        /// <remarks>12,13</remarks>
        [ToStringParameter]
        public System.String Code
        {
            get { return m_Code; }
            // The setter turns null into an empty string and trims trailing whitespace, but
            // leading whitespace is kept. Code is therefore never null when read through this
            // property; only the static validators can receive null.
            set { m_Code = (value ?? string.Empty).TrimEnd(); }
        }

        private System.String m_ExtendedCode = string.Empty;
        /// <summary>
        /// 拡張科目コードの文字数を示す整数定数です。
        /// </summary>
        public const int ExtendedCodeLength = 10;
        /// <summary>
        /// 拡張科目コードを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 拡張科目コードEMPTY文字不可
        /// </exception>
        /// <remarks>17</remarks>
        [ToStringParameter]
        public System.String ExtendedCode
        {
            get { return m_ExtendedCode; }
            // This follows the same normalisation as Code: null becomes empty and trailing spaces
            // are removed. "A1  " is stored as "A1".
            set { m_ExtendedCode = (value ?? string.Empty).TrimEnd(); }
        }

        private System.Boolean m_Deletable = true;
        /// <summary>
        /// 削除可能フラグを取得または設定します。
        /// </summary>
        public System.Boolean Deletable
        {
            get { return m_Deletable; }
            set { m_Deletable = value; }
        }

        /// <summary>
        /// 主科目名/科目名（短）の文字数を示す整数定数です。
        /// </summary>
        public const int NameLength = 14;
        private string m_Name = string.Empty;
        /// <summary>
        /// 主科目名を取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目名14文字,NULL文字不可,空白のみ不可
        /// </exception>
        /// <remarks>14,18</remarks>
        [ToStringParameter]
        [OperationLogDetailItem("主科目名")]
        public string Name
        {
            get { return m_Name; }
            // Trailing spaces are trimmed before the length check in ValidateName runs. A
            // 14-character name followed by padding therefore still fits NameLength.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 主科目正式名/科目名（長）の文字数を示す整数定数です。
        /// </summary>
        public readonly static int FormalNameLength = (ApplicationConfig.AppId == "Psc20") ? 40 : 60;
        private string m_FormalName = string.Empty;
        /// <summary>
        /// 主科目正式名を取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目正式名の文字数超過,NULL文字不可,空白のみ不可
        /// </exception>
        /// <remarks>14</remarks>
        [ToStringParameter]
        [OperationLogDetailItem("主科目正式名")]
        public string FormalName
        {
            get { return m_FormalName; }
            // The limit this value is checked against is FormalNameLength. That limit depends on
            // the application ID, so the same name can pass in one application and fail in
            // another.
            set { m_FormalName = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 表示区分（参照ダイアログで表示する科目か）
        /// </summary>
        public bool DisplayMode
        {
            get { return m_DisplayMode; }
            set { m_DisplayMode = value; }
        }
        private bool m_DisplayMode = true;

        /// <summary>
        /// ﾌﾘｶﾞﾅ(全角ｶﾅ)索引の文字数を示す整数定数です。
        /// </summary>
        public const int KanaLength = 5;
        private string m_Kana = string.Empty;
        /// <summary>
        /// ﾌﾘｶﾞﾅ(全角ｶﾅ)索引を取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// ﾌﾘｶﾞﾅ(全角ｶﾅ)索引5文字,NULL文字不可
        /// </exception>
        /// <remarks>14</remarks>
        public string Kana
        {
            get { return m_Kana; }
            set { m_Kana = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 貸借区分を取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 貸借区分指定なし
        /// </exception>
        /// <remarks>15</remarks>
        [OperationLogDetailItem("貸借区分", Important = true)]
        public DrCrMode DrCrMode
        {
            get { return m_DrCrMode; }
            set { m_DrCrMode = value; }
        }
        /// <summary>
        /// The default is Dr, not None, so a fresh entity passes ValidateDrCrMode.
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;

        /// <summary>
        /// 借方税区分IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 借方税区分ID
        /// </exception>
        /// <remarks>16,21</remarks>
        [ToStringParameter]
        public System.Int32 DrTaxClassId
        {
            get { return m_DrTaxClassId; }
            set { m_DrTaxClassId = value; }
        }

        private System.Int32 m_DrTaxClassId = 0;
        /// <summary>
        /// 貸方税区分IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 貸方税区分ID
        /// </exception>
        /// <remarks>16,21</remarks>
        [ToStringParameter]
        public System.Int32 CrTaxClassId
        {
            get { return m_CrTaxClassId; }
            set { m_CrTaxClassId = value; }
        }
        private System.Int32 m_CrTaxClassId = 0;

        /// <summary>
        /// 使用区分を取得または設定します。
        /// </summary>
        /// <remarks>16</remarks>
        public System.Boolean UseMode
        {
            get { return m_UseMode; }
            set { m_UseMode = value; }
        }

        private System.Boolean m_UseMode = true;

        /// <summary>
        /// 入力不可の科目 (使用区分が「使用しない」) かどうかを取得します。
        /// </summary>
        public bool IsInputProhibited
        {
            get { return !m_UseMode; }
        }

        /// <summary>
        /// 消費税自動計算を取得または設定します。
        /// </summary>
        /// <remarks>16</remarks>
        public TaxCalcMode TaxCalcMode
        {
            get { return m_TaxCalcMode; }
            set { m_TaxCalcMode = value; }
        }
        private TaxCalcMode m_TaxCalcMode = TaxCalcMode.CalcNonAddTax;

        /// <summary>
        /// 消費税端数処理を取得または設定します。
        /// </summary>
        /// <remarks>16</remarks>
        public TaxRoundType TaxRoundMode
        {
            get { return m_TaxRoundMode; }
            set { m_TaxRoundMode = value; }
        }
        private TaxRoundType m_TaxRoundMode = TaxRoundType.NearestAway;

        /// <summary>
        /// 簡易課税業種別フラグを取得または設定します。
        /// </summary>
        /// <remarks>16</remarks>
        public TaxCategory TaxCategory
        {
            get { return m_TaxCategory; }
            set { m_TaxCategory = value; }
        }
        /// <summary>
        /// The default is Category1, so a fresh entity passes the rule against None.
        /// </summary>
        private TaxCategory m_TaxCategory = TaxCategory.Category1;

        /// <summary>
        /// 更新元科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 更新元科目ID
        /// </exception>
        /// <remarks>CU20090515701</remarks>
        [ToStringParameter]
        public System.Int32 OrgId
        {
            get { return m_OrgId; }
            set { m_OrgId = value; }
        }
        private System.Int32 m_OrgId = 0;

        /// <summary>
        /// 見出し科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 見出し科目ID
        /// </exception>
        /// <remarks>9</remarks>
        [ToStringParameter]
        public System.Int32 KmkGroupId
        {
            get { return m_KmkGroupId; }
            set { m_KmkGroupId = value; }
        }
        private System.Int32 m_KmkGroupId = 0;

        /// <summary>
        /// 見出し階層区分を取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 見出し階層区分
        /// </exception>
        /// <remarks>9</remarks>
        public KmkGroupLevel KmkGroupLevel
        {
            get { return m_KmkGroupLevel; }
            set { m_KmkGroupLevel = value; }
        }
        private KmkGroupLevel m_KmkGroupLevel;

        /// <summary>
        /// 資金収支資金科目フラグを取得または設定します。
        /// </summary>
        /// <remarks>CU20060106815</remarks>
        public bool ShikinFundMode { get; set; }

        /// <summary>
        /// ＣＦ資金科目フラグを取得または設定します。
        /// </summary>
        /// <remarks>CU20060106815</remarks>
        public bool CfShikinFundMode { get; set; }

        /// <summary>
        /// 初期内部取引区分を取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 初期内部取引区分
        /// </exception>
        /// <remarks>CU20060619802</remarks>
        [ToStringParameter]
        public InTranType InitInTranType
        {
            get { return m_InitInTranType; }
            set { m_InitInTranType = value; }
        }
        private InTranType m_InitInTranType;

        /// <summary>
        /// 資金収支借方科目を示す文字列定数です。
        /// </summary>
        public readonly static string DrShikinKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.DrShikinKmk);

        /// <summary>
        /// 資金収支借方科目IDを示す文字列定数です。
        /// </summary>
        public readonly static string DrShikinKmkIdCaption = DrShikinKmkCaption + "ID";

        /// <summary>
        /// 科目参照IDを取得または設定します。
        /// </summary>
        [XmlIgnore]
        public int KmkReferenceId { get; set; }

        /// <summary>
        /// 資金収支借方科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支借方科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrShikinKmkId { get; set; }

        /// <summary>
        /// 資金収支借方中科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支借方中科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrShikinCyuId { get; set; }

        /// <summary>
        /// 資金収支借方小科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支借方小科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrShikinShoId { get; set; }

        /// <summary>
        /// 資金収支貸方科目を示す文字列定数です。
        /// </summary>
        public readonly static string CrShikinKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CrShikinKmk);

        /// <summary>
        /// 資金収支貸方科目IDを示す文字列定数です。
        /// </summary>
        public readonly static string CrShikinKmkIdCaption = CrShikinKmkCaption + "ID";

        /// <summary>
        /// 資金収支貸方科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支貸方科目ID
        /// </exception>
        /// <remarks>55</remarks>
        [XmlIgnore]
        public int CrShikinKmkId { get; set; }

        /// <summary>
        /// 資金収支貸方中科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支貸方中科目ID
        /// </exception>
        /// <remarks>55</remarks>
        [XmlIgnore]
        public int CrShikinCyuId { get; set; }

        /// <summary>
        /// 資金収支貸方小科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支貸方小科目ID
        /// </exception>
        /// <remarks>55</remarks>
        [XmlIgnore]
        public int CrShikinShoId { get; set; }

        /// <summary>
        /// ＣＦ（直接法）借方科目を示す文字列定数です。
        /// </summary>
        public readonly static string DrCfDirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.DrCfDirectKmk);

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 借方科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrCfDirectKmkId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方中科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 借方中科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrCfDirectCyuId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方小科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 借方小科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrCfDirectShoId { get; set; }

        /// <summary>
        /// ＣＦ（直接法）貸方科目を示す文字列定数です。
        /// </summary>
        public readonly static string CrCfDirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CrCfDirectKmk);

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 貸方科目ID
        /// </exception>
        /// <remarks>55</remarks>
        [XmlIgnore]
        public int CrCfDirectKmkId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方中科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 貸方中科目ID
        /// </exception>
        /// <remarks>55</remarks>
        [XmlIgnore]
        public int CrCfDirectCyuId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方小科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 貸方小科目ID
        /// </exception>
        /// <remarks>55</remarks>
        [XmlIgnore]
        public int CrCfDirectShoId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方科目を示す文字列定数です。
        /// </summary>
        public readonly static string DrCfIndirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.DrCfIndirectKmk);

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 借方科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrCfIndirectKmkId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方中科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 借方中科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrCfIndirectCyuId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方小科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 借方小科目ID
        /// </exception>
        /// <remarks>8</remarks>
        [XmlIgnore]
        public int DrCfIndirectShoId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方科目を示す文字列定数です。
        /// </summary>
        public readonly static string CrCfIndirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CrCfIndirectKmk);

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 貸方科目ID
        /// </exception>
        /// <remarks>19</remarks>
        [XmlIgnore]
        public int CrCfIndirectKmkId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方中科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 貸方中科目ID
        /// </exception>
        /// <remarks>19</remarks>
        [XmlIgnore]
        public int CrCfIndirectCyuId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方小科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 貸方小科目ID
        /// </exception>
        /// <remarks>19</remarks>
        [XmlIgnore]
        public int CrCfIndirectShoId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整科目を示す文字列定数です。
        /// </summary>
        public readonly static string CfAdjustmentKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CfAdjustmentKmk);

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 調整科目ID
        /// </exception>
        /// <remarks>73</remarks>
        [XmlIgnore]
        public int CfAdjustmentKmkId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整中科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 調整中科目ID
        /// </exception>
        /// <remarks>73</remarks>
        [XmlIgnore]
        public int CfAdjustmentCyuId { get; set; }

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整小科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 調整小科目ID
        /// </exception>
        /// <remarks>73</remarks>
        [XmlIgnore]
        public int CfAdjustmentShoId { get; set; }

        /// <summary>
        /// 控除対象補助科目を示す文字列定数です。
        /// </summary>
        public readonly static string ConnectionKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.ConnectionKmk);

        /// <summary>
        /// 控除対象補助科目IDを示す文字列定数です。
        /// </summary>
        public readonly static string ConnectionKmkIdCaption = ConnectionKmkCaption + "ID";

        /// <summary>
        /// 控除対象補助科目IDを取得または設定します。
        /// </summary>
        [XmlElement(Order = 10)]
        public int ConnectionKmkId { get; set; }

        /// <summary>
        /// 控除対象補助科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 控除対象補助科目ID
        /// </exception>
        /// <remarks>12</remarks>
        [XmlElement(Order = 11)]
        public int ConnectionHojoId { get; set; }

        /// <summary>
        /// 諸見科目を示す文字列定数です。
        /// </summary>
        public readonly static string ShomiCaption = TermTool.GetEnumFieldText(RelationalKmkType.Shomi);

        /// <summary>
        /// 諸見科目IDを示す文字列定数です。
        /// </summary>
        public readonly static string ShomiIdCaption = ShomiCaption + "ID";

        /// <summary>
        /// 諸見科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 諸見科目ID
        /// </exception>
        /// <remarks>78</remarks>
        [XmlIgnore]
        public int ShomiId { get; set; }

        /// <summary>
        /// 基金科目を示す文字列定数です。
        /// </summary>
        public readonly static string KikinCaption = TermTool.GetEnumFieldText(RelationalKmkType.Kikin);

        /// <summary>
        /// 基金科目IDを示す文字列定数です。
        /// </summary>
        public readonly static string KikinIdCaption = KikinCaption + "ID";

        /// <summary>
        /// 基金科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 基金科目ID
        /// </exception>
        /// <remarks>78</remarks>
        [XmlIgnore]
        public int KikinId { get; set; }

        /// <summary>
        /// 基本財産取崩対象科目を示す文字列定数です。
        /// </summary>
        public readonly static string SubKikinCaption = TermTool.GetEnumFieldText(RelationalKmkType.SubKikin);

        /// <summary>
        /// 基本財産取崩対象科目IDを示す文字列定数です。
        /// </summary>
        public readonly static string SubKikinIdCaption = SubKikinCaption + "ID";
        
        /// <summary>
        /// 基本財産取崩対象科目IDを取得または設定します。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 基本財産取崩対象科目ID
        /// </exception>
        /// <remarks>78</remarks>
        [XmlIgnore]
        public int SubKikinId { get; set; }

        /// <summary>
        /// 見出科目件数を取得または設定します。
        /// </summary>
        /// <remarks>76</remarks>
        [XmlElement(Order = 12)]
        public int KmkGroupCount { get; set; }

        /// <summary>
        /// 主科目件数を取得または設定します。
        /// </summary>
        /// <remarks>76</remarks>
        [XmlElement(Order = 13)]
        public int KmkCount { get; set; }

        /// <summary>
        /// 補助科目件数を取得または設定します。
        /// </summary>
        /// <remarks>76</remarks>
        [XmlElement(Order = 14)]
        public int HojoCount { get; set; }

        /// <summary>
        /// 中科目件数を取得または設定します。
        /// </summary>
        /// <remarks>76</remarks>
        [XmlElement(Order = 15)]
        public int CyuCount { get; set; }

        /// <summary>
        /// 小科目件数を取得または設定します。
        /// </summary>
        /// <remarks>76</remarks>
        [XmlElement(Order = 16)]
        public int ShoCount { get; set; }

        /// <summary>
        /// 説明文を取得または設定します。
        /// </summary>
        /// <remarks>26</remarks>
        [XmlIgnore]
        public BEKmkMemo Memo { get; set; }

        /// <summary>
        /// 表示区分を取得または設定します。
        /// </summary>
        [XmlIgnore]
        public List<BEKmkWindLock> WindLockList { get; set; }

        /// <summary>
        /// 管理マスタロック種別を取得または設定します。
        /// </summary>
        [XmlElement(Order = 23)]
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 科目マスタロック種別を取得または設定します。
        /// </summary>
        [XmlElement(Order = 24)]
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 科目属性名を取得または設定します。
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public string AttributeName
        {
            get { return m_AttributeName; }
            // Reading AttributeName can still return null, because the backing field starts as
            // null and is only normalised when a value is set.
            set { m_AttributeName = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 子階層科目区分を取得または設定します。
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public KmkCombineMode CombineType { get; set; }

        /// <summary>
        /// 帳票区分を取得または設定します。
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public NpcPaperType PaperType { get; set; }

        /// <summary>
        /// 特別科目区分を取得または設定します。
        /// </summary>
        [XmlIgnore]
        public KmkSpecialMode SpecialMode { get; set; }

        /// <summary>
        /// 拡張科目区分を取得または設定します。
        /// </summary>
        [XmlIgnore]
        public KmkExpansionFlags ExpansionParameter { get; set; }

        /// <summary>
        ///  所属する勘定科目属性グループを取得または設定します。
        /// </summary>
        [XmlIgnore]
        internal long GroupType { get; set; }

        /// <summary>
        /// データパターンを取得または設定します。
        /// </summary>
        [XmlIgnore]
        internal int Pattern { get; set; }

        /// <summary>
        /// 予備項目1を取得または設定します。
        /// </summary>
        public int Reserve1
        {
            get { return m_Reserve1; }
            set { m_Reserve1 = value; }
        }
        private int m_Reserve1 = 0;

        /// <summary>
        /// 予備項目2を取得または設定します。
        /// </summary>
        public int Reserve2
        {
            get { return m_Reserve2; }
            set { m_Reserve2 = value; }
        }
        private int m_Reserve2 = 0;

        /// <summary>
        /// 予備項目3を取得または設定します。
        /// </summary>
        public int Reserve3
        {
            get { return m_Reserve3; }
            set { m_Reserve3 = value; }
        }
        private int m_Reserve3 = 0;

        /// <summary>
        /// 更新日付時間を取得または設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        private DateTime m_UpdateTime;
        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 指定された科目属性を持つかどうかを調べます。
        /// </summary>
        /// <param name="kmkExpansionFlags">科目属性</param>
        /// <returns>指定された科目属性を持つならtrue。そうでなければfalse。</returns>
        public bool IsExpansionType(KmkExpansionFlags kmkExpansionFlags)
        {
            // The result is true only when every bit in the argument is set. An argument of zero
            // therefore always returns true.
            return (ExpansionParameter & kmkExpansionFlags) == kmkExpansionFlags;
        }

        /// <summary>
        /// 所属する勘定科目属性グループを調べます。
        /// </summary>
        /// <param name="kmkAttributeGroupType">勘定科目属性グループ</param>
        /// <returns>指定された勘定科目属性グループならtrue。そうでなければfalse。</returns>
        public bool IsGroupType(NpcKmkAttributeGroupType kmkAttributeGroupType)
        {
            long groupFlag = KmkAttributeGroupTool.GetGroupType(Pattern, kmkAttributeGroupType);
            // All bits of the group flag for this Pattern must be present in GroupType. If the
            // flag comes back as 0, the result is true for any GroupType.
            if ((GroupType & groupFlag) == groupFlag) { return true; }

            return false;
        }

        /// <summary>
        /// 所属する勘定科目属性グループを調べます。
        /// </summary>
        /// <param name="groupType">勘定科目属性グループ</param>
        /// <returns>指定された勘定科目属性グループならtrue。そうでなければfalse。</returns>
        public bool IsGroupType(long groupType)
        {
            // This is the same all-bits test as above, but on a flag the caller supplies. A
            // groupType of 0 is always reported as belonging.
            if ((GroupType & groupType) == groupType) { return true; }

            return false;
        }

        /// <summary>
        /// 消費税付使用可能な科目属性かを調べます。
        /// </summary>
        /// <param name="productType">製品区分</param>
        /// <returns>消費税付使用可能な科目属性ならtrue。そうでなければfalse。</returns>
        public bool IsBS(NpcProductType productType)
        {
            // Both GroupType and Pattern are passed, because the group flags are read relative to
            // the data pattern.
            return KmkAttributeGroupTool.IsBS(GroupType, Pattern, productType);
        }

        #region BEKmk メンバ
        /// <summary>
        /// 主科目の検証結果の文字列を格納する変数です。
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion BEKmk メンバ

        #region BEKmk メソッド
        /// <summary>
        /// 空のエンティティオブジェクトを返します。
        /// </summary>
        /// <remarks></remarks>
        internal static readonly BEKmk Empty = new BEKmk();

        /// <summary>
        /// 指定されたエンティティが空かどうかを調べます。
        /// </summary>
        /// <param name="beKmk">調査したいエンティティオブジェクト</param>
        /// <returns>空ならtrue。そうでなければfalse。</returns>
        public static bool IsNullOrEmpty(BEKmk beKmk)
        {
            // Only the shared Empty instance counts as empty, because this is a reference
            // comparison. A separately built new BEKmk() with the same default values returns
            // false here.
            return beKmk == null || beKmk == Empty;
        }

        /// <summary>
        /// 科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目のID
        /// </exception>
        /// <remarks></remarks>
        public static bool ValidateId(System.Int32 id, bool throwOnError = true, object tag = null)
        {
            // When throwOnError is true, this helper lets the TormetoBEException escape. Validate
            // depends on that behaviour and catches the exception to collect the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 主科目のID
                EntityValidator.CheckGreater((System.Int32)id, (System.Int32)0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 科目属性連結番号の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 科目属性連結番号100000以上,999999以下
        /// </exception>
        /// <remarks></remarks>
        public static bool ValidateKmkAttributeLinkNumber(int kmkAttributeLinkNumber, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 科目属性連結番号100000以上
                EntityValidator.CheckGreater((System.Int32)kmkAttributeLinkNumber, (System.Int32)100000, KmkAttributeLinkNumberCaption, tag);
                // 科目属性連結番号999999以下
                EntityValidator.CheckLessThan((System.Int32)kmkAttributeLinkNumber, (System.Int32)999999, KmkAttributeLinkNumberCaption, tag);
            });
        }

        /// <summary>
        /// 主科目コードの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目コード10文字,NULL文字不可,EMPTY文字不可
        /// </exception>
        /// <remarks>12,13</remarks>
        public static bool ValidateCode(System.String code, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 主科目コード10文字
                EntityValidator.CheckNull(code, CodeCaption, tag);
                // The length limit is checked right after the null check and before the empty and
                // character checks. Because the lambda stops at the first exception, a value that
                // is both too long and has bad characters reports only the length error.
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                // 主科目コードNULL文字不可
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                // 主科目コードEMPTY文字不可
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                // The pattern's repeat count is taken from the value's own length, so "AB12" gives
                // "[0-9a-zA-Z]{4}". The count always matches the input, and the check limits which
                // characters may appear, not how many. This line reads code.Length, so it must
                // stay after CheckNull, which is the check that reports a null argument.
                EntityValidator.CheckStringByRegex(code, "[0-9a-zA-Z]{" + code.Length + "}", CodeCaption, tag);
            });
        }

        /// <summary>
        /// 拡張科目コードの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 拡張科目コードEMPTY文字不可
        /// </exception>
        /// <remarks>17</remarks>
        public static bool ValidateExtendedCode(System.String extendedCode, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 拡張科目コード10文字
                EntityValidator.CheckNull(extendedCode, ExtendedCodeCaption, tag);
                EntityValidator.CheckLength(extendedCode, ExtendedCodeLength, ExtendedCodeCaption, tag);
                // 拡張科目コードEMPTY文字不可
                EntityValidator.CheckHarfCharacters(extendedCode, ExtendedCodeCaption, tag);
                // No CheckEmpty is done for the extended code, so an empty string reaches this
                // line and builds the pattern "[0-9a-zA-Z]{0}". Length and character limits still
                // come from CheckLength above and from this pattern.
                EntityValidator.CheckStringByRegex(extendedCode, "[0-9a-zA-Z]{" + extendedCode.Length + "}", ExtendedCodeCaption, tag);
            });
        }

        /// <summary>
        /// 主科目名/科目名（短）の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目名14文字,NULL文字不可,空白のみ不可
        /// </exception>
        /// <remarks>14,18</remarks>
        public static bool ValidateName(System.String name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 主科目名14文字
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                // 空白のみ不可
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// 主科目正式名/科目名（長）の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 主科目正式名の文字数超過,NULL文字不可,空白のみ不可
        /// </exception>
        /// <remarks>14</remarks>
        public static bool ValidateFormalName(string formalName, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 主科目正式名の文字数
                EntityValidator.CheckNull(formalName, FormalNameCaption, tag);
                // FormalNameLength is a static readonly field, not a const. It is fixed once, when
                // the type is first initialised, from ApplicationConfig.AppId: 40 for that one ID
                // and 60 otherwise.
                EntityValidator.CheckLength(formalName, FormalNameLength, FormalNameCaption, tag);
                // 空白のみ不可
                EntityValidator.CheckEmpty(formalName, FormalNameCaption, tag);
            });
        }

        /// <summary>
        /// ﾌﾘｶﾞﾅ(全角ｶﾅ)索引の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// ﾌﾘｶﾞﾅ(全角ｶﾅ)索引5文字,NULL文字不可
        /// </exception>
        /// <remarks>14</remarks>
        public static bool ValidateKana(String kana, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // ﾌﾘｶﾞﾅ(全角ｶﾅ)索引5文字
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                // NULL文字不可
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }

        /// <summary>
        /// 貸借区分の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 貸借区分指定なし
        /// </exception>
        /// <remarks>15</remarks>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 貸借区分指定なし
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                // CheckEnum accepts DrCrMode.None because it is a defined member, so it is
                // rejected here. The field's default is Dr, so a new entity passes this check.
                if (drCrMode == DrCrMode.None) { throw new TormetoBEEnumException(DrCrModeCaption, DrCrModeCaption + "にDrCrMode.None(指定なし)を設定することはできません。", tag); }
            });
        }

        /// <summary>
        /// 借方税区分IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 借方税区分ID
        /// </exception>
        /// <remarks>16,21</remarks>
        public static bool ValidateDrTaxClassId(System.Int32 drTaxClassId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 主科目借方税区分ID
                EntityValidator.CheckGreater((System.Int32)drTaxClassId, (System.Int32)1, DrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方税区分IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">貸方税区分ID
        /// 
        /// </exception>
        /// <remarks>16,21</remarks>
        public static bool ValidateCrTaxClassId(System.Int32 crTaxClassId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 主科目貸方税区分ID
                EntityValidator.CheckGreater((System.Int32)crTaxClassId, (System.Int32)1, CrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 控除対象補助科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 控除対象補助科目ID
        /// </exception>
        /// <remarks>12</remarks>
        public static bool ValidateConnectionKmkId(int connectionKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 控除対象科目ID0
                EntityValidator.CheckGreater((System.Int32)connectionKmkId, (System.Int32)0, ConnectionKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 控除対象補助科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 控除対象補助科目ID
        /// </exception>
        /// <remarks>12</remarks>
        public static bool ValidateConnectionHojoId(int connectionHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 控除対象補助科目ID0
                EntityValidator.CheckGreater((System.Int32)connectionHojoId, (System.Int32)0, ConnectionHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 消費税自動計算の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">列挙型TaxCalcModeの定数値以外
        /// 
        /// </exception>
        /// <remarks>16</remarks>
        public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型TaxCalcModeの定数値以外
                EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), TaxCalcModeCaption, tag);
            });
        }

        /// <summary>
        /// 消費税端数処理の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 列挙型TaxRoundModeの定数値以外
        /// </exception>
        /// <remarks>16</remarks>
        public static bool ValidateTaxRoundMode(TaxRoundType taxRoundMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型TaxRoundModeの定数値以外
                EntityValidator.CheckEnum(taxRoundMode, typeof(TaxRoundType), TaxRoundModeCaption, tag);
            });
        }

        /// <summary>
        /// 簡易課税業種別フラグの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">指定なし
        /// 
        /// </exception>
        /// <remarks>16</remarks>
        public static bool ValidateTaxCategory(TaxCategory taxCategory, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 1:列挙型TaxCategoryの定数値以外
                EntityValidator.CheckEnum(taxCategory, typeof(TaxCategory), TaxCategoryCaption, tag);
                // 3:指定なし
                if (taxCategory == TaxCategory.None) { throw new TormetoBEEnumException(TaxCategoryCaption, TaxCategoryCaption + "にTaxCategory.None(指定なし)を設定することはできません。", tag); }
            });
        }

        /// <summary>
        /// 更新元科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 更新元科目ID
        /// </exception>
        /// <remarks>CU20090515701</remarks>
        public static bool ValidateOrgId(System.Int32 orgId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 更新元科目ID
                EntityValidator.CheckGreater((System.Int32)orgId, (System.Int32)0, OrgIdCaption, tag);
            });
        }

        /// <summary>
        /// 見出し階層区分の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 見出し階層区分
        /// </exception>
        /// <remarks>9</remarks>
        public static bool ValidateKmkGroupLevel(KmkGroupLevel kmkGroupLevel, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 見出し階層区分
                EntityValidator.CheckEnum(kmkGroupLevel, typeof(KmkGroupLevel), KmkGroupLevelCaption, tag);
            });
        }

        /// <summary>
        /// 見出し科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 見出し科目ID
        /// </exception>
        /// <remarks>9</remarks>
        public static bool ValidateKmkGroupId(System.Int32 kmkGroupId, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 見出し科目ID
                EntityValidator.CheckGreater((System.Int32)kmkGroupId, (System.Int32)0, KmkGroupIdCaption, tag);
            });
        }

        /// <summary>
        /// 初期内部取引区分IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 初期内部取引区分ID
        /// </exception>
        /// <remarks>CU20060619802</remarks>
        public static bool ValidateInitInTranType(InTranType initInTranType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 初期内部取引区分ID
                EntityValidator.CheckEnum(initInTranType, typeof(InTranType), InitInTranTypeCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支借方科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支借方科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrShikinKmkId(System.Int32 drShikinKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 資金収支借方科目ID
                EntityValidator.CheckGreater((System.Int32)drShikinKmkId, (System.Int32)0, DrShikinKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支借方中科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支借方中科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrShikinCyuId(System.Int32 drShikinCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 資金収支借方中科目ID
                EntityValidator.CheckGreater((System.Int32)drShikinCyuId, (System.Int32)0, DrShikinCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支借方小科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支借方小科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrShikinShoId(System.Int32 drShikinShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 資金収支借方小科目ID
                EntityValidator.CheckGreater((System.Int32)drShikinShoId, (System.Int32)0, DrShikinShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支貸方科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支貸方科目ID
        /// </exception>
        /// <remarks>55</remarks>
        public static bool ValidateCrShikinKmkId(System.Int32 crShikinKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 資金収支貸方科目ID
                EntityValidator.CheckGreater((System.Int32)crShikinKmkId, (System.Int32)0, CrShikinKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支貸方中科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支貸方中科目ID
        /// </exception>
        /// <remarks>55</remarks>
        public static bool ValidateCrShikinCyuId(System.Int32 crShikinCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 資金収支貸方中科目ID
                EntityValidator.CheckGreater((System.Int32)crShikinCyuId, (System.Int32)0, CrShikinCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// 資金収支貸方小科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 資金収支貸方小科目ID
        /// </exception>
        /// <remarks>55</remarks>
        public static bool ValidateCrShikinShoId(System.Int32 crShikinShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 資金収支貸方小科目ID
                EntityValidator.CheckGreater((System.Int32)crShikinShoId, (System.Int32)0, CrShikinShoIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 借方科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrCfDirectKmkId(System.Int32 drCfDirectKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (直接法) 借方科目ID
                EntityValidator.CheckGreater((System.Int32)drCfDirectKmkId, (System.Int32)0, DrCfDirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方中科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 借方中科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrCfDirectCyuId(System.Int32 drCfDirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (直接法) 借方中科目ID
                EntityValidator.CheckGreater((System.Int32)drCfDirectCyuId, (System.Int32)0, DrCfDirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (直接法) 借方小科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 借方小科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrCfDirectShoId(System.Int32 drCfDirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (直接法) 借方小科目ID
                EntityValidator.CheckGreater((System.Int32)drCfDirectShoId, (System.Int32)0, DrCfDirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 貸方科目ID
        /// </exception>
        /// <remarks>55</remarks>
        public static bool ValidateCrCfDirectKmkId(System.Int32 crCfDirectKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (直接法) 貸方科目ID
                EntityValidator.CheckGreater((System.Int32)crCfDirectKmkId, (System.Int32)0, CrCfDirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方中科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 貸方中科目ID
        /// </exception>
        /// <remarks>55</remarks>
        public static bool ValidateCrCfDirectCyuId(System.Int32 crCfDirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (直接法) 貸方中科目ID
                EntityValidator.CheckGreater((System.Int32)crCfDirectCyuId, (System.Int32)0, CrCfDirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (直接法) 貸方小科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (直接法) 貸方小科目ID
        /// </exception>
        /// <remarks>55</remarks>
        public static bool ValidateCrCfDirectShoId(System.Int32 crCfDirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (直接法) 貸方小科目ID
                EntityValidator.CheckGreater((System.Int32)crCfDirectShoId, (System.Int32)0, CrCfDirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 借方科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrCfIndirectKmkId(System.Int32 drCfIndirectKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 借方科目ID
                EntityValidator.CheckGreater((System.Int32)drCfIndirectKmkId, (System.Int32)0, DrCfIndirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方中科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 借方中科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrCfIndirectCyuId(System.Int32 drCfIndirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 借方中科目ID
                EntityValidator.CheckGreater((System.Int32)drCfIndirectCyuId, (System.Int32)0, DrCfIndirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 借方小科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 借方小科目ID
        /// </exception>
        /// <remarks>8</remarks>
        public static bool ValidateDrCfIndirectShoId(System.Int32 drCfIndirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 借方小科目ID
                EntityValidator.CheckGreater((System.Int32)drCfIndirectShoId, (System.Int32)0, DrCfIndirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 貸方科目ID
        /// </exception>
        /// <remarks>19</remarks>
        public static bool ValidateCrCfIndirectKmkId(System.Int32 crCfIndirectKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 貸方科目ID
                EntityValidator.CheckGreater((System.Int32)crCfIndirectKmkId, (System.Int32)0, CrCfIndirectKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方中科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 貸方中科目ID
        /// </exception>
        /// <remarks>19</remarks>
        public static bool ValidateCrCfIndirectCyuId(System.Int32 crCfIndirectCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 貸方中科目ID
                EntityValidator.CheckGreater((System.Int32)crCfIndirectCyuId, (System.Int32)0, CrCfIndirectCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 貸方小科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 貸方小科目ID
        /// </exception>
        /// <remarks>19</remarks>
        public static bool ValidateCrCfIndirectShoId(System.Int32 crCfIndirectShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 貸方小科目ID
                EntityValidator.CheckGreater((System.Int32)crCfIndirectShoId, (System.Int32)0, CrCfIndirectShoIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 調整科目ID
        /// </exception>
        /// <remarks>73</remarks>
        public static bool ValidateCfAdjustmentKmkId(System.Int32 cfAdjustmentKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 調整科目ID
                EntityValidator.CheckGreater((System.Int32)cfAdjustmentKmkId, (System.Int32)0, CfAdjustmentKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整中科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 調整中科目ID
        /// </exception>
        /// <remarks>73</remarks>
        public static bool ValidateCfAdjustmentCyuId(System.Int32 cfAdjustmentCyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 調整中科目ID
                EntityValidator.CheckGreater((System.Int32)cfAdjustmentCyuId, (System.Int32)0, CfAdjustmentCyuIdCaption, tag);
            });
        }

        /// <summary>
        /// キャッシュ・フロー (間接法) 調整小科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// キャッシュ・フロー (間接法) 調整小科目ID
        /// </exception>
        /// <remarks>73</remarks>
        public static bool ValidateCfAdjustmentShoId(System.Int32 cfAdjustmentShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // キャッシュ・フロー (間接法) 調整小科目ID
                EntityValidator.CheckGreater((System.Int32)cfAdjustmentShoId, (System.Int32)0, CfAdjustmentShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 諸見科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 諸見科目ID
        /// </exception>
        /// <remarks>78</remarks>
        public static bool ValidateShomiId(System.Int32 shomiId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 諸見科目ID
                EntityValidator.CheckGreater((System.Int32)shomiId, (System.Int32)0, ShomiIdCaption, tag);
            });
        }

        /// <summary>
        /// 基金科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 基金科目ID
        /// </exception>
        /// <remarks>78</remarks>
        public static bool ValidateKikinId(System.Int32 kikinId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 基金科目ID
                EntityValidator.CheckGreater((System.Int32)kikinId, (System.Int32)0, KikinIdCaption, tag);
            });
        }

        /// <summary>
        /// 基本財産取崩対象科目IDの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 基本財産取崩対象科目ID
        /// </exception>
        /// <remarks>78</remarks>
        public static bool ValidateSubKikinId(System.Int32 SubKikinId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 基本財産取崩対象科目ID
                EntityValidator.CheckGreater(SubKikinId, (System.Int32)0, SubKikinIdCaption, tag);
            });
        }

        /// <summary>
        /// 子階層科目区分の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 列挙型KmkCombineModeの定数値以外
        /// </exception>
        public static bool ValidateCombineType(KmkCombineMode combineType, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型KmkCombineModeの定数値以外
                EntityValidator.CheckEnum(combineType, typeof(KmkCombineMode), CombineTypeCaption, tag);
            });
        }

        /// <summary>
        /// 帳票区分の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 列挙型NpcPaperTypeの定数値以外
        /// </exception>
        public static bool ValidatePaperType(NpcPaperType paperType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型NpcPaperTypeの定数値以外
                EntityValidator.CheckEnum(paperType, typeof(NpcPaperType), PaperTypeCaption, tag);
            });
        }

        /// <summary>
        /// 特別科目区分の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 列挙型KmkSpecialModeの定数値以外
        /// </exception>
        public static bool ValidateSpecialMode(KmkSpecialMode specialMode, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型KmkSpecialModeの定数値以外
                EntityValidator.CheckEnum(specialMode, typeof(KmkSpecialMode), SpecialModeCaption, tag);
            });
        }

        /// <summary>
        /// 拡張科目パラメータの検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 列挙型KmkExpansionFlagsの定数値以外
        /// </exception>
        public static bool ValidateExpansionParameter(KmkExpansionFlags expansionParameter, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型KmkExpansionFlagsの定数値以外
                EntityValidator.CheckFlags(expansionParameter, typeof(KmkExpansionFlags), ExpansionParameterCaption, tag);
            });
        }

        /// <summary>
        /// 説明文の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 検証結果NG
        /// </exception>
        /// <remarks>26</remarks>
        public static bool ValidateMemo(BEKmkMemo beKmkMemo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // BEKmkMemo
                // 検証結果NG
                if (beKmkMemo == null) { return; }
                // A missing memo is allowed and skipped. When a memo is present, its own full
                // error text becomes the message for this field.
                if (!beKmkMemo.Validate())
                {
                    throw new TormetoBEException(MemoCaption, beKmkMemo.GetInvalidMessage(), tag);
                }
            });
        }

        /// <summary>
        /// 表示区分の検証をします。
        /// </summary>
        /// <exception cref="TormetoBEException">
        /// 表示区分
        /// </exception>
        public static bool ValidateWindLockList(List<BEKmkWindLock> windLockList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 表示区分
                if (windLockList == null) { return; }
                foreach (BEKmkWindLock wind in windLockList)
                {
                    // This check comes before wind.Validate() so that a null element is reported
                    // under the caption instead of failing on the method call. Checking stops at
                    // the first bad element, so later elements are not reported.
                    EntityValidator.CheckNull(wind, WindLockCaption, tag);
                    if (!wind.Validate())
                    {
                        throw new TormetoBEException(WindLockCaption, wind.GetInvalidMessage(), tag);
                    }
                }
            });
        }

        /// <summary>
        /// エンティティオブジェクトのデータを妥当性検証します。
        /// </summary>
        /// <returns>検証結果</returns>
        /// <remarks>
        /// すべての検証を通過した場合はOK:true
        /// 一つでも検証につまずいた場合はNG:false
        /// </remarks>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // The message is cleared first so that a pass does not leave the text from an earlier
            // failed run. GetInvalidMessage then always reflects the last call.
            m_InvalidMessage = string.Empty;

            // 主科目のID
            try { ValidateId(Id, true, Id); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 科目属性連結番号
            try { ValidateKmkAttributeLinkNumber(KmkAttributeLinkNumber, true, KmkAttributeLinkNumber); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 主科目コード
            try { ValidateCode(Code, true, Code); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 拡張科目コード
            try { ValidateExtendedCode(ExtendedCode, true, ExtendedCode); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 主科目名
            try { ValidateName(Name, true, Name); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 主科目正式名
            try { ValidateFormalName(FormalName, true, FormalName); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // ﾌﾘｶﾞﾅ(全角ｶﾅ)索引
            try { ValidateKana(Kana, true, Kana); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 貸借区分
            try { ValidateDrCrMode(DrCrMode, true, DrCrMode); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 借方税区分ID
            try { ValidateDrTaxClassId(DrTaxClassId, true, DrTaxClassId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 貸方税区分ID
            try { ValidateCrTaxClassId(CrTaxClassId, true, CrTaxClassId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 消費税自動計算
            try { ValidateTaxCalcMode(TaxCalcMode, true, TaxCalcMode); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 消費税端数処理
            try { ValidateTaxRoundMode(TaxRoundMode, true, TaxRoundMode); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 簡易課税業種別フラグ
            try { ValidateTaxCategory(TaxCategory, true, TaxCategory); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 更新元科目ID
            try { ValidateOrgId(OrgId, true, OrgId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 見出し階層区分
            try { ValidateKmkGroupLevel(KmkGroupLevel, true, KmkGroupLevel); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 見出し科目ID
            try { ValidateKmkGroupId(KmkGroupId, true, KmkGroupId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 初期内部取引区分
            try { ValidateInitInTranType(InitInTranType, true, InitInTranType); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金収支借方科目ID
            try { ValidateDrShikinKmkId(DrShikinKmkId, true, DrShikinKmkId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金収支借方中科目ID
            try { ValidateDrShikinCyuId(DrShikinCyuId, true, DrShikinCyuId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金収支借方小科目ID
            try { ValidateDrShikinShoId(DrShikinShoId, true, DrShikinShoId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金収支貸方科目ID
            try { ValidateCrShikinKmkId(CrShikinKmkId, true, CrShikinKmkId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金収支貸方中科目ID
            try { ValidateCrShikinCyuId(CrShikinCyuId, true, CrShikinCyuId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金収支貸方小科目ID
            try { ValidateCrShikinShoId(CrShikinShoId, true, CrShikinShoId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (直接法) 借方科目ID
            try { ValidateDrCfDirectKmkId(DrCfDirectKmkId, true, DrCfDirectKmkId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (直接法) 借方中科目ID
            try { ValidateDrCfDirectCyuId(DrCfDirectCyuId, true, DrCfDirectCyuId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (直接法) 借方小科目ID
            try { ValidateDrCfDirectShoId(DrCfDirectShoId, true, DrCfDirectShoId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (直接法) 貸方科目ID
            try { ValidateCrCfDirectKmkId(CrCfDirectKmkId, true, CrCfDirectKmkId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (直接法) 貸方中科目ID
            try { ValidateCrCfDirectCyuId(CrCfDirectCyuId, true, CrCfDirectCyuId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (直接法) 貸方小科目ID
            try { ValidateCrCfDirectShoId(CrCfDirectShoId, true, CrCfDirectShoId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 借方科目ID
            try { ValidateDrCfIndirectKmkId(DrCfIndirectKmkId, true, DrCfIndirectKmkId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 借方中科目ID
            try { ValidateDrCfIndirectCyuId(DrCfIndirectCyuId, true, DrCfIndirectCyuId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 借方小科目ID
            try { ValidateDrCfIndirectShoId(DrCfIndirectShoId, true, DrCfIndirectShoId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 貸方科目ID
            try { ValidateCrCfIndirectKmkId(CrCfIndirectKmkId, true, CrCfIndirectKmkId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 貸方中科目ID
            try { ValidateCrCfIndirectCyuId(CrCfIndirectCyuId, true, CrCfIndirectCyuId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 貸方小科目ID
            try { ValidateCrCfIndirectShoId(CrCfIndirectShoId, true, CrCfIndirectShoId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 調整科目ID
            try { ValidateCfAdjustmentKmkId(CfAdjustmentKmkId, true, CfAdjustmentKmkId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 調整中科目ID
            try { ValidateCfAdjustmentCyuId(CfAdjustmentCyuId, true, CfAdjustmentCyuId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // キャッシュ・フロー (間接法) 調整小科目ID
            try { ValidateCfAdjustmentShoId(CfAdjustmentShoId, true, CfAdjustmentShoId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 諸見科目ID
            try { ValidateShomiId(ShomiId, true, ShomiId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 基金科目ID
            try { ValidateKikinId(KikinId, true, KikinId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 基本財産取崩対象科目ID
            try { ValidateSubKikinId(SubKikinId, true, SubKikinId); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 子階層科目区分
            try { ValidateCombineType(CombineType, true, CombineType); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 帳票区分
            try { ValidatePaperType(PaperType, true, PaperType); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 特別科目区分
            try { ValidateSpecialMode(SpecialMode, true, SpecialMode); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 拡張科目パラメータ
            try { ValidateExpansionParameter(ExpansionParameter, true, ExpansionParameter); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 説明文
            try { ValidateMemo(Memo, true, Memo); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 表示区分
            try { ValidateWindLockList(WindLockList, true, WindLockList); } catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // Each failed check adds one line through AppendLine. The stored message is therefore
            // one error per line, listed in the order of the checks above. Only
            // TormetoBEException is caught by the checks, so any other exception escapes
            // Validate.
            if (0 < sb.Length) { m_InvalidMessage = sb.ToString(); return false; }
            return true;
        }

        /// <summary>
        /// 検証結果の文字列を返却します。
        /// </summary>
        /// <returns>検証結果の文字列</returns>
        /// <remarks></remarks>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティオブジェクトのデータを引数で受け取ったエンティティオブジェクトに移送します。
        /// </summary>
        /// <param name="obj">移送先のエンティティオブジェクト</param>
        /// <remarks></remarks>
        public void CopyTo(BEKmk obj)
        {
            // All field copying is left to the base class. The note at the top of the class lists
            // CopyTo as a place to revisit whenever a property is added.
            base.CopyTo(obj);
        }

        /// <summary>
        /// エンティティオブジェクトのデータを移送した新しいエンティティオブジェクトを生成します。
        /// </summary>
        /// <returns>移送先のエンティティオブジェクト</returns>
        /// <remarks></remarks>
        public new BEKmk Clone()
        {
            // The base class returns its own clone, and it is cast back to BEKmk here. The new
            // modifier hides the base method, so which Clone gets called depends on the static
            // type of the reference.
            return (BEKmk)base.Clone();
        }

        #endregion BEKmk メソッド

        #endregion メソッド
    }
}
