/*
 * Tests build an application context from object definitions, read from a temporary file or a
 * stream, and then query the process-wide SpcfComponentFactory.Instance that building the context
 * installs. Config is a format string whose {0} sets the second widget's Default, so one context
 * has a single default widget and another has two. Widget, Service and Events are test types that
 * Config names by assembly-qualified type name. Each new context replaces the shared factory,
 * which is why parallel runs are turned off.
 */
using System;
using System.IO;
using System.Text;

using Intuit.Spc.Foundations.Component;
using Intuit.Spc.Foundations.Component.Context;
using Intuit.Spc.Foundations.Component.Event;
using Intuit.Spc.Foundations.Component.Factory;
using Intuit.Spc.Foundations.Component.Managed;
using Intuit.Spc.Foundations.ComponentSpecific.Context;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Io;
using Xunit;

// The tests share process-wide state: the component factory and the module file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// IsDefault is what GetDefaultComponentOfType relies on to pick a widget.
	/// </summary>
	public class Widget : ISpcfComponent
	{
		public String Label { get; set; }
		public bool Default { get; set; }
		public Widget Partner { get; set; }

		public bool IsDefault()
		{
			return Default;
		}
	}

	public class Service : ISpcfManaged
	{}

	public class Events : SpcfAppEventManager
	{}

	public class FactoryTests
	{
		/// <summary>
		/// String.Format fills {0}; any other literal brace in this text would make Format throw.
		/// "job" has singleton="false", so each lookup builds a new Service.
		/// </summary>
		private const String Config = @"<objects>
	<object id=""first"" type=""Tests.Widget, Tests"">
		<property name=""Label"" value=""first""/>
		<property name=""Default"" value=""true""/>
	</object>
	<object id=""second"" type=""Tests.Widget, Tests"">
		<property name=""Label"" value=""second""/>
		<property name=""Default"" value=""{0}""/>
		<property name=""Partner"" ref=""first""/>
	</object>
	<object id=""service"" type=""Tests.Service, Tests""/>
	<object id=""job"" type=""Tests.Service, Tests"" singleton=""false""/>
	<object id=""events"" type=""Tests.Events, Tests""/>
	<object id=""context"" type=""Intuit.Spc.Foundations.ComponentSpecific.Context.SpcfAppContextImpl, ComponentSpecific"">
		<property name=""EventManager"" ref=""events""/>
	</object>
</objects>";

		private static SpcfFile WriteConfig(String text)
		{
			// A new Guid per call keeps files from colliding; the files are left in the temp
			// folder.
			String name = Guid.NewGuid() + ".xml";
			File.WriteAllText(Path.Combine(Path.GetTempPath(), name), text);
			return SpcfFile.Create(Path.GetTempPath(), name);
		}

		private static Stream ConfigStream(String secondDefault)
		{
			return new MemoryStream(Encoding.UTF8.GetBytes(String.Format(Config, secondDefault)));
		}

		[Fact]
		public void ContextFromFileInstallsFactoryThatAnswersFromConfiguration()
		{
			// The context itself is discarded; the test relies on its constructor having installed
			// the factory.
			new SpcfAppContextImpl(WriteConfig(String.Format(Config, "false")));
			ISpcfComponentFactory factory = SpcfComponentFactory.Instance;

			Widget second = factory.GetComponent<Widget>("second");
			Assert.Equal("second", second.Label);
			// The ref in "second" resolves to the same singleton instance that a lookup of "first"
			// returns.
			Assert.Same(factory.GetComponent<Widget>("first"), second.Partner);
			Assert.Same(second, factory.GetComponent<Widget>("second", typeof(Widget)));
			// A non-singleton definition yields a different object on each lookup.
			Assert.NotSame(factory.GetComponent<Service>("job"), factory.GetComponent<Service>("job"));
			Assert.Equal(2, factory.GetComponentsOfType<Widget>(typeof(Widget)).Size);
			Assert.True(factory.ContainsComponent("job"));
			Assert.False(factory.ContainsComponent("nothing"));
			Assert.Equal(typeof(Service), factory.GetComponentType("job"));
		}

		[Fact]
		public void DefaultManagedAndEventManagerRules()
		{
			SpcfAppContextImpl context = new SpcfAppContextImpl(ConfigStream("false"));
			ISpcfComponentFactory factory = SpcfComponentFactory.Instance;
			// Only "first" has Default true here, so it is the one returned.
			Assert.Equal("first", factory.GetDefaultComponentOfType<Widget>(typeof(Widget)).Label);

			SpcfList<ISpcfManaged> managed = context.GetManagedComponents();
			// Exactly one managed component is expected: the "service" singleton, not the
			// non-singleton "job" of the same type.
			Assert.Equal(1, managed.Size);
			Assert.Same(factory.GetComponent<Service>("service"), managed.GetItem(0));

			// Fetching "context" sets its EventManager to "events"; the test expects that object
			// to become SpcfAppEventManager.Instance afterwards.
			factory.GetComponent<SpcfAppContextImpl>("context");
			Assert.Same(factory.GetComponent<Events>("events"), SpcfAppEventManager.Instance);

			// With Default true on both widgets, two defaults exist and the lookup below throws.
			new SpcfAppContextImpl(ConfigStream("true"));
			Assert.Throws<SpcfComponentFactoryException>(
				() => SpcfComponentFactory.Instance.GetDefaultComponentOfType<Widget>(typeof(Widget)));
		}

		[Fact]
		public void LookUpAndConfigurationErrors()
		{
			new SpcfAppContextImpl(ConfigStream("false"));
			ISpcfComponentFactory factory = SpcfComponentFactory.Instance;
			Assert.Throws<SpcfComponentNotFoundException>(() => factory.GetComponent<Widget>("nothing"));
			Assert.Throws<SpcfComponentTypeMismatchException>(() => factory.GetComponent<Widget>("service", typeof(Widget)));

			// Unclosed XML fails while the context is being built.
			Assert.Throws<SpcfAppContextException>(() => new SpcfAppContextImpl(WriteConfig("<objects>")));
			// This file name is never written, so the file does not exist.
			Assert.Throws<SpcfAppContextException>(() => new SpcfAppContextImpl(SpcfFile.Create(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
			// A type name that does not resolve also fails while the context is being built.
			Assert.Throws<SpcfAppContextException>(
				() => new SpcfAppContextImpl(WriteConfig("<objects><object id=\"x\" type=\"Tests.Nothing, Tests\"/></objects>")));
		}
	}
}
