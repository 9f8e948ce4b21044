/*
 * Spawns a floating name label for one enemy. It clones a template under a parent and gives it a
 * random flag sprite plus a name chosen from the same random code. It then keeps the label
 * drifting after a target every frame and can destroy it after a delay.
 */
using System;
using UnityEngine;

using GenerateChineseWords;

public class CloneEnemyName:MonoBehaviour
{

    public Transform name_parent;
    public GameObject name;
    public Transform Trage;
    private GameObject Name;
    private GameObject M_Name;
    void Start()
    {
        CreateUI();
    }

    protected void CreateUI()
    {
        Name = name;
        // Without a template no label is made, and LateUpdate then does nothing because M_Name
        // stays null.
        if (Name == null)
        {
            return;
        }
        M_Name = GameObject.Instantiate(Name);
        M_Name.SetActive(true);
        M_Name.transform.SetParent(name_parent);
        M_Name.transform.localPosition = new Vector3(Trage.position.x,Trage.position.y,Trage.position.z);
        M_Name.transform.localScale = Vector3.one;
        int code = 0;
        M_Name.transform.Find("国旗").GetComponent<SpriteRenderer>().sprite = RandomNationalFlag(out code);
        M_Name.transform.Find("EnemyNameText").GetComponent<TextMesh>().text = CreatEnemyName.GetNameBy(code);
    }


    protected void LateUpdate()
    {
        if(M_Name == null)
        {
            return;
        }
        // Each frame closes 60% of the remaining gap to Trage's world position, so a 10 unit gap
        // shrinks to 4, then to 1.6.
        M_Name.transform.localPosition = Vector3.Lerp(M_Name.transform.localPosition, Trage.position, 0.6f);

    }

    public Sprite RandomNationalFlag(out int code) {
        // The integer Range excludes its maximum, so code is 1 to 10. The same code serves as the
        // Resources file name and as the name lookup key.
        int i = UnityEngine.Random.Range(1,11);
        code = i;
        Sprite s = Resources.Load<Sprite>("NationalFlagUI/" + i);
        if (s) {
            return s;
        }
        return null;
    }


    public void DestroysEnemyName(float DestoryDelayTime)
    {
        GameObject.Destroy(M_Name, DestoryDelayTime);
    }

}
