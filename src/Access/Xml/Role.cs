/*
 * A role read from the RoleId and RoleName attributes. The validator requires both to be non-blank
 * and RoleId to be unique, and user role assignments refer to the role by RoleId.
 */
using System.Xml.Serialization;


namespace Intuit.Spc.Foundations.ComponentSpecific.Access.Xml
{
	[XmlRootAttribute("Role")]
	public class Role
	{		
		private string roleIdField;
		
		private string roleNameField;

	    [XmlAttributeAttribute("RoleId")]
	    public string RoleId 
	    {
	        get { return roleIdField; }
	        set { roleIdField = value; }
	    }

	    [XmlAttributeAttribute("RoleName")]
	    public string RoleName 
	    {
	        get { return roleNameField; }
	        set { roleNameField = value; }
	    }
	}
}
