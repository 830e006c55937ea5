/*
 * Serves as the creation point for the patch registry, the parsers and the inventory object;
 * callers go through the replaceable Instance, so another IVxUpdateFactory can be substituted to
 * return other implementations. Each Create method returns a new object built from the argument it
 * receives.
 */
namespace VxUpdate
{
    public class VxUpdateFactory : IVxUpdateFactory
    {
        //Singleton constructs
        private static IVxUpdateFactory instance = new VxUpdateFactory();
        /// <summary>
        /// Created when the type initializes; the setter replaces the factory that all later reads
        /// return.
        /// </summary>
        public static IVxUpdateFactory Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public IVxUpdatePatchRegistry CreateVxUpdatePatchRegistry(string sVxUpdateRegKey)
        { return new VxUpdatePatchRegistry(sVxUpdateRegKey); }

        public IAvailableUpdatesFileParser CreateAvailableUpdatesFileParser(AvailableUpdatesFile file)
        { return new AvailableUpdatesFileParser(file); }

        public XMLParserInterface CreateUpdateFeedParser(UpdateFeedFile file)
        { return new UpdateFeedParser(file); }

        public IInventoryObject CreateInventoryObject()
        { return new InventoryObject(); }

        public XMLParserInterface CreateScriptFileParser(ScriptFile scriptFile)
        { return new ScriptFileParser(scriptFile); }
    }
}
