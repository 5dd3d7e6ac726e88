/*
 * Bundles a list of BELabel items and a list of BEInTranName items, with one BEExclusiveRecord for
 * each list. The constructor gives both lists an empty instance, while the two record fields stay
 * null until they are set. Validate performs no checks. GetInvalidMessage always returns an empty
 * string, since nothing writes the message field.
 */
using System;
using System.Text;
using System.Xml.Serialization; //XMLシリアライズ属性を扱うため
using System.Collections.Generic; //リストを扱うため
using TORMETO.BaseFramework; 
using TORMETO.Acc.BusinessEntity.Interfaces;
namespace TORMETO.Acc.BusinessEntity
{
	///
	/// BELabelAndInTranName.cs
	/// フセンと内部取引区分名称
	///
	/// フセンと内部取引区分名称のビジネスエンティティのファイルを新規作成しました。
	[Serializable]
	public class BELabelAndInTranName :   
		TORMETO.BaseFramework.BusinessEntityBase,
		System.ICloneable,
		TORMETO.BaseFramework.IMasterEntity
	{
		private TORMETO.BaseFramework.BEExclusiveRecord m_LabelExclusiveRecord;
		private TORMETO.BaseFramework.BEExclusiveRecord m_InTranNameExclusiveRecord;
		//物理テーブル名
		public const string PhysicalTableName = "LabelAndInTranName";

		// マスタの名称
		public const string MasterName = "フセンと内部取引区分名称";

		#region フセンの排他制御レコード
		public const string LabelExclusiveRecordCaption = "フセンの排他制御レコード";

		// フセンは動態配列
		public const string LabelsCaption = "フセンのコレクション";
		private List<BELabel> m_Labels;
		#endregion

		#region 内部取引区分名称の排他制御レコード
		public const string InTranNameExclusiveRecordCaption = "内部取引区分名称の排他制御レコード";

		// 内部取引区分名称は動態配列
		public const string InTranNamesCaption = "内部取引区分名称のコレクション";
		private List<BEInTranName> m_InTranNames;
		#endregion

		// 不正メッセージ
		private string m_InvalidMessage = string.Empty;



		public BELabelAndInTranName()
		{
			#region 初期化
			// Assigned through the setters so that Labels and InTranNames are not null after
			// construction, although a caller can later set either one to null.
			this.Labels = new List<BELabel>();//フセン
			this.InTranNames = new List<BEInTranName>();//内部取引区分名称
			#endregion
		}
							
		#region IBusinessEntityBase メンバ
		public bool Validate()
		{
			return true;
		}
		#endregion

		#region フセンの排他制御レコード
		private const string LabelExclusiveRecordTag = "LabelExclusiveRecord";
		/// <summary>
		/// XmlIgnore makes XmlSerializer skip this record, so it is lost in an XML round trip while
		/// the two public lists are written out.
		/// </summary>
		[XmlIgnore]
		public TORMETO.BaseFramework.BEExclusiveRecord LabelExclusiveRecord
		{
			set { m_LabelExclusiveRecord = value; }
			get { return m_LabelExclusiveRecord; }
		}
		#endregion

		#region 内部取引区分名称の排他制御レコード
		private const string InTranNameExclusiveRecordTag = "InTranNameExclusiveRecord";
		[XmlIgnore]
		public TORMETO.BaseFramework.BEExclusiveRecord InTranNameExclusiveRecord
		{
			set { m_InTranNameExclusiveRecord = value; }
			get { return m_InTranNameExclusiveRecord; }
		}
		#endregion

		#region フセンのコレクション
		//を表すタグ
		private const string LabelsTag = "Labels";
		public List<BELabel> Labels
		{
			set{ m_Labels = value; }
			get{ return m_Labels;}
		}
		#endregion


		#region 内部取引区分名称のコレクション
		//を表すタグ
		private const string InTranNamesTag = "InTranNames";
		public List<BEInTranName> InTranNames
		{
			set{ m_InTranNames = value; }
			get{ return m_InTranNames;}
		}
		#endregion


		#region IGetInvalidMessageImplメンバ
		public string GetInvalidMessage ()
		{
			return m_InvalidMessage;
		}

		public void CopyTo (BELabelAndInTranName obj)
		{
			base.CopyTo (obj);
		}

		/// <summary>
		/// Returns the concrete type; the cast throws if base.Clone returns an object of another
		/// type.
		/// </summary>
		public new BELabelAndInTranName Clone ()
		{
			return (BELabelAndInTranName)base.Clone();
		}
		#endregion

		#region IMasterEntity メンバ
 		/// <summary>
 		/// Shows only MasterName and none of the list contents.
 		/// </summary>
 		public string DisplayEntity{
			get{
				StringBuilder buff = new StringBuilder();
				buff.Append(MasterName);
				return buff.ToString();
			}
		}
		#endregion

	}
}
