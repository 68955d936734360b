/*
 * Tests the mock XML authorization provider by rewriting its module file, calling Initialize, then
 * checking permissions for principals built from role names. Each test instance keeps the shipped
 * file text, and Dispose writes it back and clears the current principal, so tests that overwrite
 * or delete the file leave it as they found it. Check sets a fresh principal holding exactly the
 * given roles before each question. The theory feeds data that breaks one rule per row and expects
 * Initialize to fail with that exact message.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Intuit.Spc.Foundations.Component.Access;
using Intuit.Spc.Foundations.ComponentSpecific.Access;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Security;
using Xunit;

namespace Tests
{
	public class AuthorizationTests : IDisposable
	{
		private static readonly String ModuleFile =
			Path.Combine(AppContext.BaseDirectory, "SpcfMockXmlAuthorizationData_2_1.xml");

		/// <summary>
		/// Read when the instance is built, before any test body writes the file, so Dispose has
		/// the shipped text to restore.
		/// </summary>
		private readonly String mShipped = File.ReadAllText(ModuleFile);
		private readonly SpcfXmlMockAuthorizationProviderImpl mProvider = new SpcfXmlMockAuthorizationProviderImpl();

		public void Dispose()
		{
			// WriteAllText creates the file again even after ProviderBranches has deleted it.
			File.WriteAllText(ModuleFile, mShipped);
			SpcfPrincipal.Current = null;
		}

		private static void WriteData(String data)
		{
			// The authorization XML goes inside CDATA, so it stays text within the entry the
			// provider reads on Initialize.
			File.WriteAllText(ModuleFile, "<Configuration><Entry Key=\"SpcfAuthorizationDataMockXml\"><![CDATA["
				+ data + "]]></Entry></Configuration>");
		}

		private bool Check(String permission, params String[] roles)
		{
			SpcfList<SpcfRole> list = SpcfArrayList<SpcfRole>.CreateInstance<SpcfRole>(roles.Length);
			foreach (String role in roles)
			{
				list.Add(new SpcfRole(role));
			}
			// Each call replaces the current principal, so earlier roles never carry over into the
			// next check.
			SpcfPrincipal.Current = new SpcfPrincipal(list);
			return mProvider.CheckPermission(new SpcfPermission(permission));
		}

		[Fact]
		public void ShippedDataAnswersEachRole()
		{
			mProvider.Initialize();
			// With the shipped data, Administrator is granted all three permissions and Clerk only
			// Reports.View.
			Assert.True(Check("Reports", "Administrator"));
			Assert.True(Check("Reports.View", "Administrator"));
			Assert.True(Check("Reports.Edit", "Administrator"));
			Assert.False(Check("Reports", "Clerk"));
			Assert.True(Check("Reports.View", "Clerk"));
			Assert.False(Check("Reports.Edit", "Clerk"));
			// Adding Clerk to Administrator turns Reports from granted to refused, so Clerk's
			// answer outweighs Administrator's grant here.
			Assert.False(Check("Reports", "Clerk", "Administrator"));
		}

		[Fact]
		public void ProviderBranches()
		{
			// Only Root has assignments, with Deny for A and Grant for B; Leaf reaches them
			// through Middle, and Loop and Back name each other as parent.
			WriteData(@"<AuthorizationData>
				<Role RoleId=""A"" RoleName=""A""/>
				<Role RoleId=""B"" RoleName=""B""/>
				<Permission PermissionId=""1"" Name=""Root"">
					<PermissionAssignment RoleId=""A"" Access=""Deny""/>
					<PermissionAssignment RoleId=""B"" Access=""Grant""/>
				</Permission>
				<Permission PermissionId=""2"" Name=""Middle"" ParentId=""1""/>
				<Permission PermissionId=""3"" Name=""Leaf"" ParentId=""2""/>
				<Permission PermissionId=""4"" Name=""Loop"" ParentId=""5""/>
				<Permission PermissionId=""5"" Name=""Back"" ParentId=""4""/>
			</AuthorizationData>");
			mProvider.Initialize();

			Assert.True(Check("Leaf", "B"));
			// A's Deny wins over B's Grant when both roles are held.
			Assert.False(Check("Leaf", "A", "B"));
			// Role C appears nowhere in the data and changes nothing, so B's Grant still holds.
			Assert.True(Check("Leaf", "C", "B"));
			Assert.False(Check("Leaf", "C"));
			// Runs on another task with a five-second wait, so a parent cycle that never ends
			// fails the test instead of hanging it; the expected answer is false.
			Task<bool> loop = Task.Run(() => Check("Loop", "B"));
			Assert.True(loop.Wait(5000));
			Assert.False(loop.Result);
			// An unknown permission name throws rather than answering false.
			Assert.Throws<SpcfAccessModuleException>(() => Check("Nothing", "B"));
			SpcfPrincipal.Current = null;
			// With no current principal, CheckPermission throws.
			Assert.Throws<SpcfAccessModuleException>(() => mProvider.CheckPermission(new SpcfPermission("Leaf")));

			File.Delete(ModuleFile);
			// A missing module file makes Initialize throw with this message prefix; Dispose
			// writes the file back afterwards.
			Exception missing = Assert.Throws<SpcfAccessModuleException>(() => mProvider.Initialize());
			Assert.StartsWith("Error initializing Mock Xml Authorization Provider", missing.Message);
		}

		/// <summary>
		/// A RoleId of one space counts as empty, an assigned role or a parent id must already
		/// exist, and only the access types used above are accepted, so Allow is rejected.
		/// </summary>
		[Theory]
		[InlineData("<Role RoleId=\" \" RoleName=\"A\"/>", "Role Id cannot be an empty string or null")]
		[InlineData("<Role RoleId=\"A\" RoleName=\"\"/>", "Role name cannot be an empty string or null")]
		[InlineData("<Role RoleId=\"A\" RoleName=\"A\"/><Role RoleId=\"A\" RoleName=\"B\"/>", "Two or more Roles have same role Id")]
		[InlineData("<User GlobalIdentityId=\"\"/>", "Global Identity Id cannot be an empty string or null")]
		[InlineData("<User GlobalIdentityId=\"u\"/><User GlobalIdentityId=\"u\"/>", "Two or more users have same global identity Id")]
		[InlineData("<User GlobalIdentityId=\"u\"><RoleAssignment RoleId=\"Z\"/></User>", "A role which is assigned to a user does not exist")]
		[InlineData("<Permission PermissionId=\"\"/>", "Permission Id cannot be an empty string or null")]
		[InlineData("<Permission PermissionId=\"1\"/><Permission PermissionId=\"1\"/>", "Two or more Permissions have same permission Id")]
		[InlineData("<Permission PermissionId=\"1\" ParentId=\"9\"/>", "Parent Permission Id does not exist - 9")]
		[InlineData("<Permission PermissionId=\"1\"><PermissionAssignment RoleId=\"A\" Access=\"Allow\"/></Permission>", "Unknown access type - Allow")]
		public void InitializeRejectsDataThatBreaksARule(String data, String message)
		{
			WriteData("<AuthorizationData>" + data + "</AuthorizationData>");
			Assert.Equal(message, Assert.Throws<SpcfAccessModuleException>(() => mProvider.Initialize()).Message);
		}
	}
}
