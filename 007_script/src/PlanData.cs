/*
 * Names one plan; AppData.planData_ lists them.
 */
namespace script {
	public class PlanData {
		public string name;
	}
}
