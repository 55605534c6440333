using UnityEngine;
using Soomla.Store;

/// <summary>
/// Buys a locked gun with real money. BuyGun1 is gun page 2 (the M24 semi) and so on up to BuyGun8,
/// page 9 (the Panzerschreck); the gun is unlocked only when billing says it is paid.
/// </summary>
public class Purchasing : MonoBehaviour {
	public static Purchasing myInstance;

	private string Unlock = "Unlock";

	public static Purchasing Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType (typeof(Purchasing)) as Purchasing;
			}
			return myInstance;
		}
	}

	public void BuyGun1 ()
	{
		if (Billing.Buy ("gun2_sniper_m24semi")) {
			WeponData.Instance.Set_Sniper_M24Semi_Status (Unlock);
		}
	}

	public void BuyGun2 ()
	{
		if (Billing.Buy ("gun3_lugar")) {
			WeponData.Instance.Set_Lugar_Status (Unlock);
		}
	}

	public void BuyGun3 ()
	{
		if (Billing.Buy ("gun4_mp44")) {
			WeponData.Instance.Set_MP44_Status (Unlock);
		}
	}

	public void BuyGun4 ()
	{
		if (Billing.Buy ("gun5_bren")) {
			WeponData.Instance.Set_Bren_Status (Unlock);
		}
	}

	public void BuyGun5 ()
	{
		if (Billing.Buy ("gun6_ppsh")) {
			WeponData.Instance.Set_PPSH_Status (Unlock);
		}
	}

	public void BuyGun6 ()
	{
		if (Billing.Buy ("gun7_smg")) {
			WeponData.Instance.Set_SMG_Status (Unlock);
		}
	}

	public void BuyGun7 ()
	{
		if (Billing.Buy ("gun8_sniper_rifle")) {
			WeponData.Instance.Set_Sniper_Rifle_Status (Unlock);
		}
	}

	public void BuyGun8 ()
	{
		if (Billing.Buy ("gun9_penzerschrek")) {
			WeponData.Instance.Set_PenzerSchrek_Status (Unlock);
		}
	}
}
