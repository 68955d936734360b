/*
 * Finds configured components by name, optionally checked against a required type, or by type as a
 * name-keyed map or a single default; a name can be tested first.
 */
using System;

using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.Component.Factory
{
	/// <summary>
	/// Looks up configured components.
	/// </summary>
	public interface ISpcfComponentFactory
	{
		T GetComponent<T>(String name);

		T GetComponent<T>(String name, Type requiredType);

		SpcfMap<String, T> GetComponentsOfType<T>(Type requiredType);

		T GetDefaultComponentOfType<T>(Type requiredType);

		bool ContainsComponent(String name);

		Type GetComponentType(String name);
	}
}
