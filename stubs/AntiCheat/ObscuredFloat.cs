// Stands in for Anti-Cheat Toolkit's ObscuredFloat: a float whose bits are kept XOR-masked with a random key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Each assigned float gets a fresh key; reads, equality, hashing and text all unmask it first.
    /// </summary>
    [Serializable]
    public struct ObscuredFloat
    {
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredFloat(float value)
        {
            cryptoKey = Random.Shared.Next();
            hiddenValue = BitConverter.SingleToInt32Bits(value) ^ cryptoKey;
        }

        private float Value { get { return BitConverter.Int32BitsToSingle(hiddenValue ^ cryptoKey); } }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.Value; }

        public override bool Equals(object obj) { return obj is ObscuredFloat && ((ObscuredFloat)obj).Value.Equals(Value); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
    }
}
