/*
 * Numbered kinds of build output: a DLL, a local EXE or a server EXE.
 */
namespace DorreRel.Forms
{
    public enum BuildType
    {
        DLL = 1,
        LocalEXE = 2,
        ServerEXE = 3
    }
}
