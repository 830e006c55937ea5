using System;
using System.Collections.Concurrent;
namespace Framework.Types
{
    /// <summary>
    /// This class implements service locator design pattern. It provide references for various services to calling code.
    /// </summary>
    public class ServiceContainer
    {
        /// <summary>
        /// Registered services keyed by their contract type.
        /// </summary>        
        private ConcurrentDictionary<Type, object> _serviceDictionary;

        /// <summary>
        /// The constructor is private so Instance is the single shared locator.
        /// </summary>
        private ServiceContainer()
        {
            _serviceDictionary = new ConcurrentDictionary<Type, object>();
        }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>        
        public static readonly ServiceContainer Instance = new ServiceContainer();

        /// <summary>
        /// Adds the service.
        /// </summary>        
        /// <typeparam name="TServiceContact">Type of the service contact.</typeparam>   
        /// <param name="contractImplementor">The implementation of the service.</param>
        public void AddService<TServiceContact>(TServiceContact contractImplementor)
            where TServiceContact : class
        {
            // Entries are keyed by the type argument, not the object's runtime type, so
            // AddService<IFoo>(impl) is found only by GetService<IFoo>(). The first registration
            // for a key wins, and later ones are ignored.
            _serviceDictionary.GetOrAdd(typeof(TServiceContact), contractImplementor);
        }

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <typeparam name="TServiceContact">Type of the service contact.</typeparam>
        /// <returns>The service implementation.</returns>
        public TServiceContact GetService<TServiceContact>()
            where TServiceContact : class
        {
            object serviceImpl;
            if (!_serviceDictionary.TryGetValue(typeof(TServiceContact),out serviceImpl))
            {
                // A missing registration throws rather than returning null, but a registered null
                // still returns null.
                throw new ServiceNotAvailableException(string.Format("Service {0} is not available",
                                                        typeof(TServiceContact).ToString()));
            }
            return serviceImpl as TServiceContact;
        }
    }
}
