// Stand-in for the store (InAppShop): there is no store here, so it answers unpaid and buys nothing.
using UnityEngine;

public class InAppShop
{
	public void Init ()
	{
		Debug.Log ("[store] no store on this machine: nothing can be bought");
	}
}
