namespace TORMETO.BaseFramework
{
    public partial class BECommonOutputDesignCondition
    {
        /// <summary>様式の区分（0 ならすべて）</summary>
        public int Flag1 { get; set; }
    }
}
