/*
 * Links a user to a role through a single RoleId attribute, which the validator requires to match
 * a declared Role.
 */
using System.Xml.Serialization;


namespace Intuit.Spc.Foundations.ComponentSpecific.Access.Xml
{
	[System.Xml.Serialization.XmlRootAttribute("RoleAssignment")]
	public class RoleAssignment
	{		
		private string roleIdField;

	    [System.Xml.Serialization.XmlAttributeAttribute("RoleId")]
	    public string RoleId 
	    {
	        get { return roleIdField; }
	        set { roleIdField = value; }
	    }
	}
}
