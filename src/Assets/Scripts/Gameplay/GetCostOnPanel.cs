/*
 * Writes the TurretAI price of each tower into the nested label of the button at the same index in
 * TowerButtons, once at start.
 */
using UnityEngine;

public class GetCostOnPanel : MonoBehaviour {

    public GameObject[] Towers, TowerButtons;

	
	void Start () {
        int i = 0;
        foreach (GameObject go in TowerButtons) {
            go.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = Towers[i].GetComponent<TurretAI>().TowerPrice.ToString();
            i++;
        }
	}
	
	void Update () {
	
	}
}
