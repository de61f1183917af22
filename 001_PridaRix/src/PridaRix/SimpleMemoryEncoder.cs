/*
 * Keeps gold, gem and BP scrambled while they sit in RAM. Encode multiplies by an odd key (a
 * bijection on uint) and rotates the bits; Decode undoes both, so Decode(Encode(v)) == v for every
 * v, and 0 stays 0. The key is chosen per instance at random, so it differs from run to run.
 */
namespace PridaRix
{
    public class SimpleMemoryEncoder
    {
        private uint _mulKey;
        private uint _mulKeyInverse;
        private int _rot;

        public SimpleMemoryEncoder()
        {
            System.Random random = new System.Random();
            _mulKey = ((uint)random.Next() << 1) | 1;
            // Newton's iteration for the inverse modulo 2^32: each step doubles the correct bits.
            uint inv = _mulKey;
            for (int i = 0; i < 5; i++)
            {
                inv *= 2 - _mulKey * inv;
            }
            _mulKeyInverse = inv;
            _rot = 1 + random.Next(31);
        }

        public uint Encode(uint val)
        {
            uint v = unchecked(val * _mulKey);
            return (v << _rot) | (v >> (32 - _rot));
        }

        public uint Decode(uint val)
        {
            uint v = (val >> _rot) | (val << (32 - _rot));
            return unchecked(v * _mulKeyInverse);
        }
    }
}
