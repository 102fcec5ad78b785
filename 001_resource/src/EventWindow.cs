/*
 * Runs three sub-windows of the event window: an outing flow, an assistant raise picker and an
 * item use or discard prompt. Each has a Create factory, a Pro step that reads keys, changes state
 * and returns true when done, and a Draw step keyed on the same winExeNum_ state. The outing moves
 * from 0 (choose a destination) to 1 (time passes) to 2 (the hourly result animation) and ends at
 * 3 (home). GoOutStart pays the costs, ProGoOutHome counts minutes down and calls GoOutExe on each
 * hour, and GoOutAnim then returns to 1 or moves to 3. Shared goOut fields carry the values of
 * these steps to DrawGoOutHome.
 */
using System;
using kairo.unity.ui;
using kairo.unity.@event;
using kairo.unity.surface;
using kairo.unity.util;
using mySystem.ui;
using main;
using define;
using script;
using objects;
using java.util;
using mapObj;

namespace resource {
/// <summary>
/// イベントのサブウインドウ
/// </summary>
public partial class EventWindow {
	/// <summary>
	/// お出かけウインドウの描画
	/// </summary>
		private void DrawGoOutHome(Graphics g) {
			// State 0 draws the destination list, with stamina and knowledge in the header boxes,
			// three rows from scrollFocus_, and a status line that judges the focused row.
			if(winExeNum_ == 0) {
				int winWidth = DISP_WINDOW_WITDH;
				int winHeight = 218;
				AppData.DrawWindow(g,-1,"出かける",winWidth,winHeight,1,null,true,false);
				AppData.DrawBox(g,8,TYPE_SELIAL_BALLOON,218,136);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
				GraphicsEx.DrawRectEx(g,9,23,107,CALL_MENU_NETRANK);
				g.SetColor(Graphics.GetColorOfRGB(182,255,182));
				GraphicsEx.FillRectEx(g,10,24,TYPE_EVALUATION,CALL_MENU_PRIZE);
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(2),19,22,194,163,TYPE_REQUEST,CALL_MENU_NETRANK);
				// Stamina is stored at ten times the shown value, so it is divided by 10 here and
				// in each check against hours.
				AppData.DrawNumImage(g,ap_.commonImg.GetImg(1),""+ap_.player.physicalPoint_/10,100,TYPE_DEBUG_HUMAN_ANIME,1,GROW_UP_COUNT_MAX,8,12,0,4);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
				GraphicsEx.DrawRectEx(g,117,23,107,CALL_MENU_NETRANK);
				g.SetColor(Graphics.GetColorOfRGB(182,255,182));
				GraphicsEx.FillRectEx(g,118,24,TYPE_EVALUATION,CALL_MENU_PRIZE);
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(2),127,22,194,179,TYPE_REQUEST,CALL_MENU_NETRANK);
				AppData.DrawNumImage(g,ap_.commonImg.GetImg(1),""+ap_.player.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE],215,TYPE_DEBUG_HUMAN_ANIME,1,GROW_UP_COUNT_MAX,8,12,0,4);
				// At or over the maximum, an extra marker goes beside the knowledge number and the
				// status line below says knowledge is full.
				bool limitKnow = ap_.player.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE]
					>= ap_.player.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE_MAX];
				if(limitKnow) {
				   GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(174),177,24);
				}
				DrawVerticalScroll(g,DISP_SCROLL_BAR_X,TYPE_SELIAL_BALLOON,3,137,-1,goOutList_.Size(),3);
				int[] offset = GraphicsEx.GetOffSetPos();
				int drawNum = 0;
				GoOutData focusData = null;
				for(int i = scrollFocus_;i < scrollFocus_+3;i++) {
					if(i < goOutList_.Size()) {
						GoOutData getData = (GoOutData)goOutList_.ElementAt(i);
						GraphicsEx.AddOffSet(10,1);
						// The focused row is remembered so that the status line below can judge
						// its stamina and return time.
						if((scrollFocus_+drawNum) == winFocus_[0]) {
							focusData = getData;
						}
						// A cost the player cannot pay draws the name and price in red, but the
						// row can still be focused; the refusal comes only on decide in
						// ProGoOutHome.
						bool enoughMoney = (getData.cost_ <= ap_.player.haveMoney);
						int focusPos = ((scrollFocus_+drawNum) == winFocus_[0] ? 1 : 0);
						GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(131),18,TYPE_FIND_ASSI+drawNum*TYPE_MOVE,0,focusPos*TYPE_MOVE,180,TYPE_MOVE);
						// A destination visited before shows its play count followed by the
						// counter word; an unvisited one shows an image instead. GoOutStart sets
						// goOutFirstFlag_ to 1.
						if(ap_.goOutFirstFlag_[getData.ID] == 1) {
							g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
							GraphicsEx.DrawAnchorString(g,""+getData.playNum,TYPE_DEAD_LINE,TYPE_GENERAL_REPORT+drawNum*TYPE_MOVE,4);
							g.SetColor(24,97,149);
							GraphicsEx.DrawStringEx(g,"回",TYPE_MOVE,TYPE_GENERAL_REPORT+drawNum*TYPE_MOVE);
						} else {
							GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(TYPE_MOVE),19,TYPE_KNOW_EVENT+drawNum*TYPE_MOVE);
						}
						if(enoughMoney) {
							g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						} else {
							g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
						}
						GraphicsEx.DrawStringEx(g,getData.name_,TYPE_BRINGING,TYPE_GENERAL_REPORT+drawNum*TYPE_MOVE);
						// A cost of 0 or less is shown as free in blue rather than as an amount.
						if(getData.cost_ <= 0) {
							g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
							GraphicsEx.DrawStringEx(g,"無料",168,GROW_UP_COUNT_MAX+drawNum*TYPE_MOVE);
						} else {
							if(enoughMoney) {
								g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
							} else {
								g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
							}
							GraphicsEx.DrawAnchorString(g,CanvasEx.CommaSeparate(getData.cost_),166,GROW_UP_COUNT_MAX+drawNum*TYPE_MOVE,4);
							if(enoughMoney) {
								g.SetColor(24,97,149);
							} else {
								g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
							}
							GraphicsEx.DrawStringEx(g,"万円",168,GROW_UP_COUNT_MAX+drawNum*TYPE_MOVE);
						}
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.DrawAnchorString(g,getData.costTime_+"時間",190,TYPE_GENERAL_REPORT+drawNum*TYPE_MOVE,4);
						// Each row gets a touch area tagged with its list index i, so a tap
						// selects the same item that the key focus would.
						AddTouchListEx(11,18,TYPE_FIND_ASSI+drawNum*TYPE_MOVE,180,TYPE_MOVE,196608|i, TouchOption.Create(CALL_MENU_NETRANK).Margin(0,0,0,0));
						GraphicsEx.AddOffSet(-10,-1);
						drawNum++;
					}
				}
				g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
				GraphicsEx.DrawRectEx(g,9,182,216,24);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
				GraphicsEx.FillRectEx(g,10,183,215,23);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				bool hasKuru = false;
				// Any room object of def type 4 whose data name equals the parking string halves
				// the hours. GoOutStart repeats the same scan, so the preview and the real cost
				// agree.
				Vector roomObjList = ap_.GetRoomAllObj();
				for(int i = 0;i < roomObjList.Size();i++) {
					RoomObject ro = (RoomObject)roomObjList.ElementAt(i);
					if(ro.defType == 4 && ap_.objData_[ro.defType][ro.objType_].name.Equals("駐車場")) {
						hasKuru = true;
					}
				}
				string downStr = string.Empty;
				// The checks run in the same order as on decide: stamina before knowledge. A
				// stamina of 3 shown against a 3-hour trip already fails, because the test is <=.
				if(focusData != null && (ap_.player.physicalPoint_/10) <= focusData.costTime_) {
					g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
					downStr = "体力が足りません";
					GraphicsEx.DrawAnchorString(g,downStr,118,201,2);
				} else if(limitKnow) {
					g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
					downStr = "知識が最大です";
					GraphicsEx.DrawAnchorString(g,downStr,118,201,2);
				} else if(focusData != null) {
					int reduceNum = focusData.costTime_;
					if(hasKuru) {
						reduceNum = reduceNum/2;
					}
					// Example: hour 22 and a 5-hour trip with parking give 5/2 = 2 hours, so
					// (22+2)%24 shows a return at 0:00 and 2 stamina lost.
					int outBackTime = (ap_.player.stateList[(int)InCalcDef.STATE_TYPE.HOUR] + reduceNum)%24;
					downStr = outBackTime+":00に帰宅して､"+"体力が"+reduceNum+"減ります。";
					GraphicsEx.DrawStringEx(g,downStr,CALL_MENU_NETRANK,201);
				}
				GraphicsEx.SetClipEx(g,DISP_DLG_BOX_SIZE,180,TYPE_GROW_ASSI,TYPE_PLAN);
				Human.DrawHuman(g,3,0,ap_.player.headID_,ap_.player.bodyID_,DISP_DLG_BOX_SIZE,204);
				g.ClearClip();
				if(dialog_ != null) {
					GraphicsEx.SetOffsetPos(0,0);
					dialog_.Draw(g);
				}
			}
			// States 1 to 3 share one layout. A dialog, such as the early-return question,
			// replaces the whole window while it is open.
			if(winExeNum_ == 1 || winExeNum_ == 2 || winExeNum_ == 3) {
				if(dialog_ != null) {
					dialog_.Draw(g);
					return;
				}
				int winWidth = DISP_WINDOW_WITDH;
				int winHeight = 218;
				AppData.DrawWindow(g,-1,"出かける",winWidth,winHeight,1,null,true,false);
				AppData.DrawBox(g,8,TYPE_SELIAL_BALLOON,218,138);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				// The return hour adds the remaining hours to the current hour. GoOutExe advances
				// the hour and lowers goOutTime_ together, so the label stays fixed during the
				// outing.
				GraphicsEx.DrawAnchorString(g,(goOutTime_+ap_.player.stateList[(int)InCalcDef.STATE_TYPE.HOUR])%24+":00時までおでかけ",119,TYPE_REQUEST,2);
				GraphicsEx.AddOffSet(7,CALL_MENU_PRIZE);
				g.SetColor(96,169,148);
				GraphicsEx.DrawRectEx(g,24,TYPE_TROPHY,TYPE_CONFIDENCE_CHANGE,TYPE_AUTO_DENIAL);
				GoOutData focusData = (GoOutData)goOutList_.ElementAt(winFocus_[0]);
				int backImg = 19;
				// A background_ of 1 swaps the scene image; any other value keeps the default.
				if(focusData.background_ == 1) {
					backImg = TYPE_DEAD_LINE;
				}
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(backImg),25,TYPE_REQUEST);
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(2),20,TYPE_TITLE,194,163,TYPE_TROPHY,CALL_MENU_NETRANK);
				AppData.DrawNumImage(g,ap_.commonImg.GetImg(1),""+ap_.player.physicalPoint_/10,89,TYPE_GO_OUT_HOME,1,GROW_UP_COUNT_MAX,8,12,0,4);
				GraphicsEx.SetClipEx(g,24,TYPE_TROPHY,TYPE_CONFIDENCE_CHANGE,TYPE_AUTO_DENIAL);
				if(winExeNum_ == 1) {
					Human.DrawHuman(g,1,ap_.player.headID_,ap_.player.bodyID_,TYPE_BIG_EVENT,78);
				} else {
					Human.DrawHuman(g,1,0,ap_.player.headID_,ap_.player.bodyID_,TYPE_BIG_EVENT,78);
				}
				// During the first result step, the mark blinks over the scene while the counter
				// flag is set.
				if(winExeNum_ == 2 && goOutAnimStep_ == 0 && goOutAnimCount_.GetFlag()) {
					DrawMark(g,TYPE_USE_ITEM,TYPE_KNOW_EVENT,3);
				}
				GraphicsEx.ClearClipEx(g);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString(g,focusData.name_,94,TYPE_FANLETTER_EVENT,102,0,GraphicsEx.ANCHOR_WIDTH_CENTER);
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(7),113,TYPE_CONFIDENCE_CHANGE,120,166,TYPE_PROBLEM_TRANS,10);
				// The bar fills in proportion to the minutes left. Example: 90 of 180 minutes
				// gives 50, so the fill is half of the full width. Once no hours remain, the fill
				// is forced to 0.
				int per = goOutNowMinute_*100 / goOutAllMinute_;
				per = TYPE_GENERAL_REPORT*per/100;
				if(per < 0) {
					per = 0;
				}
				if(goOutTime_ <= 0) {
					per = 0;
				}
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(7),115,TYPE_FIRST_STAGE_THEME,122,176,per,6);
				if(goOutTime_ != 0) {
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					GraphicsEx.DrawAnchorString(g,goOutTime_+"時間",158,88,4);
				}
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(7),21,98,1,TYPE_DELIVERY,182,TYPE_SELIAL_BALLOON);
				if(winExeNum_ == 2 || winExeNum_ == 3) {
					string getStr = string.Empty;
					// A gain above 0 is written with a plus sign. A value of 0 or below is written
					// as it stands, so a loss shows its own minus.
					if(goOutExeType_ == 0) {
						if(0 < goOutExePoint_) {
							getStr = "お金 +"+goOutExePoint_+"万円";
						} else {
							getStr = "お金 "+goOutExePoint_+"万円";
						}
					}
					if(goOutExeType_ == 1) {
						if(0 < goOutExePoint_) {
							getStr = "体力 +"+goOutExePoint_+"";
						} else {
							getStr = "体力 "+goOutExePoint_+"";
						}
					}
					if(goOutExeType_ == 2) {
						if(0 < goOutExePoint_) {
							getStr = "知識 +"+goOutExePoint_+"";
						} else {
							getStr = "知識 "+goOutExePoint_+"";
						}
					}
					// Types 3 and 4 both count as know-how. They differ only in which comic table,
					// theme or stage, goOutExeTypeId_ indexes.
					if(goOutExeType_ == 3 || goOutExeType_ == 4) {
						if(0 < goOutExePoint_) {
							getStr = "ノウハウ +"+goOutExePoint_+"";
						} else {
							getStr = "ノウハウ "+goOutExePoint_+"";
						}
					}
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					GraphicsEx.SetClipEx(g,23,99,178,17);
					// goOutAnimPos_ starts at 16 and is lowered by GoOutAnim, so each text line
					// slides up into its clip box until it rests at offset 0.
					GraphicsEx.DrawAnchorString(g,goOutExeStr_,0,113+goOutAnimPos_[0],winWidth,0,GraphicsEx.ANCHOR_WIDTH_CENTER);
					GraphicsEx.ClearClipEx(g);
					GraphicsEx.SetClipEx(g,23,116,178,17);
					GraphicsEx.DrawAnchorString(g,getStr,0,129+goOutAnimPos_[1],winWidth,0,GraphicsEx.ANCHOR_WIDTH_CENTER);
					GraphicsEx.ClearClipEx(g);
				}
				GraphicsEx.SetClipEx(g,173,130,TYPE_BIG_EVENT,25);
				Human.DrawHuman(g,2,0,ap_.player.headID_,ap_.player.bodyID_,177,147);
				GraphicsEx.ClearClipEx(g);
				if(winExeNum_ == 2 || winExeNum_ == 3) {
					// Type 0 (money) uses the simple centred text in the else branch. Other types
					// draw an icon and a number, or for know-how a level and a progress bar.
					if(goOutExeType_ != 0) {
						int ownNum = 0;
						if(goOutExeType_ == 1) {
							ownNum = ap_.player.physicalPoint_/10;
							GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(2),71,138,194,163,TYPE_REQUEST,CALL_MENU_NETRANK);
						}
						if(goOutExeType_ == 2) {
							ownNum = ap_.player.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE];
							GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(2),71,138,194,179,TYPE_REQUEST,CALL_MENU_NETRANK);
						}
						if(goOutExeType_ == 3 || goOutExeType_ == 4) {
							ComicData getCom = null;
							if(goOutExeType_ == 4) {
								getCom = ap_.comTheme_[goOutExeTypeId_];
							} else {
								getCom = ap_.comStage_[goOutExeTypeId_];
							}
							// For know-how, ownNum stays unused because the number branch below
							// skips types 3 and 4. The level and bar are drawn instead.
							ownNum = 100;
							GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(TYPE_DETAILS),24,138,120,0,24,24);
							GraphicsEx.DrawStringEx(g,getCom.name,TYPE_KNOW_EVENT,154);
							float per3 = 0.0f;
							int disLv = getCom.Lv;
							// Before step 3, the bar shows the saved createNum against the current
							// level's threshold. In step 3 it counts up from the value before the
							// gain.
							if(goOutAnimStep_ < 3) {
								per3 = (float)getCom.createNum / (float)ComicData.LvUpTable[getCom.Lv];
							} else if(goOutAnimStep_ == 3) {
								// Example: Lv 2 with a threshold of 10, an old value of 8 and a
								// gain of 3. GoOutExe has already made Lv 3 with createNum 0, so
								// disLv drops back to 2. numDis then counts 8, 9, 10, and at 10
								// the shown level returns to 3.
								int passNum = AppData.Clamp(goOutAnimCount_.GetPassCount(),0,goOutExePoint_);
								int numDis = goOutExeDispOldPoint_+passNum;
								if(getCom.createNum == 0) {
									disLv--;
								}
								per3 = (float)numDis / (float)ComicData.LvUpTable[disLv];
								if(numDis >= ComicData.LvUpTable[disLv]) {
									disLv++;
								}
							}
							// The ratio is clamped to 0–1 and scaled to a 63-pixel fill, so a full
							// or overflowing bar never draws past its frame.
							int per2 = (int)(AppData.Clamp(per3,0.0f,1.0f)*63.0f);
							DrawMark(g,144,141,0);
							AppData.DrawNumImage(g,ap_.commonImg.GetImg(1),""+disLv,167,139,1,TYPE_COMIC_PARAM_INFO,10,12,0,4);
							g.SetColor(Graphics.GetColorOfRGB(89,89,89));
							GraphicsEx.DrawRectEx(g,102,153,TYPE_GENERAL_REPORT,6);
							g.SetColor(255,214,TYPE_GENERAL_REPORT);
							GraphicsEx.FillRectEx(g,103,154,per2,5);
						}
						GraphicsEx.SetClipEx(g,108,138,TYPE_TROPHY,CALL_MENU_PRIZE);
						// In step 2 the gained amount blinks with a sign glyph to its left. The
						// glyph offset differs for positive and non-positive values to fit the
						// different number widths.
						if(winExeNum_ == 2 && goOutAnimStep_ == 2) {
							if(goOutAnimCount_.GetFlag()) {
								if(0 < goOutExePoint_) {
									int size = AppData.DrawNumImage(g,ap_.commonImg.GetImg(1),""+goOutExePoint_,139,140,1,GROW_UP_COUNT_MAX,8,12,0,4);
									GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(1),139-size-8-3,142,82,82,8,8);
								} else {
									int size = AppData.DrawNumImage(g,ap_.commonImg.GetImg(1),""+goOutExePoint_,139,140,1,TYPE_AWARD_RACE,8,12,0,4);
									GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(1),139-size-8+3+1+1+2,142,82,69,8,8);
								}
							}
						} else if(goOutExeType_ != 3 && goOutExeType_ != 4) {
							// Outside step 2, the current total slides in from goOutAnimPos_[2],
							// which step 3 lowers to 0.
							AppData.DrawNumImage(g,ap_.commonImg.GetImg(1),""+ownNum,139,139+goOutAnimPos_[2]+1,1,GROW_UP_COUNT_MAX,8,12,0,4);
						}
						GraphicsEx.ClearClipEx(g);
					} else {
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.SetClipEx(g,22,138,160,CALL_MENU_PRIZE);
						if(winExeNum_ == 2 && goOutAnimStep_ == 2) {
							if(goOutAnimCount_.GetFlag()) {
								GraphicsEx.DrawAnchorString(g,goOutExePoint_+"万円",winWidth/2,152,2);
							}
						} else {
							// Money shows the running total of this outing, which GoOutStart
							// resets to 0, instead of the player's balance.
							GraphicsEx.DrawAnchorString(g,"合計"+goOutExeAllMoney_+"万円",winWidth/2,152+goOutAnimPos_[2],2);
						}
						GraphicsEx.ClearClipEx(g);
					}
				}
				GraphicsEx.AddOffSet(-7,-15);
				// In state 3 the OK button appears only when no hours remain. In states 1 and 2
				// the go-home button shows while hours remain, with its sub colour gray during a
				// result.
				if(winExeNum_ == 3) {
					if(goOutTime_ <= 0) {
						DrawWindowBottom(g,winWidth,winHeight-14,"了解",true,-1,-1,-1);
					}
				} else {
					if(goOutTime_ > 0) {
						int subColor = winExeNum_ == 2 || winExeNum_ == 3 ? GraphicsEx.DEFAULT_COLOR_GRAY : GraphicsEx.DEFAULT_COLOR_BLACK;
						DrawWindowBottom(g,winWidth,winHeight-14,"帰宅する",true,-1,subColor,-1);
					}
				}
			}
		} 
		/// <summary>
		/// お出かけ (0 行き先, 1 お出かけ中, 2 結果, 3 帰宅)
		/// </summary>
		public static EventWindow CreateGoOutHome(int after) {
			// The window reads the application's outing list itself, so playNum changes made in
			// GoOutStart stay on the shared entries.
			EventWindow win = new EventWindow(TYPE_GO_OUT_HOME,after,1);
			win.goOutList_ = win.ap_.goOutList_;
			// The result text starts empty because the draw code reads it before the first
			// GoOutExe.
			win.goOutExeStr_ = string.Empty;
			return win;
		}
		
		private bool ProGoOutHome() {
			// The soft label is set again on every frame that this window processes.
			gc_.SetSoftLabel(string.Empty,"戻る",null,null);
			// An open dialog takes the keys. A yes to its question (type 1) goes out from the list
			// and comes home early otherwise; a message (type 0) only closes.
			if(dialog_ != null) {
				if(dialog_.Process()) {
					if(dialog_.dialogType_ == 1 && dialog_.dialogPushState == 0) {
						if(winExeNum_ == 0) {
							GoOutStart();
						} else {
							goOutTime_ = 0;
							winExeNum_ = 3;
						}
					}
					dialog_ = null;
				}
				return false;
			}
			// State 0 returns true on cancel, which closes the window without any cost.
			if(winExeNum_ == 0) { //行き先
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_CANCEL)) {
					return true;
				}
				// The list shows three rows, so the scroll keeps the focus among them.
				winFocus_[0] = FocusPro(winFocus_[0],goOutList_.Size(),0);
				if(winFocus_[0] < scrollFocus_) {
					scrollFocus_ = winFocus_[0];
				}
				if(scrollFocus_+2 < winFocus_[0]) {
					scrollFocus_ = winFocus_[0]-2;
				}
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_DECIDE)) {
					// The same refusals, in the same order, as the line under the list.
					GoOutData data = (GoOutData)goOutList_.ElementAt(winFocus_[0]);
					if((ap_.player.physicalPoint_/10) <= data.costTime_) {
						dialog_ = CreateDialogWindow(-1,"体力が足りません",0);
					} else if(ap_.player.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE] >= ap_.player.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE_MAX]) {
						dialog_ = CreateDialogWindow(-1,"知識が最大です",0);
					} else if(data.cost_ > ap_.player.haveMoney) {
						dialog_ = CreateDialogWindow(-1,"お金が足りません",0);
					} else {
						dialog_ = CreateDialogWindow(-1,data.name_+"に出かけますか?",1);
					}
				}
			} else if(winExeNum_ == 1) { //お出かけ中
				// Cancel or decide during the outing only asks first. The dialog branch above sets
				// the time to 0 and goes to state 3 on a yes, with no refund.
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_CANCEL) || CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_DECIDE)) {
					dialog_ = CreateDialogWindow(-1,"帰宅しますか?",1);
					return false;
				}
				// Counting down from hours*60, GoOutExe runs each time the remainder is a multiple
				// of 60. For 3 hours that is at 120, 60 and 0, each step landing on those values.
				goOutNowMinute_ -= GO_OUT_MINUTE_SPEED;
				if(goOutNowMinute_ % 60 == 0) {
					GoOutExe();
				}
			} else if(winExeNum_ == 2) { //結果
				GoOutAnim();
			} else { //帰宅
				// State 3 waits for decide alone and then reports the window as finished.
				return CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_DECIDE);
			}
			return false;
		}
		
		private void GoOutStart() {
			// The focused row is the one that was confirmed, because the dialog does not move
			// winFocus_[0].
			GoOutData data = (GoOutData)goOutList_.ElementAt(winFocus_[0]);
			Vector roomObjList = ap_.GetRoomAllObj();
			int reduceNum = data.costTime_;
			for(int i = 0;i < roomObjList.Size();i++) {
				RoomObject ro = (RoomObject)roomObjList.ElementAt(i);
				// Only the halving matters, so a second parking object changes nothing. The result
				// is integer division, so 5 hours becomes 2.
				if(ro.defType == 4 && ap_.objData_[ro.defType][ro.objType_].name.Equals("駐車場")) {
					reduceNum = data.costTime_/2;
				}
			}
			// Money and stamina are taken at the start. Stamina is scaled by 10 to match its
			// stored unit: 2 hours costs 20 raw, which shows as 2.
			ap_.player.haveMoney -= data.cost_;
			ap_.player.physicalPoint_ -= reduceNum*10;
			goOutTime_ = reduceNum;
			// goOutAllMinute_ is the base of the progress ratio in DrawGoOutHome, and
			// goOutNowMinute_ counts down from it.
			goOutAllMinute_ = reduceNum*60;
			goOutNowMinute_ = goOutAllMinute_;
			goOutExeAllMoney_ = 0;
			data.playNum++;
			ap_.goOutFirstFlag_[data.ID] = 1;
			winExeNum_ = 1;
		}
		
		/// <summary>
		/// 1時間ごとの結果 (すぐに反映して結果の表示へ)
		/// </summary>
		private void GoOutExe() {
			GoOutData data = (GoOutData)goOutList_.ElementAt(winFocus_[0]);
			Player pl = ap_.player;
			// Each hour wraps the clock, so 23 becomes 0.
			pl.stateList[(int)InCalcDef.STATE_TYPE.HOUR] = (pl.stateList[(int)InCalcDef.STATE_TYPE.HOUR]+1)%24;
			goOutTime_--;
			// The outcome is fixed per destination. Every hour of one outing applies the same type
			// and amount.
			goOutExeType_ = data.resultType_;
			goOutExeTypeId_ = data.resultId_;
			goOutExePoint_ = data.resultPoint_;
			goOutExeStr_ = data.resultStr_;
			if(goOutExeType_ == 0) {
				pl.haveMoney += goOutExePoint_;
				goOutExeAllMoney_ += goOutExePoint_;
			}
			if(goOutExeType_ == 1) {
				pl.physicalPoint_ += goOutExePoint_*10;
			}
			if(goOutExeType_ == 2) {
				int know = pl.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE];
				pl.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE] = Math.Min(know+goOutExePoint_,pl.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE_MAX]);
				// The gain is clamped to the knowledge cap and rewritten to the actual increase.
				// Example: 95 against a cap of 100 with +10 stores 100 and shows +5.
				goOutExePoint_ = pl.stateList[(int)InCalcDef.STATE_TYPE.KNOWLEDGE]-know;
			}
			if(goOutExeType_ == 3 || goOutExeType_ == 4) {
				// Reaching the level's threshold moves Lv up and starts createNum again from 0,
				// which the draw reads as the gain having rolled over.
				ComicData getCom = goOutExeType_ == 4 ? ap_.comTheme_[goOutExeTypeId_] : ap_.comStage_[goOutExeTypeId_];
				// The value before the gain is kept so the step 3 bar can count up from it.
				goOutExeDispOldPoint_ = getCom.createNum;
				getCom.createNum += goOutExePoint_;
				// Any excess over the threshold is not carried: createNum becomes 0 whatever the
				// overshoot.
				if(getCom.createNum >= ComicData.LvUpTable[getCom.Lv]) {
					getCom.Lv++;
					getCom.createNum = 0;
				}
			}
			goOutAnimStep_ = 0;
			// Each result starts the animation again at step 0, with new offsets of 16, 16 and 15
			// for the two text lines and the total.
			goOutAnimCount_ = new mySystem.lib.counter.Counter(4);
			goOutAnimPos_ = new int[]{16,16,15};
			winExeNum_ = 2;
		}
		
		/// <summary>
		/// 結果の演出: 0 「!」, 1 文が入る, 2 増えた分が点滅, 3 合計が入る
		/// </summary>
		private void GoOutAnim() {
			// Steps 0 and 2 last until the counter's pass count reaches 3. Step 1 lasts 8 frames
			// (16 down by 2), and step 3 lasts at least 15 frames (15 down by 1).
			goOutAnimCount_.BlinkCount();
			bool next = false;
			if(goOutAnimStep_ == 0 || goOutAnimStep_ == 2) {
				next = 3 <= goOutAnimCount_.GetPassCount();
			}
			if(goOutAnimStep_ == 1) {
				goOutAnimPos_[0] = Math.Max(goOutAnimPos_[0]-2,0);
				goOutAnimPos_[1] = Math.Max(goOutAnimPos_[1]-2,0);
				next = goOutAnimPos_[1] == 0;
			}
			if(goOutAnimStep_ == 3) {
				// Know-how also waits for its bar to count up the whole gain.
				goOutAnimPos_[2] = Math.Max(goOutAnimPos_[2]-1,0);
				next = goOutAnimPos_[2] == 0 && (goOutExeType_ < 3 || goOutExePoint_ <= goOutAnimCount_.GetPassCount());
			}
			// Each step gets a fresh counter, so pass counts measure from the start of that step.
			if(next) {
				goOutAnimStep_++;
				goOutAnimCount_ = new mySystem.lib.counter.Counter(4);
				// After step 3 the outing goes back to state 1 while hours remain, or to state 3
				// otherwise.
				if(3 < goOutAnimStep_) {
					winExeNum_ = goOutTime_ <= 0 ? 3 : 1;
				}
			}
		}
		/// <summary>
		/// アシスタントの給料アップ
		/// </summary>
		public static EventWindow CreateGrowAssi(int after) {
			// Only humans whose def type is 1 are offered. With none, state 0 shows a message and
			// closes.
			EventWindow win = new EventWindow(TYPE_GROW_ASSI,after,2);
			win.growUpAssi_ = new Vector();
			win.growUpAssiFlag_ = 1;
			int assiNum = 0;
			for(int i = 0;i < win.ap_.human_.Size();i++) {
				Human ho = (Human)win.ap_.human_.ElementAt(i);
				if(ho.GetDefType() == 1) {
					win.growUpAssi_.AddElement(ho);
					assiNum++;
				}
			}
			if(0 < assiNum) {
				win.winExeNum_ = 1;
			} else {
				win.winExeNum_ = 0;
			}
			return win;
		}
		
		private bool ProGrowAssi() {
			if(winExeNum_ == 0) { //アシスタントがいないとき
				// The message is inserted at the front of the sub-event list so it runs next, and
				// this window ends at once.
				ap_.subEvent.InsertElementAt(CreateDialogWindow(-1,"アシスタントがいません",0),0);
				return true;
			}
			if(winExeNum_ == 1) { //どのアシスタントか
				gc_.SetSoftLabel(string.Empty,"戻る",null,null);
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_CANCEL)) {
					// growUpAssiFlag_ is 1 from the start and after a cancel; it drops to 0 only
					// when a raise is granted.
					growUpAssiFlag_ = 1;
					return true;
				}
				winFocus_[0] = FocusPro(winFocus_[0],growUpAssi_.Size(),1);
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_DECIDE)) {
					Human ho = (Human)growUpAssi_.ElementAt(winFocus_[0]);
					AssistantData asiData = ap_.assiData_[ho.assistantID_];
					bool limit = false;
					// The raise goes ahead if any parameter still differs from its max. Only when
					// every parameter equals its max does the refusal dialog appear.
					for(int i = 0;i < asiData.param_.Length;i++) {
						if(asiData.maxParam[i] != asiData.param_[i]) {
							limit = true;
						}
					}
					if(limit) {
						refreshBackImgFlag_ = true;
						// The grow-up window goes to the front of the sub-event list, and a popup
						// names the assistant. The background is flagged for a redraw in both
						// outcomes.
						ap_.subEvent.InsertElementAt(CreateGrowUpWindow(-1,null,ho.assistantID_,false),0);
						growUpAssiFlag_ = 0;
						ap_.AddPopup(CreatePopUpMessage(-1,ap_.player.headID_,ap_.player.bodyID_,asiData.name+"さんの給料がアップ\nしました。",0,1));
						return true;
					}
					refreshBackImgFlag_ = true;
					ap_.subEvent.InsertElementAt(CreateDialogWindow(-1,"これ以上は上がりません",0),0);
				}
			}
			return false;
		}
		
		private void DrawGrowAssi(Graphics g) {
			if(winExeNum_ == 1) {
				Human ho = (Human)growUpAssi_.ElementAt(winFocus_[0]);
				// The focus index serves as the page number, and the list size as the page count.
				DrawAssistantPage(g,2,ho.assistantID_,growUpAssi_.Size(),winFocus_[0]);
			}
		}
		/// <summary>
		/// アイテム使用
		/// </summary>
		public static EventWindow CreateUseItem(int after,RoomObject obj,int mode) {
			// The object and mode are set through an object initializer right after construction,
			// so the Pro and Draw steps can rely on both.
			return new EventWindow(TYPE_USE_ITEM,after,2) {
				useItemObj_ = obj,
				useItemMode_ = mode
			};
		}
		
		private bool ProUseItem() {
			// An object whose item is already gone closes the window at once. The draw side
			// returns early in the same case.
			if(useItemObj_.item_ == null) {
				return true;
			}
			if(winExeNum_ == 0) { //アイテムを使うか
				// Only the my-room mode offers discard, through soft key 1. The debug and school
				// modes show only the back label.
				if(useItemMode_ == (int)InCalcDef.USE_MODE.MY_ROOM) {
					gc_.SetSoftLabel("破棄","戻る",null,null);
				}
				if(useItemMode_ == (int)InCalcDef.USE_MODE.DEBAG || useItemMode_ == (int)InCalcDef.USE_MODE.SCHOOL) {
					gc_.SetSoftLabel(string.Empty,"戻る",null,null);
				}
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_CANCEL)) {
					return true;
				}
				if(useItemMode_ == (int)InCalcDef.USE_MODE.MY_ROOM) {
					if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_SOFT1)) {
						// The discard prompt opens with focus on the second button, no, so a stray
						// decide does not discard.
						winFocus_[1] = 1;
						winExeNum_ = 1;
						return false;
					}
				}
				winFocus_[0] = FocusPro(winFocus_[0],2,1);
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_DECIDE)) {
					if(winFocus_[0] == 0) { //使う
						// GetDataList is expected to fill growUpParam_. Each non-null entry is a
						// pair of skill index and amount that is added to skillState.
						ap_.GetDataList(useItemObj_.item_.effectNum_);
						if(ap_.growUpParam_ != null) {
							bool paramGrow = false;
							int[] paramGrowEffect = new int[6];
							for(int i = 0;i < ap_.growUpParam_.Length;i++) {
								if(ap_.growUpParam_[i] != null) {
									int[] getGrow = ap_.growUpParam_[i];
									paramGrowEffect[getGrow[0]] = getGrow[1];
									ap_.player.skillState[getGrow[0]] += getGrow[1];
									if(paramGrowEffect[getGrow[0]] != 0) {
										paramGrow = true;
									}
								}
							}
							// The parameter-up window is queued only if some amount was non-zero.
							// The item is used up either way.
							if(paramGrow) {
								ap_.subEvent.AddElement(CreateParamUp(-1,paramGrowEffect,"能力アップ","能力がアップしました",true,null,-1,-1));
							}
						}
						useItemObj_.item_ = null;
						return true;
					}
					if(winFocus_[0] == 1) { //キャンセル
						// Declining in school mode clears the experience action, queues the
						// hospital message and runs the ranking event if it is due.
						if(useItemMode_ == (int)InCalcDef.USE_MODE.SCHOOL) {
							ap_.player.actionState[(int)InCalcDef.ACTION_TYPE.EXPERIENCE] = 0;
							ap_.subEvent.AddElement(CreateDialogWindow(-1,"体力がなくなり\n入院しました",0));
							if(ap_.CheckExeEvent(TYPE_RANKING)) {
								ap_.ExeFixedEvent(TYPE_RANKING);
							}
						}
						return true;
					}
				}
			} else if(winExeNum_ == 1) { //破棄するか
				gc_.SetSoftLabel(string.Empty,"戻る",null,null);
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_CANCEL)) {
					winExeNum_ = 0;
				}
				winFocus_[1] = FocusPro(winFocus_[1],2,1);
				if(CanvasEx.GetKeyD(gc_, (int)EventKey.KEY_DECIDE)) {
					// Choosing yes removes the item and closes. Choosing no returns to the use
					// prompt with its focus unchanged.
					if(winFocus_[1] == 0) { //破棄
						useItemObj_.item_ = null;
						return true;
					}
					//キャンセル
					winExeNum_ = 0;
				}
			}
			return false;
		}
		
		private void DrawUseItem(Graphics g) {
			if(useItemObj_.item_ == null) {
				if(AppData.DEBUG_INFO) {
					Log.Info("drawUseItem null item");
				}
				return;
			}
			int winWidth = DISP_DIALOG_WITDH;
			int winHeight = DISP_DIALOG_HEIGHT;
			string drawTitle = "アイテムの";
			if(winExeNum_ == 0) {
				drawTitle += "使用";
			}
			if(winExeNum_ == 1) {
				drawTitle += "破棄";
			}
			AppData.DrawWindow(g,0,drawTitle,winWidth,winHeight,1,null,true,true);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			string[] questStr = null;
			if(winExeNum_ == 0) {
				questStr = new string[]{useItemObj_.item_.name_+"を","使用しますか"};
			}
			if(winExeNum_ == 1) {
				questStr = new string[]{useItemObj_.item_.name_+"を","破棄しますか"};
			}
			// The use view centres the item name with its icon just to its left. Under it, one
			// blue line per effect entry comes from the first value of each dataList_ row.
			if(winExeNum_ == 0) {
				int[] titlePos = GraphicsEx.DrawAnchorString(g,useItemObj_.item_.name_,0,TYPE_SELIAL_BALLOON,winWidth,0,GraphicsEx.ANCHOR_WIDTH_CENTER);
				GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(20),titlePos[0]-CALL_MENU_NETRANK,titlePos[1]-12-2,useItemObj_.item_.u_,useItemObj_.item_.v_,CALL_MENU_NETRANK,CALL_MENU_NETRANK);
				g.SetColor(192,192,192);
				GraphicsEx.DrawRectEx(g,13,TYPE_KNOW_EVENT,204,TYPE_MOVE);
				int[][] f_data = ap_.dataList_[useItemObj_.item_.effectNum_];
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
				for(int i = 0;i < f_data.Length;i++) {
					int[] wD = f_data[i];
					GraphicsEx.DrawAnchorString(g,GetItemExplainText(wD[0]),118,72+i*CALL_MENU_NETRANK,2);
				}
			} else if(winExeNum_ == 1) {
				// The discard view shows the two-line question, with the icon beside the first
				// line only.
				for(int i = 0;i < questStr.Length;i++) {
					int[] drawPos = GraphicsEx.DrawAnchorString(g,questStr[i],0,TYPE_BRINGING+i*19,winWidth,0,GraphicsEx.ANCHOR_WIDTH_CENTER);
					if(i == 0) {
						GraphicsEx.DrawImageEx(g,ap_.commonImg.GetImg(20),drawPos[0]-CALL_MENU_NETRANK,drawPos[1]-12-2,useItemObj_.item_.u_,useItemObj_.item_.v_,CALL_MENU_NETRANK,CALL_MENU_NETRANK);
					}
				}
			}
			string[] buttons = new string[]{"はい","いいえ"};
			// The highlighted button follows whichever focus the current state uses: [0] for use,
			// [1] for discard.
			int ymFocus = 0;
			if(winExeNum_ == 0) {
				ymFocus = winFocus_[0];
			}
			if(winExeNum_ == 1) {
				ymFocus = winFocus_[1];
			}
			for(int i = 0;i < buttons.Length;i++) {
				DrawGeneralBottom(g,25+i*100,winHeight-17,buttons[i],ymFocus==i);
				// Each button's touch area is tagged with its index i, matching the focus values 0
				// for yes and 1 for no.
				AddTouchListEx(3,TYPE_GET_STATE+i*100-25,96,GROW_UP_COUNT_MAX,24,196608|i, null);
			}
		}
	}
}
