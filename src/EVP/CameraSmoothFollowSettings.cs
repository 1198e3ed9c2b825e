using UnityEngine;

namespace EVP
{
	/// <summary>
	/// This camera smoothly tracks the target with settable distance, height and look damping.
	/// </summary>
	[System.Serializable]
	public class CameraSmoothFollowSettings
	{
		/// <summary>
		/// The distance from the camera`s target, that it will position itself at.
		/// </summary>
		public float distance = 10.0f;

		/// <summary>
		/// The height the camera will be from its target.
		/// </summary>
		public float height = 5.0f;

		/// <summary>
		/// Use this to adjust how high our camera will tilt -
		/// 0 the camera will be at target level, and 1 will be at head level.
		/// </summary>
		public float viewHeightRatio = 0.5f;

		/// <summary>
		/// A lower value here will result in your height value taking longer to reach its maximum.
		/// </summary>
		[Space(5)]
		public float heightDamping = 2.0f;

		/// <summary>
		/// A lower value here will result in your look direction taking longer to reach its maximum.
		/// </summary>
		public float rotationDamping = 3.0f;

		/// <summary>
		/// Sometimes you may want to follow the target 1:1, following its velocity direction, other times you may want a smooth follow;
		/// otherwise we can lag a bit too far behind our target when working.
		/// </summary>
		[Space(5)]
		public bool followVelocity = true;

		/// <summary>
		/// A lower value here will mean the camera follow the target velocity quicker, the higher the value whilst the longer it will take to reach its maximum.
		/// </summary>
		public float velocityDamping = 5.0f;
	}
}
