// Namespaces that files of part 008 (C4200) name in their using directives but that hold no type of
// this program. Declaring them lets those using directives resolve.
namespace TORMETO.BaseFramework.ClientDataSource { }
