/*
 * Reads a role id and permission names from the command line, builds the application context from
 * AppCtx.xml in the base directory, and asks the authorization provider about each permission for
 * a principal holding only that role. The checks run inside one transaction. A failing check rolls
 * it back and rethrows to the outer handler, which prints the message and returns 1. Otherwise
 * Commit runs, with CommitPrinter registered as the post-commit observer that prints "committed".
 */
using System;

using Intuit.Spc.Foundations.Component.Access;
using Intuit.Spc.Foundations.Component.Factory;
using Intuit.Spc.Foundations.Component.Transaction;
using Intuit.Spc.Foundations.ComponentSpecific.Context;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Io;
using Intuit.Spc.Foundations.Portability.Security;

namespace Example
{
	/// <summary>
	/// Checks permissions for a role within a transaction, with the components of AppCtx.xml and
	/// the shipped mock authorization data.
	/// </summary>
	public static class Program
	{
		#region Private Classes
		private class CommitPrinter : ISpcfTransactionManagerPostCommitObserver
		{
			public void ObserveTransactionManagerPostCommit()
			{
				Console.WriteLine("committed");
			}
		}
		#endregion

		#region Methods
		public static int Main(String[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: dotnet run --project example -- <roleId> <permissionName>...");
				return 1;
			}
			try
			{
				// The new context is not kept in a variable; the lookups below reach components
				// through the static SpcfComponentFactory.Instance.
				new SpcfAppContextImpl(SpcfFile.Create(AppContext.BaseDirectory, "AppCtx.xml"));
				ISpcfAuthorizationProvider provider =
					SpcfComponentFactory.Instance.GetComponent<ISpcfAuthorizationProvider>("authorizationProvider");
				SpcfTransactionManager manager =
					SpcfComponentFactory.Instance.GetComponent<SpcfTransactionManager>("transactionManager");

				provider.Initialize();
				SpcfList<SpcfRole> roles = SpcfArrayList<SpcfRole>.CreateInstance<SpcfRole>(1);
				roles.Add(new SpcfRole(args[0]));
				// Current is thread-static, so this principal is seen only by code running on this
				// same thread.
				SpcfPrincipal.Current = new SpcfPrincipal(roles);

				manager.AddObserver(new CommitPrinter());
				manager.Begin();
				try
				{
					for (int i = 1; i < args.Length; i++)
					{
						bool granted = provider.CheckPermission(new SpcfPermission(args[i]));
						Console.WriteLine(args[i] + (granted ? ": granted" : ": denied"));
					}
				}
				catch
				{
					manager.Rollback();
					throw;
				}
				manager.Commit();
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}
		}
		#endregion
	}
}
