/*
 * Root of the authorization XML. Each Role, User and Permission child element is collected
 * directly into its array, with no wrapping list element. The validator and the provider read
 * these arrays as the whole data set.
 */
using System.Xml.Serialization;


namespace Intuit.Spc.Foundations.ComponentSpecific.Access.Xml
{
	[XmlRootAttribute("AuthorizationData")]
	public class AuthorizationData
	{
	    private Role[] roleField;
	
		private User[] userField;
		
		private Permission[] permissionField;
		

	    [XmlElementAttribute("Role", typeof(Role))]
	    public Role[] Role 
	    {
	        get { return roleField; }
	        set { roleField = value; }
	    }

	    [XmlElementAttribute("User", typeof(User))]
	    public User[] User 
	    {
	        get { return userField; }
	        set { userField = value; }
	    }

	    [XmlElementAttribute("Permission", typeof(Permission))]
	    public Permission[] Permission 
	    {
	        get { return permissionField; }
	        set { permissionField = value; }
	    }
	}
}
