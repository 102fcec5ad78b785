namespace java.lang {
	public class JShort {
		public const short MAX_VALUE = 32767;
		public const short MIN_VALUE = -32768;

		short value_;

		/// <summary>
		/// A null JShort throws here rather than converting.
		/// </summary>
		public static implicit operator short(JShort s) {
			return s.ShortValue ();
		}

		public static implicit operator JShort(short s) {
			return new JShort (s);
		}

		public JShort(short value) {
			value_ = value;
		}

		public short ShortValue() {
			return value_;
		}

		public override string ToString () {
			return value_.ToString ();
		}

		public static short ParseShort(string s) {
			return short.Parse (s);
		}

		public static short ParseShort(string s, int radix) {
			// A leading minus sign is taken in every radix. With radix 16, AllowHexSpecifier rejects a
			// "0x" prefix, and "FFFF" overflows short rather than wrapping to -1; Convert reads radix 2
			// and 8 and refuses any other.
			if (radix != 10) {
				bool minus = s.StartsWith ('-');
				string digits = minus ? s.Substring (1) : s;
				int value = radix == 16 ? ushort.Parse(digits, System.Globalization.NumberStyles.AllowHexSpecifier) : System.Convert.ToUInt16 (digits, radix);
				return checked((short)(minus ? -value : value));
			}

			return short.Parse (s);
		}

		public override bool Equals (object obj) {
			if (obj is JShort) {
				return value_ == (obj as JShort).value_;
			}

			// Only reached for non-JShort objects, which are never equal.
			return object.ReferenceEquals (this, obj);
		}

		public override int GetHashCode () {
			return value_.GetHashCode ();
		}
	}
}
