namespace define {
	public class InCalcDef {
		/// <summary>
		/// Player.stateListの添字 (3,4,5は月･週･日, 9は作業リズム, 13は経験値)
		/// </summary>
		public enum STATE_TYPE {
			HOUR = 6,
			KNOWLEDGE = 7,
			KNOWLEDGE_MAX = 8,
		}

		public enum USE_MODE {
			MY_ROOM,
			DEBAG,
			SCHOOL,
		}

		/// <summary>
		/// Player.actionStateの添字 (1は創作中)
		/// </summary>
		public enum ACTION_TYPE {
			EXPERIENCE = 2,
		}
	}
}
