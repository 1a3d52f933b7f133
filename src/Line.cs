/*
 * Draws a two-point LineRenderer, 0.05 wide, added to this object at Start. Each frame it moves
 * the line's ends to gameObject1 and gameObject2; while either is null, the line keeps its last
 * positions.
 */
using UnityEngine;

public class Line : MonoBehaviour {

    public GameObject gameObject1;
    public GameObject gameObject2;

    private LineRenderer line;

    // Use this for initialization
    void Start () {
        line = gameObject.AddComponent<LineRenderer>();

        line.SetWidth(0.05f, 0.05f);
        line.SetVertexCount(2);
    }
	
	// Update is called once per frame
	void Update () {
		if(gameObject1 != null && gameObject2 != null)
        {
            line.SetPosition(0, gameObject1.transform.position);
            line.SetPosition(1, gameObject2.transform.position);
        }
	}
}
