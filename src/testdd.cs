/*
 * Every frame requests two coin_102 prefabs through LoadManager, and AddCoin places each loaded
 * coin under this object's parent at unit scale.
 */
using UnityEngine;

public class testdd : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}

    void AddCoin(Object obj, object data)
    {
        var go = Instantiate(obj) as GameObject;
                // Integer Random.Range excludes its upper bound, so x runs from -640 to 639 and y
                // from -360 to 359.
                int x = Random.Range(0, 1280) - 640;
                int y = Random.Range(0, 720) - 360;
                go.transform.SetParent(this.transform.parent);
                go.transform.localScale = new Vector3(1, 1, 1);

                go.transform.localPosition = new Vector3(x, y);
    }

    // Update is called once per frame
    void Update ()
    {
       
        for (int i = 0; i < 2; i++)
            LoadManager.LoadPrefab(LoadManager.PATH_PREFAB_POOL+"coin_102", new LoadOverCall(AddCoin), null);
    }
}
