  /*
   * Passes the teardown of property collectors and property filters, and the end of an
   * asynchronous collector creation, to the WCF channel from ClientBase, both as blocking calls
   * and as Begin/End pairs.
   */
  namespace Vim25Api {
    public partial class VimPortTypeClient : System.ServiceModel.ClientBase<VimPortType>, VimPortType {
        /// <summary>
        /// Takes the IAsyncResult from the start of the asynchronous creation and returns the new
        /// collector's reference.
        /// </summary>
        public ManagedObjectReference EndCreatePropertyCollector(System.IAsyncResult result) {
            return base.Channel.EndCreatePropertyCollector(result);
        }
        
        public void DestroyPropertyCollector(ManagedObjectReference _this) {
            base.Channel.DestroyPropertyCollector(_this);
        }
        
        /// <summary>
        /// Returns at once; the callback runs on completion, and the IAsyncResult it gets must go
        /// to EndDestroyPropertyCollector.
        /// </summary>
        public System.IAsyncResult BeginDestroyPropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDestroyPropertyCollector(_this, callback, asyncState);
        }
        
        public void EndDestroyPropertyCollector(System.IAsyncResult result) {
            base.Channel.EndDestroyPropertyCollector(result);
        }
        
        public void DestroyPropertyFilter(ManagedObjectReference _this) {
            base.Channel.DestroyPropertyFilter(_this);
        }
        
        /// <summary>
        /// Pair each call with EndDestroyPropertyFilter, passing the returned IAsyncResult, to
        /// finish the operation.
        /// </summary>
        public System.IAsyncResult BeginDestroyPropertyFilter(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDestroyPropertyFilter(_this, callback, asyncState);
        }
        
        public void EndDestroyPropertyFilter(System.IAsyncResult result) {
            base.Channel.EndDestroyPropertyFilter(result);
        }
    }
}
