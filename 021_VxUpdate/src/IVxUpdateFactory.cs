/*
 * Builds the patch registry accessor from a key string, parsers bound to given file objects, and
 * an inventory object, all behind one replaceable interface.
 */
namespace VxUpdate
{
    public interface IVxUpdateFactory
    {
        IVxUpdatePatchRegistry CreateVxUpdatePatchRegistry(string sVxUpdateRegKey);
        IAvailableUpdatesFileParser CreateAvailableUpdatesFileParser(AvailableUpdatesFile file);
        XMLParserInterface CreateUpdateFeedParser(UpdateFeedFile file);
        IInventoryObject CreateInventoryObject();
        XMLParserInterface CreateScriptFileParser(ScriptFile scriptFile);
    }

}
