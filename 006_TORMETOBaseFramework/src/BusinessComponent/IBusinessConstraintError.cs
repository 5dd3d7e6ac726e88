/*
 * Declares a Fail hook that receives the BCMethodContext and returns nothing.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBusinessConstraintError
    {
        void Fail(BCMethodContext methodContext);
    }
}
