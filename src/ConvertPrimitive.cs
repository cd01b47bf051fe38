/*
 * Converts one value into another primitive numeric type, chosen by an integer code on the
 * instruction, and passes the result to vmContext.sd.xu. Execute reads a StackValue from
 * vmContext.sd.xx and tests twelve predicates on it in order. The first predicate that returns
 * true picks a branch, which casts the result of yc() to one C# type and then applies an explicit
 * cast for the code. Bit 4 of instruction.xn chooses an unsigned table for codes 1 to 4. After any
 * branch, including one that makes no conversion, state is reset to its default and vmContext.si
 * goes up by one.
 */
using System;

namespace Interpreter
{
    /// <summary>
    /// Target types with bit 4 of xn clear: 1 sbyte, 2 short, 3 int, 4 long, 5 byte, 6 ushort, 7
    /// uint, 8 ulong, 9 double, 10 float. With the bit set, codes 1 to 4 become byte, ushort, uint
    /// and ulong, so 1 and 5, 2 and 6, 3 and 7, and 4 and 8 give the same type. Code 11 passes null
    /// in both tables. Any other code makes no xu call at all.
    /// </summary>
    public class ConvertPrimitive : InstructionHandler
    {
        /// <summary>
        /// GetType() gives the runtime type, so this returns "ConvertPrimitive" here and a
        /// subclass's own name for any derived handler.
        /// </summary>
        public override string GetName()
        {
            return GetType().Name;
        }

        /// <summary>
        /// The integer narrowing casts below follow the build's checked or unchecked setting. C#
        /// defaults to unchecked, which keeps the low-order bits, while a checked build throws
        /// OverflowException instead. Casts from decimal to an integer type throw OverflowException
        /// on out-of-range results in either context.
        /// </summary>
        public override void Execute(VmContext vmContext, Instruction instruction, out VmState state)
        {
            // The code is compared only against the literals 1 to 11. Zero, negative codes and
            // codes above 11 match no case in any switch, so they only reach the state reset and
            // increment at the end.
            int code = (int)instruction.xl.yc();
            // Only this one value is read. In the else-if chain below, if two predicates could
            // both be true for it, the earlier one decides which type yc() is cast to. If none of
            // the twelve predicates is true, xu is never called.
            StackValue value = vmContext.sd.xx();
            // Here yc() is taken as a short. Signed targets widen it exactly. Unsigned targets
            // sign-extend it first, so -1 becomes 255 as byte, 65535 as ushort, 4294967295 as uint
            // and 18446744073709551615 as ulong when unchecked.
            if (value.yl())
            {
                short shortValue = (short)value.yc();
                // Only the bit with value 4 in xn is tested. Any other bits set in xn do not
                // change which table is used.
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        // In the unsigned table, code 1 gives byte, the same result as code 5. For
                        // example, short 300 keeps its low byte and yields 44.
                        case 1:
                            vmContext.sd.xu((byte)shortValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)shortValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)shortValue);
                            break;
                        case 4:
                            // (ulong)shortValue on -32768 gives 18446744073709518848, the
                            // sign-extended bit pattern, when unchecked.
                            vmContext.sd.xu((ulong)shortValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)shortValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)shortValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)shortValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)shortValue);
                            break;
                        // Codes 9 and 10 are identical in both tables for every source type. Short
                        // to double and short to float are both exact, since either type holds
                        // every 16-bit integer.
                        case 9:
                            vmContext.sd.xu((double)shortValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)shortValue);
                            break;
                        // Code 11 ignores the value read above and passes null, whatever the table
                        // or source branch.
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    // With bit 4 clear, codes 1 to 4 are signed and codes 5 to 8 are unsigned, so
                    // each width can be reached in two signednesses.
                    switch (code)
                    {
                        case 1:
                            // (sbyte)shortValue keeps the low 8 bits: 200 gives -56 and 256 gives
                            // 0 when unchecked.
                            vmContext.sd.xu((sbyte)shortValue);
                            break;
                        case 2:
                            // The source is already short, so code 2 passes the value on
                            // unchanged.
                            vmContext.sd.xu(shortValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)shortValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)shortValue);
                            break;
                        case 5:
                            // Code 5 with bit 4 clear still gives byte, so short -1 becomes 255
                            // here, exactly as with code 1 in the unsigned table.
                            vmContext.sd.xu((byte)shortValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)shortValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)shortValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)shortValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)shortValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)shortValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yn())
            {
                // Here yc() is taken as an int. Narrowing to short keeps the low 16 bits, so 70000
                // becomes 4464. Int to float can round above 2^24, so 16777217 becomes 16777216.
                int intValue = (int)value.yc();
                // Each of the twelve branches repeats this bit test and both switches. A change to
                // the code table has to be made in all 24 switches to keep the source types
                // consistent.
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)intValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)intValue);
                            break;
                        case 3:
                            // (uint)intValue reinterprets -1 as 4294967295. For zero and positive
                            // values, uint and int hold the same number.
                            vmContext.sd.xu((uint)intValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)intValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)intValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)intValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)intValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)intValue);
                            break;
                        case 9:
                            // Int to double is exact for every int, because double has a 53-bit
                            // significand.
                            vmContext.sd.xu((double)intValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)intValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    // In the signed table, int to sbyte and int to short keep the low bits: 130
                    // gives -126 as sbyte when unchecked.
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)intValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)intValue);
                            break;
                        case 3:
                            // Code 3 on the int branch passes intValue through with no conversion.
                            vmContext.sd.xu(intValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)intValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)intValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)intValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)intValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)intValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)intValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)intValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yo())
            {
                // Here yc() is taken as a long. Narrowing keeps the low bits: 4294967297 becomes 1
                // as int or uint, and -1 becomes 4294967295 as uint when unchecked.
                long longValue = (long)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)longValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)longValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)longValue);
                            break;
                        case 4:
                            // (ulong)longValue keeps the same 64 bits, so -1 becomes
                            // 18446744073709551615 when unchecked.
                            vmContext.sd.xu((ulong)longValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)longValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)longValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)longValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)longValue);
                            break;
                        case 9:
                            // Long to double is exact only up to 2^53 in magnitude. For example,
                            // 9007199254740993 rounds to 9007199254740992.
                            vmContext.sd.xu((double)longValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)longValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    // In the signed table for long, (short) of 65535 gives -1, and code 7 on -1
                    // gives 4294967295.
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)longValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)longValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)longValue);
                            break;
                        case 4:
                            // Code 4 on the long branch passes longValue through unchanged.
                            vmContext.sd.xu(longValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)longValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)longValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)longValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)longValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)longValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)longValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yi())
            {
                // Here yc() is taken as a ushort, from 0 to 65535. Every wider target holds it
                // exactly. Only sbyte, short and byte can change it: 40000 becomes -25536 as short
                // when unchecked.
                ushort ushortValue = (ushort)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)ushortValue);
                            break;
                        case 2:
                            // Code 2 in the unsigned table and code 6 in both tables pass
                            // ushortValue through as it is.
                            vmContext.sd.xu(ushortValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)ushortValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)ushortValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)ushortValue);
                            break;
                        case 6:
                            vmContext.sd.xu(ushortValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)ushortValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)ushortValue);
                            break;
                        case 9:
                            // Ushort to double and ushort to float are always exact.
                            vmContext.sd.xu((double)ushortValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)ushortValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            // (sbyte)ushortValue keeps the low 8 bits, so 255 becomes -1 and 256
                            // becomes 0.
                            vmContext.sd.xu((sbyte)ushortValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)ushortValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)ushortValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)ushortValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)ushortValue);
                            break;
                        case 6:
                            vmContext.sd.xu(ushortValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)ushortValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)ushortValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)ushortValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)ushortValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yj())
            {
                uint uintValue = (uint)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)uintValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)uintValue);
                            break;
                        case 3:
                            vmContext.sd.xu(uintValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)uintValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)uintValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)uintValue);
                            break;
                        case 7:
                            vmContext.sd.xu(uintValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)uintValue);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(uintValue));
                            break;
                        case 10:
                            vmContext.sd.xu(Convert.ToSingle(uintValue));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)uintValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)uintValue);
                            break;
                        case 3:
                            // (int)uintValue reinterprets the bits when unchecked: 4294967295
                            // gives -1 and 2147483648 gives -2147483648.
                            vmContext.sd.xu((int)uintValue);
                            break;
                        case 4:
                            // (long)uintValue zero-extends, so every uint, including 4294967295,
                            // keeps its value.
                            vmContext.sd.xu((long)uintValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)uintValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)uintValue);
                            break;
                        case 7:
                            vmContext.sd.xu(uintValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)uintValue);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(uintValue));
                            break;
                        case 10:
                            vmContext.sd.xu(Convert.ToSingle(uintValue));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yk())
            {
                // Here yc() is taken as a ulong. Casting to long reinterprets the bits:
                // 9223372036854775808 becomes -9223372036854775808 and 18446744073709551615
                // becomes -1 when unchecked.
                ulong ulongValue = (ulong)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)ulongValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)ulongValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)ulongValue);
                            break;
                        case 4:
                            vmContext.sd.xu(ulongValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)ulongValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)ulongValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)ulongValue);
                            break;
                        case 8:
                            vmContext.sd.xu(ulongValue);
                            break;
                        case 9:
                            // Ulong to double rounds above 2^53: 18446744073709551615 becomes
                            // 18446744073709551616.0, which is 2^64.
                            vmContext.sd.xu((double)ulongValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)ulongValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            // (sbyte)ulongValue keeps only the lowest 8 bits, so 511 gives -1.
                            vmContext.sd.xu((sbyte)ulongValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)ulongValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)ulongValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)ulongValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)ulongValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)ulongValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)ulongValue);
                            break;
                        case 8:
                            vmContext.sd.xu(ulongValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)ulongValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)ulongValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yq())
            {
                // Here yc() is taken as a double. Casts to integer types drop the fraction toward
                // zero: 3.9 gives 3 and -3.9 gives -3. NaN, infinities and values outside the
                // target's range give an unspecified result when unchecked and throw
                // OverflowException when checked.
                double doubleValue = (double)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)doubleValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)doubleValue);
                            break;
                        case 3:
                            // A negative double such as -1.0 is outside the range of uint, so the
                            // result of this cast is unspecified unless checked.
                            vmContext.sd.xu((uint)doubleValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)doubleValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)doubleValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)doubleValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)doubleValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)doubleValue);
                            break;
                        case 9:
                            // Code 9 passes doubleValue unchanged. Code 10 rounds to the nearest
                            // float: 0.1 becomes 0.100000001490116, and magnitudes beyond float's
                            // range become infinity.
                            vmContext.sd.xu(doubleValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)doubleValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)doubleValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)doubleValue);
                            break;
                        case 3:
                            // (int)doubleValue on 2147483647.9 truncates to 2147483647, but
                            // 2147483648.0 is already out of range for int.
                            vmContext.sd.xu((int)doubleValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)doubleValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)doubleValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)doubleValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)doubleValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)doubleValue);
                            break;
                        case 9:
                            vmContext.sd.xu(doubleValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)doubleValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yg())
            {
                // Here yc() is taken as a byte, from 0 to 255. Every target except sbyte holds it
                // exactly, and sbyte maps 128 through 255 onto -128 through -1.
                byte byteValue = (byte)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            // Code 1 in the unsigned table and code 5 in both tables pass
                            // byteValue through unchanged.
                            vmContext.sd.xu(byteValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)byteValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)byteValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)byteValue);
                            break;
                        case 5:
                            vmContext.sd.xu(byteValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)byteValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)byteValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)byteValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)byteValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)byteValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            // (sbyte)byteValue on 200 gives -56 when unchecked. The other signed
                            // targets hold 200 unchanged.
                            vmContext.sd.xu((sbyte)byteValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)byteValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)byteValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)byteValue);
                            break;
                        case 5:
                            vmContext.sd.xu(byteValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)byteValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)byteValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)byteValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)byteValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)byteValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yp())
            {
                // Here yc() is taken as a decimal. Casts to integer types round toward zero and
                // throw OverflowException whenever the result is out of range, checked or not. For
                // example, 12.7m gives 12, but 300m to byte throws, and so does -1m to uint.
                decimal decimalValue = (decimal)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)decimalValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)decimalValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)decimalValue);
                            break;
                        case 4:
                            // (ulong)decimalValue on -0.9m rounds toward zero to 0 and does not
                            // throw. Only results outside 0 to 18446744073709551615 throw.
                            vmContext.sd.xu((ulong)decimalValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)decimalValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)decimalValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)decimalValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)decimalValue);
                            break;
                        case 9:
                            // Decimal to double and decimal to float do not throw but may lose
                            // digits, giving the nearest representable value.
                            vmContext.sd.xu((double)decimalValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)decimalValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)decimalValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)decimalValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)decimalValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)decimalValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)decimalValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)decimalValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)decimalValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)decimalValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)decimalValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)decimalValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yh())
            {
                // Here yc() is taken as an sbyte, from -128 to 127. Unsigned targets sign-extend
                // it: -1 gives 255, 65535, 4294967295 and 18446744073709551615 for byte, ushort,
                // uint and ulong.
                sbyte sbyteValue = (sbyte)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)sbyteValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)sbyteValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)sbyteValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)sbyteValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)sbyteValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)sbyteValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)sbyteValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)sbyteValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)sbyteValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)sbyteValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            // Code 1 with bit 4 clear passes sbyteValue through as it is.
                            vmContext.sd.xu(sbyteValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)sbyteValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)sbyteValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)sbyteValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)sbyteValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)sbyteValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)sbyteValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)sbyteValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)sbyteValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)sbyteValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yv())
            {
                // Here yc() is taken as a float. Casts to integer types truncate toward zero as in
                // the double branch, with the same unspecified or throwing result for NaN,
                // infinity and out-of-range values.
                float floatValue = (float)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((byte)floatValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)floatValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)floatValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)floatValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)floatValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)floatValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)floatValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)floatValue);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(floatValue));
                            break;
                        case 10:
                            vmContext.sd.xu(Convert.ToSingle(floatValue));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)floatValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)floatValue);
                            break;
                        case 3:
                            // (int)floatValue on 2.5f gives 2 and on -2.5f gives -2, truncating
                            // rather than rounding.
                            vmContext.sd.xu((int)floatValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)floatValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)floatValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)floatValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)floatValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)floatValue);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(floatValue));
                            break;
                        case 10:
                            vmContext.sd.xu(Convert.ToSingle(floatValue));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (value.yr())
            {
                // Here yc() is taken as a char, a 16-bit code unit from 0 to 65535, so it converts
                // the same way as the ushort branch. Code unit 65 gives 65 for every target. Code
                // unit 65535 gives -1 as sbyte or short when unchecked.
                char charValue = (char)value.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (code)
                    {
                        case 1:
                            // (byte)charValue keeps the low 8 bits, so code unit 321 gives 65.
                            vmContext.sd.xu((byte)charValue);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)charValue);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)charValue);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)charValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)charValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)charValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)charValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)charValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)charValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)charValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (code)
                    {
                        case 1:
                            // (sbyte)charValue on code unit 200 gives -56 when unchecked. Wider
                            // signed targets hold it unchanged.
                            vmContext.sd.xu((sbyte)charValue);
                            break;
                        case 2:
                            vmContext.sd.xu((short)charValue);
                            break;
                        case 3:
                            vmContext.sd.xu((int)charValue);
                            break;
                        case 4:
                            vmContext.sd.xu((long)charValue);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)charValue);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)charValue);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)charValue);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)charValue);
                            break;
                        case 9:
                            vmContext.sd.xu((double)charValue);
                            break;
                        case 10:
                            vmContext.sd.xu((float)charValue);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            // An out parameter must be assigned on every path before return, so state gets its
            // default here once, after all branches.
            state = default(VmState);
            // si goes up by one on every path, including unmatched codes and values for which no
            // predicate returned true.
            vmContext.si++;
        }
    }
}
