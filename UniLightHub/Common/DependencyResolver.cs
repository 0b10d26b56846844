using System;
using System.Collections.Concurrent;

namespace UniLightHub.Common
{
    /// <summary>
    /// One instance per type, registered by the start. Resolving an unregistered type throws.
    /// </summary>
    public static class DependencyResolver
    {
        private static readonly ConcurrentDictionary<Type, object> _services = new ConcurrentDictionary<Type, object>();

        public static void Register<T>(T service)
        {
            _services[typeof(T)] = service;
        }

        public static T Resolve<T>()
        {
            return (T)_services[typeof(T)];
        }
    }
}
