/*
 * Caches Image objects by id, creating each on first request and returning the same instance
 * afterwards.
 */
using System.Collections.Generic;
using kairo.unity.ui;

namespace mySystem.lib.graphics {
	public class ImageList {
		Dictionary<int, Image> img_ = new Dictionary<int, Image>();

		public Image GetImg(int id) {
			if (!img_.ContainsKey(id)) {
				img_[id] = new Image(id);
			}
			return img_[id];
		}
	}
}
