/*
 * Holds a sprite's source rectangle and draw offset, which GraphicsEx.DrawImageEx adds to the
 * given position; the image itself is passed separately.
 */
namespace mySystem.lib.graphics {
	/// <summary>
	/// 画像の一部 (sx,syからw*h) をx,yずらして描く
	/// </summary>
	public class MySprite {
		public int x;
		public int y;
		public int w;
		public int h;
		public int imageID;
		public int sx;
		public int sy;

		public MySprite(int x, int y, int w, int h, int imageID, int sx, int sy) {
			this.x = x;
			this.y = y;
			this.w = w;
			this.h = h;
			this.imageID = imageID;
			this.sx = sx;
			this.sy = sy;
		}
	}
}
