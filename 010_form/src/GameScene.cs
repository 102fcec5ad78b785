using kairo.unity.ui;
using java.util;
using main;
using objects;
using resource;
using script;

namespace form {
	/// <summary>
	/// ゲーム画面 (ポップアップ、次にsubEventの先頭のウインドウを動かす)
	/// </summary>
	public class GameScene {
		AppData ap_;

		public GameScene() {
			ap_ = AppData.GetInstance();
			ap_.forms_[AppData.FORMID_GAME] = this;
		}

		Vector RunQueue() {
			return 0 < ap_.popup_.Size() ? ap_.popup_ : ap_.subEvent;
		}

		public void Process() {
			Human.counter_.BlinkCount();
			Vector queue = RunQueue();
			if (queue.Size() == 0) {
				return;
			}
			// 動いている間に前へ別のウインドウが入ることがあるので、そのウインドウ自身を消す
			EventWindow win = (EventWindow)queue.ElementAt(0);
			if (win.Process()) {
				queue.RemoveElement(win);
			}
		}

		public void Draw(Graphics g) {
			Vector queue = RunQueue();
			if (0 < queue.Size()) {
				((EventWindow)queue.ElementAt(0)).Draw(g);
			}
		}

		/// <summary>
		/// 締め切りの来た (deadLine_ 0) 依頼の原稿を渡す
		/// </summary>
		public void DeadLineExe(bool early) {
			Player pl = ap_.player;
			Publisher[] pubs = ap_.publishData_[pl.myRoad_];
			for (int i = 0; i < pubs.Length; i++) {
				if (pubs[i].deadLine_ != 0 || pl.requestState_[i] == 0) {
					continue;
				}
				if (pl.requestState_[i] == 2) {
					ap_.subEvent.AddElement(EventWindow.CreateRecieveSerial(-1, pubs[i], ap_.GetComic(pl.serialIndex_)));
				} else {
					Comic com = (Comic)ap_.comicList_.LastElement();
					ap_.subEvent.AddElement(EventWindow.CreateEvaluation(-1, com, pubs[i], AppData.Clamp(com.gradePoint_[0], 1, 4)));
				}
				pl.requestState_[i] = 0;
				pubs[i].deadLine_ = int.MinValue;
				if (pl.requestIndex_ == i) {
					pl.requestIndex_ = int.MinValue;
				}
			}
		}
	}
}
