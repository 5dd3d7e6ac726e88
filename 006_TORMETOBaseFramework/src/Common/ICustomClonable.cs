namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 複製の方法を自分で決める業務エンティティ
    /// (<see cref="CustomClonableEntityItemsAttribute"/>が付いたリストの要素の複製に使います)
    /// </summary>
    public interface ICustomClonable
    {
        /// <summary>複製</summary>
        object CustomizedClone();
    }
}
