// Stands in for Anti-Cheat Toolkit's ObscuredLong: a long kept XOR-masked with a random key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredLong
    {
        /// <summary>
        /// Unlike Anti-Cheat Toolkit's ObscuredLong, there is no decoy value and no cheating
        /// detector report.
        /// </summary>
        private long cryptoKey;
        private long hiddenValue;

        private ObscuredLong(long value)
        {
            cryptoKey = Random.Shared.NextInt64();
            hiddenValue = value ^ cryptoKey;
        }

        private long Value { get { return hiddenValue ^ cryptoKey; } }

        public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
        public static implicit operator long(ObscuredLong value) { return value.Value; }

        public override bool Equals(object obj) { return obj is ObscuredLong && ((ObscuredLong)obj).Value == Value; }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
    }
}
