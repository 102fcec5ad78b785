/*
 * Builds, updates and draws several event dialogs for the EventWindow class: a bringing-in scene,
 * a publisher's evaluation, an auto-refuse choice, a confidence change, a serial manuscript
 * receipt, a first stage or theme experience award and a general report. Each dialog has a static
 * Create method that builds an EventWindow with a type constant and fills the fields that dialog
 * reads, a Pro method that returns true when the dialog should close, and a Draw method that
 * paints from the same fields. Tick counters advanced in the Pro methods drive fades, clip reveals
 * and sound timing in the Draw methods.
 */
using System;
using resource;
using main;
using script;
using mySystem.lib.graphics;
using mySystem.ui;
using mySystem.lib.counter;
using java.util;
using mySystem;
using objects;
using kairo.unity.ui;

namespace resource
{
	public partial class EventWindow
{

		// 持ち込みウインドウ
		private void  DrawBringing(Graphics g)
		{
			int w = DISP_DIALOG_WITDH;
			int h = DISP_DIALOG_HEIGHT;

			AppData.DrawWindow(g, 0, "持ち込み", w, h, 1, null, true, false);

			// baseX and baseY reuse TYPE_* constants as pixel coordinates, and the scene panel,
			// figures and clip rectangle are all placed relative to them.
			int baseX = TYPE_PLAN;
			int baseY = TYPE_DETAILS;

			// Step 0 walks the player in from the left: x advances 2 pixels per tick of
			// bringingCount_, so count 10 gives baseX + 20.
			if (bringingStep_ == 0)
			{
				int x = bringingCount_ * 2 + baseX;
				GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(162), baseX, baseY);
				// The clip keeps the walking figure and the fade inside the panel, one pixel in
				// from its top-left corner; ClearClipEx at the end of the block restores
				// full-screen drawing.
				GraphicsEx.SetClipEx(g, baseX + 1, baseY + 1, 166, TYPE_PROBLEM_TRANS);

				// The speech balloon shows only while bringingCount_ is below TYPE_PLAN, so it
				// disappears after the opening ticks.
				if (bringingCount_ < TYPE_PLAN)
				{
					DrawFukidashi(g, x, baseY + TYPE_COMIC_PARAM_INFO, bringingComment_[0]);
				}

				Human.DrawHuman(g, 1, ap_.player.headID_, ap_.player.bodyID_, x, baseY + TYPE_GET_STATE);
				// The envelope is drawn at the hand position of the current animation frame; null
				// means no part to draw it at, so it is skipped.
				int[] pos = GetEnvelopePos(1, Human.counter_.GetPassCount(), x, baseY + TYPE_GET_STATE);
				if (pos != null)
				{
					GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), pos[0], pos[1]);
				}

				// Fade to black: once the count passes TYPE_MOVE, alpha grows 12 per tick and is
				// clamped to 255, so 22 ticks later it gives 264, clamped to full black.
				if (bringingCount_ > TYPE_MOVE)
				{
					int alpha = (bringingCount_ - TYPE_MOVE) * 12;
					alpha = AppData.Clamp(alpha, 0, 255);
					ap_.FillScreen2(g, GraphicsEx.DEFAULT_COLOR_BLACK, alpha);
				}
				GraphicsEx.ClearClipEx(g);
			}

			// Steps 1 to 4 share the second panel image and the publisher figure; each step picks
			// its own pose and position for the player.
			if (bringingStep_ >= 1)
			{
				GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(161), TYPE_PLAN, baseY);
				GraphicsEx.SetClipEx(g, baseX + 1, baseY + 1, 166, TYPE_PROBLEM_TRANS);

				int x = bringingCount_ * 2 + baseX;
				// Step 1 repeats the walk-in with the same x formula as step 0.
				if (bringingStep_ == 1)
				{
					Human.DrawHuman(g, 1, ap_.player.headID_, ap_.player.bodyID_, x, baseY + TYPE_GET_STATE);
					int[] pos = GetEnvelopePos(1, Human.counter_.GetPassCount(), x, baseY + TYPE_GET_STATE);
					if (pos != null)
					{
						GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), pos[0], pos[1]);
					}
				}

				if (bringingStep_ == 2)
				{
					// Steps 2 and 4 hold the player at GROW_UP_COUNT_MAX + baseX in pose 0, while
					// step 3 moves two pixels right and draws pose CALL_MENU_PRIZE 8 pixels lower.
					x = GROW_UP_COUNT_MAX + baseX;
					Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, x, baseY + TYPE_GET_STATE);
					int[] pos = GetEnvelopePos(0, Human.counter_.GetPassCount(), x, baseY + TYPE_GET_STATE);
					if (pos != null)
					{
						GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), pos[0], pos[1]);
					}
				}

				if (bringingStep_ == 3)
				{
					x = GROW_UP_COUNT_MAX + baseX + 2;
					if (bringingCount_ < TYPE_PLAN)
					{
						DrawFukidashi(g, x, baseY + TYPE_GET_STATE, bringingComment_[1]);
					}
					Human.DrawHuman(g, CALL_MENU_PRIZE, ap_.player.headID_, ap_.player.bodyID_, x, baseY + TYPE_GET_STATE + 8);
					int[] pos = GetEnvelopePos(CALL_MENU_PRIZE, Human.counter_.GetPassCount(), x, baseY + TYPE_GET_STATE);
					if (pos != null)
					{
						GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), pos[0], pos[1]);
					}
				}

				if (bringingStep_ == 4)
				{
					x = GROW_UP_COUNT_MAX + baseX;
					Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, x, baseY + TYPE_GET_STATE);
					if (bringingCount_ < TYPE_PLAN)
					{
						// In step 4 the balloon sits at fixed x 148, next to the publisher drawn
						// at 146, rather than at the player.
						DrawFukidashi(g, 148, baseY + TYPE_GET_STATE, bringingComment_[2]);
					}
				}

				// The publisher's frame changes every 6 ticks and wraps over pose 2's frame count;
				// with 4 frames, count 30 gives 30 / 6 = 5 and 5 % 4 = 1.
				int frame = bringingCount_ / 6 % Human.animList[2].Length;
				Human.DrawHuman(g, 2, frame, winPub_.headID_, winPub_.bodyID_, 146, baseY + TYPE_GET_STATE);

				// Fade-in for step 1: alpha starts at 255 and drops 12 per tick; the bound of 20
				// stops it when it would reach 15.
				if (bringingStep_ == 1 && bringingCount_ < 20)
				{
					int alpha = 255 - bringingCount_ * 12;
					alpha = AppData.Clamp(alpha, 0, 255);
					ap_.FillScreen2(g, GraphicsEx.DEFAULT_COLOR_BLACK, alpha);
				}
				GraphicsEx.ClearClipEx(g);
			}

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, winPub_.name + "に持ち込みにきました", 120, baseY + 86, 2);

			// Registers a touch entry with all-zero geometry, the same call that ends the other
			// single-screen dialogs here.
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}
		/// <summary>
		/// Draws a speech balloon from two pieces of common image 7 and the balloonList sprite
		/// chosen by type, placed by GetAnchorPos with anchor 2 inside a 72 by 18 area. The area's
		/// top-left is x - 26 and y - 40, so (100, 80) gives (74, 40).
		/// </summary>
		public void  DrawFukidashi(Graphics   g, int x, int y, int type)
		{
			// 調整1
			int x2 = x - 10 - 20 + 10 - 6;
			int y2 = y - 20 - 20;

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), x2, y2, 2, 130, 72, 18);
			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), x2 + TYPE_GROW_ASSI, y2 + CALL_MENU_NETRANK, 74, 130, 5, 5);
			MySprite p = ObjectBase.balloonList[type];
			int[] pos = GraphicsEx.GetAnchorPos(p.w, p.h, x2, y2, 72, 18, 2);
			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(8), p, pos[0], pos[1]);
		}


		/// <summary>
		/// Finds in frame count of pose state the first part with imageID 1, looking only at frames
		/// with more than one part, and returns x + part.x + dx and y + part.y + dy, or null when
		/// none is found. The offsets come from a table for each pose indexed by count, which has 2
		/// rows for pose 0 and CALL_MENU_PRIZE and 4 for others, so count must be a valid index
		/// into both the frames and the table. For state 0, count 1, a part at (5, 6) and x, y of
		/// (50, 40), the result is (52, 56).
		/// </summary>
		public int[] GetEnvelopePos(int state, int count, int x, int y)
		{
			MySprite p = null;
			for (int i = 0; i < Human.animList[state].Length; i++)
			{
				MySprite[] data = Human.animList[state][count];
				if (1 < data.Length)
				{
					for (int j = 0; j < data.Length; j++)
					{
						if (data[j].imageID == 1)
						{
							p = data[j];
							break;
						}
					}
				}

				if (p != null)
				{
					break;
				}
			}

			if (p != null)
			{

				int[][] dmy;
				if (state == 0)
				{
					dmy = new int[2][] {new int[] {(-3), 10}, new int[] {(-3), 10}};
				}
				else if (state == CALL_MENU_PRIZE)
				{
					dmy = new int[2][] {new int[] {21, 0}, new int[] {21, 0}};
				}
				else
				{
					dmy = new int[4][] {new int[] {(-3), 10}, new int[] {4, 9}, new int[] {(-3), 10}, new int[] {(-6), 8}};
				}
				return new int[] {x + p.x + dmy[count][0], y + p.y + dmy[count][1]};
			}
			return null;
		}


		// リプライウインドウ
		public static EventWindow CreateEvaluation(int after, Comic com, Publisher pub, int judg)
		{
			// judg is kept in winExeNum_, which DrawEvaluation maps to the publisher's reply text.
			return new EventWindow(resource.EventWindow.TYPE_EVALUATION, after, 0){winPub_ = pub , winCom_ = com , winExeNum_ = judg};
		}

		private bool ProEvaluation()
		{
			// The dialog closes as soon as GetKeyD reports key code 1048576; there is no delay
			// before input is accepted.
			if (CanvasEx.GetKeyD(gc_, 1048576))
			{
				return true;
			}

			return false;
		}

		private void  DrawEvaluation(Graphics g)
		{
			int w = DISP_DIALOG_WITDH;
			int h = DISP_DIALOG_HEIGHT;

			AppData.DrawWindow(g, 0, winCom_.name_ + "の評価", w, h, 1, null, true, false);

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(165), 14, 24);

			// The default reply covers any winExeNum_ outside 1 to 4, including 0.
			string message = "まあまあじゃないかな";
			if (winExeNum_ == 1)
			{
					message = "ウチの雑誌での掲載は難しい\nです";
			}
			else if (winExeNum_ == 2)
			{
					message = "まあまあ面白かったです";
			}
			else if (winExeNum_ == 3)
			{
					message = "なかなか読み応えのある作品\nでした";
			}
			else if (winExeNum_ == 4)
			{
					message = "素晴らしい内容でした!!";
			}

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, message, 20, TYPE_READ_ONE_RESULT);

			GraphicsEx.SetClipEx(g, 196, 24, TYPE_PLAN, TYPE_PARAM_UP);
			Human.DrawHuman(g, 2, winPub_.headID_, winPub_.bodyID_, 196, TYPE_SERIAL_EVENT);
			GraphicsEx.ClearClipEx(g);

			int sx = TYPE_TITLE;
			int sy = TYPE_CONFIDENCE_CHANGE;

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(148), sx - CALL_MENU_PRIZE, sy);

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, "総合評価", sx + 5 + 2, sy + CALL_MENU_PRIZE);
			GraphicsEx.DrawStringEx(g, "画力", sx + 5 + CALL_MENU_NETRANK, sy + CALL_MENU_PRIZE + CALL_MENU_NETRANK + 1);
			GraphicsEx.DrawStringEx(g, "ｽﾄｰﾘｰ", sx + 5 + CALL_MENU_NETRANK, sy + CALL_MENU_PRIZE + CALL_MENU_NETRANK + CALL_MENU_NETRANK + 2 + 1);
			GraphicsEx.DrawStringEx(g, "ｷｬﾗｸﾀｰ", sx + 104 + CALL_MENU_NETRANK - 4 - 4, sy + CALL_MENU_PRIZE + CALL_MENU_NETRANK + 1);
			GraphicsEx.DrawStringEx(g, "個性", sx + 92 + CALL_MENU_NETRANK - 4 - 1 + 10, sy + CALL_MENU_PRIZE + CALL_MENU_NETRANK + CALL_MENU_NETRANK + 2 + 1);

			// Five star positions, one per grade in gradePoint_: index 0 on the overall-rating row
			// and 1 to 4 in the two columns beside the four labels, so gradePoint_ longer than
			// five would index past this table.
			int[][] starPos = {new int[] {sx + 118, sy + 4 - 1}, new int[] {sx + TYPE_CHANGE_RHYTHM + 8, sy + 20}, new int[] {sx + TYPE_CHANGE_RHYTHM + 8, sy + TYPE_REQUEST + 1}, new int[] {sx + 165, sy + 20}, new int[] {sx + 165, sy + TYPE_REQUEST + 1}};

			// Draws four label icons in a 2 by 2 grid 94 pixels apart across and 18 down; j * 2 +
			// k picks icon 0 to 3 from the image.
			for (int j = 0; j < 2; j++)
			{
				for (int k = 0; k < 2; k++)
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(TYPE_READ_ONE_RESULT), sx - 3 + k * 94 + 2, sy + 19 + j * 18, 0, CALL_MENU_PRIZE * (j * 2 + k), CALL_MENU_PRIZE, CALL_MENU_PRIZE);
				}
			}

			// A negative grade draws the 14-pixel cell at offset 0; grade n uses offset (n + 1) *
			// 14, so grade 0 uses 14 and grade 2 uses 42.
			for (int i = 0; i < winCom_.gradePoint_.Length; i++)
			{
				if (winCom_.gradePoint_[i] < 0)
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), starPos[i][0] + 1, starPos[i][1] - 1 + 1, 0, TYPE_DETAILS, 14, 14);
				}
				else
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), starPos[i][0] + 1, starPos[i][1] - 1 + 1, (winCom_.gradePoint_[i] + 1) * 14, TYPE_DETAILS, 14, 14);
				}
			}

			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		// 依頼不承認ウインドウ
		public static EventWindow CreateAutoDenial(int after, Publisher pub, int type)
		{
			// denialType 0 refers to one-shot requests (読切) and 1 to serial requests (連載), as the
			// title in DrawAutoDenial shows.
			return new EventWindow(resource.EventWindow.TYPE_AUTO_DENIAL, after, 1){winPub_ = pub , denialType = type};
		}

		private bool ProAutoDenial()
		{
			gc_.SetSoftLabel(string.Empty, "戻る", null, null);

			// Key code 4194304 closes the dialog without writing either auto-denial setting.
			if (CanvasEx.GetKeyD(gc_, 4194304))
			{
				return true;
			}

			// FocusPro moves focus between two choices; 0 is the manual-decision button and 1 the
			// always-refuse button drawn in DrawAutoDenial.
			winFocus_[0] = FocusPro(winFocus_[0], 2, 1);

			if (CanvasEx.GetKeyD(gc_, 1048576))
			{
				// Confirming writes 0 when always-refuse is focused and 1 otherwise, into the
				// field chosen by denialType; any other type closes without a change.
				if (denialType == 0)
				{
						if (winFocus_[0] == 1)
						{
							winPub_.readOneAutoDenial_ = 0;
						}
						else
						{
							winPub_.readOneAutoDenial_ = 1;
						}
				}
				else if (denialType == 1)
				{
						if (winFocus_[0] == 1)
						{
							winPub_.serialAutoDenial_ = 0;
						}
						else
						{
							winPub_.serialAutoDenial_ = 1;
						}
				}
				return true;
			}

			return false;
		}

		private void  DrawAutoDenial(Graphics   g)
		{
			int w = DISP_DIALOG_WITDH;
			int h = DISP_DIALOG_HEIGHT;
			// Any denialType other than 0 is titled as a serial request here.
			string title = (denialType == 0) ? "読切" : "連載";
			AppData.DrawWindow(g, 0, title + "依頼の対応", w, h, 1, null, true, true);

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, winPub_.name + "の", CALL_MENU_NETRANK * 7 + 8, TYPE_FIND_ASSI, 2);
			GraphicsEx.DrawAnchorString(g, title + "依頼を常に断りますか?", CALL_MENU_NETRANK * 7 + 8, TYPE_FIRST_STAGE_THEME, 2);

			// Each button has a matching touch area; the codes 196608 and 196609 pair with the
			// manual and always-refuse buttons.
			DrawGeneralBottom(g, DISP_DIALOG_HEIGHT, h - 17, "手動で判断", winFocus_[0] == 0);
			AddTouchListEx(3, DISP_DIALOG_HEIGHT, 90, GROW_UP_COUNT_MAX, 24, 196608, null);

			DrawGeneralBottom(g, 24, h - 17, "常に断る", winFocus_[0] == 1);
			AddTouchListEx(3, 24, 90, GROW_UP_COUNT_MAX, 24, 196609, null);
		}

		// 好感度変化ウインドウ
		public static EventWindow CreateConfidenceChange(int after, Publisher pub, int type)
		{
			// Besides the publisher and type, this builds six star objects around the portrait,
			// each given direction values of -1, 0 or 1; they are processed and drawn only when
			// the type is 1.
			EventWindow window = new EventWindow(resource.EventWindow.TYPE_CONFIDENCE_CHANGE, after, 1)
			{
				winPub_ = pub,
				confidenceChangeType = type,
				confidenceChangeCount_ = 0
			};

			ObjectBase[] star = new ObjectBase[6];
			int d = 1;
			star[0] = ObjectBase.CreateGrowStar(resource.EventWindow.TYPE_DETAILS, resource.EventWindow.TYPE_SALE_COMIC, -d, -d, 3);
			star[1] = ObjectBase.CreateGrowStar(resource.EventWindow.TYPE_KNOW_EVENT, resource.EventWindow.TYPE_EXE_PLAN, d, -d, 3);
			star[2] = ObjectBase.CreateGrowStar(resource.EventWindow.TYPE_BRINGING, resource.EventWindow.TYPE_COMIC_PARAM_INFO, d, 0, 3);
			star[3] = ObjectBase.CreateGrowStar(resource.EventWindow.TYPE_PLAY_POINT, 71, d, d, 3);
			star[4] = ObjectBase.CreateGrowStar(resource.EventWindow.TYPE_USE_ITEM, 76, -d, d, 3);
			star[5] = ObjectBase.CreateGrowStar(25, resource.EventWindow.TYPE_CHANGE_RHYTHM, -d, 0, 3);

			// The stars live in a java.util Vector that is reached through casts to Vector<object>
			// wherever it is used.
			window.growUpStar_ = new Vector();
			for (int i = 0; i < star.Length; i++)
			{
				((Vector<object>)window.growUpStar_).AddElement(star[i]);
			}

			return window;
		}

		private bool ProConfidenceChange()
		{
			confidenceChangeCount_ ++;
			// The sound plays once, on tick 5: effect 7 when the type is 1 and effect 8 when it is
			// 2.
			if (confidenceChangeCount_ == 5)
			{
				if (confidenceChangeType == 1)
				{
					ap_.sndMana_.PlaySe(7);
				}

				if (confidenceChangeType == 2)
				{
					ap_.sndMana_.PlaySe(8);
				}
			}

			if (confidenceChangeType == 1)
			{
				// The loop runs backward so that removing a star whose Process returned true does
				// not shift the indices still to visit.
				for (int i = ((Vector<object>)growUpStar_).Size() - 1; 0 <= i; i--)
				{
					ObjectBase base2 = (ObjectBase)((Vector<object>)growUpStar_).ElementAt(i);
					if (base2.Process())
					{
						((Vector<object>)growUpStar_).RemoveElementAt(i);
					}
				}
			}

			// Input is ignored for the first 20 ticks so the reveal can play.
			if (CanvasEx.GetKeyD(gc_, 1048576) && (confidenceChangeCount_ > 20))
			{
				return true;
			}

			return false;
		}

		private void  DrawConfidenceChange(Graphics   g)
		{
			int w = DISP_DIALOG_WITDH;
			int h = DISP_DIALOG_HEIGHT;

			string title = "親密度" + ((confidenceChangeType == 1) ? "アップ" : "ダウン");

			AppData.DrawWindow(g, 0, title, w, h, 1, null, true, false);

			GraphicsEx.DrawStringBoldEx(g, winPub_.name, 140, TYPE_SALE_COMIC, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);

			// The clip height grows 2 pixels per tick up to TYPE_GET_STATE, revealing the message
			// and rating from the top down.
			int endy = confidenceChangeCount_ * 2;
			if (endy > TYPE_GET_STATE)
			{
				endy = TYPE_GET_STATE;
			}
			GraphicsEx.SetClipEx(g, 74, TYPE_EXE_PLAN, 144, endy);

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			string message = (confidenceChangeType == 1) ? "関係が深まった!" : "気まずくなった…";
			GraphicsEx.DrawAnchorString(g, message, 140, TYPE_CONFIDENCE_CHANGE, 2);

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
			GraphicsEx.DrawAnchorString(g, "親密度", 92, 79, 1);

			// Confidence 0 shows なし; otherwise five empty slots are drawn, and filled slots up to
			// confidence_ are added only when noRequestModeFlag_ is 1.
			if (winPub_.confidence_ != 0)
			{
				for (int i = 0; i < 5; i++)
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 130 + (14 * i), TYPE_FIRST_STAGE_THEME, 18, 150, 13, 13);
				}

				if (winPub_.noRequestModeFlag_ == 1)
				{
					for (int j = 0; j < winPub_.confidence_; j++)
					{
						GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 130 + (14 * j), TYPE_FIRST_STAGE_THEME, 4, 150, 13, 13);
					}
				}
			}
			else
			{
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawStringEx(g, "なし", 150, 79);
			}

			GraphicsEx.ClearClipEx(g);

			winPub_.Draw(g, 14, TYPE_DETAILS);

			if (confidenceChangeType == 1)
			{
				for (int i = ((Vector<object>)growUpStar_).Size() - 1; 0 <= i; i--)
				{
					ObjectBase base2 = (ObjectBase)((Vector<object>)growUpStar_).ElementAt(i);
					base2.Draw(g);
				}
			}
			else
			{
				// For a drop in confidence the portrait darkens: the blend level grows 2 per tick
				// and stops at 96, reached on tick 48.
				int bl = confidenceChangeCount_ * 2;
				if (bl > 96)
				{
					bl = 96;
				}
					g.SetRenderMode(1, bl, 255 - bl);
					g.SetColor(0, 0, 0);
					GraphicsEx.FillRectEx(g, 14, TYPE_DETAILS, TYPE_BRINGING, TYPE_BRINGING);
					g.SetRenderMode(); // デフォルトモードへ
			}

			// The default line applies to any confidence_ outside 0 to 4.
			string message2 = "今後ともよろしくお願いします";
			if (winPub_.confidence_ == 0)
			{
				message2 = "もう依頼したくありません";
			}
			if (winPub_.confidence_ == 1)
			{
				message2 = "読切を…たまに依頼するかも";
			}
			if (winPub_.confidence_ == 2)
			{
				message2 = "読切を結構依頼するかも";
			}
			if (winPub_.confidence_ == 3)
			{
				message2 = "読切や連載を依頼するかも";
			}
			if (winPub_.confidence_ == 4)
			{
				message2 = "次は是非､連載をお願いします";
			}
				// A grey band at the bottom holds the clipped publisher figure and message2.
				g.SetColor(222, 222, 222);
				GraphicsEx.FillRectEx(g, 12, h - TYPE_MOVE, 206, 24);
			GraphicsEx.SetClipEx(g, 10, h - TYPE_MOVE, TYPE_PARAM_UP, 24);
			Human.DrawHuman(g, 0, winPub_.headID_, winPub_.bodyID_, CALL_MENU_PRIZE, h - TYPE_WINNING + 25);
			GraphicsEx.ClearClipEx(g);

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, message2, TYPE_DEAD_LINE, h - TYPE_MOVE + 11 + 6, 1);

			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}


		// 原稿受け取りウインドウ
		public static EventWindow CreateRecieveSerial(int after, Publisher pub, Comic com)
		{

			EventWindow window = new EventWindow(TYPE_RECIEVE_SERIAL, after, 0);
			window.winPub_ = pub;
			window.winCom_ = com;

			// This random value picks the second line in DrawRecieveSerial; only 1 and 2 have a
			// line, and any other value gives none.
			window.winExeNum_ = (AppData.Random(3));

			// Copies the comic's params element by element so the dialog keeps the values as they
			// were when it was created.
			window.oldSerialParam_ = new int[com.param_.Length];
			for (int i = 0; i < com.param_.Length; i++)
			{
				window.oldSerialParam_[i] = com.param_[i];
			}
			// The counter of 6 drives the blinking of the new-record marker.
			window.winBlinkCount_ = new Counter(6);

			return window;

			}
		private bool ProRecieveSerial()
		{
			winBlinkCount_.BlinkCount();
			if (CanvasEx.GetKeyD(gc_, 1048576))
			{
				// On close, each player maximum is raised to the copied value where it was lower;
				// a maximum of 300 against 450 becomes 450.
				for (int i = 0; i < oldSerialParam_.Length; i++)
				{
					if (ap_.player.comicMaxParam_[i] < oldSerialParam_[i])
					{
						ap_.player.comicMaxParam_[i] = oldSerialParam_[i];
					}
				}

				return true;
			}

			return false;
		}

		private void  DrawRecieveSerial(Graphics   g)
		{
			int w = DISP_DIALOG_WITDH;
			int h = DISP_DIALOG_HEIGHT;

			string title = winCom_.name_;
			if (winCom_.serialState_ == 2)
			{
				title += " 最終話";
			}
			else
			{
				title += (" 連載" + winCom_.serialNum_ + "話目");
			}
				AppData.DrawWindow(g, 0, title, w, h, 1, null, true, false);

			int baseY = TYPE_EVALUATION;

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(146), 17, baseY);

				// Shows every param except the last, two per row 99 pixels apart, each divided by
				// 100, so 1234 shows as 12.
				for (int i = 0; i < winCom_.param_.Length - 1; i++)
				{
				int sx = 112 + ((i % 2) * 99);
				int sy = baseY + 6 + ((i / 2) * TYPE_TITLE);
					if (oldSerialParam_ != null)
					{
						AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), (string.Empty + oldSerialParam_[i] / 100), sx, sy + 10, 1, TYPE_COMIC_PARAM_INFO, 10, 12, 0, 4);
					}
					else if (winCom_.param_ != null)
					{
						AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), (string.Empty + winCom_.param_[i] / 100), sx, sy + 10, 1, TYPE_COMIC_PARAM_INFO, 10, 12, 0, 4);
					}
					// The marker blinks while a copied value beats the player's maximum, which
					// holds until close raises that maximum; a comic with createID_ 1 never shows
					// it.
					if (winCom_.createID_ != 1 && (ap_.player.comicMaxParam_[i] < oldSerialParam_[i]) && winBlinkCount_.GetFlag())
					{
						GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), sx - TYPE_DEAD_LINE, sy - 5, 111, 147, TYPE_DEAD_LINE, 14);
					}
				}

				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(165), 14, 23);

				string message = "原稿確かに受け取りました。";

				string message2 = string.Empty;
				if (winExeNum_ == 1)
				{
					message2 = "次回も期待していますよ!";
				}
				if (winExeNum_ == 2)
				{
					message2 = "良い展開ですね。";
				}
				// The final episode overrides either random line.
				if (winCom_.serialState_ == 2)
				{
					message2 = "連載お疲れ様でした!!";
				}

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, message, 22, TYPE_DEAD_LINE);
			if (message2.Length > 0)
			{
				GraphicsEx.DrawStringEx(g, message2, 22, TYPE_COMIC_PARAM_INFO);
			}

			GraphicsEx.SetClipEx(g, 196, 24, TYPE_PLAN, TYPE_PARAM_UP);
			Human.DrawHuman(g, 2, winPub_.headID_, winPub_.bodyID_, 196, TYPE_SERIAL_EVENT);
			GraphicsEx.ClearClipEx(g);

			AddTouchListEx(2, 0, 0, 0, 0, 0, null);

		}

		// 初回ステージ、初回テーマウインドウ
		public static EventWindow CreateFirstStageTheme(int after, int type, int index)
		{
			EventWindow window = new EventWindow(TYPE_FIRST_STAGE_THEME, after, 0);
			window.stageThemeType = type;
			window.stageThemeIndex = index;
			int point = 0;
			if (type == 1)
			{
				// Integer division gives point = (volume / 10) * 3 + 1, clamped to 3..25: volume
				// 45 gives 13, volume 5 gives 1 and so 3, and volume 90 gives 28 and so 25. A type
				// other than 1 or 2 leaves 0.
				point = ((main.AppData.GetInstance().comStage_[index].volume / 10) * 3) + 1;
				point = AppData.Clamp(point, 3, 25);
			}
			else if (type == 2)
			{
				point = ((main.AppData.GetInstance().comTheme_[index].volume / 10) * 3) + 1;
				point = AppData.Clamp(point, 3, 25);
			}
			window.stageThemePoint = point;
			return window;
		}

		private bool ProFirstStageTheme()
		{
			stageThemeCount_ ++;
			// The sound plays on tick 2; input is accepted only after TYPE_PLAN ticks, and the
			// points are added to stateList[13] once, on the closing key.
			if (stageThemeCount_ == 2)
			{
				ap_.sndMana_.PlaySe(7);
			}

			if (CanvasEx.GetKeyD(gc_, 1048576) && (stageThemeCount_ > TYPE_PLAN))
			{
				main.AppData.GetInstance().player.stateList[13] += stageThemePoint;
				return true;
			}

			return false;
		}

		private void  DrawFirstStageTheme(Graphics   g)
		{
			int w = DISP_DIALOG_WITDH;
			int h = DISP_DIALOG_HEIGHT;

			AppData.DrawWindow(g, 0, "経験値を入手", w, h, 1, null, true, false);

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(165), 14, 24);

			string message = string.Empty;
			if (stageThemeType == 1)
			{
				// The <co=...> tag colours the stage name, and fanLisrStr is indexed by the
				// stage's goodFan_ value.
				message = "初挑戦の舞台「<co=2020ff>" + ap_.comStage_[stageThemeIndex].name + "</co>」 \nこれは" + Publisher.fanLisrStr[ap_.comStage_[stageThemeIndex].goodFan_] + "向けですね";
			}
			else if (stageThemeType == 2)
			{
				message = "初挑戦のテーマ「<co=2020ff>" + ap_.comTheme_[stageThemeIndex].name + "</co>」 \nこれは" + Publisher.fanLisrStr[ap_.comTheme_[stageThemeIndex].goodFan_] + "向けですね";
			}

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			g.DrawString2(message, 22 + GraphicsEx.getDrawOffsetPosX(), TYPE_SELIAL_BALLOON + GraphicsEx.getDrawOffsetPosY() + GraphicsEx.GetFontOffset(g));

			GraphicsEx.SetClipEx(g, 196, 24, TYPE_PLAN, TYPE_PARAM_UP);
			Human.DrawHuman(g, 2, ap_.player.headID_, ap_.player.bodyID_, 196, TYPE_SERIAL_EVENT);
			GraphicsEx.ClearClipEx(g);

			AddTouchListEx(2, 0, 0, 0, 0, 0, null);

			// The clip's height grows 2 pixels per tick up to TYPE_AUTO_DENIAL, revealing the
			// icon, the number and the text.
			int endx = stageThemeCount_ * 2;
			if (endx > TYPE_AUTO_DENIAL)
			{
				endx = TYPE_AUTO_DENIAL;
			}
			GraphicsEx.SetClipEx(g, 20, TYPE_AUTO_DENIAL, 200, endx);

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(TYPE_PROBLEM_TRANS), TYPE_REQUEST, 76, 0 * 19, 0 * 20, 19, 20);
			AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + stageThemePoint, TYPE_AWARD_RACE, 79, 1, TYPE_COMIC_PARAM_INFO, 10, 12, 0, 2);

			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, "を手に入れました", 83, 91);

			GraphicsEx.ClearClipEx(g);

			// The blinking marker appears at the same tick count at which ProFirstStageTheme
			// starts accepting the closing key.
			if ((stageThemeCount_ > TYPE_PLAN) && blinkCount_.BlinkCount())
			{
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 185, 110, 86, 21, 7, 5);
			}

		}

		// 決算報告
		public static EventWindow CreateGeneralReport(int after, int type, int[] value = null)
		{
			EventWindow window = new EventWindow(TYPE_GENERAL_REPORT, after, 0);
			window.generalReportType = type;
			// value is optional and is stored as passed, so generalReportVal_ may be null.
			window.generalReportVal_ = value;
			window.generalReportCount_ = 0;
			return window;
		}

		private bool ProGeneralReport()
		{
			generalReportCount_ ++;

			// The timing matches the experience award: the sound plays on tick 2 and the closing
			// key counts only after TYPE_PLAN ticks.
			if (generalReportCount_ == 2)
			{
				ap_.sndMana_.PlaySe(7);
			}

			if (CanvasEx.GetKeyD(gc_, 1048576) && (generalReportCount_ > TYPE_PLAN))
			{
				return true;
			}

			return false;
		}

	}
}
