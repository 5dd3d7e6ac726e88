/*
 * Converts a journal slip between the BEInputSlip entity and a flat, XML-serialised form for
 * integration, with enum values carried as shorts. SetEntity fills this object from an entity, and
 * ConvertEntity builds a new entity from it. Header and each line are converted through their own
 * ForApi types, and only SlipState, Header, DataList, TaxOrgMoneyCalcedByAs and MainDrCrMode are
 * carried; BEVersion is neither read nor written by the two conversions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳明細(InputSlip)
	/// </summary>
	[Serializable()]
	[XmlType("BEInputSlip")]
	public class BEInputSlipForApi : IEntityConversionForIntegration<BEInputSlip>
	{
        /// <summary>
        /// ライブラリのビジネスエンティティバージョン
        /// </summary>
        public int BEVersion { get; set; }
        
        /// <summary>
        /// 型・スペックを取得/設定します。
        /// </summary>
        public short SlipState { get; set; }
        
        /// <summary>
        /// ヘッダエンティティを取得/設定します。
        /// </summary>
        public BEInputSlipHeaderForApi Header { get; set; }
        
        /// <summary>
        /// ボディエンティティの一覧を取得/設定します。
		/// </summary>
        public List<BEInputSlipDataForApi> DataList { get; set; }

        /// <summary>
        /// 税抜金額欄が税計算の元金額をかどうかを取得/設定します。（州決算用）
        /// </summary>
        public bool TaxOrgMoneyCalcedByAs { get; set; }

        /// <summary>
        /// 基本貸借区分を取得/設定します。
        /// </summary>
        public short MainDrCrMode { get; set; }

		/// <summary>
		/// <see cref="BEInputSlip"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BEInputSlipForApi()
			: base()
		{
            // 現在のバージョンを設定する
            this.BEVersion = 100;
            
            // ヘッダエンティティを初期化する
			this.Header = new BEInputSlipHeaderForApi();

            // 各エンティティを初期化する
            this.DataList = new List<BEInputSlipDataForApi>();

            // 州決算用
            this.TaxOrgMoneyCalcedByAs = true;
        }

		/// <summary>
		/// Header and DataList are always replaced with fresh objects, so no earlier content of
		/// this object survives the call.
		/// </summary>
		public void SetEntity(BEInputSlip entity)
		{
            ///型・スペック
            this.SlipState = (short)entity.SlipState;

			///ヘッダエンティティのセット
			this.Header = new BEInputSlipHeaderForApi();
			// A null header on the entity leaves an empty header object here rather than null.
			if (entity.Header != null)
				this.Header.SetEntity(entity.Header);

			///ボディエンティティ一覧のセット
			this.DataList = new List<BEInputSlipDataForApi>();
			// Line order is kept; a null list on the entity gives an empty list.
			if (entity.DataList != null)
				entity.DataList.ForEach(item =>
				{
					var data = new BEInputSlipDataForApi();
					data.SetEntity(item);
					this.DataList.Add(data);
				});

			// 州決算用
			this.TaxOrgMoneyCalcedByAs = entity.TaxOrgMoneyCalcedByAs;

			// 基本貸借区分
			this.MainDrCrMode = (short)entity.MainDrCrMode;
		}

		/// <summary>
		/// エンティティクラスのインスタンスを返します。
		/// </summary>
		/// <returns>エンティティクラスのインスタンス</returns>
		public BEInputSlip ConvertEntity()
		{
			// Starting from a new entity means members left null here keep the entity
			// constructor's defaults, such as a Normal header and an empty line list.
			var entity = new BEInputSlip();

			///型・スペック
			entity.SlipState = (SlipState)this.SlipState;

			///ヘッダ
			if (this.Header != null)
				entity.Header = Header.ConvertEntity();

			///ボディ
			if (this.DataList != null)
				entity.DataList = this.DataList.ConvertAll(item => item.ConvertEntity());

			// 州決算用
			entity.TaxOrgMoneyCalcedByAs = this.TaxOrgMoneyCalcedByAs;

			// 基本貸借区分
			entity.MainDrCrMode = (DrCrMode)this.MainDrCrMode;

			// The short values are cast straight back to the enums without range checks, so
			// undefined numbers pass through unchanged.
			return entity;
		}
	}
}
