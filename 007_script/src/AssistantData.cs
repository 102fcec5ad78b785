/*
 * Describes one assistant. param_ and maxParam are parallel, and growth caps each param_ entry at
 * its maxParam.
 */
namespace script {
	public class AssistantData {
		public string name;
		public string introduce;
		public int headID;
		public int bodyID;
		public int pay_;
		public int havePlan_;
		public int[] param_;
		public int[] maxParam;
	}
}
