/*
 * Answers permission checks for the current principal from authorization XML kept in
 * configuration. Initialize must run first: it reads the XML string, deserializes it into an
 * AuthorizationData tree with DTD processing and external resolution disabled, and validates it.
 * CheckPermission then tries the principal's roles in order. For each role it finds the permission
 * by name and searches that permission's own assignments. If none of them mention the role, it
 * walks the ParentId chain until an ancestor decides.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Security;
using Intuit.Spc.Foundations.Primary.Config;
using Intuit.Spc.Foundations.Component.Access;
using Intuit.Spc.Foundations.ComponentSpecific.Access.Xml;

namespace Intuit.Spc.Foundations.ComponentSpecific.Access
{
    /// <summary>
	///  Description: Checks the mocked authorization Xml data held in the configuration
	///  to verify if the principal (role) can access the protected resource represented by its permission.
	///  The Xml data stores Roles (==Principals) and Permissions (== Protected resources).
	/// </summary>
	public class SpcfXmlMockAuthorizationProviderImpl : ISpcfAuthorizationProvider
	{
		#region Private Constants
		/// <summary>
		/// Configuration module id and key under which Initialize looks up the authorization XML
		/// string.
		/// </summary>
		private const String SpcfMockXmlAuthorizationDataModuleId = "SpcfMockXmlAuthorizationData_2_1";
		private const String SpcfAuthorizationDataMockXmlKey = "SpcfAuthorizationDataMockXml";
		#endregion
		
		#region Methods
		public virtual void Initialize()
		{
			try
			{
				//Get the mocked authorization XML data from config file
				ISpcfConfiguration spcfConfiguration = SpcfConfigurationManager.Instance.GetConfiguration(SpcfMockXmlAuthorizationDataModuleId);
				mAuthorizationXmlChunk = spcfConfiguration.GetString(SpcfAuthorizationDataMockXmlKey);
				
				//Create the xml serializer here.
				XmlSerializer serializer = new XmlSerializer(typeof(AuthorizationData));
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// Prohibiting DTDs and clearing the resolver keeps the parser from expanding
				// entity declarations or fetching external resources named in the configured XML.
				readerSettings.DtdProcessing = DtdProcessing.Prohibit;
				readerSettings.XmlResolver = null;
				//Deserialize the xml into a object tree
				using (TextReader reader = new StringReader(mAuthorizationXmlChunk))
				using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
				{
					mAuthorizationDataObject = (AuthorizationData)serializer.Deserialize(xmlReader);
				}
				//do wellformed checks on the authorization data.
				SpcfXmlMockAuthorizationDataValidator.Validate(mAuthorizationDataObject);
				
			}
			catch(SpcfAccessModuleException)
			{
				// Validation errors already have the module's exception type and pass through
				// unchanged. Any other failure, such as a deserialization error, is wrapped with
				// its message and kept as the inner exception.
				throw;
			}
			catch(Exception e)
			{
				throw new SpcfAccessModuleException("Error initializing Mock Xml Authorization Provider: " + e.Message, e);				
			}
		}
		
		/// <summary>
		/// The first role that yields Grant or Deny decides the result. A role with no assignment
		/// on the permission or its ancestors is skipped. For example, with roles A and B where
		/// only B is denied, A is skipped and the result is false. If no role decides, the result
		/// is false. With an empty role list the permission name is never looked up.
		/// </summary>
		public virtual bool CheckPermission(SpcfPermission permission)
		{
			SpcfPrincipal currentPrincipal = SpcfPrincipal.Current;
			if(currentPrincipal == null)
			{
				throw new SpcfAccessModuleException("Current user not set!");
			}
			SpcfList<SpcfRole> roles = currentPrincipal.Roles;
			if (roles != null)
			{
				for (int i = 0; i < roles.Size; i++)
				{
					// The role's Name is what gets matched against PermissionAssignment.RoleId.
					AccessType accessType = GetAccessAfterCheckingAnchestors(permission, roles.GetItem(i).Name);
					if(accessType.Equals(AccessType.Grant))
					{
						return true;
					}
					else if(accessType.Equals(AccessType.Deny))
					{
						return false;
					}
					else if(accessType.Equals(AccessType.PermissionNotFound))
					{
						// An unknown permission name throws on the first role instead of being
						// treated as a denial.
						throw new SpcfAccessModuleException("Permission not Found!");
					}
				}
			}
			return false;
		}
		
		private AccessType GetAccessAfterCheckingAnchestors(SpcfPermission permission, String roleId)
		{
			String permissionName = permission.Name;
			
			Permission perm = GetPermissionByName(permissionName);
			if(perm == null)
			{
				return AccessType.PermissionNotFound;
			}
			//Can't find any access, lets check its anchestors
			AccessType accessType = GetAccess(perm.PermissionAssignment, roleId);
			if(!accessType.Equals(AccessType.PermissionAssignmentNotFound))
			{
				return accessType;
			}
			else 
			{
				AccessType hierarchyCheckResult = IsPermissionHierarchyAssignedToRole(perm.PermissionId, roleId);
				if(!hierarchyCheckResult.Equals(AccessType.PermissionAssignmentNotFound))
				{
					return hierarchyCheckResult;
				}
				else
				{
					return AccessType.PermissionAssignmentNotFound;
				}
			}
		}
		
		/// <summary>
		/// Only the first assignment for the role counts. An Access of exactly "Grant" gives Grant,
		/// and any other value gives Deny.
		/// </summary>
		private AccessType GetAccess(PermissionAssignment[] assignment, String roleId)
		{
			if(assignment != null)
			{
				for (int i = 0; i < assignment.Length; i++)
				{
					if(assignment[i].RoleId != null && assignment[i].RoleId.Equals(roleId))
					{
						if(assignment[i].Access.Equals(AccessType.Grant.ToString()))
						{
							return AccessType.Grant;
						}
						else
						{
							return AccessType.Deny;
						}
					}
				}
			}
			return AccessType.PermissionAssignmentNotFound;
		}
		
		/// <summary>
		/// Walks the ParentId chain upward and returns the nearest ancestor's assignment for the
		/// role. The validator does not reject cycles, so the walk stops after as many steps as
		/// there are permissions.
		/// </summary>
		private AccessType IsPermissionHierarchyAssignedToRole(String permissionId, String roleId)
		{
			Permission perm = GetPermissionById(permissionId);
			if(perm == null)
			{
				return AccessType.PermissionNotFound;
			}

			String parentId = perm.ParentId;
			perm = GetPermissionById(parentId);
			// Example: with three permissions, where C's parent is B and B's parent is A, a check
			// on C looks at B, then at A. It stops when A's missing ParentId yields null, having
			// used two of the three steps.
			int stepsLeft = mAuthorizationDataObject.Permission.Length;
			while(perm != null && stepsLeft-- > 0)
			{
				parentId = perm.ParentId;
				AccessType accessType = GetAccess(perm.PermissionAssignment, roleId);
				if(!accessType.Equals(AccessType.PermissionAssignmentNotFound))
				{
					return accessType;
				}
				perm = GetPermissionById(parentId);
			}
			return AccessType.PermissionAssignmentNotFound;
		}
		
		private Permission GetPermissionById(String permissionId)
		{
			if(permissionId == null || permissionId.Equals(""))
			{
				return null;
			}
			
			Permission[] permissions = mAuthorizationDataObject.Permission;
			if(permissions != null)
			{
				for (int i = 0; i < permissions.Length; i++)
				{
					if(permissions[i].PermissionId.Equals(permissionId))
					{
						return permissions[i];
					}
				}
			}			
			return null;
		}
		
		private Permission GetPermissionByName(String name)
		{
			if(name == null || name.Equals(""))
			{
				return null;
			}
			
			Permission[] permissions = mAuthorizationDataObject.Permission;
			if(permissions != null)
			{
				for (int i = 0; i < permissions.Length; i++)
				{
					// A name lookup finds only the first match.
					if(name.Equals(permissions[i].Name))
					{
						return permissions[i];
					}
				}
			}			
			return null;
		}
		#endregion
		
		#region Data Definitions
		/// <summary>
		/// Result of a lookup: one of the two decisions; no permission with the requested name; or
		/// no assignment for the role on the permission or any of its ancestors.
		/// </summary>
		internal enum AccessType
		{
			Grant,
			Deny,
			PermissionNotFound,
			PermissionAssignmentNotFound
		}
		#endregion
		
		#region Private Variables
		private string mAuthorizationXmlChunk = "";
		/// <summary>
		/// Null until Initialize succeeds. Every lookup dereferences it, so checks made before
		/// initialization fail.
		/// </summary>
		private AuthorizationData mAuthorizationDataObject;
		#endregion
	}
}
