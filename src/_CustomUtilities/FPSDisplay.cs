/*
 * Shows smoothed frame time and FPS as a label in the top-left corner.
 */
using UnityEngine;


namespace _CustomUtilities
{
	public class FPSDisplay : MonoBehaviour
	{
		float deltaTime = 0.0f;

		void Update()
		{
			// Each frame moves 10% of the way toward the latest delta; for example, 0.02 toward
			// 0.03 gives 0.021.
			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		}

		void OnGUI()
		{
			int w = Screen.width, h = Screen.height;

			GUIStyle style = new GUIStyle();

			Rect rect = new Rect(0, 0, w, h * 2 / 50);
			style.alignment = TextAnchor.UpperLeft;
			style.fontSize = h * 2 / 50;
			style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
			float ms = deltaTime * 1000.0f;
			float fps = 1.0f / deltaTime;
			string text = string.Format("{0:0.0} ms ({1:0.} fps)", ms, fps);
			GUI.Label(rect, text, style);
		}
	}
}
