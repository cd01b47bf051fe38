using System;

namespace Interpreter
{
    public class ConvertPrimitive : InstructionHandler
    {
        public override string GetName()
        {
            return GetType().Name;
        }

        /// <summary>
        /// The target codes follow from the casts below. Codes 1 to 4 are the 8, 16, 32 and 64-bit
        /// integers, signed or unsigned by the flag. Codes 5 to 8 are the same widths, always
        /// unsigned. Code 9 is double, code 10 is float, and code 11 pushes null. Any other code
        /// pops the value, pushes nothing, and still advances to the next instruction.
        /// </summary>
        public override void Execute(VmContext vmContext, Instruction instruction, out VmState state)
        {
            int num = (int)instruction.xl.yc();
            StackValue val = vmContext.sd.xx();
            // The type tests run in this order and the first match wins. A value that matches none
            // of them is dropped without a push, yet si still advances at the end. All integer
            // casts here assume C# unchecked arithmetic, the default without a checked compiler
            // option. Under checked arithmetic, every wrapping example below would throw
            // OverflowException instead.
            if (val.yl())
            {
                // This cast unboxes, so the stored object must be exactly a short. A boxed int
                // here throws InvalidCastException rather than narrowing, and the same holds for
                // every branch below.
                short num2 = (short)val.yc();
                // The flag bit with value 4 in xn only changes codes 1 to 4. Codes 5 to 11 build
                // the same result in both arms.
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        // With the flag set, codes 1 and 5 give the same byte, 2 and 6 the same
                        // ushort, 3 and 7 the same uint, and 4 and 8 the same ulong.
                        case 1:
                            vmContext.sd.xu((byte)num2);
                            break;
                        case 2:
                            // Reinterpretation keeps the bit pattern, so short -1 becomes ushort
                            // 65535.
                            vmContext.sd.xu((ushort)num2);
                            break;
                        case 3:
                            // Negative shorts sign-extend first. Short -1 becomes uint 4294967295
                            // and ulong 18446744073709551615.
                            vmContext.sd.xu((uint)num2);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)num2);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num2);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num2);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num2);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num2);
                            break;
                        case 9:
                            // Every short fits exactly in both double and float, so codes 9 and 10
                            // lose nothing here.
                            vmContext.sd.xu((double)num2);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num2);
                            break;
                        case 11:
                            // Code 11 ignores the popped value and pushes null whatever its type.
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            // Narrowing keeps only the low bits. Short 300 becomes sbyte 44, and
                            // short 200 becomes sbyte -56.
                            vmContext.sd.xu((sbyte)num2);
                            break;
                        case 2:
                            // Code 2 matches the source type here, so the short is pushed
                            // unchanged. In the same way, int at code 3, long at code 4, byte at
                            // codes 1 and 5, and sbyte at code 1 pass through untouched.
                            vmContext.sd.xu(num2);
                            break;
                        case 3:
                            vmContext.sd.xu((int)num2);
                            break;
                        case 4:
                            vmContext.sd.xu((long)num2);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num2);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num2);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num2);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num2);
                            break;
                        case 9:
                            vmContext.sd.xu((double)num2);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num2);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yn())
            {
                int num3 = (int)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Int -1 becomes byte 255, and int 256 becomes byte 0.
                            vmContext.sd.xu((byte)num3);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)num3);
                            break;
                        case 3:
                            // Int -1 sign-extends to uint 4294967295 and to ulong
                            // 18446744073709551615.
                            vmContext.sd.xu((uint)num3);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)num3);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num3);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num3);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num3);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num3);
                            break;
                        case 9:
                            // Every int is exact in double.
                            vmContext.sd.xu((double)num3);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num3);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)num3);
                            break;
                        case 2:
                            // Int 70000 narrows to short 4464, the low 16 bits.
                            vmContext.sd.xu((short)num3);
                            break;
                        case 3:
                            vmContext.sd.xu(num3);
                            break;
                        case 4:
                            vmContext.sd.xu((long)num3);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num3);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num3);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num3);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num3);
                            break;
                        case 9:
                            vmContext.sd.xu((double)num3);
                            break;
                        case 10:
                            // Float has a 24-bit mantissa, so int 16777217 rounds to 16777216.
                            vmContext.sd.xu((float)num3);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yo())
            {
                long num4 = (long)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Long 256 becomes byte 0. Only the low 8 bits survive.
                            vmContext.sd.xu((byte)num4);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)num4);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)num4);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)num4);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num4);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num4);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num4);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num4);
                            break;
                        case 9:
                            vmContext.sd.xu((double)num4);
                            break;
                        case 10:
                            // Long to float or double rounds above 2^53 for double and 2^24 for
                            // float.
                            vmContext.sd.xu((float)num4);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)num4);
                            break;
                        case 2:
                            vmContext.sd.xu((short)num4);
                            break;
                        case 3:
                            // Long 4294967297 narrows to int 1.
                            vmContext.sd.xu((int)num4);
                            break;
                        case 4:
                            vmContext.sd.xu(num4);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num4);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num4);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num4);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num4);
                            break;
                        case 9:
                            // Long 9007199254740993 becomes double 9007199254740992.
                            vmContext.sd.xu((double)num4);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num4);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yi())
            {
                ushort num5 = (ushort)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((byte)num5);
                            break;
                        case 2:
                            // Codes 2 and 6 both push the ushort unchanged.
                            vmContext.sd.xu(num5);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)num5);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)num5);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num5);
                            break;
                        case 6:
                            vmContext.sd.xu(num5);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num5);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num5);
                            break;
                        case 9:
                            vmContext.sd.xu((double)num5);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num5);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            // Ushort 65535 becomes sbyte -1 and short -1.
                            vmContext.sd.xu((sbyte)num5);
                            break;
                        case 2:
                            vmContext.sd.xu((short)num5);
                            break;
                        case 3:
                            vmContext.sd.xu((int)num5);
                            break;
                        case 4:
                            // Ushort zero-extends, so 65535 stays 65535 as int or long.
                            vmContext.sd.xu((long)num5);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num5);
                            break;
                        case 6:
                            vmContext.sd.xu(num5);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num5);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num5);
                            break;
                        case 9:
                            vmContext.sd.xu((double)num5);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num5);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yj())
            {
                uint num6 = (uint)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((byte)num6);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)num6);
                            break;
                        case 3:
                            // Codes 3 and 7 push the uint unchanged, and so does code 7 in the
                            // signed arm.
                            vmContext.sd.xu(num6);
                            break;
                        case 4:
                            // Uint zero-extends to ulong, never sign-extends.
                            vmContext.sd.xu((ulong)num6);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num6);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num6);
                            break;
                        case 7:
                            vmContext.sd.xu(num6);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num6);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(num6));
                            break;
                        case 10:
                            // Convert.ToSingle rounds, so uint 4294967295 becomes float
                            // 4294967296.
                            vmContext.sd.xu(Convert.ToSingle(num6));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)num6);
                            break;
                        case 2:
                            vmContext.sd.xu((short)num6);
                            break;
                        case 3:
                            // Uint 4294967295 reinterprets as int -1.
                            vmContext.sd.xu((int)num6);
                            break;
                        case 4:
                            vmContext.sd.xu((long)num6);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num6);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num6);
                            break;
                        case 7:
                            vmContext.sd.xu(num6);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num6);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(num6));
                            break;
                        case 10:
                            vmContext.sd.xu(Convert.ToSingle(num6));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yk())
            {
                ulong num7 = (ulong)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Ulong 256 becomes byte 0.
                            vmContext.sd.xu((byte)num7);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)num7);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)num7);
                            break;
                        case 4:
                            // Codes 4 and 8 push the ulong unchanged in both arms.
                            vmContext.sd.xu(num7);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num7);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num7);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num7);
                            break;
                        case 8:
                            vmContext.sd.xu(num7);
                            break;
                        case 9:
                            // Ulong 18446744073709551615 rounds to double 18446744073709551616,
                            // since double holds only 53 significant bits.
                            vmContext.sd.xu((double)num7);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num7);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)num7);
                            break;
                        case 2:
                            vmContext.sd.xu((short)num7);
                            break;
                        case 3:
                            vmContext.sd.xu((int)num7);
                            break;
                        case 4:
                            // Ulong 9223372036854775808 reinterprets as long -9223372036854775808.
                            vmContext.sd.xu((long)num7);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num7);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num7);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num7);
                            break;
                        case 8:
                            vmContext.sd.xu(num7);
                            break;
                        case 9:
                            vmContext.sd.xu((double)num7);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num7);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yq())
            {
                double num8 = (double)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Double to integer truncates toward zero. A NaN, an infinity, a
                            // negative value cast to an unsigned type, or any value beyond the
                            // target range gives an unspecified result in unchecked code, so -1.0
                            // is not guaranteed to give 255.
                            vmContext.sd.xu((byte)num8);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)num8);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)num8);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)num8);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num8);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num8);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num8);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num8);
                            break;
                        case 9:
                            // Code 9 pushes the double unchanged.
                            vmContext.sd.xu(num8);
                            break;
                        case 10:
                            // Double to float rounds, and a value too large for float, such as
                            // 1e300, becomes positive infinity rather than throwing.
                            vmContext.sd.xu((float)num8);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)num8);
                            break;
                        case 2:
                            vmContext.sd.xu((short)num8);
                            break;
                        case 3:
                            // Truncation is toward zero: 2.9 becomes 2 and -2.9 becomes -2.
                            vmContext.sd.xu((int)num8);
                            break;
                        case 4:
                            vmContext.sd.xu((long)num8);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num8);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num8);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num8);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num8);
                            break;
                        case 9:
                            vmContext.sd.xu(num8);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num8);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yg())
            {
                byte b = (byte)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Codes 1 and 5 push the byte unchanged when the flag is set.
                            vmContext.sd.xu(b);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)b);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)b);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)b);
                            break;
                        case 5:
                            vmContext.sd.xu(b);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)b);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)b);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)b);
                            break;
                        case 9:
                            vmContext.sd.xu((double)b);
                            break;
                        case 10:
                            vmContext.sd.xu((float)b);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            // Byte 200 reinterprets as sbyte -56.
                            vmContext.sd.xu((sbyte)b);
                            break;
                        case 2:
                            vmContext.sd.xu((short)b);
                            break;
                        case 3:
                            vmContext.sd.xu((int)b);
                            break;
                        case 4:
                            // Byte zero-extends, so 200 stays 200 in every wider type.
                            vmContext.sd.xu((long)b);
                            break;
                        case 5:
                            vmContext.sd.xu(b);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)b);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)b);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)b);
                            break;
                        case 9:
                            vmContext.sd.xu((double)b);
                            break;
                        case 10:
                            vmContext.sd.xu((float)b);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yp())
            {
                // Unlike the other branches, decimal to any integer type throws OverflowException
                // when the value is out of range, even in unchecked code. The fraction is
                // truncated toward zero, so 3.7 becomes 3 and -3.7 becomes -3.
                decimal num9 = (decimal)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // A negative decimal cast to an unsigned type throws here; -1 does not
                            // wrap to 255.
                            vmContext.sd.xu((byte)num9);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)num9);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)num9);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)num9);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num9);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num9);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num9);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num9);
                            break;
                        case 9:
                            // Decimal to double or float never throws but may round.
                            vmContext.sd.xu((double)num9);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num9);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            // Decimal 200 throws when cast to sbyte instead of giving -56.
                            vmContext.sd.xu((sbyte)num9);
                            break;
                        case 2:
                            vmContext.sd.xu((short)num9);
                            break;
                        case 3:
                            vmContext.sd.xu((int)num9);
                            break;
                        case 4:
                            vmContext.sd.xu((long)num9);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num9);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num9);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num9);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num9);
                            break;
                        case 9:
                            vmContext.sd.xu((double)num9);
                            break;
                        case 10:
                            vmContext.sd.xu((float)num9);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yh())
            {
                sbyte b2 = (sbyte)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Sbyte -1 becomes byte 255.
                            vmContext.sd.xu((byte)b2);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)b2);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)b2);
                            break;
                        case 4:
                            // Negative sbytes sign-extend, so -1 becomes ulong
                            // 18446744073709551615 and uint 4294967295.
                            vmContext.sd.xu((ulong)b2);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)b2);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)b2);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)b2);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)b2);
                            break;
                        case 9:
                            vmContext.sd.xu((double)b2);
                            break;
                        case 10:
                            vmContext.sd.xu((float)b2);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            // Code 1 pushes the sbyte unchanged in the signed arm.
                            vmContext.sd.xu(b2);
                            break;
                        case 2:
                            vmContext.sd.xu((short)b2);
                            break;
                        case 3:
                            vmContext.sd.xu((int)b2);
                            break;
                        case 4:
                            vmContext.sd.xu((long)b2);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)b2);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)b2);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)b2);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)b2);
                            break;
                        case 9:
                            vmContext.sd.xu((double)b2);
                            break;
                        case 10:
                            vmContext.sd.xu((float)b2);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yv())
            {
                float num10 = (float)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Float to integer truncates toward zero, so 255.9 becomes 255. NaN
                            // and out-of-range values give an unspecified result in unchecked
                            // code.
                            vmContext.sd.xu((byte)num10);
                            break;
                        case 2:
                            vmContext.sd.xu((ushort)num10);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)num10);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)num10);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num10);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num10);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num10);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num10);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(num10));
                            break;
                        case 10:
                            // Convert.ToSingle of a float returns the same value.
                            vmContext.sd.xu(Convert.ToSingle(num10));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            vmContext.sd.xu((sbyte)num10);
                            break;
                        case 2:
                            vmContext.sd.xu((short)num10);
                            break;
                        case 3:
                            // Float 3.99 becomes int 3.
                            vmContext.sd.xu((int)num10);
                            break;
                        case 4:
                            vmContext.sd.xu((long)num10);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)num10);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)num10);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)num10);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)num10);
                            break;
                        case 9:
                            vmContext.sd.xu(Convert.ToDouble(num10));
                            break;
                        case 10:
                            vmContext.sd.xu(Convert.ToSingle(num10));
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            else if (val.yr())
            {
                // The char branch works on the UTF-16 code unit value, so 'A' converts as 65.
                char c = (char)val.yc();
                if ((instruction.xn & 4) != 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Char 256 becomes byte 0, since only the low 8 bits survive.
                            vmContext.sd.xu((byte)c);
                            break;
                        case 2:
                            // Codes 2 and 6 keep the code unit value unchanged as ushort.
                            vmContext.sd.xu((ushort)c);
                            break;
                        case 3:
                            vmContext.sd.xu((uint)c);
                            break;
                        case 4:
                            vmContext.sd.xu((ulong)c);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)c);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)c);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)c);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)c);
                            break;
                        case 9:
                            vmContext.sd.xu((double)c);
                            break;
                        case 10:
                            vmContext.sd.xu((float)c);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
                else
                {
                    switch (num)
                    {
                        case 1:
                            // Char 233 reinterprets as sbyte -23, and char 65535 becomes short -1.
                            vmContext.sd.xu((sbyte)c);
                            break;
                        case 2:
                            vmContext.sd.xu((short)c);
                            break;
                        case 3:
                            vmContext.sd.xu((int)c);
                            break;
                        case 4:
                            vmContext.sd.xu((long)c);
                            break;
                        case 5:
                            vmContext.sd.xu((byte)c);
                            break;
                        case 6:
                            vmContext.sd.xu((ushort)c);
                            break;
                        case 7:
                            vmContext.sd.xu((uint)c);
                            break;
                        case 8:
                            vmContext.sd.xu((ulong)c);
                            break;
                        case 9:
                            vmContext.sd.xu((double)c);
                            break;
                        case 10:
                            vmContext.sd.xu((float)c);
                            break;
                        case 11:
                            vmContext.sd.xu(null);
                            break;
                    }
                }
            }
            // Every path ends here, including an unmatched type or code. The state is reset and si
            // moves to the next instruction, because this handler never jumps.
            state = default(VmState);
            vmContext.si++;
        }
    }
}
