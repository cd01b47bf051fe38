using System;
using System.Collections.Generic;
using Interpreter;

// Three instructions start at code offsets 0, 10 and 20: positions 0, 1 and 2.
VmContext vmContext = new VmContext(new Dictionary<int, int> { { 0, 0 }, { 10, 1 }, { 20, 2 } });
InstructionHandler convert = new ConvertPrimitive();
InstructionHandler jump = new TableJump();

// Short -1 to code 2: the signed arm keeps it a short, the flag (4) gives a ushort.
foreach (int flags in new[] { 0, 4 })
{
    vmContext.si = 0;
    vmContext.sd.xu((short)-1);
    convert.Execute(vmContext, new Instruction { xl = new StackValue(2), xn = flags }, out _);
    StackValue result = vmContext.sd.xx();
    Console.WriteLine($"{convert.GetName()} short -1, code 2, flags {flags}: {result.yc()} ({result.yc().GetType().Name}), si {vmContext.si}");
}

// A table of two targets: index 0 jumps to offset 20, index 1 to offset 10.
Dictionary<int, StackValue> table = new Dictionary<int, StackValue> { { 0, new StackValue(20) }, { 1, new StackValue(10) } };
foreach (int index in new[] { 0, 5 })
{
    vmContext.si = 0;
    vmContext.sd.xu(index);
    jump.Execute(vmContext, new Instruction { xl = new StackValue(table) }, out _);
    Console.WriteLine($"{jump.GetName()} index {index}: si {vmContext.si}");
}
