/*
 * Holds the shared constants and per-window state for event windows, and runs each window through
 * two per-frame entry points, both switching on the winType_ fixed at construction. Process reads
 * input and returns true once the window should close. Draw renders the window. Static Create*
 * factories build a window of one type and fill the fields that type's handlers read; for example,
 * CreateParamUp sets paramUpEffect_, which DrawParamUp lists. Drawing goes through GraphicsEx,
 * whose global offset AppData.DrawWindow moves to the window's top-left corner, so later
 * coordinates and touch areas added with AddTouchListEx are relative to that corner.
 */
using System;
using kairo.unity.ui;
using kairo.unity.@event;
using kairo.unity.surface;
using mySystem.ui;
using mySystem.lib.counter;
using main;
using script;
using java.util;
using mapObj;

namespace resource {
	public partial class EventWindow {
		public const int CALL_MENU_PRIZE = 15;
		public const int CALL_MENU_NETRANK = 16;
		public const int GROW_UP_COUNT_MAX = 80;
		public const int DISP_DIALOG_HEIGHT = 128;
		public const int DISP_PAGE_ARRORW_SPACE = 184;
		public const int DISP_DLG_BOX_SIZE = 193;
		public const int DISP_SCROLL_BAR_X = 227;
		public const int DISP_DIALOG_WITDH = 230;
		public const int DISP_WINDOW_WITDH = 236;

		public const int TYPE_DEBUG_HUMAN_ANIME = 26;
		public const int TYPE_BIG_EVENT = 27;
		public const int TYPE_DETAILS = 28;
		public const int TYPE_TITLE = 29;
		public const int TYPE_PLAN = 30;
		public const int TYPE_GROW_ASSI = 31;
		public const int TYPE_USE_ITEM = 32;
		public const int TYPE_GO_OUT_HOME = 33;
		public const int TYPE_PARAM_UP = 34;
		public const int TYPE_FAN_LIST = 35;
		public const int TYPE_TROPHY = 36;
		public const int TYPE_REQUEST = 37;
		public const int TYPE_DEAD_LINE = 38;
		public const int TYPE_READ_ONE_RESULT = 39;
		public const int TYPE_MOVE = 40;
		public const int TYPE_SELIAL_BALLOON = 41;
		public const int TYPE_NEXT_SERIAL = 42;
		public const int TYPE_WINNING = 43;
		public const int TYPE_EXE_PLAN = 44;
		public const int TYPE_SALE_COMIC = 45;
		public const int TYPE_FIND_ASSI = 46;
		public const int TYPE_SERIAL_EVENT = 47;
		public const int TYPE_NEW_FIND = 48;
		public const int TYPE_PLAY_POINT = 49;
		public const int TYPE_GET_STATE = 50;
		public const int TYPE_RECIEVE_SERIAL = 51;
		public const int TYPE_KNOW_EVENT = 52;
		public const int TYPE_RANKING = 53;
		public const int TYPE_COMIC_PARAM_INFO = 54;
		public const int TYPE_FIND_COMPANY = 55;
		public const int TYPE_FANLETTER_EVENT = 56;
		public const int TYPE_BRINGING = 57;
		public const int TYPE_CHANGE_RHYTHM = 58;
		public const int TYPE_EVALUATION = 59;
		public const int TYPE_CONFIDENCE_CHANGE = 60;
		public const int TYPE_CIRCULATION = 61;
		public const int TYPE_FIRST_STAGE_THEME = 62;
		public const int TYPE_AUTO_DENIAL = 63;
		public const int TYPE_GENERAL_REPORT = 64;
		public const int TYPE_DELIVERY = 65;
		public const int TYPE_PROBLEM_TRANS = 66;
		public const int TYPE_AWARD_RACE = 67;
		public const int TYPE_DIALOG = 68;
		public const int TYPE_POP_UP = 69;
		public const int TYPE_GROW_UP = 70;

		// アシスタントの成長 (1回の給料アップ)
		const int ASSI_GROW_PARAM = 10;
		const int ASSI_GROW_PAY = 5;
		// お出かけ中に1フレームで進む分
		const int GO_OUT_MINUTE_SPEED = 5;

		/// <summary>
		/// Set once in the constructor and read by both the Process and Draw switches.
		/// </summary>
		int winType_;
		int after_;
		AppData ap_;
		Canvas gc_;
		int winExeNum_;
		/// <summary>
		/// Holds one cursor index per selectable row, sized by the constructor's n. Types built
		/// with n 0 get an empty array, so their handlers must not index it.
		/// </summary>
		int[] winFocus_;
		int scrollFocus_;
		Counter blinkCount_;
		Counter winBlinkCount_;
		bool refreshBackImgFlag_;

		Publisher winPub_;
		Comic winCom_;
		EventWindow dialog_;
		/// <summary>
		/// Holds a dialog's result after it closes: 0 when A is pressed with yes/OK focused, 1 for
		/// no or for B. It stays 0 until ProDialog sets it.
		/// </summary>
		public int dialogPushState;
		string[] dialogText_;
		int dialogType_;
		int popUpHead_;
		int popUpBody_;
		int popUpPose_;
		int popUpFrame_;
		int growUpAssiId_;
		int[] paramUpEffect_;
		string paramUpTitle_;

		int knowEventAnim_;
		NetRankPoint rankPoint_;
		string rankTitle_;
		Vector findCompanyList_;
		int newFindAnimCount_;
		int changeRhythmOldState_;
		static int[] bringingComment_;
		int bringingCount_;
		int bringingStep_;
		int denialType;
		int confidenceChangeType;
		int confidenceChangeCount_;
		Vector growUpStar_;
		int[] oldSerialParam_;
		int stageThemeType;
		int stageThemeIndex;
		int stageThemePoint;
		int stageThemeCount_;
		int generalReportType;
		int[] generalReportVal_;
		int generalReportCount_;
		int circulationCount_;
		int[] circulationValue_;
		int problemTransPoint_;
		int problemTransCount_;
		Vector growUpAssi_;
		int growUpAssiFlag_;
		RoomObject useItemObj_;
		int useItemMode_;

		Vector goOutList_;
		int goOutTime_;
		int goOutAllMinute_;
		int goOutNowMinute_;
		int goOutExeType_;
		int goOutExeTypeId_;
		int goOutExePoint_;
		int goOutExeDispOldPoint_;
		int goOutExeAllMoney_;
		string goOutExeStr_;
		int goOutAnimStep_;
		Counter goOutAnimCount_;
		int[] goOutAnimPos_;

		/// <param name="type">ウインドウの種類</param>
		/// <param name="after">閉じた後の種類</param>
		/// <param name="n">カーソルの数</param>
		public EventWindow(int type, int after, int n) {
			winType_ = type;
			after_ = after;
			ap_ = AppData.GetInstance();
			gc_ = Canvas.GetInstance();
			// All n slots start at 0, so a yes/no dialog opens with yes focused.
			winFocus_ = new int[n];
			// Flips its flag every 8 ticks; see Counter.GetFlag.
			blinkCount_ = new Counter(8);
			goOutAnimCount_ = new Counter(4);
			goOutAnimPos_ = new int[3];
		}

		/// <summary>
		/// 閉じるときtrue
		/// </summary>
		public bool Process() {
			switch (winType_) {
			case TYPE_DIALOG: return ProDialog();
			case TYPE_POP_UP:
			case TYPE_GROW_UP:
			case TYPE_PARAM_UP: return ProDecide();
			case TYPE_PLAY_POINT: return ProPlayPoint();
			case TYPE_COMIC_PARAM_INFO: return ProComicParamInfo();
			case TYPE_FIND_COMPANY: return ProFindCompany();
			case TYPE_CHANGE_RHYTHM: return ProChangeRhythm();
			case TYPE_BRINGING: return ProBringing();
			case TYPE_EVALUATION: return ProEvaluation();
			case TYPE_AUTO_DENIAL: return ProAutoDenial();
			case TYPE_CONFIDENCE_CHANGE: return ProConfidenceChange();
			case TYPE_RECIEVE_SERIAL: return ProRecieveSerial();
			case TYPE_FIRST_STAGE_THEME: return ProFirstStageTheme();
			case TYPE_GENERAL_REPORT: return ProGeneralReport();
			case TYPE_CIRCULATION: return ProCirculation();
			case TYPE_DELIVERY: return ProDelivery();
			case TYPE_AWARD_RACE: return ProAwardRace();
			case TYPE_PROBLEM_TRANS: return ProProblemTrans();
			case TYPE_GROW_ASSI: return ProGrowAssi();
			case TYPE_USE_ITEM: return ProUseItem();
			case TYPE_KNOW_EVENT: return ProKnowEvent();
			case TYPE_GO_OUT_HOME: return ProGoOutHome();
			}
			// Types without a case above close on their first frame, because true tells the caller
			// to close.
			return true;
		}

		public void Draw(Graphics g) {
			switch (winType_) {
			case TYPE_DIALOG: DrawDialog(g, dialogText_, dialogType_, winFocus_[0]); break;
			case TYPE_POP_UP: DrawPopUpMessage(g); break;
			// By the time this draws, CreateGrowUpWindow has already applied the growth to that
			// assistant's data.
			case TYPE_GROW_UP: DrawAssistantPage(g, 2, growUpAssiId_, int.MinValue, int.MinValue); break;
			case TYPE_PARAM_UP: DrawParamUp(g); break;
			case TYPE_PLAY_POINT: DrawPlayPoint(g); break;
			case TYPE_COMIC_PARAM_INFO: DrawComicParamInfo(g); break;
			case TYPE_FIND_COMPANY: DrawFindCompany(g); break;
			case TYPE_CHANGE_RHYTHM: DrawChangeRhythm(g); break;
			case TYPE_BRINGING: DrawBringing(g); break;
			case TYPE_EVALUATION: DrawEvaluation(g); break;
			case TYPE_AUTO_DENIAL: DrawAutoDenial(g); break;
			case TYPE_CONFIDENCE_CHANGE: DrawConfidenceChange(g); break;
			case TYPE_RECIEVE_SERIAL: DrawRecieveSerial(g); break;
			case TYPE_FIRST_STAGE_THEME: DrawFirstStageTheme(g); break;
			case TYPE_GENERAL_REPORT: DrawGeneralReport(g); break;
			case TYPE_CIRCULATION: DrawCirculation(g); break;
			case TYPE_DELIVERY: DrawDelivery(g); break;
			case TYPE_AWARD_RACE: DrawAwardRace(g); break;
			case TYPE_PROBLEM_TRANS: DrawProblemTrans(g); break;
			case TYPE_GROW_ASSI: DrawGrowAssi(g); break;
			case TYPE_USE_ITEM: DrawUseItem(g); break;
			case TYPE_KNOW_EVENT: DrawKnowEvent(g); break;
			case TYPE_GO_OUT_HOME: DrawGoOutHome(g); break;
			}
		}

		/// <summary>
		/// カーソル移動 (mode 0 上下, 1 左右)、端で折り返す
		/// </summary>
		private int FocusPro(int focus, int count, int mode) {
			// Mode 0 uses Up/Down; any other mode value uses Left/Right.
			int prev = mode == 0 ? Key.Up : Key.Left;
			int next = mode == 0 ? Key.Down : Key.Right;
			if (CanvasEx.GetKeyDtoA(gc_, prev)) {
				// Adding count before the modulo keeps the result non-negative: focus 0 of 2
				// becomes (0 - 1 + 2) % 2 = 1, the last row.
				focus = (focus - 1 + count) % count;
			}
			// If both keys are reported in the same frame, the moves cancel out. count must be at
			// least 1, or the modulo divides by zero.
			if (CanvasEx.GetKeyDtoA(gc_, next)) {
				focus = (focus + 1) % count;
			}
			return focus;
		}

		public static void AddTouchListEx(int kind, int x, int y, int w, int h, int id, TouchOption option) {
			// Shifts the rectangle by the current draw offset, so a touch area given in
			// window-relative coordinates lands where GraphicsEx drew it.
			AddTouchList(kind, x + GraphicsEx.getDrawOffsetPosX(), y + GraphicsEx.getDrawOffsetPosY(), w, h, id, option);
		}

		public static void AddTouchList(int kind, int x, int y, int w, int h, int id, TouchOption option) {
			Canvas.GetInstance().AddTouch(kind, x, y, w, h, id);
		}

		/// <summary>
		/// ウインドウ下のボタン (x -1で中央, color -1で黒, id -1で決定キー)
		/// </summary>
		public static void DrawWindowBottom(Graphics g, int w, int y, string label, bool enabled, int x = -1, int color = -1, int id = -1) {
			// Gray for a disabled button overrides any color argument.
			g.SetColor(!enabled ? GraphicsEx.DEFAULT_COLOR_GRAY : color == -1 ? GraphicsEx.DEFAULT_COLOR_BLACK : color);
			// Centers the 80-pixel button: a 230-wide window gives x 75.
			int bx = x == -1 ? w / 2 - 40 : x;
			// The box top is at y - 12 and the label baseline at y + 4, so y sits inside the
			// button.
			GraphicsEx.DrawRectEx(g, bx, y - 12, 80, 20);
			GraphicsEx.DrawAnchorString(g, label, bx, y + 4, 80, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
			// Only enabled buttons register a touch area (kind 3), which sends KEY_DECIDE unless
			// another id is given, so a gray button can't be tapped.
			if (enabled) {
				AddTouchListEx(3, bx, y - 12, 80, 20, id == -1 ? (int)EventKey.KEY_DECIDE : id, null);
			}
		}

		/// <summary>
		/// Unlike DrawWindowBottom, takes x as the left edge and registers no touch area. Focus
		/// turns both frame and label to the cursor color; otherwise the frame is gray and the
		/// label black.
		/// </summary>
		public static void DrawGeneralBottom(Graphics g, int x, int y, string label, bool focus) {
			g.SetColor(focus ? GraphicsEx.DEFAULT_CURSOR_COLOR : GraphicsEx.DEFAULT_COLOR_GRAY);
			GraphicsEx.DrawRectEx(g, x, y - 15, 80, 24);
			g.SetColor(focus ? GraphicsEx.DEFAULT_CURSOR_COLOR : GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, label, x, y + 3, 80, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
		}

		private void DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int color, int rows, int page) {
			g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
			GraphicsEx.DrawRectEx(g, x, y, w, h);
			int barH = h;
			int barY = 0;
			// Thumb size is page/rows of the track, and its position follows scrollFocus_ over the
			// rows - page steps. For h 100, rows 10, page 4, focus 3: barH 40, barY 60 * 3 / 6 =
			// 30. When page ≥ rows the thumb fills the track.
			if (page < rows) {
				barH = h * page / rows;
				barY = (h - barH) * scrollFocus_ / (rows - page);
			}
			g.SetColor(color == -1 ? GraphicsEx.DEFAULT_COLOR_BLUE : color);
			GraphicsEx.FillRectEx(g, x, y + barY, w, barH);
		}

		/// <summary>
		/// 印 (0 Lv, 3 !)
		/// </summary>
		private void DrawMark(Graphics g, int x, int y, int type) {
			// Marks are 8x12 cells side by side in common image 1, starting at source x 100, so
			// type 3 reads from x 124.
			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), x, y, 100 + type * 8, 0, 8, 12);
		}

		private string GetItemExplainText(int skill) {
			// Appends a fixed suffix to the skill's name; skill indexes Player.skillStrList and
			// must be 0-5.
			return Player.skillStrList[skill] + "がアップします";
		}

		private bool ProDecide() {
			// Blanks both soft-key labels every frame, then closes on a fresh A press.
			gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
			return CanvasEx.GetKeyD(gc_, Key.A);
		}

		/// <summary>
		/// メッセージ (type 0 了解, 1 はい/いいえ)、dialogPushStateに 0 はい(了解), 1 いいえ
		/// </summary>
		public static EventWindow CreateDialogWindow(int after, string text, int type) {
			// Splitting on '\n' turns each part into one drawn line; the single cursor slot holds
			// the yes/no choice.
			return new EventWindow(TYPE_DIALOG, after, 1) { dialogText_ = text.Split('\n'), dialogType_ = type };
		}

		private bool ProDialog() {
			gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
			if (dialogType_ == 1) {
				// Only type 1 lets Left/Right move between the two choices. Type 0 keeps focus at
				// 0, so A always reports 0.
				winFocus_[0] = FocusPro(winFocus_[0], 2, 1);
			}
			if (CanvasEx.GetKeyD(gc_, Key.A)) {
				dialogPushState = winFocus_[0];
				return true;
			}
			// B cancels and reports 1 whatever the focus.
			if (CanvasEx.GetKeyD(gc_, Key.B)) {
				dialogPushState = 1;
				return true;
			}
			// The window stays open until A or B is pressed.
			return false;
		}

		/// <summary>
		/// 顔つきのひとこと
		/// </summary>
		public static EventWindow CreatePopUpMessage(int after, int head, int body, string text, int pose, int frame) {
			// Has no cursor slots; ProDecide closes it on A.
			return new EventWindow(TYPE_POP_UP, after, 0) { popUpHead_ = head, popUpBody_ = body, dialogText_ = text.Split('\n'), popUpPose_ = pose, popUpFrame_ = frame };
		}

		private void DrawPopUpMessage(Graphics g) {
			// Draws a 230x64 frame with popUpFrame_ border lines and no title.
			AppData.DrawWindow(g, -1, string.Empty, DISP_DIALOG_WITDH, 64, popUpFrame_, null, false, false);
			// Clips the figure to a 30x47 box at window position (8, 8) before drawing it at (22,
			// 56), so only the face area shows.
			GraphicsEx.SetClipEx(g, 8, 8, TYPE_PLAN, TYPE_SERIAL_EVENT);
			objects.Human.DrawHuman(g, popUpPose_, popUpHead_, popUpBody_, 22, 56);
			GraphicsEx.ClearClipEx(g);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			// Text lines start at x 44 with baseline 26, each 16 pixels lower than the last.
			for (int i = 0; i < dialogText_.Length; i++) {
				GraphicsEx.DrawStringEx(g, dialogText_[i], TYPE_EXE_PLAN, 26 + i * CALL_MENU_NETRANK);
			}
		}

		/// <summary>
		/// アシスタントの成長 (開いたときに能力と給料が上がる)
		/// </summary>
		public static EventWindow CreateGrowUpWindow(int after, object obj, int assistantId, bool flag) {
			// The growth is applied here, at creation, and again on every call.
			EventWindow win = new EventWindow(TYPE_GROW_UP, after, 0) { growUpAssiId_ = assistantId };
			AssistantData asd = win.ap_.assiData_[assistantId];
			for (int i = 0; i < asd.param_.Length; i++) {
				// Each ability rises by 10 but never past its cap: assistant 0 goes from {30, 20}
				// to {40, 30} under caps {60, 40}. maxParam must be at least as long as param_.
				asd.param_[i] = Math.Min(asd.param_[i] + ASSI_GROW_PARAM, asd.maxParam[i]);
			}
			// Pay rises by 5 per call with no cap: 15 becomes 20.
			asd.pay_ += ASSI_GROW_PAY;
			return win;
		}

		/// <summary>
		/// 能力アップ (effectの0でない能力を並べる)
		/// </summary>
		public static EventWindow CreateParamUp(int after, int[] effect, string title, string text, bool flag, object obj, int a, int b) {
			// Keeps the caller's effect array itself, so later changes to it show in the window.
			return new EventWindow(TYPE_PARAM_UP, after, 0) { paramUpEffect_ = effect, paramUpTitle_ = title, dialogText_ = text.Split('\n') };
		}

		private void DrawParamUp(Graphics g) {
			AppData.DrawWindow(g, 0, paramUpTitle_, DISP_DIALOG_WITDH, DISP_DIALOG_HEIGHT, 1, null, true, false);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			// Only the first text line is drawn, centered at baseline 41.
			GraphicsEx.DrawAnchorString(g, dialogText_[0], 0, TYPE_SELIAL_BALLOON, DISP_DIALOG_WITDH, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
			int line = 0;
			// Indexes Player.skillStrList by position, so effect may have at most 6 entries; zero
			// entries are skipped without leaving a gap.
			for (int i = 0; i < paramUpEffect_.Length; i++) {
				if (paramUpEffect_[i] != 0) {
					// Positive values get " +"; negative ones get only a space, since the number
					// carries its own minus. {0, 5, 0, -2} draws "画力 +5" at baseline 62 and "ｽﾄｰﾘｰ
					// -2" at 78.
					string sign = 0 < paramUpEffect_[i] ? " +" : " ";
					GraphicsEx.DrawAnchorString(g, Player.skillStrList[i] + sign + paramUpEffect_[i], 0, TYPE_FIRST_STAGE_THEME + line * CALL_MENU_NETRANK, DISP_DIALOG_WITDH, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
					line++;
				}
			}
			// The always-enabled OK button sits at y 114 and maps to KEY_DECIDE.
			DrawWindowBottom(g, DISP_DIALOG_WITDH, DISP_DIALOG_HEIGHT - 14, "了解", true);
		}
	}
}
