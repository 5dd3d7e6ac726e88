namespace TORMETO.Acc.BusinessEntity {
using System;
using System.Text;
using TORMETO.BaseFramework;

/// <summary>
/// <para>[ ビジネスエンティティ ]</para>
/// <para>プロセス名    ： 予算の編成</para>
/// <para>機能概要      ： 予算候補科目のビジネスエンティティ</para>
/// </summary>
[Serializable]
public class BEBudgetCandidateKmk : BusinessEntityBase {

	#region Entity converted from physical table

	/// <summary>
	/// テーブルの物理名
	/// </summary>
	public const string PhysicalTableName =  "BudgetCandidateKmk";

	/// <summary>
	/// マスタ名称
	/// </summary>
	public const string MasterName =  "予算候補科目";

	/// <summary>
	/// 属性名　：　正味収支識別用
	/// </summary>
	public const string PriorityBudgetTypeCaption =  "正味収支識別用";

	/// <summary>
    /// 正味収支識別用
	/// </summary>
	private PriorityBudget m_PriorityBudgetType = default(PriorityBudget);


	/// <summary>
	/// 属性名　：　会計区分ID
	/// </summary>
	public const string MgrIdCaption =  "会計区分ID";

	/// <summary>
    /// 会計区分ID
	/// </summary>
	private int m_MgrId = default(int);


	/// <summary>
	/// 属性名　：　事業ID
	/// </summary>
	public const string BuIdCaption =  "事業ID";

	/// <summary>
    /// 事業ID
	/// </summary>
	private int m_BuId = default(int);


	/// <summary>
	/// 属性名　：　主科目ID
	/// </summary>
	public const string KmkIdCaption =  "主科目ID";

	/// <summary>
    /// 主科目ID
	/// </summary>
	private int m_KmkId = default(int);


	/// <summary>
	/// 属性名　：　補助・中科目ID
	/// </summary>
	public const string HojoIdCaption =  "補助・中科目ID";

	/// <summary>
    /// 補助・中科目ID
	/// </summary>
	private int m_HojoId = default(int);


	/// <summary>
	/// 属性名　：　小科目ID
	/// </summary>
	public const string ShoIdCaption =  "小科目ID";

	/// <summary>
    /// 小科目ID
	/// </summary>
	private int m_ShoId = default(int);


	#endregion


	/// <summary>
    /// このクラスのデータが妥当な場合はTrueを返します
	/// </summary>
	/// <returns></returns>
	public bool Validate()
	{
    	// No checks add to this builder, so validation currently passes every time.
    	StringBuilder invalidMessage = new StringBuilder();

    	// The message is reset on each call, so an earlier failure is not reported again.
    	m_InvalidMessage = string.Empty;
    	if (invalidMessage.Length > 0)
    	{
    		m_InvalidMessage = invalidMessage.ToString();
    		return false;
    	}

    	return true;
	}
    #region Properites

	/// <summary>
	/// 正味収支識別用プロパティ
	/// </summary>
	[ToStringParameter()]
	public PriorityBudget PriorityBudgetType
	{
		get{return m_PriorityBudgetType;}
		set{m_PriorityBudgetType = value;}
	}


	/// <summary>
	/// 会計区分IDプロパティ
	/// </summary>
	[ToStringParameter()]
	public int MgrId
	{
		get{return m_MgrId;}
		set{m_MgrId = value;}
	}


	/// <summary>
	/// 事業IDプロパティ
	/// </summary>
	[ToStringParameter()]
	public int BuId
	{
		get{return m_BuId;}
		set{m_BuId = value;}
	}


	/// <summary>
	/// 主科目IDプロパティ
	/// </summary>
	[ToStringParameter()]
	public int KmkId
	{
		get{return m_KmkId;}
		set{m_KmkId = value;}
	}


	/// <summary>
	/// 補助・中科目IDプロパティ
	/// </summary>
	[ToStringParameter()]
	public int HojoId
	{
		get{return m_HojoId;}
		set{m_HojoId = value;}
	}


	/// <summary>
	/// 小科目IDプロパティ
	/// </summary>
	[ToStringParameter()]
	public int ShoId
	{
		get{return m_ShoId;}
		set{m_ShoId = value;}
	}


    /// <summary>
    /// Stays empty until Validate records a failure.
    /// </summary>
    private string m_InvalidMessage = String.Empty;

    /// <summary>
    /// 不正メッセージ取得メソッド
    /// </summary>
    /// <returns>不正メッセージ</returns>
    public string GetInvalidMessage()
    {
    	return m_InvalidMessage;
    }

    /// <summary>
	/// BEBudgetCandidateKmk インスタンスを複製します。
    /// </summary>
    /// <param name="obj">複製を受ける BEBudgetCandidateKmk</param>
    public void CopyTo(BEBudgetCandidateKmk obj)
    {
    	// All copying is delegated to the base class. This type adds no fields of its own to copy.
    	base.CopyTo(obj);
    }

    /// <summary>
    /// BEBudgetCandidateKmk の複製を作成します。
    /// </summary>
    /// <returns>複製された BEBudgetCandidateKmk</returns>
    public new BEBudgetCandidateKmk Clone()
    {
    	// The cast holds because the base clone is made from this instance.
    	return (BEBudgetCandidateKmk)base.Clone();
    }

    /// <summary>
    /// マスタ名称プロパティ
    /// </summary>
    public string DisplayEntity
    {
    	get
		{
			// The display text is only the fixed master name. It does not include any of the ids.
			StringBuilder masterName = new StringBuilder();
    		masterName.Append(MasterName);

			return masterName.ToString();
		}
    }
    #endregion
    }
}
