/*
 * Holds a request made of one header, a list of data rows, a processing state and two flags. A new
 * instance starts with an empty header and an empty list, RequestState set to Modifiable and
 * TaxOrgMoneyCalcedByAs set to true. Validate checks the header and then the rows, and keeps the
 * message of the first failure for GetInvalidMessage. SetDataLineNumber numbers the rows by their
 * position in the list. BEInputRequestResultList wraps a list of results for this type.
 */
namespace TORMETO.Acc.BusinessEntity {
using System;
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// <para>[ ビジネスエンティティ ]</para>
/// <para>プロセス名    ： 伺書入力</para>
/// <para>機能概要      ： 伺書ビジネスエンティティ</para>
/// </summary>
[Serializable]
public class BEInputRequest : BusinessEntityBase 
{

	#region Entity converted from physical table

	/// <summary>
	/// マスタ名称
	/// </summary>
	public const string MasterName =  "伺書入力";

	/// <summary>
    /// 最大起案数
    /// </summary>
	public const int MaxDataCount = 999;

    /// <summary>
    /// 最大受付印
    /// </summary>
    public const short MaxUkagaiHeadBeam = 9;

    /// <summary>
    /// 状態
    /// </summary>
    public RequestState RequestState { get; set; }

    /// <summary>
    /// ヘッダ
    /// </summary>
    public BEInputRequestHeader Header { get; set; }

	/// <summary>
	/// データリスト
	/// </summary>
    public List<BEInputRequestData> DataList
    {
        get { return m_DataList; }
        set { m_DataList = value; }
    }
    [CustomClonableEntityItems(typeof(ICustomClonable))]
    private List<BEInputRequestData> m_DataList = new List<BEInputRequestData>();

    /// <summary>
    ///  税込金額を税対象額から自動算出（True：自動算出、False：工夫を登録時に考慮）
    /// </summary>
    public bool TaxOrgMoneyCalcedByAs { get; set; }

    /// <summary>
    /// 伝票番号の採番仕様を変更しているかどうか
    /// </summary>
    [XmlIgnore]
    public bool ChangeJournalNumber { get; set; }

    /// <summary>
    /// Set only when Validate fails; a later successful Validate does not clear it.
    /// </summary>
    private string m_InvalidMessage = string.Empty;

    #endregion

    /// <summary>
    /// The DataList setter replaces the list from the field initializer with another empty list.
    /// </summary>
    public BEInputRequest()
    {
        this.Header = new BEInputRequestHeader();
        this.DataList = new List<BEInputRequestData>();
        this.TaxOrgMoneyCalcedByAs = true;
        this.RequestState = RequestState.Modifiable;
    }

    /// <summary>
    /// BEInputRequest インスタンスを複製します。
    /// </summary>
    /// <param name="obj">複製を受ける BEInputRequest</param>
    public void CopyTo(BEInputRequest obj)
    {
        // Clone and CopyTo only call the base-class versions, so the base class decides how the
        // header and rows are copied.
        base.CopyTo(obj);
    }

    /// <summary>
    /// BEInputRequest の複製を作成します。
    /// </summary>
    /// <returns>複製された BEInputRequest</returns>
    public new BEInputRequest Clone()
    {
        return (BEInputRequest)base.Clone();
    }

    /// <summary>
    /// 不正メッセージ取得メソッド
    /// </summary>
    /// <returns>不正メッセージ</returns>
    public string GetInvalidMessage()
    {
    	return m_InvalidMessage;
    }

    public bool Validate()
    {
        // The header is checked first, so a header error hides any row errors. Header must not be
        // null here.
        if (!this.Header.Validate())
        {
            m_InvalidMessage = this.Header.GetInvalidMessage();
            return false;
        }
        // FirstOrDefault stops at the first row that fails, so later rows are not validated and
        // only that row's message is kept.
        BEInputRequestData data = this.DataList.FirstOrDefault(v => !v.Validate());
        if (data != null)
        {
            m_InvalidMessage = data.GetInvalidMessage();
            return false;
        }
        return true;
    }

    /// <summary>
    /// データ行番号の設定
    /// </summary>
    public void SetDataLineNumber()
    {
        // Numbering starts at 1 and follows list order, so three rows get 1, 2 and 3 and any
        // earlier values are overwritten. The numbers match row positions only as of this call.
        int number = 1;
        this.DataList.ForEach(data =>
        {
            data.LineNumber = number;
            number++;
        });
    }
}

    /// <summary>
    /// <para>[ ビジネスエンティティ リスト]</para>
    /// <para>処理概要      ： BusinessEntityResult型のLisst処理クラス</para>
    /// </summary>
    public class BEInputRequestResultList : BusinessEntityResult<List<BusinessEntityResult<BEInputRequest>>>
    {
        /// <summary>
        /// Target starts as an empty list rather than null.
        /// </summary>
        public BEInputRequestResultList()
        {
            this.Target = new List<BusinessEntityResult<BEInputRequest>>();
        }
    }
}
