namespace script {
	/// <summary>
	/// お出かけ先 (resultType_ 0 お金, 1 体力, 2 知識, 3 舞台のノウハウ, 4 テーマのノウハウ)
	/// </summary>
	public class GoOutData {
		public int ID;
		public string name_;
		public int cost_;
		public int costTime_;
		public int playNum;
		public int background_;
		public int resultType_;
		public int resultId_;
		public int resultPoint_;
		public string resultStr_;
	}
}
