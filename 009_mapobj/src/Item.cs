namespace mapObj {
	public class Item {
		public string name_;
		// AppData.dataList_ の添字
		public int effectNum_;
		// アイコンの位置
		public int u_;
		public int v_;
	}
}
