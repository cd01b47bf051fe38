/*
 * Reads a Dictionary<int, StackValue> from the instruction and an index via Convert.ToInt32. An
 * index from 0 to Count minus 1 sets si from sx of that entry, and any other index adds one to si.
 */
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
            Dictionary<int, StackValue> table = (Dictionary<int, StackValue>)instruction.xl.yc();
            int index = Convert.ToInt32(vmContext.sd.xx().yc());
            if (index < 0 || index >= table.Count)
            {
                state = default(VmState);
                vmContext.si++;
                return;
            }
            vmContext.si = vmContext.sx((int)table[index].yc());
            state = default(VmState);
        }
    }
}
