/*
 * Drives one pop-up shooting target. Start schedules Lift_Target after _liftTime, and Lift_Target
 * schedules Drop_Target after _dropTime. Apply_Damage cancels the pending drop and scores the hit
 * against the level, adjusting the checkpoint timer as needed. OnGUI and LateUpdate then share
 * score, _showScore and targY to float a coloured score label up the screen.
 */
using UnityEngine;

public class TargetManager : MonoBehaviour {
    _DataManager _dataManager;
    _DataManager mDataManager
    {
        get
        {
            if (_ClassExtensions.IsNull (_dataManager))
            {
                _dataManager = FindObjectOfType<_DataManager>();
            }
            return _dataManager;
        }
    }

    Level _level;
    Level mLevel{
        get
        {
            if(_ClassExtensions.IsNull(_level)){
                _level = FindObjectOfType<Level>();
            }
            return _level;
        }
    }

    /// <summary>
    /// A pixel offset added to the label's projected x position.
    /// </summary>
    private int x_factor = -61;
    /// <summary>
    /// Holds only the size of the last score change; OnGUI adds a "+" or "-" sign depending on the
    /// target type.
    /// </summary>
    private int score = 15;

    Animator _animator;
    public eTargetType _targetType;
    public float _liftTime;
    public float _dropTime;
    public float _explosionForce;
    public float _explosionRadius;
    public Font myFont;

    public AudioClip _targetHit;
    public AudioClip _wrongHit;
    private AudioSource _audioSource;

    Vector3 PointPosition;
    float targY;
    float GetHitEffect;

    Checkpoint _currentCheckpoint;
    public bool _showScore;

    void Start()
    {
        _audioSource = GetComponent<AudioSource> ();

        _animator = GetComponent<Animator>();
        // Random.Range with int arguments excludes the maximum, so each offset is -1 or 0.
        PointPosition = transform.position + new Vector3(Random.Range(-1, 1), 0, Random.Range(-1, 1));
        // The label starts at half the screen height. On a 1080-pixel screen that is 540, and at
        // 250 pixels per second it climbs to the cut-off of 70 in about 1.9 seconds.
        targY = Screen.height / 2;
        Invoke("Lift_Target", _liftTime);

        _currentCheckpoint = GetComponentInParent<Checkpoint>();
    }

    void Lift_Target(){
        Debug.Log("Lift target ");
        _animator.SetTrigger("PopTarget");
        Invoke("Drop_Target",_dropTime);
    }

    void Drop_Target()
    { 
        Debug.Log("Drop target ");
        _animator.SetTrigger("DropTarget");

        // Destroy takes effect after the current frame, so childCount stays fixed while this loop
        // runs and every child is removed.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    void Destroy_Enemy(){
        Debug.Log("Destroy Enemy called");
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
     
        _animator.SetTrigger("TargetShot");
        // Each shot enemy adds to the current active checkpoint's count, and that checkpoint then
        // re-evaluates itself.
        mLevel._checkpointManager._current_active_checkpoint._targetShot++;
        mLevel._checkpointManager._current_active_checkpoint.Update_Checkpoint();
    }

    public void Apply_Damage(eShotType _shotType){
        // Any hit, including one on a friendly target, stops the scheduled drop.
        CancelInvoke("Drop_Target");

        // Any shot type on an enemy plays the hit sound and destroys it. Only a headshot (+15,
        // plus a headshot count) or a bodyshot (+10) changes the score.
        if (_targetType == eTargetType.Enemy) {
            Debug.Log ("Apply Damage called -- Shot type: " + _shotType);

			if (_shotType == eShotType.Headshot) {
				Debug.Log("inside ApplyDamage : Headshot");
                score = 15;
                _showScore = true;

                mLevel._levelHighScore += 15;
                mLevel._headshotCount++;
                _DataManager.SetLevelScore(mLevel.ID, 15);
                _DataManager.SetLevelHeadshots(mLevel.ID, mLevel._headshotCount);
			} else if (_shotType == eShotType.Bodyshot){
                score = 10;
                _showScore = true;

                mLevel._levelHighScore += 10;
                _DataManager.SetLevelScore(mLevel.ID, 10);

                Debug.Log("inside ApplyDamage : body");
            }

            _audioSource.PlayOneShot(_targetHit);
            Destroy_Enemy ();
		} 

		else if (_shotType == eShotType.other) {
            _audioSource.PlayOneShot(_wrongHit);

            if (_targetType == eTargetType.Friendly){
                Debug.Log("Apply Damage called with Friendly");
                
                mLevel._levelHighScore -= 5;
                _DataManager.SetLevelScore(mLevel.ID, -5);
                
                score = 5;
                _showScore = true;

                _currentCheckpoint.Deduct_Timer(5);
			}

            else if(_targetType == eTargetType.Hostage){
                Debug.Log("Apply Damage called with Friendly");

                mLevel._levelHighScore -= 10;
                _DataManager.SetLevelScore(mLevel.ID, -10);

                score = 10;
                _showScore = true;

                _currentCheckpoint.Deduct_Timer(10);
            }
		}
    }

    void OnGUI()
    {
        // GUI y grows downward, so reducing targY in LateUpdate moves the label up. The label is
        // drawn only while targY is above 70.
        if (_showScore && targY > 70)
        {
            Vector3 ScalePosition = Camera.main.GetComponent<Camera>().WorldToScreenPoint(PointPosition);

            if (_targetType == eTargetType.Enemy)
            {
                GUIStyle style = new GUIStyle();
                style.font = myFont;
                style.normal.textColor = Color.green;
                style.fontSize = 42;

                // Show Score
                GUI.Label(new Rect(ScalePosition.x + x_factor, targY, 120, 120), "+" + score, style);
            }
            else if (_targetType == eTargetType.Friendly || _targetType == eTargetType.Hostage)
            {
                GUIStyle style = new GUIStyle();
                style.font = myFont;
                style.normal.textColor = Color.red;
                style.fontSize = 42;

                // Show Score
                GUI.Label(new Rect(ScalePosition.x + x_factor, targY, 120, 120), "-" + score, style);
            }
        }
    }

    void LateUpdate()
    {
        if (targY > 65 && _showScore)
        {
            // The label climbs 250 pixels per second and stops once targY is at or below 65.
            targY -= Time.deltaTime * 250;
        }
    }
   

}
