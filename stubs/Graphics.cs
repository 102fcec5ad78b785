// Stand-in for the engine's renderer (kairo.unity.ui): it draws no pixels and records each call
// as one line of text, so that a host can read what a frame drew.
using System.Collections.Generic;

namespace kairo.unity.ui {
	public class Graphics {
		public List<string> calls_ = new List<string>();
		int color_;
		Font font_ = new Font();

		public static int GetColorOfRGB(int r, int g, int b) {
			return (r << 16) | (g << 8) | b;
		}

		public void SetColor(int color) {
			color_ = color;
		}

		public void SetColor(int r, int g, int b) {
			color_ = GetColorOfRGB(r, g, b);
		}

		public Font GetFont(object font) {
			return font_;
		}

		void Add(string kind, int x, int y, int w, int h, string what) {
			calls_.Add(kind + " " + x + "," + y + " " + w + "x" + h + " #" + color_.ToString("x6") + (what == null ? "" : " " + what));
		}

		public void SetClip(int x, int y, int w, int h) {
			Add("clip", x, y, w, h, null);
		}

		public void ClearClip() {
			calls_.Add("clip off");
		}

		public void SetRenderMode() {
			calls_.Add("mode 0");
		}

		public void SetRenderMode(int mode, int a, int b) {
			calls_.Add("mode " + mode + " " + a + " " + b);
		}

		public void DrawString(string s, int x, int y) {
			foreach (string line in s.Split('\n')) {
				Add("text", x, y, font_.StringWidth(line), font_.GetHeight(), line);
				y += font_.GetHeight() + 4;
			}
		}

		/// <summary>
		/// &lt;co=RRGGBB&gt;..&lt;/co&gt; の色指定つき (色は記録しない)
		/// </summary>
		public void DrawString2(string s, int x, int y, int anchor = 0) {
			DrawString(System.Text.RegularExpressions.Regex.Replace(s, "</?co(=[0-9a-fA-F]{6})?>", ""), x, y);
		}

		public void DrawRect(int x, int y, int w, int h) {
			Add("rect", x, y, w, h, null);
		}

		public void FillRect(int x, int y, int w, int h) {
			Add("fill", x, y, w, h, null);
		}

		public void DrawImage(Image img, int x, int y, int sx, int sy, int w, int h) {
			Add("image", x, y, w, h, "img" + img.id_ + "@" + sx + "," + sy);
		}
	}

	public class Font {
		public int size_ = 12;

		public int StringWidth(string s) {
			int w = 0;
			foreach (char c in s) {
				w += (c < 0x80 || (0xFF61 <= c && c <= 0xFF9F)) ? size_ / 2 : size_;
			}
			return w;
		}

		public int GetHeight() {
			return size_;
		}
	}

	/// <summary>
	/// Missing art: a blank placeholder with an id and a size.
	/// </summary>
	public class Image {
		public int id_;
		public int width_ = 256;
		public int height_ = 256;

		public Image(int id) {
			id_ = id;
		}
	}
}
