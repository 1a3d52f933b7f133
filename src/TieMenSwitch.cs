using UnityEngine;

public class TieMenSwitch : MonoBehaviour {

    public GameObject tieMenGO;
    public GameObject jinRuXiaYiGuanGO;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The state is set every frame, so the door closes again if the task count falls below the
		// maximum.
		if(MoShiKuUIXianShi.Instens.RenWuShu >= MoShiKuUIXianShi.Instens.RenWuMax)
        {
            tieMenGO.SetActive(false);
            jinRuXiaYiGuanGO.SetActive(true);
        }
        else
        {
            tieMenGO.SetActive(true);
            jinRuXiaYiGuanGO.SetActive(false);
        }
	}
}
