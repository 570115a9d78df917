/*
 * Declares the contract of a dependency container. Types are registered as plain types, as
 * singletons (lazy or not), from a ready instance, from a type mapping or from a factory delegate.
 * They are later obtained through Resolve, ResolveOrThrow or IocConstruct. ResolveAllSingletons is
 * declared apart from the single-type lookups.
 */
using System;

namespace Galralio.Core.IoC.Base
{
    public interface IIoCProvider
    {
        void RegisterLazySingleton<TObject>(TObject implementation) where TObject : class;

        void RegisterLazySingleton<TObject>() where TObject : class;

        void RegisterType<TObject>() where TObject : class;

        void RegisterType(Type type);

        /// <summary>
        /// TTo must be a class that is or derives from TFrom, so the compiler rejects a mapping to
        /// an unrelated type.
        /// </summary>
        void RegisterLazySingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        void RegisterLazySingleton(Type interfaceType, object implementation);

        void RegisterLazySingleton<TInterface>(Func<TInterface> constructorFunc) where TInterface : class;

        TObject IocConstruct<TObject>(Type type) where TObject : class;

        TObject IocConstruct<TObject>() where TObject : class;

        object Resolve(Type type);

        TObject Resolve<TObject>() where TObject : class;

        TObject ResolveOrThrow<TObject>() where TObject : class;

        /// <summary>
        /// Carries the same constraints as the lazy TFrom/TTo overload, so both mappings accept the
        /// same type pairs.
        /// </summary>
        void RegisterSingleton<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom;

        void ResolveAllSingletons();
    }
}
