/*
 * Holds the player's money, states and skills, and derives the hourly work amount from the skills.
 */
namespace script {
	/// <summary>
	/// プレイヤー (漫画家) の状態
	/// </summary>
	public class Player {
		public static string[] skillStrList = new string[] { "体力", "画力", "ｷｬﾗｸﾀｰ", "ｽﾄｰﾘｰ", "個性", "ｾﾝｽ" };

		public int headID_;
		public int bodyID_;
		// 表示の10倍で持つ
		public int physicalPoint_;
		public long haveMoney;
		public int[] stateList = new int[16];
		public int[] skillState = new int[6];
		public int[] actionState = new int[4];
		public int createType_;
		public int serialIndex_;
		public int myRoad_;
		public int[] comicMaxParam_ = new int[5];
		public int requestIndex_ = int.MinValue;
		public int[] requestState_ = new int[8];

		/// <summary>
		/// 1時間の作業量 (最低1)
		/// </summary>
		public int GetCreateSpeed() {
			int sum = 0;
			// Starts at index 1, so only skillState 1-5 count: five skills of 60 give 300 / 50 =
			// 6, and any total under 100 still gives 1.
			for (int i = 1; i < skillState.Length; i++) {
				sum += skillState[i];
			}
			return System.Math.Max(1, sum / 50);
		}
	}
}
