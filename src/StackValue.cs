/*
 * Holds one boxed object immutably and offers its raw value plus exact-type tests.
 */
namespace Interpreter
{
    public class StackValue
    {
        private readonly object value;

        public StackValue(object value)
        {
            this.value = value;
        }

        /// <summary>
        /// Returns the held object unchanged, which may be null.
        /// </summary>
        public object yc()
        {
            return value;
        }

        // Each test is true only when the value held is exactly that type.
        public bool yg() { return value is byte; }
        public bool yh() { return value is sbyte; }
        public bool yi() { return value is ushort; }
        public bool yj() { return value is uint; }
        public bool yk() { return value is ulong; }
        public bool yl() { return value is short; }
        /// <summary>
        /// A boxed int 5 makes yn true but yo false: is-tests on boxed values never widen, and null
        /// fails all of them.
        /// </summary>
        public bool yn() { return value is int; }
        public bool yo() { return value is long; }
        public bool yp() { return value is decimal; }
        public bool yq() { return value is double; }
        public bool yr() { return value is char; }
        public bool yv() { return value is float; }
    }
}
