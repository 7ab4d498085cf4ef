using System;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace ZenmeNia
{
	/// <summary>
	/// Static access to the root injection context. TallenorStartModule sets the binders on Awake;
	/// everything the game and the framework bind there can be had from here.
	/// </summary>
	public static class CocoRoot
	{
		public static IInjectionBinder injectionBinder { get; set; }

		public static ICommandBinder commandBinder { get; set; }

		/// <summary>The instance bound to T (under the name, when one is given).</summary>
		public static T GetInstance<T>(object name = null)
		{
			return name == null ? injectionBinder.GetInstance<T>() : injectionBinder.GetInstance<T>(name);
		}

		public static object GetInstance(Type type)
		{
			return injectionBinder.GetInstance(type);
		}

		/// <summary>Fills the [Inject] members of an object made outside the binder.</summary>
		public static void Inject(object target)
		{
			injectionBinder.Inject(target);
		}
	}
}
