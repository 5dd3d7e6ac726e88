using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// マスタになります。 
	/// </summary>
	public interface IReferenceMaster
	{
		#region プロパティ

		/// <summary>
		/// 法人
		/// </summary>
		TORMETO.Acc.BusinessEntity.BEComp Comp { get; }
		/// <summary>
		/// 科目属性
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BEKmkAttributeGroup> KmkAttributeGroups { get; }
		/// <summary>
		/// 会計配列
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BEMgr> Mgrs { get; }
		/// <summary>
		/// 部門配列
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BEBu> Bumons { get; }
		/// <summary>
		/// 部門グループ配列
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BEBuGroup> BuGroups { get; }

		/// <summary>
		/// 科目配列
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BEKmk> Kmks { get; }
		/// <summary>
		/// 補助コード
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BEHojoSimple> HojoSimples { get; }
		/// <summary>
		/// ユーザ
		/// </summary>
		TORMETO.Acc.BusinessEntity.BEAreaUser LogOnUser { get; }
		/// <summary>
		/// 税区分
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BETaxClass> TaxClasses { get; }
		/// <summary>
		/// 摘要
		/// </summary>
		System.Collections.Generic.IEnumerable<TORMETO.Acc.BusinessEntity.BERem> Rems { get; }
		#endregion

		#region メソッド

		/// <summary>
		/// 入力用のマスタを作成します
		/// </summary>
		/// <returns>入力支援用リレーショナルマスタ</returns>
		TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal.IInputSlipRefMasterContainerReceivedJournal CreateMasterContainer();

		/// <summary>
		/// 事業マスタを返します。
		/// </summary>
		/// <param name="buId">ba_mstPK</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <returns>事業のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEBu GetBu(int buId, bool isGetLockedItem);
		/// <summary>
		/// 事業マスタを返します。
		/// </summary>
		/// <param name="buCode">事業コード</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <param name="mgrId">会計ID</param>
		/// <returns>事業のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEBu GetBu(string buCode, bool isGetLockedItem, int mgrId);
		/// <summary>
		/// 科目マスタを返します。
		/// </summary>
		/// <param name="kmkId">km_mstPK</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <returns>科目のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEKmk GetKmk(int kmkId, bool isGetLockedItem = true);
		/// <summary>
		/// 科目マスタを返します。
		/// </summary>
		/// <param name="kmkCode">科目コード</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <returns>科目のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEKmk GetKmk(string kmkCode, bool isGetLockedItem);
		/// <summary>
		/// 補助科目マスタを返します。
		/// </summary>
		/// <param name="kmkId">km_mstPK</param>
		/// <param name="hojoId">hj_mstPK</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <returns>科目のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEHojoSimple GetHojo(int kmkId, int hojoId, bool isGetLockedItem = true);
		/// <summary>
		/// 補助科目マスタを返します。
		/// </summary>
		/// <param name="kmkId">km_mstPK</param>
		/// <param name="hojoCode">補助科目コード</param>
		/// <param name="hojoType">補助科目種別</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <returns>科目のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEHojoSimple GetHojo(int kmkId, string hojoCode, TORMETO.Acc.BusinessEntity.HojoType hojoType, bool isGetLockedItem);
		/// <summary>
		/// 中科目マスタを返します。
		/// </summary>
		/// <param name="cyuId">ch_mstPK</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <returns>科目のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEHojoSimple GetSho(int cyuId, int ShoId, bool isGetLockedItem = true);

		/// <summary>
		/// 中科目マスタを返します。
		/// </summary>
		/// <param name="cyuId">ch_mstPK</param>
		/// <param name="shoCode">小科目コード</param>
		/// <param name="isGetLockedItem">ロックしている行を取得するならば true, それ以外は false。</param>
		/// <returns>科目のBEMGenaralClass</returns>
		TORMETO.Acc.BusinessEntity.BEHojoSimple GetSho(int cyuId, string shoCode, bool isGetLockedItem);
		/// <summary>
		/// 税区分マスタを返します。
		/// </summary>
		/// <param name="taxClassId">税区分ID</param>
		TORMETO.Acc.BusinessEntity.BETaxClass GetTaxClass(int taxClassId);
		/// <summary>
		/// 税区分マスタを返します。
		/// </summary>
		/// <param name="taxClassCode">税区分コード</param>
		TORMETO.Acc.BusinessEntity.BETaxClass GetTaxClass(string taxClassCode);
		/// <summary>
		/// 科目補助に紐づく税区分マスタを返します。
		/// </summary>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助科目ID</param>
		/// <param name="shoId">小科目ID</param>
		/// <param name="drCrMode">貸借金額属性</param>
		TORMETO.Acc.BusinessEntity.BETaxClass GetTaxClass(int kmkId, int hojoId, int shoId, TORMETO.Acc.BusinessEntity.DrCrMode drCrMode);
		/// <summary>
		/// 摘要マスタを返します。
		/// </summary>
		/// <param name="code">摘要コード</param>
		TORMETO.Acc.BusinessEntity.BERem GetRem(string code);
		#endregion
	}
}
