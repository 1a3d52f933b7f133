/*
 * One pooled toast. PlayTiShi sets its text and fires the TanRuTiShi animation trigger. YinCang
 * hands the object back to TiShiManager's pool and deactivates it, so SetTiShi can reuse it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TiShi : MonoBehaviour {

    private Animator animator;

    [SerializeField]
    private Text tiShiText;


    private void Awake()
    {
        // The Animator must sit on the same object as this component.
        animator = GetComponent<Animator>();
        

    }


    public void PlayTiShi(string n)
    {
        tiShiText.text = n;
        animator.SetTrigger("TanRuTiShi");
    }

    public void YinCang()
    {
        TiShiManager.Instens.AddTiShi_Pool(gameObject);
        gameObject.SetActive(false);
    }



    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
