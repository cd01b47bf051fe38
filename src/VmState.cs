/*
 * An empty struct that handlers return through their out parameter.
 */
namespace Interpreter
{
    public struct VmState
    {
    }
}
