using UnityEngine;

public class WaWaJi_ChuKou : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects tagged "WaWa" count. They need a WaWaJi_WaWa component, or the HuoDe call
        // throws.
        if(collision.gameObject.tag == "WaWa")
        {
            collision.gameObject.GetComponent<WaWaJi_WaWa>().HuoDe();
        }
    }
}
