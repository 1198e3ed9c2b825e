// Stand-ins for the outside game code the scripts derive from or call: the first-person
// player asset (FPSPlayer) and Unity's Standard Assets (AbstractTargetFollower,
// PlatformerCharacter2D, without physics).
using UnityEngine;

public class FPSPlayer : MonoBehaviour { }

namespace UnityStandardAssets.Cameras
{
	public abstract class AbstractTargetFollower : MonoBehaviour { }
}

namespace UnityStandardAssets.Copy._2D
{
	public class PlatformerCharacter2D : MonoBehaviour
	{
		public float m_MaxSpeed = 10f;
		public float m_JumpHeight = 2f;

		/// <summary>Moves sideways by move × max speed × deltaTime; a jump lifts it.</summary>
		public void Move(float move, bool jump)
		{
			transform.position += new Vector3(move * m_MaxSpeed * Time.deltaTime, jump ? m_JumpHeight : 0, 0);
		}
	}
}
