namespace TORMETO.BaseFramework
{
    public partial class BEExclusiveRecord
    {
        /// <summary>種類 <paramref name="name"/> の、整数キー <paramref name="targetId"/> の対象（0 なら種類全体）の排他制御レコードを作ります。</summary>
        public BEExclusiveRecord(string name, int targetId)
            : this()
        {
            this.Name = name;
            this.TargetId = targetId;
        }
    }
}
