namespace Intuit.Spc.Foundations.ComponentSpecific
{
	/// <summary>
	/// The Spc Foundation ComponentSpecific Library an implementation of .NET version of the library
    /// with the same name in the component library.  It is a vendor defined implementation of the functional interface.  
    /// 
    /// It is the place for ComponentSpecific Platform which has the logic for this architecture.  It does not wrap any existing 
    /// implementation.
	/// </summary>
	internal class NamespaceDoc
	{}
}
