/*
 * Keeps one instance per type for the whole process: Register replaces any earlier entry for that
 * type, and Resolve of an unregistered type throws KeyNotFoundException.
 */
using System;
using System.Collections.Concurrent;

namespace UniLightHub.Common
{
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
