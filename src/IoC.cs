using System;
using System.Collections.Generic;

namespace OBBETEC
{
    /// <summary>
    /// Hands shared instances to the parts that need them, one creator per type
    /// </summary>
    public static class IoC
    {
        private static Dictionary<Type, Delegate> _creators = new Dictionary<Type, Delegate>();

        /// <summary>
        /// Registers the creator of T. The first registration of a type stays, so the main
        /// window's explorer is not replaced by the ones that dialogs make.
        /// </summary>
        public static void Register<T>(Func<T> creator)
        {
            if (!_creators.ContainsKey(typeof(T)))
                _creators.Add(typeof(T), creator);
        }

        /// <summary>
        /// Returns what the registered creator of T gives
        /// </summary>
        public static T Resolve<T>()
        {
            return ((Func<T>)_creators[typeof(T)])();
        }
    }
}
