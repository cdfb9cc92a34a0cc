/*
 * Drives a paged selection screen: cars in the CarSelect scene, levels elsewhere. Start caches the
 * text meshes and arrow objects, textures the image slots for the current group, and starts the
 * ready timer and the level-button grid. LateUpdate shows money, refreshes the shown car while a
 * page change is in progress, and hides the arrows at either end. Gestures change the page, buy,
 * or start play. A page change clears ready and calls hot, and readybis sets it back when the spin
 * ends.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using Holoville.HOTween;

public class groupselect : MonoBehaviour {
	public int page;
	public int pagecount;
	
	private GameObject bt_droite;
	private GameObject bt_gauche;
	private GameManager GameManager;
	private GameObject BuyAll;
	private GameObject bt_start;
	private EasyFontTextMesh money;
	private EasyFontTextMesh cost;
	private EasyFontTextMesh buy;
	private EasyFontTextMesh name;
	private EasyFontTextMesh speed;
	private GameObject image;
	public int group;
	public bool ready = true;
	public bool create = true;
	
	void Start () {
		GameManager = GameManager.me;
		// Last valid car index, used as the upper paging bound.
		pagecount = GameManager.me.car.Count-1;
		bt_start = GameObject.Find("Start");
		BuyAll = GameObject.Find("BuyAll");
		money = GameObject.Find("money").GetComponent<EasyFontTextMesh>();
		cost = GameObject.Find("cost").GetComponent<EasyFontTextMesh>();
		name = GameObject.Find("name").GetComponent<EasyFontTextMesh>();
		speed = GameObject.Find("speed").GetComponent<EasyFontTextMesh>();
		buy = GameObject.Find("buy").GetComponent<EasyFontTextMesh>();
		bt_gauche = GameObject.Find("Camera/gauche");
		bt_droite = GameObject.Find("Camera/droite");
		// Every slot image0..image3 gets the texture of the last car in the list whose group
		// matches. The field image is left on the last slot found, which LateUpdate retextures
		// during page changes.
		for (int j = 0; j<4; j++){
		  for (int i = 0; i < GameManager.me.car.Count; i++) {
		
      		if (GameManager.me.car[i].group == group){
              image = GameObject.Find("image" + j);
              image.renderer.sharedMaterial.mainTexture = GameManager.me.car[i].texture;
             }
           
		  }
		}
	
		
		StartCoroutine(wait());
		StartCoroutine(wait2());
	}
	
	
	
	

   
	/// <summary>
	/// After 0.01 s, and when create is set, builds level buttons 1–10 and 11–20 through
	/// createGridMenu.
	/// </summary>
	IEnumerator wait2() {
	
        yield return new WaitForSeconds(.01f);
		if (create){
			createGridMenu(14,15, 5, 10, -30, 21,0);
			createGridMenu(14,15, 5, 10, 60, 21,10);
		}
		
	}
  
  
									 
  
  void LateUpdate () {
     // Money is written every frame with a trailing dollar sign.
     money.Text = ""+GameManager.me.money+"$";
     // The car's text and image are refreshed only while a page change is in progress.
     if(!ready){
     name.Text = ""+GameManager.me.car[page].name;
     speed.Text = "Speed :"+GameManager.me.car[page].speed+("");
	 cost.Text = "Cost :"+GameManager.me.car[page].cost;
     image.renderer.sharedMaterial.mainTexture = GameManager.me.car[page].texture;  
	  
    
		    	 
     }
	// Arrows hide at the ends: gauche at page 0 and droite at pagecount.
	if (page == 0){	bt_gauche.SetActive(false);
	} else {
	bt_gauche.SetActive(true);
	}
	if (page == pagecount){
		
       bt_droite.SetActive(false);
	   }
	 else {
	 bt_droite.SetActive(true);
	 }
  }

					 

  void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx, float by, float page)
    {
        int nbColInt =  int.Parse(nbCol.ToString());

        for (int i = 0; i < nbBt; i++)
        {   
            // Row-major layout: with 5 columns, i = 7 lands in column 2, row 1.
            float x = bx + largeurBT * (i % nbColInt);
            float y = by - hauteurBT * (Mathf.RoundToInt(i / nbColInt));

            GameObject tempPrefab = Instantiate(Resources.Load("BtContainer"), new Vector3(x, y, 0), Quaternion.identity) as GameObject;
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
			if(GameManager.levelStars[int.Parse((i+1+page).ToString())-1]>0){
			}else{
			stars.gameObject.SetActive(false);
			}
			
			// BtBase takes the level number as its name; the final branch of On_TouchStart parses
			// it back with int.Parse.
			GameObject temp = GameObject.Find((i+1+page).ToString()+"/BtBase");
            temp.name = (i + 1 + page).ToString();
            txt.text = (i + 1 + page).ToString();
        }
    }
	
	
	
	
  void On_SwipeEnd (Gesture gesture) {
	
	if (ready){
	Debug.Log (""+gesture.swipe);
	
	
	
	

		// Swipes page within 0..pagecount and lock input until the spin ends.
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
				for (int i = 0; i < GameManager.me.car.Count; i++) {
		
      GameManager.me.car[i].igot = true;
		  
			
		  }
		  
			}
			else if (gesture.pickObject.name == ("buy")) {
			// In CarSelect, buying marks car[page] owned and charges its cost; elsewhere it
			// charges costlvl[page] and sets igotlvl[page] to 0.
			if (Application.loadedLevelName == "CarSelect"){
			GameManager.me.car[page].igot = true;
			GameManager.me.money-=GameManager.me.car[page].cost;}
			else {GameManager.me.money-=GameManager.costlvl[page];
			GameManager.igotlvl[page]=0;}
			}
			
			else if (gesture.pickObject.name == ("Start")) {
			// In CarSelect, the shown car becomes incar. A multiplayer server goes on to
			// LevelSelect; otherwise this object moves to x = -5000 and level loads.
			if (Application.loadedLevelName == "CarSelect"){
			GameManager.me.incar = page;
				if (GameManager.me.iamserver && GameManager.me.multi){
				Application.LoadLevel("LevelSelect");
				} else {
				this.gameObject.transform.position = new Vector3(-5000,0,0);
				Application.LoadLevel ("level");
				}
				}
			else {
				// Outside CarSelect, the Start button acts only in single player.
				if (!GameManager.multi){
				// The level on show: levels are numbered from 1.
				GameManager.inlevel = page + 1;
				Application.LoadLevel ("parking2");}
			}
			
			} else{
				// Any other picked object counts as a level button, so its name must parse as an
				// integer or int.Parse throws FormatException. Pending "up" invokes are then
				// cancelled, this object moves to x = -5000, and the arrows, Start button and text
				// objects are destroyed.
				GameManager.inlevel = int.Parse(gesture.pickObject.name);
				Application.LoadLevel ("parking2");
				CancelInvoke ("up");
			    transform.position = new Vector3(-5000,0,0);
				Destroy (bt_droite);
			    Destroy (bt_gauche);
			    Destroy (bt_start);
			    Destroy (money.gameObject);
			    Destroy (buy.gameObject);
			    Destroy (cost.gameObject);
			}
				
			
		}
	}
	
	
	
	
    	 
	
	
	
		
 
 
 /// <summary>
 /// Spins select_menu one full relative turn on Y over 0.25 s with an ease-out quart, then calls
 /// readybis to set ready again.
 /// </summary>
 void hot()
	{ 
			 
		GameObject parent = GameObject.Find("select_menu");
		  
		  TweenParms parms = new TweenParms();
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
