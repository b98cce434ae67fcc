using UnityEngine;

public static class Utils {

	/// <summary>
	/// A length in 960x640 design pixels, scaled to the screen.
	/// </summary>
	public static float getX(float x){
		return x * Screen.width / 960f;
	}

	public static float getY(float y){
		return y * Screen.height / 640f;
	}
}
