// Stand-in for the engine layer (kairo.unity.*): the canvas answers the keys the host sets, soft
// labels and touch areas are only kept (nothing taps them here), the sound device keeps the ids it
// is asked to play; keys, touch options, easing and the log do what their callers need.
using System.Collections.Generic;

namespace kairo.unity.ui {
	public class Canvas {
		static Canvas instance_ = new Canvas();
		int keys_;
		public string[] softLabel_ = new string[] { string.Empty, string.Empty };
		public List<int[]> touch_ = new List<int[]>();
		public System.Random random_ = new System.Random();

		public static Canvas GetInstance() {
			return instance_;
		}

		/// <summary>
		/// Starts a frame: the keys pressed in it, and no touch areas yet.
		/// </summary>
		public void SetFrameKeys(int keys) {
			keys_ = keys;
			touch_.Clear();
		}

		public bool GetKeyD(int key) {
			return (keys_ & key) != 0;
		}

		public void SetSoftLabel(string left, string right, object a, object b) {
			softLabel_ = new string[] { left, right };
		}

		public void AddTouch(int kind, int x, int y, int w, int h, int id) {
			touch_.Add(new int[] { kind, x, y, w, h, id });
		}
	}

	public static class Key {
		public const int Up = 0x1;
		public const int Down = 0x2;
		public const int Left = 0x4;
		public const int Right = 0x8;
		public const int Soft1 = 0x10;
		public const int A = 0x100000;
		public const int B = 0x400000;
	}

	/// <summary>
	/// Sound device stand-in: it keeps the ids of the sounds played.
	/// </summary>
	public class SoundManager {
		public List<int> played_ = new List<int>();

		public void PlaySe(int id) {
			played_.Add(id);
		}
	}
}

namespace kairo.unity.@event {
	public enum EventKey {
		KEY_DECIDE = kairo.unity.ui.Key.A,
		KEY_CANCEL = kairo.unity.ui.Key.B,
		KEY_SOFT1 = kairo.unity.ui.Key.Soft1
	}
}

namespace kairo.unity.surface {
	public class TouchOption {
		public int id_;
		public int[] margin_ = new int[4];

		public static TouchOption Create(int id = 0) {
			return new TouchOption { id_ = id };
		}

		public TouchOption Margin(int l, int r, int t, int b) {
			margin_ = new int[] { l, r, t, b };
			return this;
		}
	}
}

namespace kairo.unity.graph {
	public static class Graph {
		/// <summary>
		/// from -> to over frames ticks; type 0 is linear, larger types ease out.
		/// </summary>
		public static int Easing(int from, int to, int frames, int count, int type) {
			double t = System.Math.Clamp(count, 0, frames) / (double)frames;
			if (type != 0) {
				t = 1 - (1 - t) * (1 - t);
			}
			return from + (int)System.Math.Round((to - from) * t);
		}
	}
}

namespace kairo.unity.util {
	public static class Log {
		public static void Info(string s) {
			System.Console.Error.WriteLine(s);
		}
	}
}
