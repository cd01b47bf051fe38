using System;
using System.Collections.Generic;

namespace Interpreter
{
    public class TableJump : InstructionHandler
    {
        public override string GetName()
        {
            return GetType().Name;
        }

        public override void Execute(VmContext vmContext, Instruction instruction, out VmState state)
        {
            Dictionary<int, StackValue> val = (Dictionary<int, StackValue>)instruction.xl.yc();
            StackValue val2 = vmContext.sd.xx();
            int num = Convert.ToInt32(val2.yc());
            // An index outside 0..Count-1, negative included, falls through to the next
            // instruction.
            if (num < 0 || num >= val.Count)
            {
                state = default(VmState);
                vmContext.si++;
                return;
            }
            // Keys must run 0..Count-1. The result of sx becomes the new position as is, with no
            // increment.
            int num2 = (int)val[num].yc();
            int num3 = vmContext.sx(num2);
            vmContext.si = num3;
            state = default(VmState);
        }
    }
}
