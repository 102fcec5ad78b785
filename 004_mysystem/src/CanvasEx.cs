/*
 * Thin helpers over Canvas input, number formatting and random numbers.
 */
using kairo.unity.ui;

namespace mySystem.ui {
	public static class CanvasEx {
		public static bool GetKeyD(Canvas gc, int key) {
			return gc.GetKeyD(key);
		}

		/// <summary>
		/// 押しっぱなしでリピート (押しっぱなしの無い環境ではGetKeyDと同じ)
		/// </summary>
		public static bool GetKeyDtoA(Canvas gc, int key) {
			return gc.GetKeyD(key);
		}

		public static string CommaSeparate(long num) {
			// Invariant culture keeps ',' separators in every locale: 1234567 gives "1,234,567".
			return num.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
		}

		public static int GetRandInt(Canvas gc, int n) {
			return gc.random_.Next(n);
		}
	}
}
