/*
 * Template for filling the dependency container. Initialize creates the provider, stores it in the
 * static Container, lets an optional platform hook register first, then runs the registration
 * steps in a fixed order. Derived roots must supply the provider, services, managers and
 * navigation; the remaining steps do nothing unless overridden.
 */
using System;

namespace Galralio.Core.IoC.Base
{
    public abstract class BaseCompositionRoot
    {
        public static IIoCProvider Container { get; private set; } = default!;
        public static Action<IIoCProvider>? RegisterPlatform { get; set; }

        public virtual void Initialize()
        {
            Container = ProduceProvider();
            // Skipped when unset; when set, it runs before every Register step, so it sees the
            // container before any core registrations.
            RegisterPlatform?.Invoke(Container);

            RegisterServices();
            RegisterManagers();
            RegisterFactories();
            RegisterFacades();
            RegisterRepositories();
            RegisterNavigationManager();
            RegisterBackgroundTasks();
            RegisterPeriodicTasks();
            RegisterRefitServices();
        }

        protected abstract IIoCProvider ProduceProvider();
        protected abstract void RegisterServices();
        protected abstract void RegisterManagers();
        protected virtual void RegisterFactories() { }
        protected virtual void RegisterFacades() { }
        protected virtual void RegisterRepositories() { }
        protected abstract void RegisterNavigationManager();
        protected virtual void RegisterBackgroundTasks() { }
        protected virtual void RegisterPeriodicTasks() { }
        protected virtual void RegisterRefitServices() { }
    }
}
