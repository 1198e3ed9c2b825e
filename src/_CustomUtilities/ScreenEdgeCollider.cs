/*
 * Builds an EdgeCollider2D around the borders of the main camera's view, once in Awake.
 */
using UnityEngine;

namespace _CustomUtilities
{
	public class ScreenEdgeCollider : MonoBehaviour
	{
		void Awake()
		{
			AddCollider();
		}

		void AddCollider()
		{
			// Requires an orthographic main camera; otherwise it logs an error and adds nothing.
			if (Camera.main == null)
			{
				Debug.LogError("Camera.main not found, failed to create edge colliders");
				return;
			}

			Camera gameCam = Camera.main;

			if (!gameCam.orthographic)
			{
				Debug.LogError("Camera.main is not Orthographic, failed to create edge colliders");
				return;
			}

			// The four screen corners are converted to world space and stored as Vector2, which
			// drops z.
			Vector2 bottomLeft = gameCam.ScreenToWorldPoint(new Vector3(0, 0, gameCam.nearClipPlane));
			Vector2 topLeft = gameCam.ScreenToWorldPoint(new Vector3(0, gameCam.pixelHeight, gameCam.nearClipPlane));
			Vector2 topRight = gameCam.ScreenToWorldPoint(new Vector3(gameCam.pixelWidth, gameCam.pixelHeight, gameCam.nearClipPlane));
			Vector2 bottomRight = gameCam.ScreenToWorldPoint(new Vector3(gameCam.pixelWidth, 0, gameCam.nearClipPlane));

			// An existing EdgeCollider2D is reused rather than adding a second one.
			EdgeCollider2D edge = GetComponent<EdgeCollider2D>() == null ? gameObject.AddComponent<EdgeCollider2D>() : GetComponent<EdgeCollider2D>();
			// Repeating bottomLeft closes the loop, so five points give four edges.
			Vector2[] edgePoints = new Vector2[] { bottomLeft, topLeft, topRight, bottomRight, bottomLeft };
			edge.points = edgePoints;
		}
	}
}
