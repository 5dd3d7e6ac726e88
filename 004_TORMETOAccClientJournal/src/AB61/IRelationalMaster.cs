using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// Master lookups for received-journal entry. The Get methods take an isGetLockedItem flag:
    /// true also returns rows that are locked. GetBu here takes mgrId before buCode, while
    /// IReferenceMaster.GetBu takes buCode first and mgrId last, so arguments must be ordered for
    /// the interface being called. GetHojo can look a record up by hojoId alone or by kmkId, code
    /// and HojoType. GetSho is looked up only by cyuId and shoCode. GetTaxClass accepts an id, a
    /// code, or the kmk/hojo/sho ids together with a DrCrMode. SetFeeClasses replaces the fee
    /// classes that GetFeeClass and FeeClasses read from.
    /// </summary>
    public interface IRelationalMaster
    {
        #region プロパティ

        /// <summary>
        /// 法人
        /// </summary>
        BEComp Comp { get; }
        /// <summary>
        /// 科目属性
        /// </summary>
        IEnumerable<BEKmkAttributeGroup> KmkAttributeGroups { get; }
        /// <summary>
        /// 会計配列
        /// </summary>
        IEnumerable<BEMgr> Mgrs { get; }
        /// <summary>
        /// 部門配列
        /// </summary>
        IEnumerable<BEBu> Bus { get; }
        /// <summary>
        /// 科目配列
        /// </summary>
        IEnumerable<BEKmk> Kmks { get; }
        /// <summary>
        /// 補助コード
        /// </summary>
        IEnumerable<BEHojoSimple> Hojos { get; }
        /// <summary>
        /// 税区分
        /// </summary>
        IEnumerable<BETaxClass> TaxClasses { get; }
        /// <summary>
        /// 銀行
        /// </summary>
        IEnumerable<BEMLBankSetting> Banks { get; }
        /// <summary>
        /// クレジットカード
        /// </summary>
        IEnumerable<BEMLCardSetting> Cards { get; }
        /// <summary>
        /// 摘要
        /// </summary>
        IEnumerable<BERem> Rems { get; }
        /// <summary>
        ///  FeeClass
        /// </summary>
        IEnumerable<BEFeeClass> FeeClasses { get; }
        /// <summary>
        /// ユーザ
        /// </summary>
        BEAreaUser LogOnUser { get; }
        /// <summary>
        /// 部門グループ
        /// </summary>
        IEnumerable<BEBuGroup> BuGroups { get; }
        /// <summary>
        /// 仕訳パターン選択データ
        /// </summary>
        BEJournalPatternSelector JournalPatternSelector { get; }
        #endregion

        #region メソッド

        /// <summary>
        /// 入力用のマスタを作成します
        /// </summary>
        /// <returns>入力支援用リレーショナルマスタ</returns>
        IInputSlipRefMasterContainerReceivedJournal CreateMasterContainer();

        /// <summary>
        /// 会計マスタを返します。
        /// </summary>
        /// <param name="mgrId">ma_mstPK</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns></returns>
        BEMgr GetMgr(int mgrId, bool isGetLockedItem = false);
        /// <summary>
        /// 会計マスタを返します。
        /// </summary>
        /// <param name="mgrCode">会計区分コード</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns></returns>
        BEMgr GetMgr(string mgrCode, bool isGetLockedItem = false);
        /// <summary>
        /// 事業マスタを返します。
        /// </summary>
        /// <param name="buId">ba_mstPK</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns>事業のBEMGenaralClass</returns>
        BEBu GetBu(int buId, bool isGetLockedItem = false);
        /// <summary>
        /// 事業マスタを返します。
        /// </summary>
        /// <param name="mgrId"></param>
        /// <param name="buCode">事業コード</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns>事業のBEMGenaralClass</returns>
        BEBu GetBu(int mgrId, string buCode, bool isGetLockedItem = false);
        /// <summary>
        /// 科目マスタを返します。
        /// </summary>
        /// <param name="kmkId">km_mstPK</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns>科目のBEMGenaralClass</returns>
        BEKmk GetKmk(int kmkId, bool isGetLockedItem = false);
        /// <summary>
        /// 科目マスタを返します。
        /// </summary>
        /// <param name="kmkCode">科目コード</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns>科目のBEMGenaralClass</returns>
        BEKmk GetKmk(string kmkCode, bool isGetLockedItem = false);
        /// <summary>
        /// 補助科目マスタを返します。
        /// </summary>
        /// <param name="hojoId">hj_mstPK</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns>科目のBEMGenaralClass</returns>
        BEHojoSimple GetHojo(int hojoId, bool isGetLockedItem = false);
        /// <summary>
        /// 補助科目マスタを返します。
        /// </summary>
        /// <param name="kmkId">km_mstPK</param>
        /// <param name="hojoCode">補助科目コード</param>
        /// <param name="hojoType">補助科目種別</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns>科目のBEMGenaralClass</returns>
        BEHojoSimple GetHojo(int kmkId, string hojoCode, HojoType hojoType, bool isGetLockedItem = false);
        /// <summary>
        /// 中科目マスタを返します。
        /// </summary>
        /// <param name="cyuId">ch_mstPK</param>
        /// <param name="shoCode">小科目コード</param>
        /// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
        /// <returns>科目のBEMGenaralClass</returns>
        BEHojoSimple GetSho(int cyuId, string shoCode, bool isGetLockedItem = false);
        /// <summary>
        /// 税区分マスタを返します。
        /// </summary>
        /// <param name="taxClassId">税区分ID</param>
        BETaxClass GetTaxClass(int taxClassId);
        /// <summary>
        /// 税区分マスタを返します。
        /// </summary>
        /// <param name="taxClassCode">税区分コード</param>
        BETaxClass GetTaxClass(string taxClassCode);
        /// <summary>
        /// 科目補助に紐づく税区分マスタを返します。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="shoId">小科目ID</param>
        /// <param name="drCrMode">貸借金額属性</param>
        BETaxClass GetTaxClass(int kmkId, int hojoId, int shoId, DrCrMode drCrMode);
        /// <summary>
        /// 摘要マスタを返します。
        /// </summary>
        /// <param name="code">摘要コード</param>
        BERem GetRem(string code);
        /// <summary>
        /// FeeClass情報を返します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        BEFeeClass GetFeeClass(int id);

        /// <summary>
        /// FeeClass情報を設定します。
        /// </summary>
        /// <param name="feeClasses">ID</param>
        /// <returns></returns>
        void SetFeeClasses(IEnumerable<BEFeeClass> feeClasses);
        #endregion
    }
}
