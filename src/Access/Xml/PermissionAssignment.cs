/*
 * A per-role decision on a permission, read from the RoleId and Access attributes. The validator
 * accepts only "Grant" or "Deny", and the provider treats anything other than "Grant" as a denial.
 */
using System.Xml.Serialization;


namespace Intuit.Spc.Foundations.ComponentSpecific.Access.Xml
{
	[XmlRootAttribute("PermissionAssignment")]
	public class PermissionAssignment
	{		
		private string roleIdField;
		
		private string accessField;

	    [XmlAttributeAttribute("RoleId")]
	    public string RoleId 
	    {
	        get { return roleIdField; }
	        set { roleIdField = value; }
	    }

	    [XmlAttributeAttribute("Access")]
	    public string Access 
	    {
	        get { return accessField; }
	        set { accessField = value; }
	    }
	}
}
