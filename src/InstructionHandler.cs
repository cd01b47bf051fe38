/*
 * Base for handlers that each execute one instruction against a VmContext.
 */
namespace Interpreter
{
    public abstract class InstructionHandler
    {
        public abstract string GetName();

        public abstract void Execute(VmContext vmContext, Instruction instruction, out VmState state);
    }
}
