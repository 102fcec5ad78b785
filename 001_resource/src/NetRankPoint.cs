/*
 * Holds the figures behind one net-ranking entry and combines them into a single score.
 */
namespace resource {
	/// <summary>
	/// ネットランキングのプレイポイント
	/// </summary>
	public class NetRankPoint {
		public string name_;
		public long hightScore;
		public long clearBonus_;
		public long winningBonus_;
		public long maxMoney_;
		public long maxSaleNum_;
		public long comicRank_;
		public long createComicNum_;
		public long openPlanNum_;
		public long moneyRank_;

		/// <summary>
		/// A money rank from 1 to 100 adds (101 - rank) * 100000, so rank 1 adds 10000000. Any
		/// other rank, including 0, counts as 101 and adds nothing.
		/// </summary>
		public long ColHightScore() {
			long rank = moneyRank_;
			if (moneyRank_ <= 0 || main.AppData.GetInstance().ranking_.Length <= moneyRank_) {
				rank = 101;
			}
			return clearBonus_ + winningBonus_ * 1000000 + maxMoney_ / 10000 + maxSaleNum_ / 100
				+ comicRank_ * 1000000 + createComicNum_ * 100 + openPlanNum_ * 100000 + (rank - 101) * -1 * 100000;
		}
	}
}
