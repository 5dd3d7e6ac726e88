/*
 * Declares modifying, searching and fetching program levels, plus reading a program's permissions
 * and the permission schema.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonProgramLevel
    {
        BusinessEntityResult<BECommonProgramLevel> Modify(BECommonProgramLevel beProgramLevel);
        BusinessEntityResult<List<BECommonProgramLevel>> Find(BECommonProgramLevelCondition beCondition);

        /// <summary>
        /// Unlike Find, Get takes a forUpdate flag and returns the WithLock result type.
        /// </summary>
        BusinessEntityWithLockResult<BECommonProgramLevel> Get(int programLevel, bool forUpdate);

        BusinessEntityResult<List<BECommonProgramLevelPerm>> GetProgramPermissons(string programId);
        BIProgramPermSchemaResult GetSchemas();
    }
}
