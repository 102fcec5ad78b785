/*
 * Describes a publisher's settings and draws its logo.
 */
using kairo.unity.ui;
using mySystem.ui;

namespace script {
	/// <summary>
	/// 出版社
	/// </summary>
	public class Publisher {
		public static string[] fanLisrStr = new string[] { "少年", "少女", "青年", "女性" };

		public string name;
		public string magazineName;
		public int logo_;
		public int headID_;
		public int bodyID_;
		public int readOneAutoDenial_;
		public int serialAutoDenial_;
		public int confidence_;
		public int noRequestModeFlag_;
		public int deadLine_ = int.MinValue;
		public int nominatFlag_;
		public int[] getTrophyFlag_ = new int[3];
		/// <summary>
		/// Holds four thresholds paired with the text in winnigTermStr_; nominatTerm_ works the
		/// same way.
		/// </summary>
		public int[] winnigTerm_;
		public string winnigTermStr_;
		public int[] nominatTerm_;
		public string nominatTermStr_;

		public void Draw(Graphics g, int x, int y) {
			// Logos are 57x57 cells side by side in common image 17, so logo_ 2 reads from source
			// x 114.
			GraphicsEx.DrawImageEx(g, main.AppData.GetInstance().commonImg.GetImg(17), x, y, logo_ * 57, 0, 57, 57);
		}
	}
}
