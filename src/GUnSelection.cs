/*
 * Runs the weapon screen: each left press hands the name of the GUI element under the pointer, or
 * null, to ClickEventManager.CheckGUIClick, and the slot and buy handlers keep the chosen gun and
 * the money in PlayerPrefs. Slots run 1 to 5 and index GunPrice at slot minus one.
 */
using UnityEngine;

public class GUnSelection : MonoBehaviour {
	
	public static GUnSelection _gunSel;
	
	public int[] GunPrice = { 0, 15000, 30000, 50000, 80000 };
	
	int selectedGun = 1;
	
	void Awake () {
		_gunSel = this;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			GUIElement clicked = Camera.main.GetComponent<GUILayer>().HitTest(Input.mousePosition);
			ClickEventManager.CheckGUIClick(clicked != null ? clicked.name : null);
		}
	}
	
	// Gun 1 is owned from the start; gun N once PlayerPrefs "GunN" is 1.
	bool IsOwned (int gun)
	{
		return gun == 1 || PlayerPrefs.GetInt("Gun" + gun) == 1;
	}
	
	public void OnGunItemClicked (int slot)
	{
		selectedGun = slot;
		print ("Gun" + slot + (IsOwned(slot) ? " owned" : " costs " + GunPrice[slot - 1]));
		if (IsOwned(slot))
			PlayerPrefs.SetInt("SelectedGun", slot);
	}
	
	public void OnBuyClick ()
	{
		int money = PlayerPrefs.GetInt("TotalMoney");
		// Nothing happens for an owned gun or too little money; buying gun 2 with 20000 leaves
		// 5000 and selects it.
		if (!IsOwned(selectedGun) && money >= GunPrice[selectedGun - 1]) {
			PlayerPrefs.SetInt("TotalMoney", money - GunPrice[selectedGun - 1]);
			PlayerPrefs.SetInt("Gun" + selectedGun, 1);
			PlayerPrefs.SetInt("SelectedGun", selectedGun);
			print ("Gun" + selectedGun + " bought");
		}
	}
	
	public void OnMissionSelect ()
	{
		Application.LoadLevel("NewMission");
	}
}
