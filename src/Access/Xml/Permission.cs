/*
 * One protected resource in the authorization XML. PermissionId, Name and ParentId come from
 * attributes, and PermissionAssignment child elements hold the per-role decisions. The provider
 * finds a permission by Name. ParentId points at another permission's PermissionId, forming the
 * chain that is searched when no direct assignment matches a role.
 */
using System.Xml.Serialization;


namespace Intuit.Spc.Foundations.ComponentSpecific.Access.Xml
{
	[XmlRootAttribute("Permission")]
	public class Permission
	{		
		private PermissionAssignment[] permissionAssignmentField;
		
		private string permissionIdField;
		
		private string nameField;
		
		private string parentIdField;

	    [XmlElementAttribute("PermissionAssignment", typeof(PermissionAssignment))]
	    public PermissionAssignment[] PermissionAssignment 
	    {
	        get { return permissionAssignmentField; }
	        set { permissionAssignmentField = value; }
	    }

	    [XmlAttributeAttribute("PermissionId")]
	    public string PermissionId 
	    {
	        get { return permissionIdField; }
	        set { permissionIdField = value; }
	    }

	    [XmlAttributeAttribute("Name")]
	    public string Name 
	    {
	        get { return nameField; }
	        set { nameField = value; }
	    }

	    [XmlAttributeAttribute("ParentId")]
	    public string ParentId 
	    {
	        get { return parentIdField; }
	        set { parentIdField = value; }
	    }
	}
}
