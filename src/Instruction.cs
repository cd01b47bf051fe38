namespace Interpreter
{
    public class Instruction
    {
        // The operand: a type code for ConvertPrimitive, a jump table for TableJump.
        public StackValue xl;

        // The flags; bit 4 picks the unsigned arm of ConvertPrimitive.
        public int xn;
    }
}
