/*
 * Checks a deserialized AuthorizationData tree for consistency and throws
 * SpcfAccessModuleException at the first problem it finds. Roles are checked first, and their ids
 * are collected so that the user pass can require each RoleAssignment to name a declared role.
 * Permissions are checked last: each ParentId is checked against the whole permission array, and
 * each assignment's Access must be one of the two accepted words. A null array at any level is
 * skipped rather than rejected.
 */
using System;
using System.Xml.Serialization;

using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.PortabilitySpecific.Collections;
using Intuit.Spc.Foundations.Component.Access;
using Intuit.Spc.Foundations.ComponentSpecific.Access.Xml;

namespace Intuit.Spc.Foundations.ComponentSpecific.Access
{
	public class SpcfXmlMockAuthorizationDataValidator
	{
		/// <summary>
		/// Access values are compared case-sensitively with Equals, so an Access of "grant" fails
		/// validation.
		/// </summary>
		private const string GrantAccess = "Grant";
		private const string DenyAccess = "Deny";

		public SpcfXmlMockAuthorizationDataValidator():base()
		{}
			
		/// <summary>
		/// The first broken rule throws, and later sections are not checked. Blank means null,
		/// empty or whitespace only, because values are trimmed before the test. Duplicates are
		/// compared on the untrimmed value, so "R1" and "R1 " both pass.
		/// </summary>
		public static void Validate(AuthorizationData xmlDataObj)
		{
			Role[] roles = xmlDataObj.Role;
			
			User[] users = xmlDataObj.User;
			
			Permission[] permissions = xmlDataObj.Permission;

			SpcfArrayList<String> roleIds = new SpcfArrayListImpl<String>();

			if(roles != null)
			{
				foreach(Role role in roles)
				{
					if(role.RoleId == null || role.RoleId.Trim().Equals(""))
					{
						throw new SpcfAccessModuleException("Role Id cannot be an empty string or null");
					}
					if (role.RoleName == null || role.RoleName.Trim().Equals(""))
					{
						throw new SpcfAccessModuleException("Role name cannot be an empty string or null");
					}
					if(roleIds.Contains(role.RoleId))
					{
						throw new SpcfAccessModuleException("Two or more Roles have same role Id");
					}
					else
					{
						roleIds.Add(role.RoleId);			
					}
				}
			}
			
			SpcfArrayList<String> globalIdentityIds = new SpcfArrayListImpl<String>();
			
			if(users != null)
			{
				foreach(User user in users)
				{
					if(user.GlobalIdentityId == null || user.GlobalIdentityId.Trim().Equals(""))
					{
						throw new SpcfAccessModuleException("Global Identity Id cannot be an empty string or null");
					}
					if(globalIdentityIds.Contains(user.GlobalIdentityId))
					{
						throw new SpcfAccessModuleException("Two or more users have same global identity Id");
					}
					else
					{
						globalIdentityIds.Add(user.GlobalIdentityId);			
					}
					
					RoleAssignment[] roleAssignments = user.RoleAssignment;
					if(roleAssignments != null)
					{
						foreach(RoleAssignment roleAssignment in roleAssignments)
						{
							// This depends on the role loop above having already filled roleIds. A
							// role declared anywhere in the Role list counts, whatever its
							// position.
							if(!roleIds.Contains(roleAssignment.RoleId))
							{
								throw new SpcfAccessModuleException("A role which is assigned to a user does not exist");
							}
						}
					}
				}
			}
			
			SpcfArrayList<String> permissionIds = new SpcfArrayListImpl<String>();

			if(permissions != null)
			{
				foreach(Permission permission in permissions)
				{
					if(permission.PermissionId == null || permission.PermissionId.Trim() == "")
					{
						throw new SpcfAccessModuleException("Permission Id cannot be an empty string or null");
					}
					if(permissionIds.Contains(permission.PermissionId))
					{
						throw new SpcfAccessModuleException("Two or more Permissions have same permission Id");				
					}
					else
					{
						permissionIds.Add(permission.PermissionId);			
					}
					
					// The parent may appear before or after this permission in the array, because
					// GetPermission scans the whole array and not just the ids seen so far.
					if(permission.ParentId != null)
					{
						if(GetPermission(permissions, permission.ParentId) == null)
						{
							throw new SpcfAccessModuleException("Parent Permission Id does not exist - " + permission.ParentId);						
						}
					}
					
					PermissionAssignment[] permissionAssignments = permission.PermissionAssignment;
					if(permissionAssignments != null)
					{
						foreach(PermissionAssignment permissionAssignment in permissionAssignments)
						{
							if(!permissionAssignment.Access.Equals(GrantAccess) && !permissionAssignment.Access.Equals(DenyAccess))
							{
								throw new SpcfAccessModuleException("Unknown access type - " + permissionAssignment.Access);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Linear scan that returns the first permission whose id equals the given one, or null
		/// when the array is null or nothing matches.
		/// </summary>
		private static Permission GetPermission(Permission[] permissions, String permissionId)
		{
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
	}
}
