/*
 * Maps a BEMgr to a Web API shape and back, and XmlType gives it the XML type name BEMgr.
 * SetEntity copies Id, Code, Name, Kana, Deletable, UpdateTime and the lock type (as a short), and
 * sets BEVersion to 100. ConvertEntity builds a BEMgr from the same fields through its setters, so
 * strings are trimmed and null becomes empty. ExtendedCode and OrgId are not carried, so a
 * converted entity has them empty and 0, and BEVersion is not read back.
 */
using System;
using System.Xml.Serialization; //XMLシリアライズ属性を扱うため
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

#pragma warning disable 1591
namespace TORMETO.Acc.BusinessEntity
{
		/// <summary>
		/// WebAPI 用ビジネスエンティティ
		/// </summary>
		/// <remarks>
		///    Visual Studio 2012 + API名前空間のみのコンパイル対応
		/// </remarks>
		[Serializable]
		[XmlType("BE" + "Mgr")]
		public class BEMgrForApi :
			IEntityConversionForIntegration<BEMgr>,
			IConvertIntegrationEntityToEntity<BEMgr>
		{
			public int BEVersion { get; set; }
		
			public Int32 Id { get; set; }

			public System.String Code { get; set; }

			public System.String Name { get; set; }

			public System.String Kana { get; set; }

			public Boolean Deletable { get; set; }

			public DateTime UpdateTime { get; set; }


			#region IConvertEntityToIntegrationEntity メンバ

			public void SetEntity(BEMgr entity)
			{
				this.BEVersion = 100;
				this.Id = entity.Id;
				this.Code = entity.Code;
				this.Name = entity.Name;
				this.Kana = entity.Kana;
				this.Deletable = entity.Deletable;
				this.UpdateTime = entity.UpdateTime;
				this.MgrLockType = (short)entity.MgrLockType;
			}

			#endregion

			#region IConvertInstegrationEntityToEntity メンバ

			public BEMgr ConvertEntity()
			{
				BEMgr entity = new BEMgr(){
						Id = this.Id,
						Code = this.Code,
						Name = this.Name,
						Kana = this.Kana,
						Deletable = this.Deletable,
						UpdateTime = this.UpdateTime
				};
				// Cast back to the enum after the initializer, mirroring the short cast in
				// SetEntity.
				entity.MgrLockType = (MasterLockType)this.MgrLockType;
				return entity;
			}
			#endregion

			#region IMgrMasterLock メンバ

			public short MgrLockType
			{
				get;
				set;
			}

			#endregion
		}
}
