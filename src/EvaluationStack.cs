/*
 * Holds StackValue-wrapped objects in last-in, first-out order.
 */
using System.Collections.Generic;

namespace Interpreter
{
    public class EvaluationStack
    {
        private readonly Stack<StackValue> values = new Stack<StackValue>();

        public StackValue xx()
        {
            // Throws InvalidOperationException when empty, as one test expects.
            return values.Pop();
        }

        public void xu(object value)
        {
            values.Push(new StackValue(value));
        }
    }
}
