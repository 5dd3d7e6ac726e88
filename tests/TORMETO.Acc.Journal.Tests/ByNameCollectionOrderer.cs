using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The WinForms tests of all parts share one application, so a run must not depend on a chance order of the test classes.
[assembly: TestCollectionOrderer("TORMETO.Acc.Journal.Tests.ByNameCollectionOrderer", "TORMETO.Acc.Journal.Tests")]

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>Runs the test classes in the order of their names.</summary>
    public class ByNameCollectionOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName, StringComparer.Ordinal);
        }
    }
}
