using System.Collections.Generic;
using kairo.unity.ui;
using main;
using form;
using resource;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fixture {
	protected AppData ap = new AppData();
	protected GameScene scene = new GameScene();
	protected Canvas gc = Canvas.GetInstance();
	protected Graphics g = new Graphics();
	protected Comic com = new Comic { name_ = "星の剣", serialNum_ = 7, createNowPeriod_ = 20, createEndPeriod_ = 200,
		param_ = new int[] { 4500, 6200, 3000, 5100, 0 }, gradePoint_ = new int[] { 3, 2, 4, 1, -1 } };

	protected Fixture() {
		ap.comicList_.AddElement(com);
		ap.player.skillState = new int[] { 0, 40, 30, 20, 10, 0 };
	}

	protected void Open(EventWindow win) {
		ap.subEvent.AddElement(win);
	}

	/// <summary>
	/// One frame a key (0 = none), as the host runs them.
	/// </summary>
	protected void Run(params int[] keys) {
		foreach (int key in keys) {
			gc.SetFrameKeys(key);
			g.calls_.Clear();
			scene.Process();
			scene.Draw(g);
		}
	}

	protected void Wait(int frames) {
		Run(new int[frames]);
	}

	protected List<string> Texts() {
		return TextsOf(g);
	}

	static List<string> TextsOf(Graphics drawn) {
		return drawn.calls_.FindAll(c => c.StartsWith("text")).ConvertAll(c => c.Substring(c.IndexOf('#') + 8));
	}

	protected int Queued() {
		return ap.subEvent.Size() + ap.popup_.Size();
	}

	protected List<string> QueuedTexts(java.util.Vector queue, int index) {
		Graphics queued = new Graphics();
		((EventWindow)queue.ElementAt(index)).Draw(queued);
		return TextsOf(queued);
	}
}
