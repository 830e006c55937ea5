/*
 * Two-step parser: LoadFile takes a path, and ParseFile takes none.
 */
namespace VxUpdate
{
    public interface XMLParserInterface
    {
        VxUpdateErrors LoadFile(string path);
        VxUpdateErrors ParseFile();
    }
}
