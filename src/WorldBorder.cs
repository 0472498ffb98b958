/*
 * Handles the player crossing named trigger borders: leaving WorldBorder_01 shows the border
 * screen, and leaving WorldBorder_02 sets HelicopterController.OpenLocalFuel to zero.
 */
using UnityEngine;
public class WorldBorder : MonoBehaviour 
{
	public GameObject WorldBorderScreen;
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

	void OnTriggerExit(Collider other) 
	{
		if(this.gameObject.name =="WorldBorder_01")//если это первая граница
		{
			if(other.gameObject.tag=="Player")
	        {
				print("покинута первая часть мира");
				WorldBorderScreen.SetActive(true);
			}
		}

		if(this.gameObject.name =="WorldBorder_02")
		{
			if(other.gameObject.tag=="Player")
	        {
				print("покинута вторая часть мира");
				HelicopterController.OpenLocalFuel=0;
			}
		}

		
	}

	void OnTriggerEnter(Collider other) 
	{
		// Entering any trigger that carries this component hides the screen, whatever the border's
		// name.
		if(other.gameObject.tag=="Player")
	    {    			
			WorldBorderScreen.SetActive(false);
		}
	}
}
