// Namespaces under TORMETO.Acc.DataAccess that files of this part name in their using directives
// but that hold no type of this program; declaring them lets those using directives resolve.
namespace TORMETO.Acc.DataAccess.Common { }
namespace TORMETO.Acc.DataAccess.DAC3 { }
