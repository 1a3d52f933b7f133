// Stands in for Anti-Cheat Toolkit's ObscuredString: a string whose characters are kept XOR-masked with a random key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public sealed class ObscuredString
    {
        /// <summary>
        /// Unlike Anti-Cheat Toolkit's ObscuredString, no decoy copy is kept and
        /// ObscuredCheatingDetector is never told of a mismatch.
        /// </summary>
        private char cryptoKey;
        private char[] hiddenValue;

        private ObscuredString(string value)
        {
            cryptoKey = (char)Random.Shared.Next(1, char.MaxValue);
            hiddenValue = Mask(value.ToCharArray(), cryptoKey);
        }

        private static char[] Mask(char[] chars, char key)
        {
            for (int i = 0; i < chars.Length; i++) chars[i] ^= key;
            return chars;
        }

        private string Value { get { return new string(Mask((char[])hiddenValue.Clone(), cryptoKey)); } }

        public static implicit operator ObscuredString(string value) { return value is null ? null : new ObscuredString(value); }
        public static implicit operator string(ObscuredString value) { return value is null ? null : value.Value; }

        public static bool operator ==(ObscuredString a, ObscuredString b) { return (string)a == (string)b; }
        public static bool operator !=(ObscuredString a, ObscuredString b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is ObscuredString && ((ObscuredString)obj).Value == Value; }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value; }
    }
}
