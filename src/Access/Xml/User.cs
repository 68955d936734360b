/*
 * A user keyed by the GlobalIdentityId attribute, which must be non-blank and unique. Its
 * RoleAssignment child elements name the roles it holds.
 */
using System.Xml.Serialization;


namespace Intuit.Spc.Foundations.ComponentSpecific.Access.Xml
{
	[XmlRootAttribute("User")]
	public class User
	{		
		private RoleAssignment[] roleAssignmentField;
		
		private string globalIdentityIdField;

	    [XmlElementAttribute("RoleAssignment", typeof(RoleAssignment))]
	    public RoleAssignment[] RoleAssignment 
	    {
	        get { return roleAssignmentField; }
	        set { roleAssignmentField = value; }
	    }

	    [XmlAttributeAttribute("GlobalIdentityId")]
	    public string GlobalIdentityId 
	    {
	        get { return globalIdentityIdField; }
	        set { globalIdentityIdField = value; }
	    }
	}
}
