// Stand-in for MvvmCross's IoC container (Mvx static entry): registers types, singletons and lazy
// singletons, resolves them, and constructs classes by constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross
{
    /// <summary>
    /// Unlike MvvmCross, whose Resolve throws for any unregistered type, this stub builds an
    /// unregistered concrete class by constructor injection.
    /// </summary>
    public static class Mvx
    {
        private static readonly Dictionary<Type, Func<object>> _factories = new Dictionary<Type, Func<object>>();
        private static readonly object _lock = new object();

        public static void RegisterType<TInterface, TType>() where TType : class, TInterface
        {
            lock (_lock) _factories[typeof(TInterface)] = () => IocConstruct(typeof(TType));
        }

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            lock (_lock) _factories[typeof(TInterface)] = () => instance;
        }

        public static void RegisterSingleton<TInterface>(Func<TInterface> factory) where TInterface : class
        {
            var lazy = new Lazy<TInterface>(factory);
            lock (_lock) _factories[typeof(TInterface)] = () => lazy.Value;
        }

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : class, TInterface where TInterface : class
        {
            RegisterSingleton<TInterface>(() => (TInterface)IocConstruct(typeof(TType)));
        }

        public static bool CanResolve<T>() where T : class
        {
            lock (_lock) return _factories.ContainsKey(typeof(T));
        }

        /// <summary>Forgets every registration (a new start of the app).</summary>
        public static void Reset()
        {
            lock (_lock) _factories.Clear();
        }

        public static T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public static object Resolve(Type type)
        {
            Func<object> factory;
            lock (_lock) _factories.TryGetValue(type, out factory);
            if (factory != null)
                return factory();
            if (type.IsInterface || type.IsAbstract)
                throw new InvalidOperationException("Nothing registered for " + type.FullName);
            return IocConstruct(type);
        }

        public static T IocConstruct<T>() where T : class
        {
            return (T)IocConstruct(typeof(T));
        }

        public static object IocConstruct(Type type)
        {
            var ctor = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length).First();
            var args = ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            return ctor.Invoke(args);
        }
    }
}
