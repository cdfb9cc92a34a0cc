/*
 * Shows a ranking of GameManager.me.car entries and handles the screen's swipe and touch gestures
 * for paging, buying, cycling the group, picking a team and changing scene. Start launches
 * HSController.GetScores and a one-second wait that sets ready. LateUpdate polls php.ready and
 * builds the ranking rows once when it reads 1. The ready flag gates every gesture: a page change
 * clears it and calls hot, which spins select_menu, and readybis sets it back when the tween ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;

public class Ranking : MonoBehaviour {
	public int page;
	public int pagecount;
	
	private GameObject bt_droite;
	private GameObject bt_gauche;
	private GameManager GameManager;
	private GameObject BuyAll;
	private GameObject bt_start;
	private EasyFontTextMesh grouptxt;
	private EasyFontTextMesh cost;
	private EasyFontTextMesh buy;
	private EasyFontTextMesh name;
	private EasyFontTextMesh speed;
	private GameObject image;
	public int group;
	public int i1;
	public int i2; 
	public int i3; 
	public int i4; 
	public bool ready = true;
	public bool create = true;
	/// <summary>
	/// Score source: Start runs its GetScores coroutine and LateUpdate watches its ready code.
	/// </summary>
	public HSController php; 
	
	void Start () {
		GameManager = GameManager.me;
		// Highest valid index into car, so swipe paging stays within 0..Count-1; with 6 cars
		// pagecount is 5.
		pagecount = GameManager.me.car.Count-1;
		bt_start = GameObject.Find("Start");
		BuyAll = GameObject.Find("BuyAll");
		grouptxt = GameObject.Find("group").GetComponent<EasyFontTextMesh>();
		
    php = GetComponent<HSController>();

    StartCoroutine( php.GetScores() );
		StartCoroutine(wait());
		  for (int i = 0; i < GameManager.me.car.Count; i++) {
		
      
		  }
	
		
	}
	
	
	
	

   
	/// <summary>
	/// After a 0.01 s delay, and only if create is set, builds two grids of 10 buttons: numbers
	/// 1–10 starting at x = -30 and 11–20 starting at x = 60, both with top row at y = 21.
	/// </summary>
	IEnumerator wait2() {
	
        yield return new WaitForSeconds(.01f);
		if (create){
			createGridMenu(14,15, 5, 10, -30, 21,0);
			createGridMenu(14,15, 5, 10, 60, 21,10);
		}
		
	}
  
  void refreshgroup () {
  	// OrderBy sorts ascending, so the lowest score lands at i = 0; scores 5, 2, 9 become rows at y
  	// = 0, 1, 2 holding 2, 5, 9.
  	List<GameManager.Stuff> carServersSorted  = GameManager.me.car.OrderBy(s=>s.score).ToList();
	  for (int i = 0; i < carServersSorted.Count; i++) {
		            
    // Each row is a new Rank prefab one unit above the previous one and named by its index;
    // calling this again adds a second full set of rows.
    GameObject tempPrefab = Instantiate(Resources.Load("Rank"), new Vector3(-1.5F, i, 0), Quaternion.identity) as GameObject;
    tempPrefab.name = i.ToString();
    tempPrefab.transform.Find("image").renderer.material.mainTexture = carServersSorted[i].texture;  
    tempPrefab.transform.FindChild("name").GetComponent<EasyFontTextMesh>().Text = carServersSorted[i].name.ToString();  
    tempPrefab.transform.FindChild("score").GetComponent<EasyFontTextMesh>().Text = carServersSorted[i].score.ToString();  
    tempPrefab.transform.FindChild("best").GetComponent<EasyFontTextMesh>().Text = carServersSorted[i].best.ToString();  
    tempPrefab.transform.FindChild("play").GetComponent<EasyFontTextMesh>().Text = carServersSorted[i].play.ToString();  
	  
	  	         
      
		  }
  
  }
	
  
  void LateUpdate () {
  // Code 1 from php triggers one build; switching it to 3 stops LateUpdate from rebuilding on
  // every frame.
  if (php.ready == 1) {
   refreshgroup();
   php.ready = 3;
  }
  }
												 

  void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx, float by, float page)
    {
        // nbCol goes through its string form, so it must be a whole number such as 5.
        int nbColInt =  int.Parse(nbCol.ToString());

        for (int i = 0; i < nbBt; i++)
        {   
            // Column is i % nbColInt and row is the integer quotient i / nbColInt; with width 14,
            // height 15, 5 columns and origin (-30, 21), button i = 7 sits at (-2, 6).
            float x = bx + largeurBT * (i % nbColInt);
            float y = by - hauteurBT * (Mathf.RoundToInt(i / nbColInt));

            GameObject tempPrefab = Instantiate(Resources.Load("BtContainer"), new Vector3(x, y, 0), Quaternion.identity) as GameObject;
            // Buttons are numbered i + 1 + page, so an offset of 10 yields names 11..20; the Find
            // calls below look up the children by this name.
            tempPrefab.name = (i + 1+ page).ToString();

            TextMesh[] txti = tempPrefab.GetComponentsInChildren<TextMesh>();
            TextMesh txt = null;
            foreach(TextMesh t in txti){
              if(t.gameObject.name.Contains("A_LevelText")){
				 txt = t;
				}
                
            }
			
			
			GameObject locked = GameObject.Find((i+1+page).ToString()+"/Locked");
			GameObject stars = GameObject.Find((i+1+page).ToString()+"/Stars");
			locked.gameObject.SetActive(false);
			txt.gameObject.SetActive(true);
			// Stars stay visible only when levelStars at this number minus one is positive.
			if(GameManager.levelStars[int.Parse((i+1+page).ToString())-1]>0){
			}else{
			stars.gameObject.SetActive(false);
			}
			
			// Renaming BtBase to the button number makes a touch on it report the level number as
			// the picked object's name.
			GameObject temp = GameObject.Find((i+1+page).ToString()+"/BtBase");
            temp.name = (i + 1 + page).ToString();
            txt.text = (i + 1 + page).ToString();
        }
    }
	
	
	
	
  void On_SwipeEnd (Gesture gesture) {
	
	if (ready){
	Debug.Log (""+gesture.swipe);
	
	
	
	

		// Left moves forward and Right moves back, each only when not already at the bound; ready
		// stays false until hot's tween completes.
		if (gesture.swipe.ToString () == "Left") {
			if (page != pagecount) {
				
				page = page + 1;
				ready = false;
				
				hot ();
				
				
				
				}
			
		}
		else if (gesture.swipe.ToString () == "Right") {
			if (page != 0) {
				
				page = page - 1;
				ready = false;
				
				hot ();
				
				
				}
		}
	
	}
  }
  
  
  void On_TouchStart (Gesture gesture) {
  		if (gesture.pickObject != null && ready ) {

	
			Debug.Log ("Gesture" + gesture.pickObject);
			if (gesture.pickObject.name == ("droite")) {
				page = page + 1;
				ready = false;
				
				  hot ();
				
			}
			
			else if (gesture.pickObject.name == ("gauche")) {
				page = page - 1;
				ready = false;
				
				 hot ();
				
			}
			else if (gesture.pickObject.name == ("BuyAll")) {
				Debug.Log ("J'achete Tous ce qui bouge");
				// Marks every car as owned without changing money.
				for (int i = 0; i < GameManager.me.car.Count; i++) {
		
      GameManager.me.car[i].igot = true;
		  
			
		  }
		  
			}
			else if (gesture.pickObject.name == ("buy")) {
			// In CarSelect, buying marks car[page] owned and charges its cost; in any other scene
			// it charges costlvl[page] and sets igotlvl[page] to 0.
			if (Application.loadedLevelName == "CarSelect"){
			GameManager.me.car[page].igot = true;
			GameManager.me.money-=GameManager.me.car[page].cost;}
			else {GameManager.me.money-=GameManager.costlvl[page];
			GameManager.igotlvl[page]=0;}
			}
			else if (gesture.pickObject.name == ("groupbt")) {
			    // group cycles through 0..7, wrapping from 7 back to 0.
			    if (group == 7){
				group = 0;
				} else {
				group = group+1;
				}
				
			}
			
			else if (gesture.pickObject.name == ("image1")) {
			     // Each image slot makes its stored index teamA; when coupe is 0, an opponent
			     // index is drawn from 0..car.Count-1 (the int overload of Range excludes its
			     // maximum) and Loading opens; otherwise only teamA changes.
			     GameManager.me.teamA = i1;
				 if (GameManager.me.coupe == 0){
				   int c = UnityEngine.Random.Range(0, GameManager.me.car.Count);
	        	   GameManager.me.teamB = c;	
				Application.LoadLevel("Loading");}
				
				
			}
			else if (gesture.pickObject.name == ("image2")) {
			     GameManager.me.teamA = i2;
				 if (GameManager.me.coupe == 0){
					int c = UnityEngine.Random.Range(0, GameManager.me.car.Count);
	        	   GameManager.me.teamB = c;
				Application.LoadLevel("Loading");
				}
				
				
			}
		    else if (gesture.pickObject.name == ("image3")) {
			GameManager.me.teamA = i3;
				if (GameManager.me.coupe == 0){
				int c = UnityEngine.Random.Range(0, GameManager.me.car.Count);
	        	   GameManager.me.teamB = c;
				Application.LoadLevel("Loading");
				}
				
				
			}
			else if (gesture.pickObject.name == ("image4")) {
			GameManager.me.teamA = i4;
			if (GameManager.me.coupe == 0){
				int c = UnityEngine.Random.Range(0, GameManager.me.car.Count);
	        	   GameManager.me.teamB = c;
				Application.LoadLevel("Loading");}
				
			}
			else if (gesture.pickObject.name == ("Start")) {
			
				Application.LoadLevel("Menu");
				
			}
			

		}

	}
	
	
	
	
    	 
	
	
	
		
 
 
 void hot()
	{ 
			 
		GameObject parent = GameObject.Find("select_menu");
		  
		  TweenParms parms = new TweenParms();
		  // Spins select_menu one full turn on Y, relative to its current rotation, over 0.25 s;
		  // readybis runs on completion and reopens input.
		  parms.Prop("rotation", new Vector3(0, 360,0), true);
		  parms.Ease(EaseType.EaseOutQuart);
		   parms.OnComplete(readybis);
		  
		   
		  HOTween.To(parent.transform, .25f, parms);	
		
	}
	
	void readybis(){
	Debug.Log("read");
	ready = true;
	}
		
	/// <summary>
	/// Sets ready one second after Start.
	/// </summary>
	IEnumerator wait() {
        yield return new WaitForSeconds(1);
		ready = true;
	}
		

}
