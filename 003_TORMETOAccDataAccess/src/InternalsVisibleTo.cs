using System.Runtime.CompilerServices;

// The DA classes and gateways of this part are internal; the test project reaches them directly.
[assembly: InternalsVisibleTo("TORMETO.Acc.Journal.Tests")]
