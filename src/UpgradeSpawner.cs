/*
 * Every 4 seconds while both players have more than 0 lives, spawns one of seven upgrade prefabs
 * chosen at random, as a child of this object at local (0, 0, 20).
 */
using UnityEngine;

public class UpgradeSpawner : MonoBehaviour {

    public Transform[] upgradeArray = new Transform[7];

    private Transform _upgrade;
    private float _upgradeTimer = 4;
   
	void Update () {
        if (DataManager.getInstance().lifeSystem.getLivesPlayerOne() > 0 && DataManager.getInstance().lifeSystem.getLivesPlayerTwo() > 0)
        {
            // The countdown pauses once either player has no lives left, so no upgrades spawn
            // after that.
            _upgradeTimer -= 1 * Time.deltaTime;
            if (_upgradeTimer <= 0)
            {
                SpawnUpgrade();
                _upgradeTimer = 4;        //This is the timer in seconds between upgrade spawns
            }
        }
	}

    private void SpawnUpgrade()
    {
        // These starting coordinates are all replaced below before use.
        Vector3 _upgradePosition = new Vector3(-13, 0, 10);

        // Integer Random.Range(0, 7) returns 0 to 6, so upgradeArray must hold seven assigned
        // prefabs.
        _upgrade =  Instantiate(upgradeArray[Random.Range(0,7)], Vector3.zero, transform.rotation) as Transform;
        _upgrade.transform.parent = transform;

        _upgradePosition.x = 0;
        _upgradePosition.y = 0;
        _upgradePosition.z = 20;

        _upgrade.transform.localPosition = _upgradePosition;
    }
}
