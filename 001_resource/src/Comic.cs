/*
 * Holds one comic's progress, its five parameters and grade points, and an eight-slot development
 * history where int.MinValue marks an empty slot.
 */
namespace resource {
	/// <summary>
	/// 漫画 (param_ は画力･ｷｬﾗｸﾀｰ･ｽﾄｰﾘｰ･個性･総合)
	/// </summary>
	public class Comic {
		public string name_;
		public int createID_;
		public int serialState_;
		public int serialNum_;
		public int createNowPeriod_;
		public int createEndPeriod_;
		public int[] param_ = new int[5];
		public int[] gradePoint_ = new int[5];
		public int[] knowEffectHistory_ = new int[] { int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue };
	}
}
