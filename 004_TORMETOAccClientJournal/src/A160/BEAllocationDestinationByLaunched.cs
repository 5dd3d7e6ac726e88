using System;




using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.Client.Journal.A160

{
    /// <summary>

    /// 配賦先ビジネスエンティティクラス

    /// </summary>

    [Serializable()]

    public class BEAllocationDestinationByLaunched : BEAllocationDestination

    {

        /// <summary>

        /// 事業を利用するかどうか

        /// </summary>

        public bool IsBu { get; set; }

    }

}
