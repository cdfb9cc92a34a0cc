/*
 * Drives a paged selection menu whose page index walks the entries of GameManager.me.car and is
 * turned by swipes or by the droite and gauche buttons. Each page turn sets ready to false and
 * spins select_menu one full turn, and the tween's completion callback sets ready back; the input
 * handlers ignore touches while ready is false. LateUpdate redraws money and decides which buttons
 * show every frame, using car purchase rules in the CarSelect scene and level unlock rules
 * elsewhere. When create is true a grid of numbered level buttons is built and picking one loads
 * that level; otherwise objects named 0 to 7 buy upgrades.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class menuboost : MonoBehaviour
{
	/// <summary>
	/// Index of the entry on show; kept between 0 and pagecount by the swipe checks and by
	/// LateUpdate hiding the arrow buttons at either end.
	/// </summary>
	public int page=0;
	/// <summary>
	/// Last valid page, set in Start to the car count minus one; with three cars it is 2.
	/// </summary>
	public int pagecount=0;
		
	GameObject bt_droite;
	GameObject bt_gauche;
	
	GameManager GameManager;

	GameObject bt_start;

	EasyFontTextMesh money;
	EasyFontTextMesh cost;
	EasyFontTextMesh buy;
	EasyFontTextMesh name;
	EasyFontTextMesh speed;
	GameObject image;
	
	/// <summary>
	/// Input gate: cleared when a page turn starts and set again by readybis when the spin ends, or
	/// by wait one second after Start.
	/// </summary>
	public bool ready=true;
	/// <summary>
	/// Chooses between level grid mode, where wait2 builds the buttons and numeric names mean
	/// levels, and upgrade mode, where names 0 to 7 mean stuff slots.
	/// </summary>
	public bool create=true;
	
	void Start()
	{
		GameManager=GameManager.me;

		pagecount=GameManager.me.car.Count-1;


		bt_start=GameObject.Find("Start");
		money= GameObject.Find("money").GetComponent<EasyFontTextMesh>();
		cost= GameObject.Find("cost").GetComponent<EasyFontTextMesh>();

		buy= GameObject.Find("buy").GetComponent<EasyFontTextMesh>();
		name= GameObject.Find("name").GetComponent<EasyFontTextMesh>();
		speed= GameObject.Find("speed").GetComponent<EasyFontTextMesh>();
		image=GameObject.Find("image");
		
		// Only the first car's texture is applied here; page turns do not change it in this class.
		image.renderer.sharedMaterial.mainTexture =GameManager.me.car[page].texture;
		bt_gauche=GameObject.Find("Camera/gauche");
		bt_droite=GameObject.Find("Camera/droite");
		// Page starts at 0, so the left arrow begins hidden; LateUpdate keeps this in step
		// afterwards.
		bt_gauche.SetActive(false);
		
		StartCoroutine(wait());
		StartCoroutine(wait2());
	}
	IEnumerator wait2()
	{
		yield return new WaitForSeconds(0.01f);
		if(create)
		{
		// The two calls lay out two blocks of ten buttons, five columns by two rows, named 1 to 10
		// from x -30 and 11 to 20 from x 60.
		createGridMenu(14f, 15f, 5f, 10f, -30f, 21f,0f);
		createGridMenu(14f, 15f, 5f, 10f, 60f, 21f,10f);
		}
	}
	void LateUpdate()
	{
		money.Text=""+GameManager.me.money+"$";
		// The car labels are rewritten only while a page turn is running, since ready is false until
		// the tween completes.
		if(!ready)
		{
			name.Text=""+GameManager.me.car[page].name;
			speed.Text="Speed :"+GameManager.me.car[page].speed+"";
			cost.Text="Cost :"+GameManager.me.car[page].cost;
		}
		// At either end the matching arrow is deactivated, which is what keeps the droite and
		// gauche handlers from stepping out of range.
		if(page==0)
		{
			bt_gauche.SetActive(false);
		}
		else
		{
			bt_gauche.SetActive(true);
		
		}
		if(page==pagecount)
		{
			bt_droite.SetActive(false);
		}
		else
		{
			bt_droite.SetActive(true);
		}
		if(Application.loadedLevelName=="CarSelect")
		{
			// An owned car shows Start in place of its cost and buy button.
			if(GameManager.me.car[page].igot)
			{
				bt_start.SetActive(true);
				cost.gameObject.SetActive(false);
				buy.gameObject.SetActive(false);
			}
			else
			{
				cost.gameObject.SetActive(true);
				bt_start.SetActive(false);
				buy.gameObject.SetActive(true);
			}
			// Buy stays visible only if it was just shown and money covers the price: a car
			// costing 300 with 250 money hides it, so the buy handler does not check funds itself.
			if(GameManager.me.car[page].cost<=GameManager.me.money&&buy.gameObject.activeSelf )
			{
				buy.gameObject.SetActive(true);
			}
			else
			{
				buy.gameObject.SetActive(false);
			}
		}
		else
		{
			// Outside CarSelect the same page index reads the level lists; igotlvl equal to 0
			// marks a level as unlocked, the value the buy handler writes.
			cost.Text=""+GameManager.costlvl[page]+"$";

			if(GameManager.igotlvl[page]==0)
			{
				bt_start.SetActive(true);
				buy.gameObject.SetActive(false);
			}
			else
			{
				cost.gameObject.SetActive(true);
				bt_start.SetActive(false);
				buy.gameObject.SetActive(true);
			}
			if(GameManager.costlvl[page]<=GameManager.money&&buy.gameObject.activeSelf )
			{
				buy.gameObject.SetActive(true);
			}
			else
			{
				buy.gameObject.SetActive(false);
			}
		}
	}
	void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx, float by,float page)
	{
		// nbCol goes through its string form, so it must be a whole number such as 5f giving "5";
		// a fractional value would make int.Parse throw.
		int nombreColonne = int.Parse(nbCol.ToString());
		
		for (int i=0; i<nbBt; i++)
		{
			// initialisation des positions X Y de boutons
			float xPos = bx + largeurBT * (i % nombreColonne);
			// Worked through for i 7 with five columns: column 7 % 5 is 2, so x is bx + 28; the
			// row is 7 / 5 in integer division, 1, so y is by - 15.
			float yPos = by - hauteurBT * (Mathf.RoundToInt(i / nombreColonne));
			
			// instanciation du bloc bouton
			GameObject btLvl = Instantiate(Resources.Load("BtContainer"),
			                               new Vector3(xPos, yPos, 0f), Quaternion.identity) as GameObject;		
			// Names run from page + 1 upward, so the second grid with page 10 yields 11 to 20;
			// they must stay unique for the path lookups below to reach this instance.
			float name=i+1+page;
			string idName = name.ToString();
			btLvl.name = idName;
			
			TextMesh[] testBt = btLvl.GetComponentsInChildren<TextMesh>();
			TextMesh tbt = null;
			foreach(TextMesh t in testBt)
			{
				// If several children match, the last one found is kept.
				if(t.gameObject.name.Contains("A_LevelText"))
				{
					tbt = t;
				}
			}
			GameObject locked=GameObject.Find(idName +"/Locked");
			GameObject stars=GameObject.Find(idName +"/Stars");
			locked.gameObject.SetActive(false);
				tbt.gameObject.SetActive(true);
			// levelStars is indexed by level number minus one; a level with no stars has its star
			// display hidden, while Locked is hidden on every button.
			if(GameManager.levelStars[int.Parse(name.ToString())-1]>0)
				{
				}
				
				else
				{
				stars.gameObject.SetActive(false);
				}
			GameObject bt = GameObject.Find(idName +"/BtBase");
			// Renaming the base to the level number makes a touch on it reach the final branch of
			// On_TouchStart, which parses that name into inlevel.
			bt.name=idName;
			tbt.text = name.ToString();

		}
	}
	void On_SwipeEnd(Gesture gesture)
	{
		if(ready)
		{
			Debug.Log(""+gesture.swipe);
			// A left swipe moves forward and a right swipe back, each refused at its end of the
			// range.
			if(gesture.swipe.ToString() =="Left")
			{
				if(page!=pagecount)
				{
					page++;
					ready=false;
					hot ();
				}
			} 
			else if(gesture.swipe.ToString() =="Right")
			{
				if(page!=0)
				{
					page--;
					ready=false;
					hot ();
				}
			}
		}
	}
	
	
	void refresh(int index)
	{
		// The price scales with the current group, so at cost 50 and group 3 it takes 150; group
		// stops at 8.
		if(GameManager.me.money >= GameManager.me.stuff[index].cost * GameManager.me.stuff[index].group && GameManager.me.stuff[index].group!=8)
		{
			// Money is taken at the current group before the group rises, so from group 3 at cost
			// 50 the player pays 150 and the next step costs 200.
			GameManager.me.money =GameManager.me.money-GameManager.me.stuff[index].cost * GameManager.me.stuff[index].group;
			GameManager.me.stuff[index].group = GameManager.me.stuff[index].group+1;
		}	

		Debug.Log("refresh "+index);
	}
	void On_TouchStart (Gesture gesture)
	{
		Debug.Log(" pick ");
		
		if (gesture.pickObject != null && ready)
		{
			
			
			
			// Branch order matters: with create true, names 1 to 7 skip the upgrade tests and fall
			// through to the final level branch.
			Debug.Log(" pick "+gesture.pickObject.name);
			// Without the level grid, objects named "0" to "7" are upgrade slots whose name is also
			// the stuff index.
			if (!create && gesture.pickObject.name == "0")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(!create && gesture.pickObject.name == "1")
			{

				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(!create && gesture.pickObject.name == "2")
			{

				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(!create && gesture.pickObject.name == "3")
			{

				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(!create && gesture.pickObject.name == "4")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(!create && gesture.pickObject.name == "5")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			
			else if(!create && gesture.pickObject.name == "6")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(!create && gesture.pickObject.name == "7")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}

			
			//bouton droit
			else if (gesture.pickObject.name == "droite")
			{
				
				// No bound check here; the button is only active, and so pickable, while
				// LateUpdate sees page below pagecount.
				page++;		
				ready=false;
				
				hot ();
				
				
			}
			
			
			//bouton gauche
			else if (gesture.pickObject.name == "gauche")
			{
				
				page--;
				ready=false;
				hot ();
				
				
			}
			
			//bouton buy
			else if (gesture.pickObject.name == "buy")
			{
				if(Application.loadedLevelName=="CarSelect")
				{
				
					GameManager.me.car[page].igot=true;
					// Funds are not rechecked; LateUpdate only shows buy when the price is
					// affordable.
					GameManager.me.money-=GameManager.me.car[page].cost;
				}
				else
				{
					
					GameManager.me.money-=GameManager.costlvl[page];
					GameManager.igotlvl[page]=0;
				}
			}
			
			//bouton start
			else if (gesture.pickObject.name == "Start")
			{
				//selection menu
				if(Application.loadedLevelName=="CarSelect")
				{
					// The page on show becomes the chosen car. A multiplayer server goes on to
					// level selection; otherwise the menu is moved off to x -5000 and the level
					// scene loads.
					GameManager.me.incar=page;
					if(GameManager.iamserver &&GameManager.multi)
					{
						Application.LoadLevel("LevelSelect");
					}
					else
					{
					
					gameObject.transform.position=new Vector3(-5000,0,0);
						Application.LoadLevel("level");
					}
				}
				
				else 
				{
					// In multiplayer outside CarSelect, touching Start does nothing.
					if(!GameManager.multi)
					{
						// The level on show: levels are numbered from 1.
						GameManager.inlevel=page+1;
					
						Application.LoadLevel("parking2");
					}
				}
			}
			
			
			//level select
			else
			{
				// Any other picked object must carry an integer name, as the grid buttons do, or
				// int.Parse throws.
				GameManager.inlevel=int.Parse(gesture.pickObject.name);
				
				
				Application.LoadLevel("parking2");
				
				CancelInvoke("up");
				gameObject.transform.position=new Vector3(-5000,0,0);
				Destroy(bt_droite);
				Destroy(bt_gauche);
				Destroy(bt_start);
				
				Destroy(money.gameObject);
				Destroy(buy.gameObject);
				Destroy(cost.gameObject);
				
			}
			
		}
	}

	
	void hot()
	{
		GameObject parent=GameObject.Find("select_menu");
		
		TweenParms parms=new TweenParms();
		
		// The rotation is relative, a full 360 degrees about Y, so the menu ends facing as before;
		// while it spins LateUpdate writes the new page's labels.
		parms.Prop("rotation", new Vector3(0,360,0),true);
		parms.Ease(EaseType.EaseOutQuart);
		// readybis reopens input once the 1.5 second spin ends.
		parms.OnComplete(readybis);
		
		HOTween.To (parent.transform,1.5f,parms);
	}
	void readybis()
	{
		Debug.Log("read");
		ready=true;
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(1.0f);
		
		ready=true;
		
	}
}
