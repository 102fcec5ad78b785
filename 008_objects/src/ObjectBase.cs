using kairo.unity.ui;
using mySystem.ui;
using mySystem.lib.graphics;

namespace objects {
	/// <summary>
	/// 画面上を動くもの (成長の星)
	/// </summary>
	public class ObjectBase {
		// 吹き出しの絵 (8列)
		public static MySprite[] balloonList = CreateBalloonList();

		const int STAR_LIFE = 20;
		int x_;
		int y_;
		int dx_;
		int dy_;
		int type_;
		int count_;

		static MySprite[] CreateBalloonList() {
			MySprite[] list = new MySprite[74];
			for (int i = 0; i < list.Length; i++) {
				list[i] = new MySprite(0, 0, 24, 16, 8, i % 8 * 24, i / 8 * 16);
			}
			return list;
		}

		public static ObjectBase CreateGrowStar(int x, int y, int dx, int dy, int type) {
			return new ObjectBase { x_ = x, y_ = y, dx_ = dx, dy_ = dy, type_ = type };
		}

		/// <summary>
		/// 動き終わったらtrue
		/// </summary>
		public bool Process() {
			x_ += dx_;
			y_ += dy_;
			count_++;
			return STAR_LIFE <= count_;
		}

		public void Draw(Graphics g) {
			GraphicsEx.DrawImageEx(g, main.AppData.GetInstance().commonImg.GetImg(7), x_, y_, type_ * 13, 163, 13, 13);
		}
	}
}
