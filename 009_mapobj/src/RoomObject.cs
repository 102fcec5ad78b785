namespace mapObj {
	/// <summary>
	/// 部屋に置いた物 (item_ はアイテムを置いたときだけ)
	/// </summary>
	public class RoomObject {
		public int defType;
		public int objType_;
		public Item item_;
	}
}
