/*
 * Exposes read-only the target user id, the user entity and the system area collation; internal to
 * this assembly.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface ISystemUserModifiable
    {
        string TargetUserId { get; }
        BECommonSystemUser Target { get; }
        DatabaseCollationType SystemAreaCollation { get; }
    }
}
