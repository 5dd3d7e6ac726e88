/*
 * Applies group company settings to existing data areas in one batch. Every input entity is
 * validated first. The data areas stored for the current unit are then read and matched to the
 * inputs by name. The matched stored entities take the input's group company values and are
 * written back together in a single UpdateGroupCompanies call. The context and data access fields
 * are fixed when the instance is created, so the read and the update use the same unit id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// <para>データ領域（グループ会社機能に関する）BCXXX.cs 用メソッドコンテキストクラスです。</para>
    /// </summary>
    internal class BCCommonDataAreaGroupCompanyMethodContext : BCMethodContext
    {
        /// <summary>
        /// <para>当クラスで参照するためのコンテキスト引数です。</para>
        /// </summary>
        private readonly BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// <para>当クラスから呼び出すデータアクセスクラスです。</para>
        /// </summary>
        private readonly DACommonDataArea m_DataAccess = DACommonFactory.Instance.CreateDACommonDataArea();

        /// <summary>
        /// <para>
        /// 指定された業務完了結果を保持する
        /// <c>BCMethodContext</c> クラスの新しいインスタンスを初期化します。
        /// </para>
        /// </summary>
        /// <param name="result">業務完了結果です。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="result" /> が <c>null</c> です。
        /// </exception>
        public BCCommonDataAreaGroupCompanyMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// <para>データ領域のグループ会社機能情報を工程単位で一括変更する一連の処理です。</para>
        /// </summary>
        /// <param name="beGroupCompanyDataAreas">データ領域のグループ会社機能情報を一括変更するエンティティインスタンスの配列です。</param>
        /// <returns>一括変更されたデータ領域の配列を取得して返却します。</returns>
        public List<BECommonDataArea> BatchModifyGroupCompanies(List<BECommonDataArea> beGroupCompanyDataAreas)
        {
            // A null list throws. An empty list passes validation and matches nothing, so
            // UpdateGroupCompanies is still called with an empty list and an empty list is
            // returned.
            if (beGroupCompanyDataAreas == null) throw new ArgumentNullException("beGroupCompanyDataAreas");

            // Every entry is validated before the data areas are read or updated, so whatever the
            // validators do with bad input happens before the database is touched.
            foreach (BECommonDataArea beGroupCompanyDataArea in beGroupCompanyDataAreas)
            {
                BECommonDataArea.ValidateGroupCompanyGroupName(beGroupCompanyDataArea.GroupCompanyGroupName, true, null);
                beGroupCompanyDataArea.ValidateGroupCompanyValues(true, null);
            }

            List<BECommonDataArea> beDataAreas = this.m_DataAccess.Select(this.m_Context.UnitId, null, true);
            List<BECommonDataArea> beTargets = new List<BECommonDataArea>();
            // Name is the join key with the input. ToDictionary throws ArgumentException if two
            // stored data areas share a name.
            Dictionary<string, BECommonDataArea> beInputAreaDic = beDataAreas.ToDictionary(x => x.Name);

            foreach (BECommonDataArea beGroupCompanyDataArea in beGroupCompanyDataAreas)
            {
                BECommonDataArea beInputArea;
                // An input whose name has no stored data area is skipped and does not appear in
                // the returned list. If a name appears twice in the input, the same stored entity
                // receives values twice (the later input wins) and is added twice.
                if (beInputAreaDic.TryGetValue(beGroupCompanyDataArea.Name, out beInputArea))
                {
                    // The entity read from storage is updated and returned, not the input entity.
                    beInputArea.SetGroupCompanyValues(beGroupCompanyDataArea);
                    beTargets.Add(beInputArea);
                }
            }

            this.m_DataAccess.UpdateGroupCompanies(this.m_Context.UnitId, beTargets);
            return beTargets;
        }
    }
}
