/*
 * Holds the game's single shared state object: the player, image cache, sound manager and queued
 * event windows. It also carries the static tables for publishers, story developments, stages,
 * themes, plans, assistants, room objects, item effects, outings and trophies. GetInstance creates
 * the object on first use; the constructor registers itself as the instance before filling the
 * outing list and the one-time event texts. CheckExeEvent and ExeFixedEvent share fixedEventEnd_
 * and queue one-time messages as dialogs in subEvent. The static drawing helpers lay out windows
 * on a 240x240 screen by setting GraphicsEx's global offset.
 */
using System;
using kairo.unity.ui;
using mySystem.ui;
using mySystem.lib.graphics;
using java.util;
using script;
using objects;
using mapObj;
using resource;

namespace main {
	/// <summary>
	/// ゲームの状態とデータ
	/// </summary>
	public class AppData {
		public enum No {
			None = -1,
			Cover = 0,
		}

		public const int FORMID_GAME = 0;
		public static bool DEBUG_INFO = false;

		static AppData instance_;
		/// <summary>
		/// One generator shared by every caller of AppData.Random.
		/// </summary>
		static Random random_ = new Random();

		public Player player = new Player();
		public ImageList commonImg = new ImageList();
		public SoundManager sndMana_ = new SoundManager();
		public object[] forms_ = new object[1];
		// 実行待ちのイベントウインドウ
		public Vector subEvent = new Vector();
		// subEventより先に出すポップアップ
		public Vector popup_ = new Vector();
		public Vector comicList_ = new Vector();
		public Vector human_ = new Vector();
		public Vector roomObj_ = new Vector();
		public int lifeRyhthm_ = 1;
		/// <summary>
		/// Null until GetDataList points it at one row of dataList_.
		/// </summary>
		public int[][] growUpParam_;

		/// <summary>
		/// Describes one group of three publishers. Each winnigTerm_ and nominatTerm_ holds four
		/// thresholds, written at 100 times the value in its paired text: 7000 beside "全て70以上". The
		/// third publisher leaves confidence_ at 0.
		/// </summary>
		public Publisher[][] publishData_ = new Publisher[][] {
			new Publisher[] {
				new Publisher { name = "星雲社", magazineName = "週刊少年スター", logo_ = 0, headID_ = 3, bodyID_ = 3, confidence_ = 2,
					getTrophyFlag_ = new int[] { 0, 0, 1 }, winnigTerm_ = new int[] { 7000, 7000, 7000, 7000 }, winnigTermStr_ = "全て70以上",
					nominatTerm_ = new int[] { 5000, 5000, 5000, 5000 }, nominatTermStr_ = "全て50以上" },
				new Publisher { name = "大河書房", magazineName = "月刊コミック大河", logo_ = 1, headID_ = 4, bodyID_ = 4, confidence_ = 1,
					getTrophyFlag_ = new int[] { 0, 0, 1 }, winnigTerm_ = new int[] { 8000, 8000, 8000, 8000 }, winnigTermStr_ = "全て80以上",
					nominatTerm_ = new int[] { 6000, 6000, 6000, 6000 }, nominatTermStr_ = "全て60以上" },
				new Publisher { name = "青葉出版", magazineName = "ヤング青葉", logo_ = 2, headID_ = 5, bodyID_ = 5,
					getTrophyFlag_ = new int[] { 0, 0, 0 }, winnigTerm_ = new int[] { 9000, 9000, 9000, 9000 }, winnigTermStr_ = "全て90以上",
					nominatTerm_ = new int[] { 7000, 7000, 7000, 7000 }, nominatTermStr_ = "全て70以上" },
			},
		};

		// 最後の展開は条件なし
		public KnowEffect[] knowEffect_ = new KnowEffect[] {
			new KnowEffect { name_ = "最終決戦", effectType_ = 2, needHistory_ = new int[] { 1, 2 } },
			new KnowEffect { name_ = "ライバル登場", effectType_ = 1, needHistory_ = new int[] { 3 } },
			new KnowEffect { name_ = "修行編", effectType_ = 0, needHistory_ = new int[] { 1 } },
			new KnowEffect { name_ = "日常回", effectType_ = 0 },
		};

		/// <summary>
		/// Fields left out keep their defaults, so 学園 has Lv 0 and createNum 0.
		/// </summary>
		public ComicData[] comStage_ = new ComicData[] {
			new ComicData { name = "学園", volume = 40, goodFan_ = 0 },
			new ComicData { name = "宇宙", volume = 95, goodFan_ = 2, Lv = 1, createNum = 4 },
		};

		public ComicData[] comTheme_ = new ComicData[] {
			new ComicData { name = "恋愛", volume = 60, goodFan_ = 1, createNum = 2 },
			new ComicData { name = "友情", volume = 5, goodFan_ = 0 },
		};

		public PlanData[] planData_ = new PlanData[] {
			new PlanData { name = "なし" },
			new PlanData { name = "取材旅行" },
			new PlanData { name = "背景資料集" },
		};

		/// <summary>
		/// Assistant 1 already sits at its caps, so CreateGrowUpWindow only raises its pay.
		/// </summary>
		public AssistantData[] assiData_ = new AssistantData[] {
			new AssistantData { name = "佐藤", introduce = "背景が得意です", headID = 1, bodyID = 1, pay_ = 15, havePlan_ = 2,
				param_ = new int[] { 30, 20 }, maxParam = new int[] { 60, 40 } },
			new AssistantData { name = "鈴木", introduce = "何でも描けます", headID = 2, bodyID = 2, pay_ = 30, havePlan_ = 0,
				param_ = new int[] { 50, 50 }, maxParam = new int[] { 50, 50 } },
		};

		/// <summary>
		/// A jagged table: the last category holds two objects and the others one each.
		/// </summary>
		public ObjData[][] objData_ = new ObjData[][] {
			new ObjData[] { new ObjData { name = "机" } },
			new ObjData[] { new ObjData { name = "ベッド" } },
			new ObjData[] { new ObjData { name = "本棚" } },
			new ObjData[] { new ObjData { name = "テレビ" } },
			new ObjData[] { new ObjData { name = "駐車場" }, new ObjData { name = "花壇" } },
		};

		// アイテム効果毎の {能力の添字, 変化量}
		public int[][][] dataList_ = new int[][][] {
			new int[][] { new int[] { 1, 5 }, new int[] { 3, 5 } },
			new int[][] { new int[] { 2, 3 }, new int[] { 2, 4 } },
			new int[][] { new int[] { 4, 0 } },
		};

		/// <summary>
		/// Starts empty and is filled by the constructor.
		/// </summary>
		public Vector goOutList_ = new Vector();
		public int[] goOutFirstFlag_;

		/// <summary>
		/// Lists three names, as many as the getTrophyFlag_ entries each Publisher holds.
		/// </summary>
		public string[] trophyList_ = new string[] { "新人賞", "連載大賞", "殿堂入り" };
		// 資産ランキング (1位から100位)
		public long[] ranking_ = new long[101];

		// 一度だけ起きるイベントの文
		public string[] fixedEventStr_ = new string[64];
		/// <summary>
		/// Uses the same 64 indexes as fixedEventStr_; false means the event has not run yet.
		/// </summary>
		bool[] fixedEventEnd_ = new bool[64];

		public AppData() {
			// Registers before anything else, so GetInstance calls made during construction get
			// this object. Building a second AppData replaces the instance.
			instance_ = this;
			GoOutData[] goOut = new GoOutData[] {
				new GoOutData { ID = 0, name_ = "公園", cost_ = 0, costTime_ = 2, resultType_ = 1, resultPoint_ = 3, resultStr_ = "ベンチでひと休みした" },
				new GoOutData { ID = 1, name_ = "図書館", cost_ = 1, costTime_ = 3, resultType_ = 2, resultPoint_ = 4, resultStr_ = "資料を読みあさった", background_ = 1 },
				new GoOutData { ID = 2, name_ = "商店街", cost_ = 2, costTime_ = 2, resultType_ = 0, resultPoint_ = -1, resultStr_ = "つい買い物をした" },
				new GoOutData { ID = 3, name_ = "映画館", cost_ = 3, costTime_ = 3, resultType_ = 4, resultId_ = 0, resultPoint_ = 1, resultStr_ = "恋愛映画に感動した" },
			};
			for (int i = 0; i < goOut.Length; i++) {
				goOutList_.AddElement(goOut[i]);
			}
			// One flag per outing, so its length matches goOutList_.
			goOutFirstFlag_ = new int[goOut.Length];
			// Texts sit at indexes equal to EventWindow type constants (34, 32, 35 and 53). Every
			// other slot stays null, and ExeFixedEvent on one fails when the dialog splits the
			// text.
			fixedEventStr_[EventWindow.TYPE_PARAM_UP] = "過酷なリズムは\n体力を大きく削ります";
			fixedEventStr_[EventWindow.TYPE_USE_ITEM] = "ふつうのリズムで\n無理なく描きましょう";
			fixedEventStr_[EventWindow.TYPE_FAN_LIST] = "ゆっくりのリズムは\n体にやさしいです";
			fixedEventStr_[EventWindow.TYPE_RANKING] = "入院中はランキングに\n載りません";
		}

		public static AppData GetInstance() {
			if (instance_ == null) {
				// The result of new is discarded because the constructor stores itself in
				// instance_.
				new AppData();
			}
			return instance_;
		}

		public void AddPopup(EventWindow win) {
			popup_.AddElement(win);
		}

		public Comic GetComic(int index) {
			// A non-Comic entry throws InvalidCastException, and a bad index throws from the
			// underlying list.
			return (Comic)comicList_.ElementAt(index);
		}

		public void GetDataList(int num) {
			// Shares the row array rather than copying it, so edits through growUpParam_ change
			// dataList_ too.
			growUpParam_ = dataList_[num];
		}

		public Vector GetRoomAllObj() {
			// Returns the live list, so callers' changes affect the room directly.
			return roomObj_;
		}

		/// <summary>
		/// まだ起きていなければtrue
		/// </summary>
		public bool CheckExeEvent(int no) {
			return !fixedEventEnd_[no];
		}

		/// <summary>
		/// Does not consult the flag itself; each call queues another dialog, so pair it with
		/// CheckExeEvent to keep the event one-time.
		/// </summary>
		public void ExeFixedEvent(int no) {
			fixedEventEnd_[no] = true;
			// Queues a plain OK dialog (type 0) with after -1 behind any windows already waiting.
			subEvent.AddElement(EventWindow.CreateDialogWindow(-1, fixedEventStr_[no], 0));
		}

		public void FillScreen2(Graphics g, int color, int alpha) {
			// Blends the fill with weights alpha and 255 - alpha; SetRenderMode() afterwards
			// restores normal drawing.
			g.SetRenderMode(1, alpha, 255 - alpha);
			g.SetColor(color);
			// Uses raw coordinates, not the GraphicsEx offset, so it always covers the whole
			// 240x240 screen.
			g.FillRect(0, 0, 240, 240);
			g.SetRenderMode();
		}

		public static void DrawWindow(Graphics g, No no, string title, int w, int h, int frame) {
			// Shortcut that always draws the title and never forces the cover.
			DrawWindow(g, (int)no, title, w, h, frame, null, true, false);
		}

		/// <summary>
		/// 画面中央にw*hの枠とタイトルを描き、描画オフセットを枠の左上にする
		/// </summary>
		public static void DrawWindow(Graphics g, int no, string title, int w, int h, int frame, object obj, bool drawTitle, bool cover) {
			// Resets the offset first so the optional dim cover fills the whole screen, not the
			// previous window's area.
			GraphicsEx.SetOffsetPos(0, 0);
			// Dims the screen at alpha 128 when no is Cover or cover is true.
			if (no == (int)No.Cover || cover) {
				GetInstance().FillScreen2(g, GraphicsEx.DEFAULT_COLOR_BLACK, 128);
			}
			// Centers the window: 230 by 128 lands at (5, 56).
			int[] pos = GraphicsEx.GetAnchorPos(w, h, 0, 0, 240, 240, 2);
			// Every later *Ex call draws relative to this corner until the offset is changed
			// again.
			GraphicsEx.SetOffsetPos(pos[0], pos[1]);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
			GraphicsEx.FillRectEx(g, 0, 0, w, h);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
			// Draws frame nested outlines, each inset by 1 pixel: frame 2 gives w x h at (0, 0)
			// and (w - 2) x (h - 2) at (1, 1).
			for (int i = 0; i < frame; i++) {
				GraphicsEx.DrawRectEx(g, i, i, w - i * 2, h - i * 2);
			}
			if (drawTitle) {
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				// Centers the title across the width with baseline 16.
				GraphicsEx.DrawAnchorString(g, title, 0, 16, w, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
			}
		}

		/// <summary>
		/// Fills white and then outlines in gray, both relative to the current offset.
		/// </summary>
		public static void DrawBox(Graphics g, int x, int y, int w, int h) {
			g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
			GraphicsEx.FillRectEx(g, x, y, w, h);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
			GraphicsEx.DrawRectEx(g, x, y, w, h);
		}

		/// <summary>
		/// 数字の絵 (srcYの段, 0-9と-) で描き、描いた幅を返す
		/// </summary>
		public static int DrawNumImage(Graphics g, Image img, string num, int x, int y, int scale, int srcY, int w, int h, int space, int anchor) {
			// Gives each character a cell of w * scale + space pixels: "-12" with w 8, scale 1 and
			// space 1 is 27 wide.
			int width = num.Length * (w * scale + space);
			// Zero area means anchor 2 centers the number on x and anchor 4 makes it end at x.
			int[] pos = GraphicsEx.GetAnchorPos(width, h, x, y, 0, 0, anchor);
			for (int i = 0; i < num.Length; i++) {
				// Only digits and '-' map to cells 0-10.
				int cell = num[i] == '-' ? 10 : num[i] - '0';
				// Reads cell number cell * w on row srcY of the strip.
				GraphicsEx.DrawImageEx(g, img, pos[0] + i * (w * scale + space), pos[1], cell * w, srcY, w * scale, h * scale);
			}
			return width;
		}

		public static void DrawMoveArrow(Graphics g, int leftType, int rightType, int x, int y, int space) {
			// Both arrows are 8x12 cells from common image 1 starting at source x 120; the right
			// one sits space pixels after the left.
			GraphicsEx.DrawImageEx(g, GetInstance().commonImg.GetImg(1), x, y, 120 + leftType * 8, 0, 8, 12);
			GraphicsEx.DrawImageEx(g, GetInstance().commonImg.GetImg(1), x + space, y, 120 + rightType * 8, 0, 8, 12);
		}

		public static int Clamp(int v, int min, int max) {
			// When min > max, the result is max.
			return Math.Min(Math.Max(v, min), max);
		}

		public static float Clamp(float v, float min, float max) {
			return Math.Min(Math.Max(v, min), max);
		}

		public static int Random(int n) {
			// Returns 0 to n - 1; n 0 gives 0, and a negative n throws
			// ArgumentOutOfRangeException.
			return random_.Next(n);
		}
	}
}
