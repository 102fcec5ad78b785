namespace mapObj {
	/// <summary>
	/// 置物の種類 (AppData.objData_[defType][objType])
	/// </summary>
	public class ObjData {
		public string name;
	}
}
