/*
 * Tracks an object's health and reports each hit to the active level. Damage subtracts the amount,
 * refreshes the level and then lets Death decide whether the object is finished; enemies are added
 * to the level's achieved objectives before removal.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyDamageManager : MonoBehaviour
{
    private LevelManager_ViewPresenter _levelmanager;

    public LevelManager_ViewPresenter mLevelManager
    {
        get
        {
            if (_levelmanager.IsNull())
            {
                _levelmanager = GameObject.FindObjectOfType<LevelManager_ViewPresenter>();
                return _levelmanager;
            }
            else
            {
                return _levelmanager;
            }
        }
    }

    private _SoundManager _soundManager;

    public _SoundManager mSoundManager
    {
        get
        {
            if (_soundManager.IsNull())
            {
                _soundManager = FindObjectOfType<_SoundManager>();
                return _soundManager;
            }
            else
            {
                return _soundManager;
            }
        }
    }

    /* ************* VARIABLES ************* */

    [SerializeField] private float _health = 100f;

    public eTargetType _opponentType;

    public float mHealth
    {
        get { return _health; }
    }

    private AudioSource _audioSource;

    public ParticleSystem _explosionParticleSystem;
    public float _explosionForce = 40f;
    public float _explosionRadius = 3f;

    public Collider[] _gameobjectColliders;

    void Awake()
    {
        _gameobjectColliders = GetComponentsInChildren<Collider>();
    }

    void Start()
    {
    }

    /// <summary>
    /// On the killing hit the level is refreshed twice: here before the enemy is counted, and again
    /// in Death afterwards. Health may go below zero, and any value at or under 0 counts as dead.
    /// </summary>
    public void Damage(float amount)
    {
        Debug.Log("Damage called from ENEMY_DAMAGE_MANAGER");
        _health -= amount;
        mLevelManager._active_Level.Update_Level();

        Death();
    }

    private bool _isDead;

    /// <summary>
    /// Once health reaches 0: an enemy counts toward the level's objective, which is checked
    /// again, and the body leaves play.
    /// </summary>
    void Death()
    {
        if (_health > 0 || _isDead)
            return;
        // Destroy takes effect at the end of the frame, so this flag keeps a second hit in the
        // same frame from counting the enemy twice.
        _isDead = true;
        if (_opponentType == eTargetType.Enemy)
            mLevelManager._active_Level._objectivesAchieved._enemies++;
        mLevelManager._active_Level.Update_Level();
        Destroy(gameObject);
    }
}
