/*
 * Collects the ObjectiveManager on each child in Awake, in child order, and hides them all. Start
 * then shows only the first one. The array must already hold at least as many slots as there are
 * children.
 */
using UnityEngine;

public class LevelObjectivesManager_ViewPresenter : MonoBehaviour {
    public Level _level;
    public ObjectiveManager[] _levelObjectives;
    
    void Awake(){
        // Get Level Objectives
        for (int i = 0; i < transform.childCount; i++)
        {
            _levelObjectives[i] = transform.GetChild(i).GetComponent<ObjectiveManager>();
            _levelObjectives[i].gameObject.SetActive(false);
        }
 	}

    void Start()
    {
        _level = GetComponentInParent<Level>();

        if (_levelObjectives[0])
            _levelObjectives[0].gameObject.SetActive(true);
    }
}
