/*
 * Declares locking by a single string key or a list of keys, plus initial data creation; every
 * member returns void.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCSyncProcess
    {
        void Lock(string key);
        void BatchLock(List<string> keys);

        void CreateInitialData();
    }
}
