/*
 * Sets up one level-select button each time it is enabled. It reads the level number from the
 * object's name, shows that number, and either reveals the unlocked child or dims its own image to
 * 25% alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class LSLevelDetails : MonoBehaviour {

    public GameObject obj_Unlocked;
    public Text txt_LvlNo;
    public int levelNo = 1;

    public void Visibility()
    {
       

        obj_Unlocked.SetActive(false);


        string mName = gameObject.name;
        // Everything after the first three characters must parse as an integer, e.g. "Lvl12" gives
        // 12; a shorter name or non-digit suffix makes int.Parse or Substring throw.
        levelNo = int.Parse(mName.Substring(3, mName.Length - 3));
        txt_LvlNo.text = "" + levelNo;
        if (levelNo <= StaticVariables.iUnlockedLevels)
        {
            obj_Unlocked.SetActive(true);
            transform.GetComponent<Image>().enabled = false;
        }
        else
        {
            transform.GetComponent<Image>().enabled = true;
            transform.GetComponent<Image>().color = new Color(1, 1, 1, 0.25f);
        }
    }
    void OnEnable()
    {
        Visibility();
    }
}
