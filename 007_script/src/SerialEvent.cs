using java.util;

namespace script {
	public class SerialEvent {
		/// <summary>
		/// 漫画のパラメータが全て条件の値以上ならtrue
		/// </summary>
		public static bool TermAnalysis(Vector subEvent, int[] term, string termStr, resource.Comic com, Publisher pub) {
			for (int i = 0; i < term.Length; i++) {
				if (com.param_[i] < term[i]) {
					return false;
				}
			}
			return true;
		}
	}
}
