/*
 * Rebuilds the items under DaoJuFuJi, one prefab per string, each showing its string in the Text
 * component on the prefab's first child.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhiChiChengGongUI : MonoBehaviour
{
    public GameObject DaoJuPefabs;
    public Transform DaoJuFuJi;

    public void SetDaoJu(string[] neiRong)
    {
      if(DaoJuFuJi.transform.childCount>0)
      {
      // Destroy is deferred to the end of the frame, so childCount and the indices stay fixed
      // while this loop runs.
      for (int i = 0; i < DaoJuFuJi.transform.childCount; i++)
        {
          Transform child = DaoJuFuJi.transform.GetChild(i);
          Destroy(child.gameObject);
        }
     }

      for (int i =0 ; i < neiRong.Length; i++)
      {
        GameObject daoJu = Instantiate(DaoJuPefabs, DaoJuFuJi);
        // The prefab must have a Text component on child 0, or this throws.
        daoJu.transform.GetChild(0).GetComponent<Text>().text=neiRong[i];
        // Forces unit scale whatever the prefab's own scale is.
        daoJu.transform.localScale=new Vector3(1,1,1);
      }
    }
}
