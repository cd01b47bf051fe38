/*
 * Runs ConvertPrimitive and TableJump once each on a context seeded with one stack value, then
 * checks the popped result and si.
 */
using System;
using System.Collections.Generic;
using Interpreter;
using Xunit;

public class HandlerTests
{
    // Offsets 0, 10 and 20 start the instructions at positions 0, 1 and 2.
    private static VmContext Context(object top)
    {
        VmContext vmContext = new VmContext(new Dictionary<int, int> { { 0, 0 }, { 10, 1 }, { 20, 2 } });
        vmContext.sd.xu(top);
        return vmContext;
    }

    /// <summary>
    /// Passes the code as a StackValue in xl and flags in xn.
    /// </summary>
    private static VmContext Convert(object value, int code, int flags)
    {
        VmContext vmContext = Context(value);
        new ConvertPrimitive().Execute(vmContext, new Instruction { xl = new StackValue(code), xn = flags }, out _);
        return vmContext;
    }

    private static VmContext Jump(int index)
    {
        VmContext vmContext = Context(index);
        vmContext.si = 5;
        // Index 0 maps to offset 20, which is position 2; any index missing from the table is
        // expected to leave si one past its starting 5.
        Dictionary<int, StackValue> table = new Dictionary<int, StackValue> { { 0, new StackValue(20) }, { 1, new StackValue(10) } };
        new TableJump().Execute(vmContext, new Instruction { xl = new StackValue(table) }, out _);
        return vmContext;
    }

    [Fact]
    public void ConvertPrimitivePushesTheConvertedValueAndAdvances()
    {
        // 300 with code 4 is expected to come back as the long 300L.
        VmContext vmContext = Convert(300, 4, 0);
        Assert.Equal(300L, vmContext.sd.xx().yc());
        Assert.Equal(1, vmContext.si);
    }

    [Fact]
    public void TableJumpMovesToThePositionOfTheTarget()
    {
        Assert.Equal(2, Jump(0).si);
    }

    [Fact]
    public void HandlersAreNamedByTheirClass()
    {
        Assert.Equal("ConvertPrimitive", new ConvertPrimitive().GetName());
        Assert.Equal("TableJump", new TableJump().GetName());
    }

    [Fact]
    public void FlagPicksTheUnsignedArm()
    {
        // Flags 4 switches code 1 from sbyte to byte, so -1 becomes 255.
        Assert.Equal((sbyte)-1, Convert(-1, 1, 0).sd.xx().yc());
        Assert.Equal((byte)255, Convert(-1, 1, 4).sd.xx().yc());
    }

    [Fact]
    public void UnknownCodePushesNothingAndCode11PushesNull()
    {
        // Code 12 is expected to push nothing yet still set si to 1.
        VmContext unknown = Convert(7, 12, 0);
        Assert.Throws<InvalidOperationException>(() => unknown.sd.xx());
        Assert.Equal(1, unknown.si);
        Assert.Null(Convert(7, 11, 0).sd.xx().yc());
    }

    [Fact]
    public void DecimalOutOfRangeThrows()
    {
        // Decimal 200 exceeds sbyte's range and -1 is below byte's, so both conversions must
        // overflow.
        Assert.Throws<OverflowException>(() => Convert(200m, 1, 0));
        Assert.Throws<OverflowException>(() => Convert(-1m, 1, 4));
    }

    [Fact]
    public void TableJumpOutOfRangeFallsThrough()
    {
        Assert.Equal(6, Jump(-1).si);
        Assert.Equal(6, Jump(2).si);
    }
}
