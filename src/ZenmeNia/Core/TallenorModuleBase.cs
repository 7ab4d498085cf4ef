using System;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace ZenmeNia
{
	/// <summary>
	/// A module: a set of bindings put into the root context together and taken out together.
	/// CocoMainController.AddModule runs the Init* steps, RemoveModule the Clean* steps in reverse order.
	/// </summary>
	public abstract class TallenorModuleBase
	{
		/// <summary>Runs the Init* steps: signals, datas, sub-modules, objects.</summary>
		public void Init()
		{
			InitSignals();
			InitDatas();
			InitSubModules();
			InitObjects();
		}

		/// <summary>Runs the Clean* steps in the reverse order of Init.</summary>
		public void Clean()
		{
			CleanObjects();
			CleanSubModules();
			CleanDatas();
			CleanSignals();
		}

		protected virtual void InitSignals() { }
		protected virtual void CleanSignals() { }
		protected virtual void InitDatas() { }
		protected virtual void CleanDatas() { }
		protected virtual void InitSubModules() { }
		protected virtual void CleanSubModules() { }
		protected virtual void InitObjects() { }
		protected virtual void CleanObjects() { }

		protected IInjectionBinding Bind<T>()
		{
			return CocoRoot.injectionBinder.Bind<T>().ToSingleton();
		}

		protected IInjectionBinding BindValue<T>(T value)
		{
			return CocoRoot.injectionBinder.Bind<T>().ToValue(value);
		}

		protected IInjectionBinding BindType<TKey, TValue>()
		{
			return CocoRoot.injectionBinder.Bind<TKey>().To<TValue>().ToSingleton();
		}

		protected ICommandBinding BindCommand<TSignal, TCommand>()
		{
			return CocoRoot.commandBinder.Bind<TSignal>().To<TCommand>();
		}

		protected void Unbind<T>()
		{
			CocoRoot.injectionBinder.Unbind<T>();
		}

		protected void UnbindCommand<TSignal>()
		{
			CocoRoot.commandBinder.Unbind<TSignal>();
		}
	}
}
