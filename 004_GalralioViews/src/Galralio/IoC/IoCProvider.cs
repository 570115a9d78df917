/*
 * Adapts Splat's resolver and registrar to the app's IIoCProvider. It builds objects by
 * reflection, filling each constructor parameter from the container, and records singleton types
 * so that ResolveAllSingletons can create them ahead of time. Construction failures are logged and
 * then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Galralio.Core.Common.Logger;
using Galralio.Core.IoC.Base;
using Serilog;
using Splat;
using Splat.Serilog;

namespace Galralio.IoC
{
    public class IoCProvider : IIoCProvider
    {
        /// <summary>
        /// Read side of Splat, used by every Resolve call.
        /// </summary>
        private readonly IReadonlyDependencyResolver _iocResolver;
        /// <summary>
        /// Write side of Splat, used by every Register method.
        /// </summary>
        private readonly IMutableDependencyResolver _iosRegister;

        private Serilog.ILogger _logger;
        /// <summary>
        /// Types queued by RegisterSingleton for eager creation. ResolveAllSingletons empties it.
        /// </summary>
        private readonly List<Type> _singeltons = new List<Type>();

        public IoCProvider(IReadonlyDependencyResolver iocResolver, IMutableDependencyResolver iocRegister)
        {
            _logger = this.Logger();
            // Routes Splat's own logging to the global Serilog logger.
            iocRegister.UseSerilogFullLogger(Log.Logger);

            _iocResolver = iocResolver;
            _iosRegister = iocRegister;
        }

        /// <summary>
        /// Logs any construction failure and rethrows it with `throw;`, so the original stack trace
        /// is kept.
        /// </summary>
        public TObject IocConstruct<TObject>(Type type) where TObject : class
        {
            try
            {
                return InternalIocConstruct<TObject>(type);
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw;
            }
        }

        private TObject InternalIocConstruct<TObject>(Type type) where TObject : class
        {
            // Uses the first public constructor in the order GetConstructors returns them. A type
            // with no public constructor is rejected.
            ConstructorInfo constructor = type.GetConstructors().FirstOrDefault();
            if (constructor == null)
            {
                throw new ArgumentException("Failed to construct type " + type.Name);
            }

            ParameterInfo[] parameters = constructor.GetParameters();
            var parametersToPass = new List<object>();
            foreach (ParameterInfo parameter in parameters)
            {
                // Parameters are filled through Resolve, which does no null check, so whatever the
                // container returns for an unregistered type is passed through.
                parametersToPass.Add(Resolve(parameter.ParameterType));
            }

            return (TObject) constructor.Invoke(parametersToPass.ToArray());
        }

        public TObject IocConstruct<TObject>() where TObject : class
        {
            return IocConstruct<TObject>(typeof(TObject));
        }

        public object Resolve(Type type)
        {
            return _iocResolver.GetService(type);
        }

        public TObject Resolve<TObject>() where TObject : class
        {
            return _iocResolver.GetService<TObject>();
        }

        /// <summary>
        /// Unlike Resolve, this turns a null result into an exception that names the type.
        /// </summary>
        public TObject ResolveOrThrow<TObject>() where TObject : class
        {
            TObject service = _iocResolver.GetService<TObject>();
            if (service == null)
            {
                throw new Exception("Cant resolve " + typeof(TObject).Name);
            }

            return service;
        }

        /// <summary>
        /// Registers an already built instance, so every resolve returns that same object.
        /// </summary>
        public void RegisterLazySingleton<TInterface>(TInterface implementation) where TInterface : class
        {
            _iosRegister.RegisterLazySingleton<TInterface>(() => implementation);
        }

        public void RegisterLazySingleton(Type interfaceType, object implementation)
        {
            _iosRegister.RegisterLazySingleton(() => implementation, interfaceType);
        }

        public void RegisterLazySingleton<TInterface>(Func<TInterface> constructorFunc) where TInterface : class
        {
            _iosRegister.RegisterLazySingleton(constructorFunc);
        }

        /// <summary>
        /// Registers TObject as its own service type, built by reflection on first resolve.
        /// </summary>
        public void RegisterLazySingleton<TObject>() where TObject : class
        {
            _iosRegister.RegisterLazySingleton(() => IocConstruct<TObject>());
        }

        public void RegisterType<TObject>() where TObject : class
        {
            // Builds the instance right away, so all of its dependencies must already be
            // registered when this is called.
            _iosRegister.RegisterConstant(IocConstruct<TObject>());
        }

        public void RegisterType(Type type)
        {
            // Each resolve of the given type builds a new instance of it.
            _iosRegister.Register(() => IocConstruct<object>(type), type);
        }

        /// <summary>
        /// Maps the TFrom service to a TTo that is created by reflection on first resolve.
        /// </summary>
        public void RegisterLazySingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            _iosRegister.RegisterLazySingleton<TFrom>(() => IocConstruct<TTo>());
        }

        /// <summary>
        /// Same lazy registration, plus queuing TFrom so that ResolveAllSingletons creates it
        /// early.
        /// </summary>
        public void RegisterSingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            RegisterLazySingleton<TFrom, TTo>();
            _singeltons.Add(typeof(TFrom));
        }

        /// <summary>
        /// Resolves each queued type once and then clears the queue. Singletons registered after
        /// this call stay lazy unless the method is called again.
        /// </summary>
        public void ResolveAllSingletons()
        {
            foreach (Type type in _singeltons)
            {
                Resolve(type);
            }

            _singeltons.Clear();
        }
    }
}
