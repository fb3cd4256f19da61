using UnityEngine;

[System.Serializable]
public class healthCounter : MonoBehaviour {
	public GameObject[] bulbs;
	public GameObject[] bulb_AWE;
	public bool allBulbsActive;
	public bool AWE_Level;
	public bool Shine_Level;

	public healthCounter () {
	}

	public virtual void Start () {

	}

	/// <summary>
	/// The flag is only ever set to true here, never cleared, so once a level is won it stays won
	/// until the scene reloads.
	/// </summary>
	public virtual void Update () {
		bool ci = true;

		// Shine_Level and AWE_Level are checked independently; if both are set, whichever bulb set
		// is fully lit first sets the flag.
		if(Shine_Level == ci)
		{
			// Indexes 0 to 47 are read directly, so the bulbs array needs at least 48 entries,
			// each with a healthDan component, or this throws every frame. Entries past 47 are
			// ignored.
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

			// Every one of the 48 bulbs must be lit in the same frame check; a single unlit bulb
			// leaves allBulbsActive unchanged.
			if(bulb1.ActivateBulb		== ci&&	bulb2.ActivateBulb 		== ci&&	bulb3.ActivateBulb		== ci&&	bulb4.ActivateBulb	== ci&&	bulb5.ActivateBulb	== ci&&	bulb6.ActivateBulb 	== ci&&	bulb7.ActivateBulb	== ci&&	
			   bulb8.ActivateBulb	== ci&&	bulb9.ActivateBulb 		== ci&&	bulb10.ActivateBulb		== ci&&	bulb11.ActivateBulb	== ci&& bulb12.ActivateBulb ==ci&&	bulb13.ActivateBulb 	== ci&&	bulb14.ActivateBulb		== ci&&	
			   bulb15.ActivateBulb	== ci&&	bulb16.ActivateBulb		== ci&&	bulb17.ActivateBulb 	== ci&&	bulb18.ActivateBulb	== ci&&	bulb19.ActivateBulb	==	ci&&	bulb20.ActivateBulb	== ci&&	
			   bulb21.ActivateBulb	== ci&& bulb22.ActivateBulb	== ci&&	bulb23.ActivateBulb	 	== ci&&	bulb24.ActivateBulb	== ci&&	bulb25.ActivateBulb	== ci&&	bulb26.ActivateBulb == ci&&	bulb27.ActivateBulb == ci&&	
			   bulb28.ActivateBulb	== ci&&	bulb29.ActivateBulb		== ci&&	bulb30.ActivateBulb 	== ci&&	bulb31.ActivateBulb	== ci&&	bulb32.ActivateBulb	==	ci&&	bulb33.ActivateBulb	== ci&&	
			   bulb34.ActivateBulb	== ci&&	bulb35.ActivateBulb == ci&& bulb36.ActivateBulb		== ci&&	bulb37.ActivateBulb	== ci&&	bulb38.ActivateBulb	== ci&&	bulb39.ActivateBulb	== ci&&	
			   bulb40.ActivateBulb	== ci&&	bulb41.ActivateBulb	== ci&& bulb42.ActivateBulb		== ci&& bulb43.ActivateBulb == ci&&	bulb44.ActivateBulb== ci&&	bulb45.ActivateBulb == ci&& 
			   bulb46.ActivateBulb	== ci&& bulb47.ActivateBulb == ci&& bulb48.ActivateBulb == ci) 	allBulbsActive = true;
		}
		if(AWE_Level == ci)
		{
			// Indexes 0 to 13 are read directly, so bulb_AWE needs at least 14 entries, each
			// carrying healthDan; extra entries are never checked.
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

			// All 14 bulbs must be lit; with 13 lit the flag keeps its previous value.
			if(bulb1.ActivateBulb		== ci	&&	
			   bulb2.ActivateBulb 		== ci	&&	
			   bulb3.ActivateBulb		== ci	&&	
			   bulb4.ActivateBulb		== ci	&&	
			   bulb5.ActivateBulb		== ci	&&
			   bulb6.ActivateBulb 		== ci	&&	
			   bulb7.ActivateBulb		== ci	&&
			   bulb8.ActivateBulb		== ci	&&	
			   bulb9.ActivateBulb 		== ci	&&	
			   bulb10.ActivateBulb		== ci	&&
			   bulb11.ActivateBulb		== ci	&& 
			   bulb12.ActivateBulb ==ci	&&	
			   bulb13.ActivateBulb 		== ci	&&	
			   bulb14.ActivateBulb		== ci)	allBulbsActive = true;

		}
	}
}
