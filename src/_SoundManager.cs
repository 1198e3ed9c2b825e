using UnityEngine;

/// <summary>
/// Clips are used by index elsewhere. Other_Sfx 0, 1 and 2 are ok, swipe and cancel, so reordering
/// changes the sounds played.
/// </summary>
public class _SoundManager : MonoBehaviour{

	public AudioSource _soundManager_Audio_source;		//reference of audio source component
	public AudioClip[] menuSoundsList;          //menu sounds (main, selection, gameplay) (0,1,2)
	public AudioClip[] gameplaySoundsList;      //gameplay  sounds (Bullet sfx, shot sfx, reload sfx, bounce, knife, thud, grenade, hurt, goal) (0,1,2,3,4,5,6,7,8)
	public AudioClip[] Sfx_RadioCalls;            //radio calls(16 sfx)
	public AudioClip[] Other_Sfx;			//all other sfx - button sfx, swipe  sfx, room selection sfx
	
	void Start () 
	{
	}
}
