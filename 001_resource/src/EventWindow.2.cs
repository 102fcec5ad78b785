/*
 * Adds several modal windows to EventWindow, each built from three parts: a static factory that
 * creates the window with a type constant and fills the fields it needs, a Pro method that handles
 * one frame of input and returns true on the input that ends it, and a Draw method that renders
 * from the same fields. Pro and Draw share instance state. Counters such as knowEventAnim_ and
 * newFindAnimCount_ grow in Pro and serve as clip heights in Draw. winFocus_ and scrollFocus_, set
 * in Pro, choose the highlighted row and the first visible row in Draw. The rhythm window writes
 * player settings as the keys are pressed, and on closing it may run fixed events and queue a
 * popup with an estimated finishing time.
 */
using kairo.unity.ui;
using mySystem.lib.graphics;

namespace resource {
    // 2012/2/3 新規追加
    public partial class EventWindow {

        /// <summary>
        /// The comic must be non-null, because both pages of DrawKnowEvent read it: page 0 lists
        /// its effect history and page 1 tests each effect against it.
        /// </summary>
        public static EventWindow CreateKnowEvent(int after, Comic comic) {
            return new EventWindow(TYPE_KNOW_EVENT, after, 0) { winCom_ = comic };
        }

        private bool ProKnowEvent() {
            // Both soft labels are blank because this window reacts only to the A key.
            gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
            // The reveal grows 4 per frame up to 92, past the 89 the balloon waits for; input is
            // only taken once it is full.
            knowEventAnim_ += 4;
            if (92 <= knowEventAnim_) {
                knowEventAnim_ = 92;

                // The key is tested only once the reveal is full, so presses made while the
                // counter is still growing are ignored rather than queued.
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, Key.A)) {
                    // Page 0 turns to the next chapter's effect and starts the reveal again.
                    if (winExeNum_ == 0) {
                        winExeNum_ = 1;
                        knowEventAnim_ = 0;
                        return false;
                    }
                    // A press on page 1 ends the window.
                    return true;
                }
            }
            return false;
        }

        private void DrawKnowEvent(Graphics g) {
            int windowWidth = DISP_DIALOG_WITDH;
            int windowHeight = DISP_DIALOG_HEIGHT;
            main.AppData.DrawWindow(g, main.AppData.No.Cover, "イベント", windowWidth, windowHeight, 1);

            // The fourth clip argument is the animation counter, so the visible text area grows by
            // 4 pixels each frame until it reaches 92.
            mySystem.ui.GraphicsEx.SetClipEx(g, TYPE_REQUEST, TYPE_DETAILS, 159, knowEventAnim_);
            // Stays -1 on page 0, so neither balloon sprite in the final block can be chosen
            // there.
            int resKnowValue = -1;
            if (winExeNum_ == 0) {
                // The label starts two below the current serial and increases only for filled
                // slots, so skipped entries take no number. Example: with serialNum_ 10 and slots
                // 4 and 6 filled, the rows read 8 and 9 and sit at TYPE_WINNING and TYPE_WINNING +
                // 18.
                int serial = winCom_.serialNum_ - 2;
                int count = 0;
                for (int i = 4; i < winCom_.knowEffectHistory_.Length; i++) {
                    // int.MinValue marks an empty history slot. Any other value is an index into
                    // ap_.knowEffect_. The scan starts at slot 4, so slots 0 to 3 are never
                    // listed.
                    if (winCom_.knowEffectHistory_[i] != int.MinValue) {
                        g.SetColor(22, 110, 255);
                        mySystem.ui.GraphicsEx.DrawAnchorString(g, serial + "話", TYPE_CIRCULATION, TYPE_WINNING
                            + 18 * count, 4);
                        mySystem.ui.GraphicsEx.DrawStringEx(g, "｢", 77, TYPE_WINNING + 18 * count);
                        mySystem.ui.GraphicsEx.DrawStringEx(g, "｣", 161, TYPE_WINNING + 18 * count);
                        g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
                        script.KnowEffect ke = ap_.knowEffect_[winCom_.knowEffectHistory_[i]];
                        mySystem.ui.GraphicsEx.DrawAnchorString(g, ke.name_, 77, TYPE_WINNING + 18 * count, 90, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
                        serial++;
                        count++;
                    }
                }
                g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
                mySystem.ui.GraphicsEx.DrawStringEx(g, "とつづいたことで…", TYPE_EVALUATION, 112);
                AddTouchListEx(2, 0, 0, 0, 0, 0, null);
            }

            if (winExeNum_ == 1) {
                g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
                mySystem.ui.GraphicsEx.DrawStringEx(g, "次回は", 76, TYPE_SELIAL_BALLOON);
                g.SetColor(22, 110, 255);
                // Addition runs left to right before the concatenation, so serialNum_ 10 shows as
                // "11話", not "101話".
                mySystem.ui.GraphicsEx.DrawAnchorString(g, winCom_.serialNum_ + 1 + "話", TYPE_CIRCULATION, TYPE_PROBLEM_TRANS,
                    4);
                mySystem.ui.GraphicsEx.DrawStringEx(g, "｢", 77, TYPE_PROBLEM_TRANS);
                mySystem.ui.GraphicsEx.DrawStringEx(g, "｣", 161, TYPE_PROBLEM_TRANS);
                g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
                // Picks the first effect whose CheckExEffect accepts the comic. The guard keeps
                // that first index even though the loop still visits every entry.
                int effectNum = int.MinValue;
                for (int i = 0; i < ap_.knowEffect_.Length; i++) {
                    if (effectNum == int.MinValue && ap_.knowEffect_[i].CheckExEffect(winCom_)) {
                        effectNum = i;
                    }
                }
                script.KnowEffect ke = ap_.knowEffect_[effectNum];
                // effectType_ 1 or 2 chooses one of the two balloon sprites below. Any other value
                // draws the frame image without a balloon.
                resKnowValue = ke.effectType_;
                mySystem.ui.GraphicsEx.DrawAnchorString(g, ke.name_, 77, TYPE_PROBLEM_TRANS, 90, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
                g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
                mySystem.ui.GraphicsEx.DrawStringEx(g, "になりそうです", TYPE_AUTO_DENIAL, 112);
                AddTouchListEx(2, 0, 0, 0, 0, 0, null);
            }

            // The page arrow appears only on frames where BlinkCount returns true.
            if (blinkCount_.BlinkCount()) {
                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 185, 110, 86, 21, 7, 5);
            }
            mySystem.ui.GraphicsEx.ClearClipEx(g);

            // The player figure gets its own clip after the text clip is cleared, so the reveal
            // animation does not cut it.
            mySystem.ui.GraphicsEx.SetClipEx(g, 12, 88, 24, TYPE_BIG_EVENT);
            objects.Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, CALL_MENU_NETRANK, 105);
            mySystem.ui.GraphicsEx.ClearClipEx(g);

            // Drawn after every clip is cleared, so the balloon is not cut by the reveal.
            if (winExeNum_ == 1 && 89 <= knowEventAnim_) {
                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(TYPE_REQUEST), 12, 76);
                if (resKnowValue == 1) {
                    MySprite ms = objects.ObjectBase.balloonList[73];
                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(8), ms, 24, 79);

                }
                if (resKnowValue == 2) {
                    MySprite ms = objects.ObjectBase.balloonList[20];
                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(8), ms, 24, 79);
                }
            }
        }

        // プレイポイント

        public static EventWindow CreatePlayPoint(int after, NetRankPoint point, string title) {
            // The title becomes the window caption. The point record supplies the total score and
            // the eight breakdown rows.
            return new EventWindow(TYPE_PLAY_POINT, after, 1) { rankPoint_ = point, rankTitle_ = title };
        }

        private bool ProPlayPoint() {
            // Only B ends this window. Up and Down move the row focus.
            gc_.SetSoftLabel(string.Empty, "戻る", null, null);
            // ボタン
            // 次へ
                if (mySystem.ui.CanvasEx.GetKeyD(gc_, Key.B)) {
                return true;
            }

            // 上下
            bool upKey = mySystem.ui.CanvasEx.GetKeyDtoA(gc_, kairo.unity.ui.Key.Up);
            bool downKey = mySystem.ui.CanvasEx.GetKeyDtoA(gc_, kairo.unity.ui.Key.Down);

            // These must match DrawPlayPoint, which has eight rows and draws five at a time. If
            // one side changes, the other must change with it.
            int itemMax = 8;
            int viewNum = 5;
            if (0 < itemMax) {
                if (mySystem.ui.CanvasEx.GetKeyDtoA(gc_, kairo.unity.ui.Key.Up)) {
                    // Adding itemMax keeps the left operand non-negative before the modulo.
                    // Example: focus 0 becomes (0 - 1 + 8) % 8 = 7, and scrollFocus_ becomes 8 - 5
                    // = 3, so rows 3 to 7 show with the cursor on the last one.
                    winFocus_[0] = (winFocus_[0] - 1 + itemMax) % itemMax;
                    if (viewNum - 1 < itemMax) {
                        // Moving above the first visible row scrolls the view up by one.
                        if (winFocus_[0] < scrollFocus_) {
                            scrollFocus_--;
                        }
                        if (winFocus_[0] == itemMax - 1) {
                            scrollFocus_ = itemMax - viewNum;
                        }
                    }
                    if (winFocus_[0] == 0) {
                        scrollFocus_ = 0;
                    }
                }
                if (mySystem.ui.CanvasEx.GetKeyDtoA(gc_, kairo.unity.ui.Key.Down)) {
                    // Example: focus 4 with scroll 0 becomes 5; since 0 + 5 - 1 = 4 < 5, the
                    // scroll becomes 1 and rows 1 to 5 show. From 7, the focus wraps to 0 and the
                    // check at the end resets the scroll.
                    winFocus_[0] = (winFocus_[0] + 1) % itemMax;
                    if (viewNum - 1 < itemMax) {
                        if (scrollFocus_ + viewNum - 1 < winFocus_[0]) {
                            scrollFocus_++;
                        }
                    }
                    if (winFocus_[0] == 0) {
                        scrollFocus_ = 0;
                    }
                }
            }

            return false;
        }

        private void DrawPlayPoint(Graphics g) {
            int windowWidth = DISP_WINDOW_WITDH;
            int windowHeight = 218;

            main.AppData.DrawWindow(g, main.AppData.No.None, rankTitle_, windowWidth, windowHeight, 1);
            main.AppData.DrawBox(g, 8, TYPE_SELIAL_BALLOON, 218, 164);
            g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
            mySystem.ui.GraphicsEx.DrawStringEx(g, rankPoint_.name_, 17, 38);

            g.SetColor(200, 100, 60);
            // A stored score of zero or less is replaced by the recomputed one from ColHightScore.
            long score = rankPoint_.hightScore;
            if (score <= 0) {
                score = rankPoint_.ColHightScore();
            }
            mySystem.ui.GraphicsEx.DrawAnchorString(g, mySystem.ui.CanvasEx.CommaSeparate(score) + "P", 148, 38,
                65, 0, 4);

            // Index i here, in barBase and in barRate describes the same row. ProPlayPoint assumes
            // there are eight.
            string[] barName = new string[] { "ｸﾘｱﾎﾞｰﾅｽ", "ﾄﾛﾌｨｰ獲得数", "最大資金", "最大ｺﾐｯｸｽ販売数", "漫画家ランク", "漫画の創作数", "プランの数", "資産ﾗﾝｷﾝｸﾞ" };

            int scrollCount = scrollFocus_;
            int rowMax = barName.Length;
            if (scrollCount < 0) {
                scrollCount = 0;
            }

            int viewNum = 5;

            // The scroll bar collapses only when every row fits in the view. With 8 rows and 5
            // visible, 8 - 4 = 4 is positive, so the full bar is drawn.
            if (rowMax - (viewNum - 1) <= 0) {
                scrollCount = 0;
                rowMax = 0;
                viewNum = 1;
            }
            int[] offSetPos = mySystem.ui.GraphicsEx.GetOffSetPos();

            DrawVerticalScroll(g, DISP_SCROLL_BAR_X, TYPE_SELIAL_BALLOON, 3, 165, -1,
                rowMax, viewNum);

            long rank = rankPoint_.moneyRank_;
            // A money rank outside 1 to ranking_.Length - 1 counts as 101. That makes the last
            // row's points (101 - 101) * -1 * 100000 = 0. Rank 1 gives 10,000,000 and rank 100
            // gives 100,000.
            if (rankPoint_.moneyRank_ <= 0 || ap_.ranking_.Length <= rankPoint_.moneyRank_) {
                rank = 101;
            }

            // Points per row, each scaled from its raw value with integer arithmetic. Example:
            // winningBonus_ 3 gives 3,000,000, and maxMoney_ 123,456,789 gives 12,345 because the
            // remainder of the division is dropped.
            long[] barRate = new long[] { rankPoint_.clearBonus_ , rankPoint_.winningBonus_ * 1000000,
                    rankPoint_.maxMoney_ / 10000, rankPoint_.maxSaleNum_ / 100,
                    rankPoint_.comicRank_ * 1000000, rankPoint_.createComicNum_ * 100,
                    rankPoint_.openPlanNum_ * 100000, (rank - 101) * -1 * 100000};

            string clearStr = "未ｸﾘｱ";
            if (0 < rankPoint_.clearBonus_) {
                clearStr = "ｸﾘｱ";
            }

            // Uses the same range test as the rank points, so an out-of-range rank shows the fixed
            // out-of-rank text and scores 0.
            string rankStr = rankPoint_.moneyRank_ + "位";
            if (rankPoint_.moneyRank_ <= 0 || ap_.ranking_.Length <= rankPoint_.moneyRank_) {
                rankStr = "圏外";
            }

            // The raw value shown above each row's points. Trophies are shown against the length
            // of trophyList_, and plans against a fixed 14.
            string[] barBase = new string[] { clearStr, rankPoint_.winningBonus_ + "/" + ap_.trophyList_.Length,
                    mySystem.ui.CanvasEx.CommaSeparate(rankPoint_.maxMoney_)+ "万",  mySystem.ui.CanvasEx.CommaSeparate(rankPoint_.maxSaleNum_)+ "冊",
                    "ﾗﾝｸ " + rankPoint_.comicRank_,  rankPoint_.createComicNum_ + "作",
                    string.Empty + rankPoint_.openPlanNum_ + "/14", rankStr };

            // The result is winFocus_[0] - scrollFocus_ when that difference is 0 to 4, and 0
            // otherwise. ProPlayPoint keeps the focus inside the five visible rows, so one of
            // these checks matches.
            int barInFocus = 0;
            if (scrollFocus_ == winFocus_[0]) {
                barInFocus = 0;
            }
            if (scrollFocus_ + 1 == winFocus_[0]) {
                barInFocus = 1;
            }
            if (scrollFocus_ + 2 == winFocus_[0]) {
                barInFocus = 2;
            }
            if (scrollFocus_ + 3 == winFocus_[0]) {
                barInFocus = 3;
            }
            if (scrollFocus_ + 4 == winFocus_[0]) {
                barInFocus = 4;
            }

            int rowFixPixel = TYPE_GROW_ASSI;
            g.SetColor(182, 233, 255);

            int count = 0;
            // Draws up to five rows starting at scrollFocus_. The length check stops at the eighth
            // row, and count is the on-screen slot that sets each row's y.
            for (int i = scrollFocus_; i < scrollFocus_ + 5; i++) {
                if (i < barRate.Length) {
                    g.SetColor(DISP_DIALOG_WITDH, DISP_DIALOG_WITDH, 255);
                    // Each row is two bands, each half of rowFixPixel tall: the upper band holds
                    // the name and raw value, the lower one holds the arrow and the points.
                    mySystem.ui.GraphicsEx.FillRectEx(g, 10, 58 + rowFixPixel * count - 15, 216, rowFixPixel / 2);
                    g.SetColor(255, 255, 255);
                    mySystem.ui.GraphicsEx.FillRectEx(g, 10, 58 + rowFixPixel * count - 15 + rowFixPixel / 2, 216, rowFixPixel / 2);

                    g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
                    mySystem.ui.GraphicsEx.DrawStringEx(g, barName[i], 17, 58 + rowFixPixel * count - 1);
                    mySystem.ui.GraphicsEx.DrawAnchorString(g, barBase[i], 110, 58 + rowFixPixel * count - 1, 92, 0,
                        4);

                    mySystem.ui.GraphicsEx.DrawStringEx(g, "→", TYPE_FIRST_STAGE_THEME, 73 + count * rowFixPixel - 1);
                    g.SetColor(200, 100, 60);
                    mySystem.ui.GraphicsEx.DrawAnchorString(g, mySystem.ui.CanvasEx.CommaSeparate(barRate[i]) + " P", 110, 74 + count * rowFixPixel - 2 - 1, 92, 0,
                        4);
                    count++;
                }
            }

            g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
            // Drawn after the rows so the cursor lies over them. It outlines only the upper band
            // of the focused slot.
            mySystem.ui.GraphicsEx.DrawRectEx(g, 10, 58 + barInFocus * rowFixPixel - 15, 215, rowFixPixel / 2 - 1);
        }

        public static EventWindow CreateComicParamInfo(int after) {
            // This window needs no extra fields, because its text and icons are fixed in
            // DrawComicParamInfo.
            EventWindow ret = new EventWindow(TYPE_COMIC_PARAM_INFO, after, 1);

            return ret;
        }

        private bool ProComicParamInfo() {
            gc_.SetSoftLabel(string.Empty, "戻る", null, null);
            // Either key ends the window.
            if (mySystem.ui.CanvasEx.GetKeyD(gc_, kairo.unity.ui.Key.A) || mySystem.ui.CanvasEx.GetKeyD(gc_, kairo.unity.ui.Key.B)) {
                return true;
            }

            return false;
        }

        private void DrawComicParamInfo(Graphics g) {
            int windowWidth = DISP_DIALOG_WITDH;
            int windowHeight = DISP_DIALOG_HEIGHT;

            main.AppData.DrawWindow(g, main.AppData.No.Cover, "漫画の説明", windowWidth, windowHeight, 1);

            string[] item = new string[] {"画力   … 漫画の絵のうまさ", "ｷｬﾗｸﾀｰ … 登場ｷｬﾗの魅力", "ｽﾄｰﾘｰ  … お話のおもしろさ", "個性   … 他にない良さ"};
            g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
            for (int i = 0; i < item.Length; i++ ) {
                // Icons are cut from one image as 15 by 15 tiles stacked vertically, so row i uses
                // the source y i * 15. The rows on screen are 18 pixels apart.
                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(TYPE_READ_ONE_RESULT), 25, TYPE_REQUEST + i*18, 0,
                    i*15, 15, 15);
                mySystem.ui.GraphicsEx.DrawStringEx(g, item[i], TYPE_SERIAL_EVENT, 49 + i*18);
            }

            AddTouchListEx(2, 0, 0, 0, 0, 0, null);
        }

        // 出版社発見イベント
        public static EventWindow CreateFindCompany(int after, java.util.Vector v) {
            // Each element of v must be an int[] whose first value indexes ap_.publishData_ for
            // the player's current road. Each element is shown as one page.
            return new EventWindow(TYPE_FIND_COMPANY, after, 1) { findCompanyList_ = v };
        }

        private bool ProFindCompany() {
            gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
            // The sound plays on the first frame of each page, because the counter is reset to 0
            // whenever a page is dismissed.
            if (newFindAnimCount_ == 0) {
                ap_.sndMana_.PlaySe(7);
            }
            newFindAnimCount_ += 4;
            if (87 <= newFindAnimCount_) {
                newFindAnimCount_ = 87;

                if (mySystem.ui.CanvasEx.GetKeyD(gc_, Key.A)) {
                    // A removes the page just shown. If entries remain, resetting the counter
                    // replays the reveal and the sound for the next one. When the list becomes
                    // empty, or is already empty, the window ends.
                    if (0 < findCompanyList_.Size()) {
                        findCompanyList_.RemoveElementAt(0);
                        newFindAnimCount_ = 0;
                        if (findCompanyList_.Size() <= 0) {
                            return true;
                        }
                    } else {
                        return true;
                    }
                }
            }
            return false;
        }

        private void DrawFindCompany(Graphics g) {
            int windowWidth = DISP_DIALOG_WITDH;
            int windowHeight = DISP_DIALOG_HEIGHT;
            main.AppData.DrawWindow(g, main.AppData.No.Cover, "新発見", windowWidth, windowHeight, 1);

            // The BlinkCount result is discarded here. The arrow and the mark below both depend on
            // GetFlag instead.
            blinkCount_.BlinkCount();

            mySystem.ui.GraphicsEx.SetClipEx(g, 0, TYPE_TITLE, 206, newFindAnimCount_);

            int roadType = ap_.player.myRoad_;
            // Reads the head of the list without a size check, so the list must be non-empty
            // whenever this draws. The Pro method ends the window as soon as the list becomes
            // empty.
            int eNum = ((int[])findCompanyList_.ElementAt(0))[0];
            string cName = ap_.publishData_[roadType][eNum].name;

            ap_.publishData_[ap_.player.myRoad_][eNum].Draw(g, 25, TYPE_PARAM_UP);

            g.SetColor(TYPE_DEBUG_HUMAN_ANIME, 121, DISP_WINDOW_WITDH);
            mySystem.ui.GraphicsEx.DrawAnchorString(g, "出版社", 83, TYPE_RANKING, 113, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
            // Centres the bracketed name by hand. It measures the whole string, takes its start
            // position inside a box 113 wide at x 83, then draws the brackets and the name
            // separately so they can use different colours. Each piece is shifted 3 pixels left,
            // with 5 extra pixels after the opening bracket and 5 more after the name.
            int cLen = g.GetFont(null).StringWidth("｢" + cName + "｣");
            int[] pos = mySystem.ui.GraphicsEx.GetAnchorPos(cLen, 0, 83, 69, 113, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
            g.SetColor(TYPE_DEBUG_HUMAN_ANIME, 121, DISP_WINDOW_WITDH);
            mySystem.ui.GraphicsEx.DrawStringEx(g, "｢", pos[0] - 3, 69);
            int aLen = g.GetFont(null).StringWidth("｢");
            g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
            mySystem.ui.GraphicsEx.DrawStringEx(g, cName, pos[0] + aLen + 5 - 3, 69);
            int bLen = g.GetFont(null).StringWidth(cName);
            g.SetColor(TYPE_DEBUG_HUMAN_ANIME, 121, DISP_WINDOW_WITDH);
            mySystem.ui.GraphicsEx.DrawStringEx(g, "｣", pos[0] + aLen + bLen + 5 + 5 - 3, 69);

            g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
            mySystem.ui.GraphicsEx.DrawStringEx(g, "を新しく発見しました", TYPE_FIND_COMPANY, 110);

            if (blinkCount_.GetFlag()) {
                mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), DISP_PAGE_ARRORW_SPACE, 109, 86, 21, 7, 5);
            }

            mySystem.ui.GraphicsEx.ClearClipEx(g);

            mySystem.ui.GraphicsEx.SetClipEx(g, 12, 86, TYPE_DEBUG_HUMAN_ANIME, TYPE_TITLE);
            objects.Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, 12, 104);
            mySystem.ui.GraphicsEx.ClearClipEx(g);

            if (blinkCount_.GetFlag()) {
                DrawMark(g, 19, 76, 3);
            }

            AddTouchListEx(2, 0, 0, 0, 0, 0, null);
        }

        // 2012/6/17
        public static EventWindow CreateChangeRhythm(int after) {
            EventWindow ret = new EventWindow(TYPE_CHANGE_RHYTHM, after, 1);
            // Keeps the working rhythm from the time the window opened, so that closing can tell
            // whether it changed.
            ret.changeRhythmOldState_ = ret.ap_.player.stateList[9];

            return ret;
        }

        private bool ProChangeRhythm() {
            // Changes take effect every frame, as the keys are pressed. The window has no cancel,
            // so closing keeps whatever was last chosen. Row 0 edits the working rhythm and row 1
            // edits lifeRyhthm_, each among three values.
            winFocus_[0] = FocusPro(winFocus_[0], 2, 0);
            if (winFocus_[0] == 0) {
                ap_.player.stateList[9] =
                    FocusPro(ap_.player.stateList[9], 3, 1);
            }
            else {
                ap_.lifeRyhthm_ = FocusPro(ap_.lifeRyhthm_, 3, 1);
            }

            gc_.SetSoftLabel(string.Empty, "戻る", null, null);
            if (mySystem.ui.CanvasEx.GetKeyD(gc_, Key.B)) {
                // On closing, the final working rhythm (0, 1 or 2) picks which fixed event to run,
                // and it runs only if CheckExeEvent allows it.
                if (ap_.player.stateList[9] == 0 && ap_.CheckExeEvent(TYPE_PARAM_UP)) {
                    ap_.ExeFixedEvent(TYPE_PARAM_UP);
                }
                if (ap_.player.stateList[9] == 1 && ap_.CheckExeEvent(TYPE_USE_ITEM)) {
                    ap_.ExeFixedEvent(TYPE_USE_ITEM);
                }
                if (ap_.player.stateList[9] == 2 && ap_.CheckExeEvent(TYPE_FAN_LIST)) {
                    ap_.ExeFixedEvent(TYPE_FAN_LIST);
                }

                // The estimate popup appears only if the working rhythm changed and actionState[1]
                // is 0.
                if (changeRhythmOldState_ != ap_.player.stateList[9] && ap_.player.actionState[1] == 0) {
                    Comic com = null;
                    // createType_ 2 or 3 takes the comic from serialIndex_. Any other type uses
                    // the last comic in comicList_.
                    if (ap_.player.createType_ == 2
                        || ap_.player.createType_ == 3) {
                        com = ap_.GetComic(ap_.player.serialIndex_);
                    }
                    else {
                        com = (Comic)ap_.comicList_.LastElement();
                    }
                    string[] rhythmName = new string[] {"過酷", "ふつう", "ゆっくり" };
                    // Hours worked per day for rhythms 0, 1 and 2 are 19, 15 and 12.
                    int rhythm = 15;
                    if (ap_.player.stateList[9] == 0) {
                        rhythm = 19;
                    }
                    if (ap_.player.stateList[9] == 1) {
                        rhythm = 15;
                    }
                    if (ap_.player.stateList[9] == 2) {
                        rhythm = 12;
                    }
                    int speed = ap_.player.GetCreateSpeed();
                    int remainWork = com.createEndPeriod_ - com.createNowPeriod_;
                    int kRhythm = speed * rhythm;
                    // Example: speed 2, rhythm 15 and remainWork 100 give kRhythm 30, nw_day 3 and
                    // nw_time 10 / 2 = 5. Adding (24 - 15) * 2 gives 23, which leaves nw_day at 3.
                    // Since 23 - 15 > 0, the estimate becomes 4 days.
                    int nw_day = remainWork / kRhythm;
                    int nw_time = (remainWork % kRhythm) / speed;
                    // When nw_day is 0 this subtracts. Example: remainWork 10 gives nw_time 5 - 9
                    // = -4. Integer division truncates toward zero, so nw_day stays 0 and the
                    // short "ending soon" text is used.
                    nw_time += (24 - rhythm) * (nw_day - 1);
                    nw_day += nw_time / 24;
                    nw_time %= 24;

                    if (0 < nw_time - rhythm) {
                        nw_day++;
                    }
                    string popupStr = string.Empty;
                    if (nw_day <= 0) {
                        popupStr = "まもなく終わりそうです。";
                    }
                    else {
                        // The rhythm name is indexed by stateList[9], which FocusPro holds among
                        // three values.
                        popupStr = rhythmName[ap_.player.stateList[9]] + "ﾘｽﾞﾑで " 
                            + nw_day + "日くらいで\n終わりそうです。";
                    }
                    ap_.AddPopup(CreatePopUpMessage(-1, ap_.player.headID_, ap_.player.bodyID_, popupStr, 0, 1));
                }

                // B ends the window whether or not a popup or event was queued.
                return true;
            }

            return false;
        }

        private void DrawChangeRhythm(Graphics g) {
            int windowWidth = DISP_DIALOG_WITDH;
            int windowHeight = DISP_DIALOG_HEIGHT;

            main.AppData.DrawWindow(g, main.AppData.No.Cover, "リズム変更", windowWidth, windowHeight, 1);

            // work is indexed by the working rhythm for row 0 and by lifeRyhthm_ for row 1. name
            // labels the three buttons on each row.
            string[] work = new string[] { "9：00～4：00", "9：00～23：00", "9：00～18：00" };
            string[] name = new string[] { "過酷", "ふつう", "ゆったり" };

            for (int i = 0; i < 2; i++) {
                g.SetColor(96, 128, 160);
                mySystem.ui.GraphicsEx.FillRectEx(g, 12, 26 + TYPE_FIND_ASSI * i, 205, TYPE_EXE_PLAN);
                g.SetColor(160, 160, 160);
                if (winFocus_[0] == i) {
                    g.SetColor(223, 160, 160);
                }
                mySystem.ui.GraphicsEx.DrawRectEx(g, 12, 26 + TYPE_FIND_ASSI * i, 205, TYPE_EXE_PLAN);
                // The touch IDs OR a group tag in the high bits with an index in the low bits:
                // 0x030000 for the two rows, and 0x190000 and 0x1A0000 for the buttons of rows 0
                // and 1.
                AddTouchListEx(3, 12, 28 + TYPE_FIND_ASSI * i, 206, 42, 0x030000 | i, kairo.unity.surface.TouchOption.Create(5).Margin(0, 0, 0, 0));

                g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE);
                if (i == 0) {
                    mySystem.ui.GraphicsEx.DrawStringEx(g, "作業中", TYPE_PARAM_UP, TYPE_NEXT_SERIAL);
                    mySystem.ui.GraphicsEx.DrawStringBoldEx(g, work[ap_.player.stateList[9]], 100, TYPE_NEXT_SERIAL,
                        mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
                }
                else if (i == 1) {
                    mySystem.ui.GraphicsEx.DrawStringEx(g, "創作なし", TYPE_PARAM_UP, 88);
                    mySystem.ui.GraphicsEx.DrawStringBoldEx(g, work[ap_.lifeRyhthm_], 100, 88,
                        mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
                }

                for (int j = 0; j < name.Length; j++) {
                    bool flag = false;
                    if (i == 0 && j == ap_.player.stateList[9]) {
                        flag = true;
                    }
                    if (i == 1 && j == ap_.lifeRyhthm_) {
                        flag = true;
                    }
                    // Horizontal offsets of the three buttons are 0, TYPE_FANLETTER_EVENT and 112.
                    int bWidth = 0;
                    if (j == 1) {
                        bWidth = TYPE_FANLETTER_EVENT;
                    }
                    if (j == 2) {
                        bWidth = 112;
                    }
                    // The selected button takes the second sprite frame, one frame width to the
                    // right in the source image. The label is centred at TYPE_MOVE + bWidth + 22
                    // by subtracting half its width.
                    int slide = flag ? 1 : 0;
                    mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(140), TYPE_PARAM_UP + bWidth, TYPE_CONFIDENCE_CHANGE
                        + i * TYPE_FIND_ASSI - 16, TYPE_FIND_COMPANY * slide, 0, TYPE_FIND_COMPANY, 24);
                    g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
                    mySystem.ui.GraphicsEx.DrawStringBoldEx(g, name[j], TYPE_MOVE + bWidth + 22 - g.GetFont(null).StringWidth(name[j]) / 2, TYPE_CONFIDENCE_CHANGE
                        + i * TYPE_FIND_ASSI, mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
                    if (i == 0) {
                        AddTouchListEx(3, TYPE_PARAM_UP + bWidth, TYPE_CONFIDENCE_CHANGE + i * TYPE_FIND_ASSI
                            - 16, TYPE_FIND_COMPANY, 24, 0x190000 | j, kairo.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
                    }
                    if (i == 1) {
                        AddTouchListEx(3, TYPE_PARAM_UP + bWidth, TYPE_CONFIDENCE_CHANGE + i * TYPE_FIND_ASSI
                            - 16, TYPE_FIND_COMPANY, 24, 0x1A0000 | j, kairo.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
                    }
                }

            }
        }

        
        // ブリンギング・アウェイ

        // 2012/7/3新規
        public static EventWindow CreateBringing(int after, script.Publisher pub) {
            // The publisher is kept on the window. The three random picks below go into
            // bringingComment_, which is written without ret, so every call overwrites the same
            // static array.
            EventWindow ret = new EventWindow(TYPE_BRINGING, after, 0);
            ret.winPub_ = pub;
            int[] i1 = new int[]{24, TYPE_TROPHY, 8};
            int[] i2 = new int[] { 2, 1};
            int[] i3 = new int[] { 44, 19};

            bringingComment_ = new int[3];
            // The random result indexes each table, so each slot gets one of that table's values:
            // three choices, then two, then two.
            bringingComment_[0] = i1[mySystem.ui.CanvasEx.GetRandInt(Canvas.GetInstance(),i1.Length)];
            bringingComment_[1] = i2[mySystem.ui.CanvasEx.GetRandInt(Canvas.GetInstance(), i2.Length)];
            bringingComment_[2] = i3[mySystem.ui.CanvasEx.GetRandInt(Canvas.GetInstance(), i3.Length)];

            return ret;
        }

        private bool ProBringing() {
            // bringingCount_ counts frames within the current step. When it reaches that step's
            // length, the step advances and the count restarts. On the last step the count keeps
            // growing.
            bringingCount_++;
            int[] i = new int[] { TYPE_AUTO_DENIAL, TYPE_MOVE, 10, 20, TYPE_PLAN};
            if (bringingCount_ >= i[bringingStep_]) {
                if (bringingStep_ < i.Length - 1) {
                    bringingStep_++;
                    bringingCount_ = 0;
                }
            }
            gc_.SetSoftLabel(string.Empty, "ｽｷｯﾌﾟ", null, null);
            if (mySystem.ui.CanvasEx.GetKeyD(gc_, Key.A)) {
                // A ends the window only after the last step has run for more than 10 frames. B,
                // labelled as skip, ends it at any time.
                if (bringingCount_ > 10 && bringingStep_ >= i.Length - 1) {
                    return true;
                }
            }
            if (mySystem.ui.CanvasEx.GetKeyD(gc_, Key.B)) {
                return true;
            }

            return false;
        }
    }
}
