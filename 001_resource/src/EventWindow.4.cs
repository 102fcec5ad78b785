/*
 * Renders and advances several kinds of event window: a general report, a circulation-change
 * window, a manuscript-delivery prompt, an award-race status view and a rising point number. It
 * also holds static helpers that draw message, extended and merchandising dialogs, and an instance
 * method that draws the assistant page. Each event kind has a static Create method that builds an
 * EventWindow with its type constant and the fields that kind needs. Its Pro method advances
 * counters or polls keys and returns true when the window is finished. Its Draw method renders
 * from those same fields. The counters bumped in Pro, such as circulationCount_ and
 * problemTransCount_, time the animations in the matching Draw.
 */
using script;
using mySystem.ui;
using mySystem.lib.counter;
using kairo.unity.ui;
using java.util;
using kairo.unity.surface;

namespace resource {
public partial class EventWindow
{
  /// <summary>
  /// Picks up to three lines of text from generalReportType. Types 1 and 2 show an old value and a
  /// new value, and type 3 names a plan. Any other type leaves str null, so only the window, the
  /// portrait and the possible button are drawn.
  /// </summary>
  void DrawGeneralReport(Graphics g){
    int wid = DISP_DIALOG_WITDH;
    int hei = DISP_DIALOG_HEIGHT;

    main.AppData.DrawWindow(g, 0, "報告", wid, hei, 1, null, true, true);

    // The clip height grows two pixels per tick of generalReportCount_, which reveals the text
    // gradually. For example, a count of 7 gives a 14-pixel clip, until the value reaches the
    // TYPE_AUTO_DENIAL cap.
    int size =  generalReportCount_*2;
    if(size > TYPE_AUTO_DENIAL){size = TYPE_AUTO_DENIAL;}

    string[] str = null;
    if(generalReportType == 1){
      str = new string[]{"所持知識の最大量", "<co=6060ff>"+generalReportVal_[0]+" → "+generalReportVal_[1]+"</co>", "になった!"};
    }
    if(generalReportType == 2){
      str = new string[]{"次回から投入できる知識量", "<co=6060ff>"+generalReportVal_[0]+" → "+generalReportVal_[1]+"</co>", "になった!"};
    }
    if(generalReportType == 3){
      // Here generalReportVal_[0] is used as an index into planData_, not as a number to display.
      str = new string[]{"プラン<co=6060ff>「"+ap_.planData_[generalReportVal_[0]].name+"」</co>", "熟練度アップ!", "効果が上がりそうだ!"};
    }

    GraphicsEx.SetClipEx(g, 20, TYPE_PLAN, 190, size);
    if(str != null){
      for(int i=0;i<str.Length;i++){
        // Every line shares the same base y, moved up 6 pixels per line to centre the block. Lines
        // are then spaced CALL_MENU_NETRANK apart. With three lines the base moves up by 18.
        int posY = TYPE_WINNING-str.Length*6;
        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
        g.DrawString2(str[i], 118 + GraphicsEx.getDrawOffsetPosX(), posY + 18 + GraphicsEx.getDrawOffsetPosY() + GraphicsEx.GetFontOffset(g) + CALL_MENU_NETRANK*i, 2);
      }
    }
    GraphicsEx.ClearClipEx(g);  

    GraphicsEx.SetClipEx(g, 12, TYPE_DELIVERY, 24, TYPE_BIG_EVENT);
    objects.Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, CALL_MENU_NETRANK, 83);
    GraphicsEx.ClearClipEx(g);

    // The blinking image and the confirm button appear only once the reveal count passes
    // TYPE_PLAN.
    if(generalReportCount_ > TYPE_PLAN){
      if(blinkCount_.BlinkCount()){
        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 205, 85, 86, 21, 7, 5);
      }
      DrawWindowBottom(g, wid, hei-14, "了解", true);
    }
  }

  /// <summary>
  /// DrawCirculation reads value[0] as the old figure and value[1] as the new one, so the array
  /// needs at least two entries. The six stars share one speed argument. Their third and fourth
  /// arguments cover every sign combination of dpos except straight up and straight down.
  /// </summary>
  static public EventWindow CreateCirculation(int after, Publisher pub, int[] value = null){
    EventWindow ev = new EventWindow(EventWindow.TYPE_CIRCULATION, after, 0);
    ev.winPub_ = pub;

    ev.circulationCount_  = 0;
    ev.circulationValue_ = value;

    objects.ObjectBase[] base_node = new objects.ObjectBase[6];
    
    int dpos = 1;
    base_node[0] = objects.ObjectBase.CreateGrowStar(EventWindow.TYPE_DETAILS, EventWindow.TYPE_SALE_COMIC, -dpos, -dpos, 3);
    base_node[1] = objects.ObjectBase.CreateGrowStar(EventWindow.TYPE_KNOW_EVENT, EventWindow.TYPE_EXE_PLAN, dpos, -dpos, 3);
    base_node[2] = objects.ObjectBase.CreateGrowStar(EventWindow.TYPE_BRINGING, EventWindow.TYPE_COMIC_PARAM_INFO, dpos, 0, 3);
    base_node[3] = objects.ObjectBase.CreateGrowStar(EventWindow.TYPE_PLAY_POINT, 71, dpos, dpos, 3);
    base_node[4] = objects.ObjectBase.CreateGrowStar(EventWindow.TYPE_USE_ITEM, 76, -dpos, dpos, 3);
    base_node[5] = objects.ObjectBase.CreateGrowStar(25, EventWindow.TYPE_CHANGE_RHYTHM, -dpos, 0, 3);

    // The stars are kept in a Vector so that ProCirculation can drop each one once its Process
    // call returns true.
    ev.growUpStar_ = new Vector();
    for(int i=0;i<base_node.Length;i++){
      ev.growUpStar_.AddElement(base_node[i]);
    }
    return ev;
  }

  private bool ProCirculation(){
    circulationCount_++;
    // The sound effect plays exactly once, on the fifth tick.
    if(circulationCount_ == 5){
      ap_.sndMana_.PlaySe(7);
    }

    // The loop walks from the last index down, so RemoveElementAt(i) shifts only elements that
    // have already been visited.
    for(int i=growUpStar_.Size()-1;0 <= i;i--){
      objects.ObjectBase node = (objects.ObjectBase)growUpStar_.ElementAt(i);
      if(node.Process()){
        growUpStar_.RemoveElementAt(i);
      }
    }

    // The 40-tick threshold matches DrawCirculation's switch from the old figure to the new one.
    // Closing input is ignored until the new figure has begun sliding in.
    if(gc_.GetKeyD(1048576) && circulationCount_ > 40){
      return true;
    }

    return false;
  }

  private void DrawCirculation(Graphics g){
    int wid = DISP_DIALOG_WITDH;
    int hei = DISP_DIALOG_HEIGHT;

    main.AppData.DrawWindow(g, 0, "発行部数変化", wid, hei, 1, null, true, false);
    GraphicsEx.DrawStringBoldEx(g, winPub_.name,        140, TYPE_SALE_COMIC, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);
    GraphicsEx.DrawStringBoldEx(g, winPub_.magazineName,140, TYPE_EVALUATION, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);

    int size =  confidenceChangeCount_*2;
    if(size > TYPE_GET_STATE){size = TYPE_GET_STATE;}

    // For the first 40 ticks the old figure is centred at x 140. The increase is shown to its
    // right for 11 of every 20 ticks (count%20 from 0 to 10), which makes it blink. With values
    // 120 and 135, it reads "+15万部" and starts 4 pixels past the right edge of "120万部".
    if(circulationCount_ < 40){
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawStringEx(g, circulationValue_[0]+"万部",  140, 79, 2);
      if(circulationCount_%20 <= 10){
        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
        int posX = 140 + g.GetFont(null).StringWidth(circulationValue_[0]+"万部")/2+4;
        GraphicsEx.DrawStringEx(g, "+"+(circulationValue_[1]-circulationValue_[0])+"万部", posX, 79);
      }
    }
    else{
      // From tick 40 on, selfCnt restarts at 0. It drives Graph.Easing between 100 and 79 for the
      // new figure's y. The 14-pixel clip hides the figure outside that strip.
      int selfCnt = circulationCount_ - 40;
      int posY = kairo.unity.graph.Graph.Easing(100, 79, 10, selfCnt, 0);
      GraphicsEx.SetClipEx(g, 60, TYPE_PROBLEM_TRANS, 160, 14);
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
      GraphicsEx.DrawStringEx(g, circulationValue_[1]+"万部",  140, posY, 2);
      GraphicsEx.ClearClipEx(g);
    }

    winPub_.Draw(g, 14, TYPE_DETAILS);

    // Stars are drawn only below GROW_UP_COUNT_MAX, even if some have not yet been removed by
    // ProCirculation.
    if(circulationCount_ < GROW_UP_COUNT_MAX){
      for(int i=growUpStar_.Size()-1;0 <= i;i--){
        objects.ObjectBase node = (objects.ObjectBase)growUpStar_.ElementAt(i);
        node.Draw(g);
      }
    }

    // The "原稿料UP" label appears from tick TYPE_AUTO_DENIAL onward. Its y is eased by the ticks
    // counted since that point.
    if(circulationCount_ >= TYPE_AUTO_DENIAL){
      int selfCnt = circulationCount_ - TYPE_AUTO_DENIAL;
      int posY = kairo.unity.graph.Graph.Easing(TYPE_FANLETTER_EVENT, TYPE_WINNING, 10, selfCnt, 100);
      GraphicsEx.DrawStringBoldEx(g, "原稿料UP", TYPE_EXE_PLAN, posY, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);
    }

    string str = "先生の人気で部数が増えました!";
    // The bottom strip is a light grey band. It holds the publisher's person, clipped to the band,
    // beside the fixed message.
    g.SetColor(222,222,222);
    GraphicsEx.FillRectEx(g, 12, hei-TYPE_MOVE, 206, 24);
    GraphicsEx.SetClipEx(g, 10, hei-TYPE_MOVE, TYPE_PARAM_UP, 24);
    objects.Human.DrawHuman(g, 0, winPub_.headID_, winPub_.bodyID_, CALL_MENU_PRIZE, hei-TYPE_WINNING +25);
    GraphicsEx.ClearClipEx(g);
    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    GraphicsEx.DrawAnchorString(g, str, TYPE_DEAD_LINE, hei-TYPE_MOVE+11+6, 1);
    AddTouchListEx(0x2, 0, 0, 0, 0, 0, null);
  }

  static public EventWindow CreateDelivery(int after){
    // The dialog is created in the object initializer, so it already exists on the first
    // ProDelivery call.
    EventWindow ev = new EventWindow(EventWindow.TYPE_DELIVERY, after, 0){
      dialog_ = CreateDialogWindow(-1, "今すぐ依頼された原稿を渡しますか?", 1)};
    return ev;
  }

  /// <summary>
  /// When the dialog finishes with pushed state 0, the current request is handed in early. That
  /// happens only if a request is active and its state is 1 or 2: the publisher's deadline is set
  /// to 0 and GameScene.DeadLineExe(true) runs straight away. In every finished case dialog_ is
  /// cleared and the window closes. A dialog that is already null also closes it.
  /// </summary>
  bool ProDelivery(){
    if(dialog_ != null && dialog_.Process()){
      if(this.dialog_.dialogPushState == 0){
        // int.MinValue marks that the player has no active request, and it guards the array
        // lookups below.
        if(ap_.player.requestIndex_ != int.MinValue){
          if(ap_.player.requestState_[ap_.player.requestIndex_] == 1 || ap_.player.requestState_[ap_.player.requestIndex_] == 2){
            Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
            pub.deadLine_ = 0;
            form.GameScene gsScene = (form.GameScene)ap_.forms_[main.AppData.FORMID_GAME];
            gsScene.DeadLineExe(true);
          }
        }
      }
      this.dialog_ = null;
      return true;
    }
    else if(dialog_ == null){
      return true;
    }
    return false;
  }

  private void DrawDelivery(Graphics g){
    if(dialog_ != null){
      dialog_.Draw(g);
    }
  }

  static public EventWindow CreateAwardRace(int after, Publisher pub, Comic com){
    // Both fields are required: DrawAwardRace reads winPub_ throughout, and winCom_ for the name
    // and the term checks.
    EventWindow ev = new EventWindow(EventWindow.TYPE_AWARD_RACE, after, 0){
      winPub_ = pub, winCom_ = com};
    return ev;
  }

  private bool ProAwardRace(){
    // The soft label is set again on every frame. Either key code ends the window at once.
    gc_.SetSoftLabel(string.Empty, "戻る", null, null);
    if(gc_.GetKeyD(4194304)){
      return true;
    }
    if(gc_.GetKeyD(1048576)){
      return true;
    }
    return false;
  
  }

  private void DrawAwardRace(Graphics g){
    int wid = DISP_DIALOG_WITDH;
    int hei = DISP_DIALOG_HEIGHT;

    main.AppData.DrawWindow(g, 0, winPub_.name+" 賞レースの状況", wid, hei, 1, null, true, false);

    // Works out the month of the next announcement and whether the current period counts as the
    // awards window. The cut-off is week 15, day 11. Example for an odd month 3: before the
    // cut-off the month shows as 3%12+1 = 4 and awards stays false. After the cut-off awards is
    // true, and a nominated publisher shows (4+1)%12+1 = 6.
    int month = ap_.player.stateList[3];
    int week  = ap_.player.stateList[4];
    int dayNo = ap_.player.stateList[5];

    bool awards = false;
    if(ap_.player.stateList[3] % 2 == 1){
      month = ap_.player.stateList[3]%12 +1;
      if(week > 15 || (week == 15 && dayNo >= 11)){
        awards = true;
        if(winPub_.nominatFlag_ == 1){
          month = (month+1)%12 +1;
        }
      }
    }
    else{
      // Example for an even month 4: after the cut-off the month shows (4+1)%12+1 = 6. Before it,
      // awards is true and the month stays 4, or becomes 6 if the publisher is nominated.
      if(week > 15 || (week == 15 && dayNo >= 11)){
        month = (ap_.player.stateList[3]+1)%12+1;
      }
      else{
        awards = true;
        if(winPub_.nominatFlag_ == 1){
          month = (month+1)%12 +1;
        }
      }
    }

    g.SetColor(220, 200, 172);
    GraphicsEx.DrawRectEx(g, TYPE_FAN_LIST, 24, 160, 20);
    g.SetColor(255, 255, 128);
    GraphicsEx.FillRectEx(g, TYPE_TROPHY, 25, 159, 19);

    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    GraphicsEx.DrawStringEx(g, "次の大賞発表", TYPE_SERIAL_EVENT, TYPE_READ_ONE_RESULT);
    GraphicsEx.DrawStringEx(g, month+"月15日", DISP_PAGE_ARRORW_SPACE, TYPE_READ_ONE_RESULT, 4);

    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(165), 14, TYPE_GENERAL_REPORT);

    // When getTrophyFlag_[2] is 1, the candidate line and advice are shown; otherwise a blue
    // congratulation is shown. The advice checks run in order and the first match wins: nominated
    // during the awards window, then the winning terms, then the nomination terms, then a general
    // fallback.
    string[] txt = new string[]{string.Empty, string.Empty};
    if(winPub_.getTrophyFlag_[2] == 1){
    	g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    	if(awards && winPub_.nominatFlag_ == 1){
      }
    	else{
    	  GraphicsEx.DrawStringEx(g, "候補作品 「"+winCom_.name_+"」", TYPE_SELIAL_BALLOON, TYPE_EVALUATION);
      }

      if(awards && winPub_.nominatFlag_ == 1){
        txt[0] = "今回はノミネートされませんで";
        txt[1] = "したが次回は頑張りましょう!";
      }
      else if(SerialEvent.TermAnalysis(ap_.subEvent, winPub_.winnigTerm_, winPub_.winnigTermStr_, winCom_, winPub_)){
        txt[0] = "いい調子です!今の人気を落と";
        txt[1] = "さないようにしましょう。";
      }
      else if(SerialEvent.TermAnalysis(ap_.subEvent, winPub_.nominatTerm_, winPub_.nominatTermStr_, winCom_, winPub_)){
    	  txt[0] = "大賞を狙うには少し人気が";
    	  txt[1] = "足りないかもしれません。";
      }
      else{
        txt[0] = "今のままでは厳しいです。";
    	  txt[1] = "人気上位を目指しましょう。";
      }
    }
    else{
      g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
      txt[0] = "既に大賞を受賞済です。";
    	txt[1] = "おめでとうございます。";
    }

    for(int i=0;i<txt.Length;i++){
      GraphicsEx.DrawStringEx(g, txt[i], 22, 79 + i*CALL_MENU_NETRANK);
    }

    GraphicsEx.SetClipEx(g, 196, TYPE_GENERAL_REPORT, TYPE_PLAN, TYPE_PARAM_UP);
    objects.Human.DrawHuman(g, 2, winPub_.headID_, winPub_.bodyID_, 196, 86);
    GraphicsEx.ClearClipEx(g);

    // The smaller font is used only for the footer note and is set back to 12 straight after.
    GraphicsEx.SetFontSize(g, 11);
    GraphicsEx.DrawStringBoldEx(g, "発表1ヶ月前まで連載する必要があります", 18, hei-CALL_MENU_NETRANK, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
    GraphicsEx.SetFontSize(g, 12);
    AddTouchListEx(0x2, 0, 0, 0, 0, 0, null);
  }

  static public EventWindow CreateProblemTrans(int after, int point){
    EventWindow ev = new EventWindow(EventWindow.TYPE_PROBLEM_TRANS, after, 0);
    ev.problemTransPoint_ = 0;
    ev.problemTransPoint_ = point;
    return ev;
  }

  private bool ProProblemTrans(){
    // The window closes on the eleventh call, when the count reaches 11.
    problemTransCount_++;
    if(problemTransCount_ > 10){
      return true;
    }
    return false;
  }

  private void DrawProblemTrans(Graphics g){
    int wid = DISP_WINDOW_WITDH;
    int hei = 218;

    // The anchor position becomes the global drawing offset for the number drawn next. That number
    // moves up one pixel per tick, starting from TYPE_TITLE.
    int[] nodeP = GraphicsEx.GetAnchorPos(wid, hei, 0, 0, 240, 240, 2);
    GraphicsEx.SetOffsetPos(nodeP[0], nodeP[1]);

    main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty+problemTransPoint_, 218, TYPE_TITLE-problemTransCount_, 1, 80, 8, 12, 0, 4);
  }

  /// <summary>
  /// Type 1 draws はい/いいえ buttons with touch codes 196608 and 196609, matching focus 0 and 1. Any
  /// other type draws a single 了解 button and registers the whole game screen under code 196608. The
  /// offset is reset to 0,0 at the end, so callers must set any offset again before further
  /// drawing.
  /// </summary>
  static public void DrawDialog(Graphics g, string[] text, int type, int focus){
    int wid = DISP_DIALOG_WITDH;
    int hei = DISP_DIALOG_HEIGHT;

    main.AppData.DrawWindow(g, 0, "メッセージ", wid, hei, 1, null, true, true);

    Canvas gc = Canvas.GetInstance();
    int[] offPos = GraphicsEx.GetOffSetPos();

    if(type == 1){
      DrawGeneralBottom(g, 20, hei-17, "はい", focus == 0);
      DrawGeneralBottom(g, wid/2 + 10, hei-17, "いいえ", focus == 1);
      AddTouchListEx(0x3, 20, hei - 34, wid/2-20, 18, 196608, TouchOption.Create().Margin(10, 0, 20, 20));
      AddTouchListEx(0x3, wid/2, hei - 34, wid/2-20, 18, 196609, TouchOption.Create().Margin(0, 10, 20, 20));
    }
    else{
      DrawGeneralBottom(g, wid/2-40, hei-17, "了解", false);
      AddTouchList(0x3, 0, 0, surface.GameView.GetInstance().GetGameWidth(), surface.GameView.GetInstance().GetGameHeight(), 196608, TouchOption.Create().Margin(0, 0, 10, 10));
    }

    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    for(int i=0;i<text.Length;i++){
      // The current drawing offset is subtracted from each line's position. The block moves up 6
      // pixels per extra line, so two lines start 6 pixels higher than one.
      GraphicsEx.DrawAnchorString(g, text[i], TYPE_BIG_EVENT-offPos[0], 87 + i*CALL_MENU_PRIZE + g.GetFont(null).GetHeight() - 6*(text.Length-1) - offPos[1] - 4, 187, TYPE_BRINGING, 2);
    }
    GraphicsEx.SetOffsetPos(0, 0);
  }

  /// <summary>
  /// Uses the same centred text layout as DrawDialog, one pixel lower. The title and button label
  /// come from the caller, and no touch region is registered here directly.
  /// </summary>
  static public void DrawExDialog(Graphics g, string title, string[] text, string button){
    int wid = DISP_DIALOG_WITDH;
    int hei = DISP_DIALOG_HEIGHT;

    main.AppData.DrawWindow(g, 0, title, wid, hei, 1, null, true, true);

    Canvas gc = Canvas.GetInstance();
    int[] offPos = GraphicsEx.GetOffSetPos();

    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    for(int i=0;i<text.Length;i++){
      GraphicsEx.DrawAnchorString(g, text[i], TYPE_BIG_EVENT-offPos[0], 84 + i*CALL_MENU_PRIZE + g.GetFont(null).GetHeight() - 6*(text.Length-1) - offPos[1], 187, TYPE_BRINGING, 2);
    }

    DrawWindowBottom(g, wid, hei-14, button, true);
    GraphicsEx.SetOffsetPos(0, 0);
  }

  static public void DrawCommodityDialog(Graphics g, string[] text, int focus, int pay, int evId){
    int wid = DISP_WINDOW_WITDH;
    int hei = 218;

    main.AppData.DrawWindow(g, 0, "商品化", wid, hei, 1, null, true, true);

    main.AppData ap = main.AppData.GetInstance();

    GraphicsEx.DrawImageEx(g, ap.commonImg.GetImg(117), 9, 25);
    GraphicsEx.DrawImageEx(g, ap.commonImg.GetImg(TYPE_FAN_LIST), TYPE_PLAN, TYPE_GO_OUT_HOME);
    objects.Human.DrawHuman(g, 2, ap.player.headID_, ap.player.bodyID_, 134, TYPE_COMIC_PARAM_INFO);

    int posX = CALL_MENU_NETRANK;
    // The icon is drawn only when evId-11 falls in 0 to 12. It is cut from a sheet 7 cells wide,
    // each cell TYPE_WINNING square. For example, evId 20 gives 9, which is column 2, row 1.
    if(evId != -1){
      int evTempId = evId -11;
      if(0 <= evTempId && 13 > evTempId){
        GraphicsEx.DrawImageEx(g, main.AppData.GetInstance().commonImg.GetImg(166), posX, 124, TYPE_WINNING*(evTempId%7), TYPE_WINNING*(evTempId/7), TYPE_WINNING, TYPE_WINNING);
      }
    }

    posX += TYPE_AUTO_DENIAL;

    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    for(int i=0;i<text.Length;i++){
      GraphicsEx.DrawAnchorString(g, text[i], posX, 136 + CALL_MENU_NETRANK*i, 1);
    }
    GraphicsEx.DrawStringEx(g, "報酬", posX, 168);
    GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(pay)+"万円", posX+85, 168, 4);

    // The accept and decline buttons use the same codes 196608 and 196609 as DrawDialog's yes and
    // no. They match focus values 0 and 1.
    DrawGeneralBottom(g, 24, hei-17, "受ける", (focus==0));
    AddTouchListEx(0x3, 24, 180, 80, 24, 196608, null);
    DrawGeneralBottom(g, 132, hei-17, "断る", (focus==1));
    AddTouchListEx(0x3, 132, 180, 80, 24, 196609, null);
  }

  /// <summary>
  /// mode sets the title suffix and the button label: 0 hire, 1 info, 2 growth, 3 discovery. Mode 1
  /// also draws the portrait with sex value 2. A mode outside 0 to 3 leaves the plain title and an
  /// empty button label.
  /// </summary>
  private void DrawAssistantPage(Graphics g, int mode, int index, int size, int focus){
    int wid = DISP_WINDOW_WITDH;
    int hei = 218;

    string title = "アシスタント";
    int sex = 0;
    string botStr = string.Empty;
    if(mode == 0){
      sex = 0;
      title += "の採用";
      botStr = "雇用する";
    }
    if(mode == 1){
      sex = 2;
      title += "の情報";
      botStr = "解雇する";
    }
    if(mode == 2){
      sex = 0;
      title += "の成長";
      botStr = "決定";
    }
    if(mode == 3){
      sex = 0;
      title += "を発見";
      botStr = "閉じる";
    }

    bool pageMove = false;
    // The page counter and the left and right touch halves, codes 65552 and 65554, appear only
    // when size is above 1 and neither size nor focus is int.MinValue. For example, focus 0 with
    // size 3 shows "1/3".
    if(1 < size && size != int.MinValue && focus != int.MinValue){
      title += "　"+(focus+1)+"/"+size;
      pageMove = true;
    }
  
    main.AppData.DrawWindow(g, -1, title, wid, hei, 1, null, true, false);
    main.AppData.DrawBox(g, 8, TYPE_NEW_FIND, 218, 137);
    if(pageMove){
      main.AppData.DrawMoveArrow(g, 1, 2, 20, 5, DISP_PAGE_ARRORW_SPACE);
      AddTouchListEx(0x1, 0, 0, 120, TYPE_WINNING, 65552, kairo.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
      AddTouchListEx(0x1, 120, 0, 120, TYPE_WINNING, 65554, kairo.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
    }

    // index must be a valid position in assiData_. It is not checked here.
    AssistantData asd = ap_.assiData_[index];

    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    GraphicsEx.DrawAnchorString(g, asd.name, 0, TYPE_DEAD_LINE, wid, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(127), 10, TYPE_NEW_FIND);

    g.SetColor(TYPE_EVALUATION, 112, 112);
    GraphicsEx.DrawStringEx(g, "月給", 96, 76);
    GraphicsEx.DrawStringEx(g, "所持ﾌﾟﾗﾝ", 84, 102);
    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(asd.pay_)+"万円", 185, 76, 2);
    // A havePlan_ of 0 means no plan and shows "なし". Any other value is an index into planData_.
    if(asd.havePlan_ != 0){
      GraphicsEx.DrawAnchorString(g, ap_.planData_[asd.havePlan_].name, 185, 102, 2);
    }
    else{
      GraphicsEx.DrawAnchorString(g, "なし", 185, 102, 2);
    }

    if(mode == 0 || mode == 1 || mode == 3){
      objects.Human.DrawHuman(g, sex, asd.headID, asd.bodyID, TYPE_DEAD_LINE, 89);
    }
    if(mode == 2){
      objects.Human.DrawHuman(g, sex, asd.headID, asd.bodyID, TYPE_DEAD_LINE, 89);
    }

    g.SetColor(101,188,255);
    GraphicsEx.DrawRectEx(g, 24, 127, 189, TYPE_GROW_ASSI);
    g.SetColor(249,249,249);
    GraphicsEx.FillRectEx(g, 25, 128, 187, TYPE_PLAN);

    g.SetColor(TYPE_EVALUATION, 112, 112);
    // Skill labels 1 and 2 from Player.skillStrList are paired with param_[0] and param_[1]. Those
    // values are drawn as number images.
    GraphicsEx.DrawStringEx(g, Player.skillStrList[1], TYPE_NEXT_SERIAL, 148);
    main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty+asd.param_[0], 108, 137, 1, 80, 8, 12, 0, 4);
    GraphicsEx.DrawStringEx(g, Player.skillStrList[2], 136, 148);
    main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty+asd.param_[1], 202, 137, 1, 80, 8, 12, 0, 4);

    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
    GraphicsEx.DrawAnchorString(g, asd.introduce, wid/2, 176, 2);

    int colVal = GraphicsEx.DEFAULT_COLOR_BLACK;
    if(mode == 1){
      colVal = GraphicsEx.DEFAULT_COLOR_RED;
    }
    DrawWindowBottom(g, wid, hei-14, botStr, true);
  }
}
}
