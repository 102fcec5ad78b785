/*
 * Counts ticks and turns the count into a blinking flag or an elapsed-step index.
 */
namespace mySystem.lib.counter {
	/// <summary>
	/// wait毎にフラグが切り替わるカウンタ (loopを渡すと経過数がその中で回る)
	/// </summary>
	public class Counter {
		int wait_;
		int loop_;
		int count_;

		public Counter(int wait, int loop = int.MaxValue) {
			wait_ = wait;
			loop_ = loop;
		}

		public bool BlinkCount() {
			count_++;
			return GetFlag();
		}

		public bool GetFlag() {
			// With wait 8, counts 0-7 give true and 8-15 false. BlinkCount increments before
			// reading.
			return count_ / wait_ % 2 == 0;
		}

		public int GetPassCount() {
			return count_ / wait_ % loop_;
		}
	}
}
