using System;
using System.Collections.Generic;
using kairo.unity.ui;
using java.util;
using main;
using form;
using mapObj;
using objects;
using resource;
using script;

/// <summary>
/// コンソールの親: Window[:n] [key ...] を開き、キー1つで1フレーム (数字Nはキー無しNフレーム) 動かして最後の描画を出す
/// </summary>
class Program {
	static int Main(string[] args) {
		if (args.Length == 0) {
			Console.WriteLine("usage: <Window>[:n] [A|B|Up|Down|Left|Right|Soft1|N ...]");
			return 1;
		}
		if (args[0] == "JShort") {
			Console.WriteLine(java.lang.JShort.ParseShort(args[1], args.Length > 2 ? int.Parse(args[2]) : 10));
			return 0;
		}
		AppData ap = new AppData();
		GameScene scene = new GameScene();
		Canvas gc = Canvas.GetInstance();
		Graphics g = new Graphics();
		string[] name = args[0].Split(':');
		int v = name.Length > 1 ? int.Parse(name[1]) : -1;
		Player pl = ap.player;
		pl.physicalPoint_ = 500;
		pl.haveMoney = 10;
		pl.skillState = new int[] { 0, 40, 30, 20, 10, 0 };
		pl.stateList[(int)define.InCalcDef.STATE_TYPE.HOUR] = 10;
		pl.stateList[(int)define.InCalcDef.STATE_TYPE.KNOWLEDGE] = 20;
		pl.stateList[(int)define.InCalcDef.STATE_TYPE.KNOWLEDGE_MAX] = 50;
		pl.stateList[9] = 1;
		pl.comicMaxParam_ = new int[] { 5000, 5000, 5000, 5000, 0 };
		Comic com = new Comic { name_ = "星の剣", serialNum_ = 7, createNowPeriod_ = 20, createEndPeriod_ = 200,
			param_ = new int[] { 4500, 6200, 3000, 5100, 0 }, gradePoint_ = new int[] { 3, 2, 4, 1, -1 },
			knowEffectHistory_ = new int[] { 0, 0, 0, 0, 3, int.MinValue, 1, 2 } };
		ap.comicList_.AddElement(com);
		Publisher pub = ap.publishData_[0][0];
		Func<string> state = () => null;
		string image = null;
		switch (name[0]) {
		case "PlayPoint":
			ap.subEvent.AddElement(EventWindow.CreatePlayPoint(-1, new NetRankPoint { name_ = "まんが太郎", hightScore = Math.Max(v, 0),
				clearBonus_ = 500000, winningBonus_ = 2, maxMoney_ = 12345, maxSaleNum_ = 1500000, comicRank_ = 3, createComicNum_ = 12,
				openPlanNum_ = 5, moneyRank_ = 10 }, "プレイポイント"));
			break;
		case "ComicParamInfo":
			ap.subEvent.AddElement(EventWindow.CreateComicParamInfo(-1));
			break;
		case "FindCompany":
			Vector found = new Vector();
			found.AddElement(new int[] { 1 });
			found.AddElement(new int[] { 2 });
			ap.subEvent.AddElement(EventWindow.CreateFindCompany(-1, found));
			break;
		case "ChangeRhythm":
			ap.subEvent.AddElement(EventWindow.CreateChangeRhythm(-1));
			state = () => "stateList[9]=" + pl.stateList[9] + " lifeRyhthm_=" + ap.lifeRyhthm_;
			break;
		case "Bringing":
			ap.subEvent.AddElement(EventWindow.CreateBringing(-1, pub));
			break;
		case "Evaluation":
			ap.subEvent.AddElement(EventWindow.CreateEvaluation(-1, com, pub, Math.Max(v, 0)));
			break;
		case "AutoDenial":
			ap.subEvent.AddElement(EventWindow.CreateAutoDenial(-1, pub, Math.Max(v, 0)));
			state = () => "readOneAutoDenial_=" + pub.readOneAutoDenial_ + " serialAutoDenial_=" + pub.serialAutoDenial_;
			break;
		case "ConfidenceChange":
			pub.noRequestModeFlag_ = 1;
			ap.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, pub, v == -1 ? 1 : v));
			break;
		case "RecieveSerial":
			ap.subEvent.AddElement(EventWindow.CreateRecieveSerial(-1, pub, com));
			state = () => "comicMaxParam_=" + string.Join(",", pl.comicMaxParam_);
			break;
		case "FirstStageTheme":
			ap.subEvent.AddElement(EventWindow.CreateFirstStageTheme(-1, v == -1 ? 1 : v, 1));
			state = () => "stateList[13]=" + pl.stateList[13];
			break;
		case "GeneralReport":
			ap.subEvent.AddElement(EventWindow.CreateGeneralReport(-1, v == -1 ? 1 : v, v == 3 ? new int[] { 2 } : new int[] { 30, 40 }));
			break;
		case "Circulation":
			ap.subEvent.AddElement(EventWindow.CreateCirculation(-1, pub, new int[] { 30, 35 }));
			break;
		case "Delivery":
			pl.requestIndex_ = 0;
			pl.requestState_[0] = v == -1 ? 2 : v;
			ap.subEvent.AddElement(EventWindow.CreateDelivery(-1));
			state = () => "requestIndex_=" + pl.requestIndex_ + " requestState_[0]=" + pl.requestState_[0];
			break;
		case "AwardRace":
			pl.stateList[3] = 4;
			pl.stateList[4] = 10;
			ap.subEvent.AddElement(EventWindow.CreateAwardRace(-1, pub, com));
			break;
		case "ProblemTrans":
			ap.subEvent.AddElement(EventWindow.CreateProblemTrans(-1, 120));
			image = "img1@";
			break;
		case "GrowAssi":
			for (int i = 0; i < (v == -1 ? 2 : v); i++) {
				ap.human_.AddElement(new Human { defType_ = 1, assistantID_ = i });
			}
			ap.subEvent.AddElement(EventWindow.CreateGrowAssi(-1));
			state = () => "assistants: " + string.Join(" ", Array.ConvertAll(ap.assiData_, a => a.name + " " + string.Join(",", a.param_) + " " + a.pay_ + "万円"));
			break;
		case "UseItem":
			RoomObject obj = new RoomObject { item_ = new Item { name_ = "栄養ドリンク", effectNum_ = 0 } };
			pl.actionState[(int)define.InCalcDef.ACTION_TYPE.EXPERIENCE] = 1;
			ap.subEvent.AddElement(EventWindow.CreateUseItem(-1, obj, Math.Max(v, 0)));
			state = () => "skillState=" + string.Join(",", pl.skillState) + " item=" + (obj.item_ == null ? "none" : obj.item_.name_)
				+ " actionState[EXPERIENCE]=" + pl.actionState[(int)define.InCalcDef.ACTION_TYPE.EXPERIENCE];
			break;
		case "KnowEvent":
			com.knowEffectHistory_[7] = v == -1 ? 2 : v;
			ap.subEvent.AddElement(EventWindow.CreateKnowEvent(-1, com));
			image = "img8@";
			break;
		case "GoOutHome":
			if (v == 1) {
				ap.roomObj_.AddElement(new RoomObject { defType = 4, objType_ = 0 });
			}
			pl.physicalPoint_ = v == 2 ? 20 : 500;
			pl.haveMoney = v == 3 ? 0 : 10;
			if (v == 4) {
				pl.stateList[(int)define.InCalcDef.STATE_TYPE.KNOWLEDGE] = 50;
			}
			ap.subEvent.AddElement(EventWindow.CreateGoOutHome(-1));
			state = () => "money=" + pl.haveMoney + " stamina=" + pl.physicalPoint_ / 10 + " knowledge=" + pl.stateList[(int)define.InCalcDef.STATE_TYPE.KNOWLEDGE]
				+ " HOUR=" + pl.stateList[(int)define.InCalcDef.STATE_TYPE.HOUR] + " 恋愛 Lv" + ap.comTheme_[0].Lv + " createNum " + ap.comTheme_[0].createNum;
			break;
		case "ExDialog":
			EventWindow.DrawExDialog(g, "お知らせ", new string[] { "新しい機能が", "使えるようになりました" }, "閉じる");
			Print(g, null);
			return 0;
		case "CommodityDialog":
			EventWindow.DrawCommodityDialog(g, new string[] { "グッズ化の", "依頼が来ました" }, 0, 1200, v);
			Print(g, "img166");
			return 0;
		default:
			Console.WriteLine("unknown window: " + name[0]);
			return 1;
		}
		for (int i = 1; i < args.Length; i++) {
			int frames = 1;
			int key = 0;
			if (!int.TryParse(args[i], out frames)) {
				frames = 1;
				key = (int)typeof(Key).GetField(args[i]).GetValue(null);
			}
			for (int f = 0; f < frames; f++) {
				gc.SetFrameKeys(key);
				g.calls_.Clear();
				scene.Process();
				scene.Draw(g);
			}
		}
		Print(g, image);
		if (ap.popup_.Size() + ap.subEvent.Size() == 0) {
			Console.WriteLine("(no window open)");
		}
		Console.WriteLine("soft: [" + gc.softLabel_[0] + "] [" + gc.softLabel_[1] + "]");
		PrintQueue("popup", ap.popup_);
		PrintQueue("window", ap.subEvent);
		Console.WriteLine("sounds: " + string.Join(",", ap.sndMana_.played_));
		if (state() != null) {
			Console.WriteLine(state());
		}
		return 0;
	}

	/// <summary>
	/// 文字と、カーソル色の枠 (と名前を渡した絵) を出す
	/// </summary>
	static void Print(Graphics g, string image) {
		foreach (string c in g.calls_) {
			if (c.StartsWith("text") || c.StartsWith("rect") && c.Contains("#ff8000") || image != null && c.Contains(image)) {
				Console.WriteLine("  " + c);
			}
		}
	}

	static void PrintQueue(string kind, Vector queue) {
		for (int i = 0; i < queue.Size(); i++) {
			Graphics g = new Graphics();
			((EventWindow)queue.ElementAt(i)).Draw(g);
			List<string> texts = g.calls_.FindAll(c => c.StartsWith("text"));
			Console.WriteLine(kind + ": " + string.Join(" / ", texts.GetRange(0, Math.Min(3, texts.Count)).ConvertAll(c => c.Substring(c.IndexOf('#') + 8))));
		}
	}
}
