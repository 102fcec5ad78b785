/*
 * Wraps Graphics calls so every position passes through one static offset pair. This lets callers
 * draw in window-relative coordinates after AppData.DrawWindow moves the offset to a window's
 * corner. Text goes through DrawAnchorString, which places the string with GetAnchorPos and then
 * treats y as the baseline. The offset is global state and stays in effect until it is set again.
 */
using kairo.unity.ui;
using mySystem.lib.graphics;

namespace mySystem.ui {
	/// <summary>
	/// 描画の拡張 (全ての*Exは共通の描画オフセットを加える)
	/// </summary>
	public static class GraphicsEx {
		public const int DEFAULT_COLOR_BLACK = 0x000000;
		public const int DEFAULT_COLOR_WHITE = 0xFFFFFF;
		public const int DEFAULT_COLOR_GRAY = 0x808080;
		public const int DEFAULT_COLOR_RED = 0xFF0000;
		public const int DEFAULT_COLOR_BLUE = 0x0000FF;
		public const int DEFAULT_CURSOR_COLOR = 0xFF8000;
		public const int ANCHOR_WIDTH_CENTER = 0x10;

		/// <summary>
		/// Shared by every *Ex call and by EventWindow.AddTouchListEx.
		/// </summary>
		static int offsetX_;
		static int offsetY_;

		public static void SetOffsetPos(int x, int y) {
			offsetX_ = x;
			offsetY_ = y;
		}

		/// <summary>
		/// Adds to the current offset instead of replacing it, so nested shifts accumulate.
		/// </summary>
		public static void AddOffSet(int x, int y) {
			offsetX_ += x;
			offsetY_ += y;
		}

		/// <summary>
		/// Returns a new two-element array each call, suitable for saving and later restoring
		/// through SetOffsetPos.
		/// </summary>
		public static int[] GetOffSetPos() {
			return new int[] { offsetX_, offsetY_ };
		}

		public static int getDrawOffsetPosX() {
			return offsetX_;
		}

		public static int getDrawOffsetPosY() {
			return offsetY_;
		}

		public static void SetClipEx(Graphics g, int x, int y, int w, int h) {
			g.SetClip(x + offsetX_, y + offsetY_, w, h);
		}

		/// <summary>
		/// Unlike SetClipEx, takes no position, so the offset does not matter here.
		/// </summary>
		public static void ClearClipEx(Graphics g) {
			g.ClearClip();
		}

		// 文字のyはベースライン
		public static int GetFontOffset(Graphics g) {
			return -g.GetFont(null).GetHeight();
		}

		public static void SetFontSize(Graphics g, int size) {
			g.GetFont(null).size_ = size;
		}

		public static void DrawStringEx(Graphics g, string s, int x, int y, int anchor = 1) {
			DrawAnchorString(g, s, x, y, anchor);
		}

		public static void DrawStringBoldEx(Graphics g, string s, int x, int y, int color, int edge, int anchor) {
			g.SetColor(color);
			DrawAnchorString(g, s, x, y, anchor);
		}

		public static int[] DrawAnchorString(Graphics g, string s, int x, int y, int anchor) {
			// With zero area width, a centering anchor centers the text on x itself: a 40-pixel
			// string at x 100 starts at 80.
			return DrawAnchorString(g, s, x, y, 0, 0, anchor);
		}

		public static int[] DrawAnchorString(Graphics g, string s, int x, int y, int w, int h, int anchor) {
			// Measures the string first so the anchor can center or right-align it inside w by h.
			int[] pos = GetAnchorPos(g.GetFont(null).StringWidth(s), 0, x, y, w, h, anchor);
			g.DrawString(s, pos[0] + offsetX_, pos[1] + offsetY_ + GetFontOffset(g));
			return pos;
		}

		/// <summary>
		/// 1 左, 2 中央, 4 右, ANCHOR_WIDTH_CENTER 横だけ中央
		/// </summary>
		public static int[] GetAnchorPos(int w, int h, int x, int y, int areaW, int areaH, int anchor) {
			// Bit 1 is never tested, so "left" just means x is left unchanged. Centering a 60-wide
			// string in 230 with ANCHOR_WIDTH_CENTER adds 85 to x.
			if ((anchor & (2 | ANCHOR_WIDTH_CENTER)) != 0) {
				x += (areaW - w) / 2;
			}
			// Only anchor 2 centers vertically; ANCHOR_WIDTH_CENTER leaves y unchanged.
			if ((anchor & 2) != 0) {
				y += (areaH - h) / 2;
			}
			// Right alignment puts the item's right edge at x + areaW.
			if ((anchor & 4) != 0) {
				x += areaW - w;
			}
			return new int[] { x, y };
		}

		public static void DrawImageEx(Graphics g, Image img, int x, int y) {
			DrawImageEx(g, img, x, y, 0, 0, img.width_, img.height_);
		}

		public static void DrawImageEx(Graphics g, Image img, int x, int y, int sx, int sy, int w, int h) {
			// sx, sy, w and h select the source rectangle; only the destination is offset.
			g.DrawImage(img, x + offsetX_, y + offsetY_, sx, sy, w, h);
		}

		public static void DrawImageEx(Graphics g, Image img, MySprite sp, int x, int y) {
			// The sprite's own x and y add to the given position before the offset is applied.
			DrawImageEx(g, img, x + sp.x, y + sp.y, sp.sx, sp.sy, sp.w, sp.h);
		}

		public static void DrawRectEx(Graphics g, int x, int y, int w, int h) {
			g.DrawRect(x + offsetX_, y + offsetY_, w, h);
		}

		public static void FillRectEx(Graphics g, int x, int y, int w, int h) {
			g.FillRect(x + offsetX_, y + offsetY_, w, h);
		}
	}
}
