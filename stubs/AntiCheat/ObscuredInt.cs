// Stands in for Anti-Cheat Toolkit's ObscuredInt: an int kept XOR-masked with a random key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt
    {
        /// <summary>
        /// Unlike Anti-Cheat Toolkit's ObscuredInt, no decoy value is kept and no cheating detector
        /// is notified.
        /// </summary>
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredInt(int value)
        {
            cryptoKey = Random.Shared.Next();
            hiddenValue = value ^ cryptoKey;
        }

        private int Value { get { return hiddenValue ^ cryptoKey; } }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Value; }

        public override bool Equals(object obj) { return obj is ObscuredInt && ((ObscuredInt)obj).Value == Value; }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
        public string ToString(string format) { return Value.ToString(format); }
    }
}
