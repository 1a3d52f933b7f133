using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour with no logic of its own.
/// </summary>
public class MoShiKuNPC : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
