using System.Collections.Generic;

namespace Interpreter
{
    public class VmContext
    {
        // Code offset at which each instruction starts, to that instruction's position.
        private readonly Dictionary<int, int> positions;

        public readonly EvaluationStack sd = new EvaluationStack();

        // Position of the current instruction.
        public int si;

        public VmContext(Dictionary<int, int> positions)
        {
            this.positions = positions;
        }

        // A target that is no instruction's offset throws KeyNotFoundException.
        public int sx(int offset)
        {
            return positions[offset];
        }
    }
}
