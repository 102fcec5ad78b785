/*
 * Describes a story development and checks a comic's recent history.
 */
namespace script {
	/// <summary>
	/// 連載の展開 (needHistory_ が直前の展開と一致すれば次に起きる)
	/// </summary>
	public class KnowEffect {
		public string name_;
		public int effectType_;
		public int[] needHistory_ = new int[0];

		public bool CheckExEffect(resource.Comic com) {
			int n = needHistory_.Length;
			// Reads only slots 7 down to 4, skips empty ones, and matches them to needHistory_
			// from its end. A history ending 1, 2 meets {1, 2}, and an empty needHistory_ always
			// passes.
			for (int i = com.knowEffectHistory_.Length - 1; 4 <= i && 0 < n; i--) {
				if (com.knowEffectHistory_[i] != int.MinValue) {
					n--;
					if (com.knowEffectHistory_[i] != needHistory_[n]) {
						return false;
					}
				}
			}
			return n == 0;
		}
	}
}
