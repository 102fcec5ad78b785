namespace surface {
	public class GameView {
		static GameView instance_ = new GameView();

		public static GameView GetInstance() {
			return instance_;
		}

		public int GetGameWidth() {
			return 240;
		}

		public int GetGameHeight() {
			return 240;
		}
	}
}
