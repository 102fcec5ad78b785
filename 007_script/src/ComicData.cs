/*
 * Describes a stage or theme entry with its level, creation count and volume.
 */
namespace script {
	/// <summary>
	/// 舞台とテーマ
	/// </summary>
	public class ComicData {
		// Lv毎の次のLvまでの創作数
		public static int[] LvUpTable = new int[] { 3, 5, 8, 12, 20, 99999 };

		public string name;
		public int Lv;
		public int createNum;
		public int volume;
		public int goodFan_;
	}
}
