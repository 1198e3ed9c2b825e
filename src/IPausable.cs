/// <summary>
/// Two callbacks an implementer gets when the game pauses and resumes.
/// </summary>
public interface IPausable
{
	void OnGamePause ();
	void OnGameResume ();
}
