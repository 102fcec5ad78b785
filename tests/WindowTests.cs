using System;
using java.util;
using kairo.unity.ui;
using mapObj;
using objects;
using resource;
using script;
using Xunit;

public class WindowTests : Fixture {
	const int A = Key.A, B = Key.B, Up = Key.Up, Down = Key.Down, Left = Key.Left, Right = Key.Right;

	NetRankPoint Point(long hightScore, long moneyRank) {
		return new NetRankPoint { name_ = "まんが太郎", hightScore = hightScore, clearBonus_ = 500000, winningBonus_ = 2, maxMoney_ = 12345,
			maxSaleNum_ = 1500000, comicRank_ = 3, createComicNum_ = 12, openPlanNum_ = 5, moneyRank_ = moneyRank };
	}

	[Fact]
	public void PlayPointShowsRecomputedTotalScrollsAndCloses() {
		Open(EventWindow.CreatePlayPoint(-1, Point(0, 10), "プレイポイント"));
		Run(0);
		Assert.Contains("15,116,201P", Texts());
		Assert.Contains("500,000 P", Texts());
		Run(Up);
		Assert.Equal("最大ｺﾐｯｸｽ販売数", Texts()[3]);
		Assert.Contains("9,100,000 P", Texts());
		Assert.Contains(g.calls_, c => c == "rect 12,178 215x14 #ff8000");
		Run(Down);
		Assert.Contains("ｸﾘｱﾎﾞｰﾅｽ", Texts());
		Assert.Contains(g.calls_, c => c == "rect 12,54 215x14 #ff8000");
		Run(Down, Down, Down, Down, Down);
		Assert.Contains(g.calls_, c => c == "rect 12,178 215x14 #ff8000");
		Assert.DoesNotContain("ｸﾘｱﾎﾞｰﾅｽ", Texts());
		Run(B);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void PlayPointRankOutsideTheRankingGivesNoPoints() {
		Open(EventWindow.CreatePlayPoint(-1, Point(777, ap.ranking_.Length), "プレイポイント"));
		Run(Up);
		Assert.Contains("777P", Texts());
		Assert.Contains("圏外", Texts());
		Assert.Contains("0 P", Texts());
		Assert.Equal(6016201, Point(0, 0).ColHightScore());
		Assert.Equal(6016201 + 100 * 100000, Point(0, 1).ColHightScore());
	}

	[Fact]
	public void ComicParamInfoShowsFourLinesAndClosesOnEitherKey() {
		Open(EventWindow.CreateComicParamInfo(-1));
		Run(0);
		Assert.Equal(5, Texts().Count);
		Assert.Contains("個性   … 他にない良さ", Texts());
		Run(B);
		Assert.Equal(0, Queued());
		Open(EventWindow.CreateComicParamInfo(-1));
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void FindCompanyRevealsEachCompanyThenCloses() {
		Vector found = new Vector();
		found.AddElement(new int[] { 1 });
		found.AddElement(new int[] { 2 });
		Open(EventWindow.CreateFindCompany(-1, found));
		Run(A);
		Assert.Contains("大河書房", Texts());
		Wait(21);
		Run(A);
		Assert.Contains("青葉出版", Texts());
		Wait(22);
		Assert.Equal(new int[] { 7, 7 }, ap.sndMana_.played_.ToArray());
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void ChangeRhythmRunsThePaceEventOnceAndEstimatesTheDays() {
		ap.player.stateList[9] = 1;
		Open(EventWindow.CreateChangeRhythm(-1));
		Run(Down, Right, Up, Left, B);
		Assert.Equal(0, ap.player.stateList[9]);
		Assert.Equal(2, ap.lifeRyhthm_);
		Assert.Equal(new string[] { "過酷ﾘｽﾞﾑで 5日くらいで", "終わりそうです。" }, QueuedTexts(ap.popup_, 0).ToArray());
		Assert.Contains("過酷なリズムは", QueuedTexts(ap.subEvent, 0));
		Run(A, A);
		Assert.Equal(0, Queued());
		Open(EventWindow.CreateChangeRhythm(-1));
		Run(Right, Left, B);
		Assert.Equal(0, Queued());
	}

	[Theory]
	[InlineData(1, 2, 0, 0, 20, "ふつうﾘｽﾞﾑで 8日くらいで")]
	[InlineData(1, 0, 2, 0, 20, "まもなく終わりそうです。")]
	[InlineData(2, 1, 3, 1, 20, null)]
	public void ChangeRhythmEstimateRules(int pace, int start, int createType, int actionState, int work, string popup) {
		ap.player.stateList[9] = start;
		ap.player.createType_ = createType;
		ap.player.actionState[1] = actionState;
		ap.comicList_.InsertElementAt(new Comic { createNowPeriod_ = 0, createEndPeriod_ = work }, 0);
		Open(EventWindow.CreateChangeRhythm(-1));
		while (ap.player.stateList[9] != pace) {
			Run(Right);
		}
		Run(B);
		if (popup == null) {
			Assert.Equal(0, ap.popup_.Size());
		} else {
			Assert.Equal(popup, QueuedTexts(ap.popup_, 0)[0]);
		}
	}

	[Fact]
	public void BringingClosesOnTheLastStepOrOnSkip() {
		Open(EventWindow.CreateBringing(-1, ap.publishData_[0][0]));
		Run(A);
		Wait(141);
		Run(A);
		Assert.Equal(1, Queued());
		Assert.Contains("星雲社に持ち込みにきました", Texts());
		Run(A);
		Assert.Equal(0, Queued());
		Open(EventWindow.CreateBringing(-1, ap.publishData_[0][0]));
		Run(0, B);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void EvaluationShowsTheJudgementAndGradeStars() {
		Open(EventWindow.CreateEvaluation(-1, com, ap.publishData_[0][0], 1));
		Run(0);
		Assert.Equal(new string[] { "ウチの雑誌での掲載は難しい", "です" }, Texts().GetRange(1, 2).ToArray());
		Assert.Contains(g.calls_, c => c.EndsWith("img23@56,28"));
		Assert.Contains(g.calls_, c => c.EndsWith("img23@0,28"));
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void AutoDenialSetsTheAnswerOfItsType() {
		Publisher pub = ap.publishData_[0][0];
		Open(EventWindow.CreateAutoDenial(-1, pub, 0));
		Run(A);
		Assert.Equal(1, pub.readOneAutoDenial_);
		Open(EventWindow.CreateAutoDenial(-1, pub, 0));
		Run(Left, A);
		Assert.Equal(0, pub.readOneAutoDenial_);
		Open(EventWindow.CreateAutoDenial(-1, pub, 1));
		Run(Right, Right, A);
		Assert.Equal(1, pub.serialAutoDenial_);
		Open(EventWindow.CreateAutoDenial(-1, pub, 1));
		Run(Left, B);
		Assert.Equal(1, pub.serialAutoDenial_);
		Assert.Equal(0, Queued());
	}

	[Theory]
	[InlineData(1, 7, 0, "もう依頼したくありません")]
	[InlineData(2, 8, 4, "次は是非､連載をお願いします")]
	public void ConfidenceChangePlaysItsSoundAndClosesAfterTick20(int type, int sound, int confidence, string message) {
		Publisher pub = ap.publishData_[0][0];
		pub.confidence_ = confidence;
		Open(EventWindow.CreateConfidenceChange(-1, pub, type));
		Wait(4);
		Assert.Empty(ap.sndMana_.played_);
		Run(0);
		Assert.Equal(new int[] { sound }, ap.sndMana_.played_.ToArray());
		Assert.Contains(message, Texts());
		int stars = g.calls_.FindAll(c => c.Contains("img7@39,163")).Count;
		Assert.Equal(type == 1 ? 6 : 0, stars);
		Wait(14);
		Run(A);
		Assert.Equal(1, Queued());
		Wait(5);
		Assert.DoesNotContain(g.calls_, c => c.Contains("img7@39,163"));
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void RecieveSerialRaisesTheBeatenMaxParams() {
		ap.player.comicMaxParam_ = new int[] { 5000, 5000, 5000, 5000, 0 };
		Open(EventWindow.CreateRecieveSerial(-1, ap.publishData_[0][0], com));
		Run(0);
		Assert.Contains("星の剣 連載7話目", Texts());
		Run(A);
		Assert.Equal(new int[] { 5000, 6200, 5000, 5100, 0 }, ap.player.comicMaxParam_);
	}

	[Theory]
	[InlineData(1, 0, 13)]
	[InlineData(1, 1, 25)]
	[InlineData(2, 1, 3)]
	public void FirstStageThemeAddsItsPointsAfterTick30(int type, int index, int point) {
		Open(EventWindow.CreateFirstStageTheme(-1, type, index));
		Wait(29);
		Run(A);
		Assert.Equal(0, ap.player.stateList[13]);
		Run(A);
		Assert.Equal(point, ap.player.stateList[13]);
		Assert.Equal(new int[] { 7 }, ap.sndMana_.played_.ToArray());
	}

	[Theory]
	[InlineData(1, "所持知識の最大量")]
	[InlineData(2, "次回から投入できる知識量")]
	[InlineData(3, "プラン「背景資料集」")]
	public void GeneralReportShowsItsLinesAndClosesAfterTick30(int type, string first) {
		Open(EventWindow.CreateGeneralReport(-1, type, type == 3 ? new int[] { 2 } : new int[] { 30, 40 }));
		Wait(29);
		Run(A);
		Assert.Equal(first, Texts()[1]);
		Assert.DoesNotContain("了解", Texts());
		Run(0);
		Assert.Contains("了解", Texts());
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void CirculationShowsTheRiseThenTheNewFigure() {
		Open(EventWindow.CreateCirculation(-1, ap.publishData_[0][0], new int[] { 30, 35 }));
		Run(0);
		Assert.Contains("30万部", Texts());
		Assert.Contains("+5万部", Texts());
		Wait(38);
		Run(A);
		Assert.Contains("35万部", Texts());
		Assert.DoesNotContain("原稿料UP", Texts());
		Wait(23);
		Assert.Contains("原稿料UP", Texts());
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Theory]
	[InlineData(2, "星の剣 連載7話目")]
	[InlineData(1, "星の剣の評価")]
	public void DeliveryHandsTheManuscriptInThroughDeadLineExe(int request, string reply) {
		ap.player.requestIndex_ = 0;
		ap.player.requestState_[0] = request;
		Open(EventWindow.CreateDelivery(-1));
		Run(A);
		Assert.Equal(int.MinValue, ap.player.requestIndex_);
		Assert.Equal(0, ap.player.requestState_[0]);
		Assert.Equal(1, Queued());
		Assert.Equal(reply, Texts()[0]);
	}

	[Fact]
	public void DeliveryNoOnlyCloses() {
		ap.player.requestIndex_ = 0;
		ap.player.requestState_[0] = 2;
		Open(EventWindow.CreateDelivery(-1));
		Run(0);
		Assert.Contains(g.calls_, c => c.EndsWith("#ff8000 はい"));
		Run(Right);
		Assert.Contains(g.calls_, c => c.EndsWith("#ff8000 いいえ"));
		Run(A);
		Assert.Equal(0, Queued());
		Assert.Equal(2, ap.player.requestState_[0]);
	}

	[Theory]
	[InlineData(4, 10, 0, 1, 7000, "4月15日", "いい調子です!今の人気を落と")]
	[InlineData(3, 16, 0, 1, 5000, "4月15日", "大賞を狙うには少し人気が")]
	[InlineData(3, 2, 1, 1, 0, "4月15日", "今のままでは厳しいです。")]
	[InlineData(3, 16, 1, 1, 9000, "6月15日", "今回はノミネートされませんで")]
	[InlineData(2, 16, 0, 0, 9000, "4月15日", "既に大賞を受賞済です。")]
	public void AwardRaceGivesTheMonthAndTheAdvice(int month, int week, int nominat, int flag, int param, string next, string advice) {
		Publisher pub = ap.publishData_[0][0];
		pub.getTrophyFlag_[2] = flag;
		pub.nominatFlag_ = nominat;
		ap.player.stateList[3] = month;
		ap.player.stateList[4] = week;
		com.param_ = new int[] { param, param, param, param, 0 };
		Open(EventWindow.CreateAwardRace(-1, pub, com));
		Run(0);
		Assert.Contains(next, Texts());
		Assert.Contains(advice, Texts());
		Run(B);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void ProblemTransRisesAndClosesByItself() {
		Open(EventWindow.CreateProblemTrans(-1, 120));
		Run(0);
		Assert.Contains(g.calls_, c => c.StartsWith("image 196,39 "));
		Run(0);
		Assert.Contains(g.calls_, c => c.StartsWith("image 196,38 "));
		Wait(8);
		Assert.Equal(1, Queued());
		Run(0);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void GrowAssiWithNoAssistantSaysSo() {
		ap.human_.AddElement(new Human { defType_ = 0 });
		Open(EventWindow.CreateGrowAssi(-1));
		Run(0);
		Assert.Contains("アシスタントがいません", Texts());
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void GrowAssiRaisesPayOrRefusesAtTheMaximum() {
		ap.human_.AddElement(new Human { defType_ = 1, assistantID_ = 0 });
		ap.human_.AddElement(new Human { defType_ = 1, assistantID_ = 1 });
		Open(EventWindow.CreateGrowAssi(-1));
		Run(Right);
		Assert.Contains("アシスタントの成長　2/2", Texts());
		Run(A);
		Assert.Contains("これ以上は上がりません", Texts());
		Run(A, Left, A);
		Assert.Equal(new string[] { "佐藤さんの給料がアップ", "しました。" }, Texts().ToArray());
		Assert.Equal(new int[] { 40, 30 }, ap.assiData_[0].param_);
		Assert.Equal(20, ap.assiData_[0].pay_);
		Run(A);
		Assert.Contains("20万円", Texts());
		Run(A);
		Assert.Equal(0, Queued());
		Open(EventWindow.CreateGrowAssi(-1));
		Run(A, A, A, A);
		Assert.Equal(new int[] { 50, 40 }, ap.assiData_[0].param_);
		Open(EventWindow.CreateGrowAssi(-1));
		Run(B);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void UseItemAppliesItsEffectsAndIsConsumed() {
		RoomObject obj = new RoomObject { item_ = new Item { name_ = "栄養ドリンク", effectNum_ = 1 } };
		Open(EventWindow.CreateUseItem(-1, obj, (int)define.InCalcDef.USE_MODE.DEBAG));
		Run(0);
		Assert.Contains("ｷｬﾗｸﾀｰがアップします", Texts());
		Run(A);
		Assert.Null(obj.item_);
		Assert.Equal(37, ap.player.skillState[2]);
		Assert.Contains("ｷｬﾗｸﾀｰ +4", Texts());
		Run(A);
		obj.item_ = new Item { effectNum_ = 2 };
		Open(EventWindow.CreateUseItem(-1, obj, (int)define.InCalcDef.USE_MODE.DEBAG));
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Fact]
	public void UseItemInMyRoomCanBeDiscarded() {
		RoomObject obj = new RoomObject { item_ = new Item { name_ = "栄養ドリンク" } };
		Open(EventWindow.CreateUseItem(-1, obj, (int)define.InCalcDef.USE_MODE.MY_ROOM));
		Run(Key.Soft1);
		Assert.Contains("破棄しますか", Texts());
		Assert.Equal(new int[] { 196608, 196609 }, gc.touch_.ConvertAll(t => t[5]).ToArray());
		Run(A);
		Assert.Contains("アイテムの使用", Texts());
		Assert.NotNull(obj.item_);
		Run(Key.Soft1, Left, A);
		Assert.Null(obj.item_);
		Assert.Equal(new int[] { 0, 40, 30, 20, 10, 0 }, ap.player.skillState);
	}

	[Fact]
	public void UseItemCancelledAtSchoolSendsThePlayerToHospitalOnce() {
		for (int i = 0; i < 2; i++) {
			RoomObject obj = new RoomObject { item_ = new Item { name_ = "栄養ドリンク" } };
			ap.player.actionState[(int)define.InCalcDef.ACTION_TYPE.EXPERIENCE] = 1;
			Open(EventWindow.CreateUseItem(-1, obj, (int)define.InCalcDef.USE_MODE.SCHOOL));
			Run(Right, A);
			Assert.Equal(0, ap.player.actionState[(int)define.InCalcDef.ACTION_TYPE.EXPERIENCE]);
			Assert.Contains("入院しました", Texts());
			Assert.Equal(2 - i, Queued());
			Run(A, A);
		}
	}

	[Fact]
	public void StaticDialogsDrawTheirTextAndTheCommodityIconOnlyFor11To23() {
		EventWindow.DrawExDialog(g, "お知らせ", new string[] { "一行目", "二行目" }, "閉じる");
		Assert.Equal(new string[] { "お知らせ", "一行目", "二行目", "閉じる" }, Texts().ToArray());
		foreach (int id in new int[] { 10, 11, 23, 24, -1 }) {
			g.calls_.Clear();
			EventWindow.DrawCommodityDialog(g, new string[] { "グッズ化" }, 1, 1200, id);
			Assert.Equal(id == 11 || id == 23, g.calls_.Exists(c => c.Contains("img166@")));
			Assert.Contains("1,200万円", Texts());
			Assert.Contains(g.calls_, c => c.EndsWith("#ff8000 断る"));
		}
	}

	[Fact]
	public void KnowEventShowsTheLastChaptersThenTheNextOne() {
		com.knowEffectHistory_ = new int[] { 0, 0, 0, 0, 3, int.MinValue, 1, 2 };
		Open(EventWindow.CreateKnowEvent(-1, com));
		Run(A);
		Assert.Equal(new string[] { "5話", "日常回", "6話", "ライバル登場", "7話", "修行編" },
			Texts().FindAll(t => t.EndsWith("話") || t == "日常回" || t == "ライバル登場" || t == "修行編").ToArray());
		Wait(21);
		Run(A);
		Assert.Contains("次回は", Texts());
		Assert.Contains("8話", Texts());
		Assert.Contains("最終決戦", Texts());
		Wait(22);
		Assert.DoesNotContain(g.calls_, c => c.Contains("img8@"));
		Run(0);
		Assert.Contains(g.calls_, c => c.EndsWith("img8@96,32"));
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Theory]
	[InlineData(new int[] { 3, int.MinValue, 1, 2 }, "最終決戦")]
	[InlineData(new int[] { 1, 2, int.MinValue, 3 }, "ライバル登場")]
	[InlineData(new int[] { int.MinValue, 2, int.MinValue, 1 }, "修行編")]
	[InlineData(new int[] { 2, 1, 0, 0 }, "日常回")]
	[InlineData(new int[] { int.MinValue, int.MinValue, int.MinValue, int.MinValue }, "日常回")]
	public void KnowEventPicksTheFirstEffectWhoseHistoryMatches(int[] last, string effect) {
		com.knowEffectHistory_ = new int[] { 1, 1, 2, 3, last[0], last[1], last[2], last[3] };
		Open(EventWindow.CreateKnowEvent(-1, com));
		Wait(23);
		Run(A, A);
		Assert.Contains(effect, Texts());
	}

	void GoOut(int stamina, long money, int knowledge) {
		ap.player.physicalPoint_ = stamina * 10;
		ap.player.haveMoney = money;
		ap.player.stateList[(int)define.InCalcDef.STATE_TYPE.HOUR] = 22;
		ap.player.stateList[(int)define.InCalcDef.STATE_TYPE.KNOWLEDGE] = knowledge;
		ap.player.stateList[(int)define.InCalcDef.STATE_TYPE.KNOWLEDGE_MAX] = 50;
		Open(EventWindow.CreateGoOutHome(-1));
	}

	[Fact]
	public void GoOutHomeRunsEachHourAndComesHome() {
		GoOut(50, 10, 48);
		Run(Down, A);
		Assert.Contains("図書館に出かけますか?", Texts());
		Run(A);
		Assert.Equal(9, ap.player.haveMoney);
		Assert.Equal(470, ap.player.physicalPoint_);
		Assert.Equal(1, ((GoOutData)ap.goOutList_.ElementAt(1)).playNum);
		Assert.Equal(1, ap.goOutFirstFlag_[1]);
		Assert.Contains("1:00時までおでかけ", Texts());
		Wait(12);
		Assert.Equal(23, ap.player.stateList[(int)define.InCalcDef.STATE_TYPE.HOUR]);
		Assert.Contains("資料を読みあさった", Texts());
		Assert.Contains("知識 +2", Texts());
		Assert.Equal(50, ap.player.stateList[(int)define.InCalcDef.STATE_TYPE.KNOWLEDGE]);
		Wait(300);
		Assert.Equal(1, ap.player.stateList[(int)define.InCalcDef.STATE_TYPE.HOUR]);
		Assert.Contains("了解", Texts());
		Run(A);
		Assert.Equal(0, Queued());
	}

	[Theory]
	[InlineData(2, 10, 20, 0, "体力が足りません")]
	[InlineData(3, 10, 20, 1, "体力が足りません")]
	[InlineData(50, 10, 50, 0, "知識が最大です")]
	[InlineData(50, 0, 20, 1, "お金が足りません")]
	[InlineData(50, 0, 20, 0, "公園に出かけますか?")]
	public void GoOutHomeRefusesWhatThePlayerCannotAfford(int stamina, long money, int knowledge, int place, string message) {
		GoOut(stamina, money, knowledge);
		Run(place == 1 ? Down : 0, A);
		Assert.Contains(message, Texts());
		Run(A);
		Assert.Equal(money, ap.player.haveMoney);
		Assert.Equal(message.EndsWith("?") ? stamina - 2 : stamina, ap.player.physicalPoint_ / 10);
	}

	[Fact]
	public void GoOutHomeKnowHowLevelsUpAndAParkingHalvesTheHours() {
		ap.roomObj_.AddElement(new RoomObject { defType = 4, objType_ = 0 });
		GoOut(50, 10, 20);
		Run(Up, A, A);
		Assert.Equal(49, ap.player.physicalPoint_ / 10);
		Assert.Contains("23:00時までおでかけ", Texts());
		Wait(12);
		Assert.Equal(1, ap.comTheme_[0].Lv);
		Assert.Equal(0, ap.comTheme_[0].createNum);
		Assert.Contains("ノウハウ +1", Texts());
		Wait(100);
		Assert.Contains("了解", Texts());
	}

	[Fact]
	public void GoOutHomeGoingHomeEarlyEndsTheOuting() {
		GoOut(50, 10, 20);
		Run(A, A, 0, B);
		Assert.Contains("帰宅しますか?", Texts());
		Run(Right, A);
		Assert.Contains("帰宅する", Texts());
		Run(A, A);
		Assert.Contains("了解", Texts());
		Assert.Equal(22, ap.player.stateList[(int)define.InCalcDef.STATE_TYPE.HOUR]);
		Run(A);
		Assert.Equal(0, Queued());
		GoOut(50, 10, 20);
		Run(B);
		Assert.Equal(0, Queued());
	}
}
