/*
 * Carries an API-side [管理領域] user condition that serializes to XML under the name
 * BEAreaUserCondition, and turns it into the business-side BEAreaUserCondition. Only the Id,
 * IdList and UserId filters travel. ConvertEntity hands them to ApiBETool, which works out the
 * value, list and operator. Every other setting of the result keeps its default.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 連携用[管理領域]ユーザー取得条件クラス
    /// </summary>
    [Serializable]
    [XmlType("BEAreaUserCondition")]
    public class BEAreaUserConditionForApi :
        IConvertIntegrationEntityToEntity<BEAreaUserCondition>
    {
        /// <summary>
        /// エンティティバージョン
        /// </summary>
        public int BEVersion { get; set; }

        /// <summary>
        /// [管理領域]ユーザーID
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// [管理領域]ユーザーID - IN 句で使用するコレクション
        /// </summary>
        [XmlArrayItem("Id")]
        public List<int> IdList { get; set; }
        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEAreaUserConditionForApi()
        {
            // Every new instance starts at version 100, and an XML value for BEVersion read after
            // construction can overwrite it.
            this.BEVersion = 100;
        }


        /// <summary>
        /// エンティティ生成メソッド
        /// </summary>
        public BEAreaUserCondition ConvertEntity()
        {
            BEAreaUserCondition condition = new BEAreaUserCondition();

            // ID
            WhereQueryConvertResult<int> idResult = ApiBETool.ConvertWhereInt32(this.Id, this.IdList);
            condition.Id = idResult.Single;
            condition.IdCollection = idResult.Collection;
            // Assigned last, so it replaces whatever Equal or In the Id and IdCollection setters
            // filled in just above.
            condition.IdOperator = idResult.Operator;

            // ユーザーID
            WhereQueryConvertResult<string> stringResult = ApiBETool.ConvertWhereString(this.UserId);
            condition.UserId = stringResult.Single;
            // Likewise replaces the Equal that the UserId setter may have chosen on the previous
            // line.
            condition.UserIdOperator = stringResult.Operator;


            return condition;
        }
    }
}
