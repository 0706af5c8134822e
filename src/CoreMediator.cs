/*
 * Lazily creates and caches two shared values: the GcsGameCircle instance and whether the device
 * supports touch.
 */
using UnityEngine;

public static class CoreMediator {

	static bool? _hasTouchSupport;
	private static GcsGameCircle _gcsGameCircle = null;

	public static GcsGameCircle GcsGameCircle {
		get {
			
			if(_gcsGameCircle == null) {
				_gcsGameCircle = global::GcsGameCircle.getInstance();
			}
			
			return _gcsGameCircle;
		}
	}

	public static bool HasTouchSupport {
		get {

			if (_hasTouchSupport == null) {
				// The listed device models and any desktop count as non-touch; this is computed
				// once on first read, then reused.
				_hasTouchSupport = !(SystemInfo.deviceModel ==  "Amazon AFTB" ||
				                     SystemInfo.deviceModel ==  "Amazon AFTM" ||
				                     SystemInfo.deviceModel ==  "AFTB" ||
				                     SystemInfo.deviceModel ==  "AFTM" ||
				                     SystemInfo.deviceType == DeviceType.Desktop);
			}

			return (bool)_hasTouchSupport;
		}
	}
}
