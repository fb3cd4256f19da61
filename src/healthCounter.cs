/*
 * Decides each frame whether every bulb in the active level's set has been lit by a fruit hit, and
 * raises allBulbsActive when all are. Each bulb object carries a healthDan whose ActivateBulb flag
 * is set on collision, and spawnFruit reads allBulbsActive through its health object to declare
 * the level passed. Shine_Level checks the first 48 entries of bulbs, and AWE_Level checks the
 * first 14 entries of bulb_AWE. Both checks can run in the same frame, and either one completing
 * is enough.
 */
using UnityEngine;

[System.Serializable]
public class healthCounter : MonoBehaviour {
	/// <summary>
	/// When Shine_Level is set this must hold at least 48 objects, each with a healthDan component;
	/// fewer entries make Update throw IndexOutOfRangeException, and entries past index 47 are
	/// never read.
	/// </summary>
	public GameObject[] bulbs;
	/// <summary>
	/// When AWE_Level is set this must hold at least 14 objects with healthDan components; only
	/// indices 0 to 13 are read.
	/// </summary>
	public GameObject[] bulb_AWE;
	/// <summary>
	/// Only ever assigned true in this class, so once a level's bulbs are all lit the flag stays
	/// set for the life of the component.
	/// </summary>
	public bool allBulbsActive;
	/// <summary>
	/// Selects the 14-bulb check against bulb_AWE; independent of Shine_Level, so both may be
	/// enabled.
	/// </summary>
	public bool AWE_Level;
	public bool Shine_Level;

	public healthCounter () {
	}

	public virtual void Start () {

	}

	public virtual void Update () {
		// Components are fetched again on every frame rather than cached, so bulbs replaced in the
		// array at runtime are picked up on the next Update.
		if(Shine_Level == true)
		{
			healthDan bulb1 = (healthDan)bulbs[0].GetComponent(typeof(healthDan));
			healthDan bulb2 = (healthDan)bulbs[1].GetComponent(typeof(healthDan));
			healthDan bulb3 = (healthDan)bulbs[2].GetComponent(typeof(healthDan));
			healthDan bulb4 = (healthDan)bulbs[3].GetComponent(typeof(healthDan));
			healthDan bulb5 = (healthDan)bulbs[4].GetComponent(typeof(healthDan));
			healthDan bulb6 = (healthDan)bulbs[5].GetComponent(typeof(healthDan));
			healthDan bulb7 = (healthDan)bulbs[6].GetComponent(typeof(healthDan));
			healthDan bulb8 = (healthDan)bulbs[7].GetComponent(typeof(healthDan));
			healthDan bulb9 = (healthDan)bulbs[8].GetComponent(typeof(healthDan));
			healthDan bulb10 = (healthDan)bulbs[9].GetComponent(typeof(healthDan));

			healthDan bulb11 = (healthDan)bulbs[10].GetComponent(typeof(healthDan));
			healthDan bulb12 = (healthDan)bulbs[11].GetComponent(typeof(healthDan));
			healthDan bulb13 = (healthDan)bulbs[12].GetComponent(typeof(healthDan));
			healthDan bulb14 = (healthDan)bulbs[13].GetComponent(typeof(healthDan));
			healthDan bulb15 = (healthDan)bulbs[14].GetComponent(typeof(healthDan));
			healthDan bulb16 = (healthDan)bulbs[15].GetComponent(typeof(healthDan));
			healthDan bulb17 = (healthDan)bulbs[16].GetComponent(typeof(healthDan));
			healthDan bulb18 = (healthDan)bulbs[17].GetComponent(typeof(healthDan));
			healthDan bulb19 = (healthDan)bulbs[18].GetComponent(typeof(healthDan));
			healthDan bulb20 = (healthDan)bulbs[19].GetComponent(typeof(healthDan));
			
			healthDan bulb21 = (healthDan)bulbs[20].GetComponent(typeof(healthDan));
			healthDan bulb22 = (healthDan)bulbs[21].GetComponent(typeof(healthDan));
			healthDan bulb23 = (healthDan)bulbs[22].GetComponent(typeof(healthDan));
			healthDan bulb24 = (healthDan)bulbs[23].GetComponent(typeof(healthDan));
			healthDan bulb25 = (healthDan)bulbs[24].GetComponent(typeof(healthDan));
			healthDan bulb26 = (healthDan)bulbs[25].GetComponent(typeof(healthDan));
			healthDan bulb27 = (healthDan)bulbs[26].GetComponent(typeof(healthDan));
			healthDan bulb28 = (healthDan)bulbs[27].GetComponent(typeof(healthDan));
			healthDan bulb29 = (healthDan)bulbs[28].GetComponent(typeof(healthDan));
			healthDan bulb30 = (healthDan)bulbs[29].GetComponent(typeof(healthDan));

			healthDan bulb31 = (healthDan)bulbs[30].GetComponent(typeof(healthDan));
			healthDan bulb32 = (healthDan)bulbs[31].GetComponent(typeof(healthDan));
			healthDan bulb33 = (healthDan)bulbs[32].GetComponent(typeof(healthDan));
			healthDan bulb34 = (healthDan)bulbs[33].GetComponent(typeof(healthDan));
			healthDan bulb35 = (healthDan)bulbs[34].GetComponent(typeof(healthDan));
			healthDan bulb36 = (healthDan)bulbs[35].GetComponent(typeof(healthDan));
			healthDan bulb37 = (healthDan)bulbs[36].GetComponent(typeof(healthDan));
			healthDan bulb38 = (healthDan)bulbs[37].GetComponent(typeof(healthDan));
			healthDan bulb39 = (healthDan)bulbs[38].GetComponent(typeof(healthDan));
			healthDan bulb40 = (healthDan)bulbs[39].GetComponent(typeof(healthDan));

			healthDan bulb41 = (healthDan)bulbs[40].GetComponent(typeof(healthDan));
			healthDan bulb42 = (healthDan)bulbs[41].GetComponent(typeof(healthDan));
			healthDan bulb43 = (healthDan)bulbs[42].GetComponent(typeof(healthDan));
			healthDan bulb44 = (healthDan)bulbs[43].GetComponent(typeof(healthDan));
			healthDan bulb45 = (healthDan)bulbs[44].GetComponent(typeof(healthDan));
			healthDan bulb46 = (healthDan)bulbs[45].GetComponent(typeof(healthDan));
			healthDan bulb47 = (healthDan)bulbs[46].GetComponent(typeof(healthDan));
			healthDan bulb48 = (healthDan)bulbs[47].GetComponent(typeof(healthDan));

			// The && chain stops at the first unlit bulb; for example, if only the third bulb is
			// unlit the whole condition is false and allBulbsActive keeps its previous value
			// instead of being cleared.
			if(bulb1.ActivateBulb		== true&&	bulb2.ActivateBulb 		== true&&	bulb3.ActivateBulb		== true&&	bulb4.ActivateBulb	== true&&	bulb5.ActivateBulb	== true&&	bulb6.ActivateBulb 	== true&&	bulb7.ActivateBulb	== true&&	
			   bulb8.ActivateBulb	== true&&	bulb9.ActivateBulb 		== true&&	bulb10.ActivateBulb		== true&&	bulb11.ActivateBulb	== true&& bulb12.ActivateBulb ==true&&	bulb13.ActivateBulb 	== true&&	bulb14.ActivateBulb		== true&&	
			   bulb15.ActivateBulb	== true&&	bulb16.ActivateBulb		== true&&	bulb17.ActivateBulb 	== true&&	bulb18.ActivateBulb	== true&&	bulb19.ActivateBulb	==	true&&	bulb20.ActivateBulb	== true&&	
			   bulb21.ActivateBulb	== true&& bulb22.ActivateBulb	== true&&	bulb23.ActivateBulb	 	== true&&	bulb24.ActivateBulb	== true&&	bulb25.ActivateBulb	== true&&	bulb26.ActivateBulb == true&&	bulb27.ActivateBulb == true&&	
			   bulb28.ActivateBulb	== true&&	bulb29.ActivateBulb		== true&&	bulb30.ActivateBulb 	== true&&	bulb31.ActivateBulb	== true&&	bulb32.ActivateBulb	==	true&&	bulb33.ActivateBulb	== true&&	
			   bulb34.ActivateBulb	== true&&	bulb35.ActivateBulb == true&& bulb36.ActivateBulb		== true&&	bulb37.ActivateBulb	== true&&	bulb38.ActivateBulb	== true&&	bulb39.ActivateBulb	== true&&	
			   bulb40.ActivateBulb	== true&&	bulb41.ActivateBulb	== true&& bulb42.ActivateBulb		== true&& bulb43.ActivateBulb == true&&	bulb44.ActivateBulb== true&&	bulb45.ActivateBulb == true&& 
			   bulb46.ActivateBulb	== true&& bulb47.ActivateBulb == true&& bulb48.ActivateBulb == true) 	allBulbsActive = true;
		}
		// Runs after the Shine check in the same Update, so with both flags on, a complete
		// bulb_AWE set raises allBulbsActive even when bulbs is incomplete.
		if(AWE_Level == true)
		{
			healthDan bulb1 = (healthDan)bulb_AWE[0].GetComponent(typeof(healthDan));
			healthDan bulb2 = (healthDan)bulb_AWE[1].GetComponent(typeof(healthDan));
			healthDan bulb3 = (healthDan)bulb_AWE[2].GetComponent(typeof(healthDan));
			healthDan bulb4 = (healthDan)bulb_AWE[3].GetComponent(typeof(healthDan));
			healthDan bulb5 = (healthDan)bulb_AWE[4].GetComponent(typeof(healthDan));


			healthDan bulb6 = (healthDan)bulb_AWE[5].GetComponent(typeof(healthDan));
			healthDan bulb7 = (healthDan)bulb_AWE[6].GetComponent(typeof(healthDan));
			healthDan bulb8 = (healthDan)bulb_AWE[7].GetComponent(typeof(healthDan));
			healthDan bulb9 = (healthDan)bulb_AWE[8].GetComponent(typeof(healthDan));
			healthDan bulb10 = (healthDan)bulb_AWE[9].GetComponent(typeof(healthDan));

			healthDan bulb11 = (healthDan)bulb_AWE[10].GetComponent(typeof(healthDan));
			healthDan bulb12 = (healthDan)bulb_AWE[11].GetComponent(typeof(healthDan));
			healthDan bulb13 = (healthDan)bulb_AWE[12].GetComponent(typeof(healthDan));
			healthDan bulb14 = (healthDan)bulb_AWE[13].GetComponent(typeof(healthDan));

			// Same all-lit test as above over the 14 entries; any unlit bulb leaves the flag
			// unchanged.
			if(bulb1.ActivateBulb		== true	&&	
			   bulb2.ActivateBulb 		== true	&&	
			   bulb3.ActivateBulb		== true	&&	
			   bulb4.ActivateBulb		== true	&&	
			   bulb5.ActivateBulb		== true	&&
			   bulb6.ActivateBulb 		== true	&&	
			   bulb7.ActivateBulb		== true	&&
			   bulb8.ActivateBulb		== true	&&	
			   bulb9.ActivateBulb 		== true	&&	
			   bulb10.ActivateBulb		== true	&&
			   bulb11.ActivateBulb		== true	&& 
			   bulb12.ActivateBulb ==true	&&	
			   bulb13.ActivateBulb 		== true	&&	
			   bulb14.ActivateBulb		== true)	allBulbsActive = true;

		}
	}
}
