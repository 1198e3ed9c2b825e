using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Plain serializable settings, edited in the inspector. Nothing here makes the minimum values
	/// stay below the maximum ones, or keeps distance between minDistance and maxDistance. The
	/// Space attributes only add gaps in the inspector.
	/// </summary>
	[System.Serializable]
	public class CameraOrbitSettings
	{
		/// <summary>
		/// The distance from the camera`s current focus area, that it will position itself at.
		/// </summary>
		public float distance = 10.0f;

		/// <summary>
		/// The orbit/horizontal movement speed.
		/// </summary>
		[Space(5)]
		public float horizontalSpeed = 5.0f;

		/// <summary>
		/// The height/vertical movement speed.
		/// </summary>
		public float verticalSpeed = 2.5f;

		/// <summary>
		/// The acceleration rate with which the camera will try to reach its desired position when moving closer or further away from its target.
		/// </summary>
		public float distanceSpeed = 10.0f;

		/// <summary>
		/// The lowest height/vertical move angle the camera can go to.
		/// </summary>
		[Space(5)]
		public float minVerticalAngle = -20.0f;

		/// <summary>
		/// The highest height/vertical move angle the camera can go to.
		/// </summary>
		public float maxVerticalAngle = 80.0f;

		/// <summary>
		/// The closest the camera is allowed to be to its focus point.
		/// </summary>
		public float minDistance = 5.0f;

		/// <summary>
		/// The furthest away the camera can be from its focus point.
		/// </summary>
		public float maxDistance = 50.0f;

		/// <summary>
		/// A lower value here will result in your horizontal and vertical input taking longer to reach its maximum value;
		/// this is useful for things like controller input, on more responsive input devices (like mouses), try values between 2 and 5.
		/// </summary>
		[Space(5)]
		public float orbitDamping = 4;

		/// <summary>
		/// A lower value here will result in your distance input taking longer to reach its maximum value.
		/// </summary>
		public float distanceDamping = 4.0f;
	}
}
