/*
 * Shows and cycles game settings: each entry in GameManager.me.option holds a list of names and an
 * active index, and the object named text plus that index shows the current name. Start fills
 * every label, and touching an object named 0 to 7 advances that option and rewrites its label,
 * with touches ignored while ready is false.
 */
using UnityEngine;
using System.Collections;

public class menuoption : MonoBehaviour
{
	public int page=0;
	public int pagecount=0;
		
	GameObject bt_droite;
	GameObject bt_gauche;
	
	GameManager GameManager;
	
	GameObject bt_start;
	

	GameObject image;
	
	public bool ready=true;
	public bool create=true;
	
	void Start()
	{
		
		bt_start=GameObject.Find("Start");

		StartCoroutine(wait());


		// Runs once per option; an empty list writes nothing.
		for(int i=0; i<= GameManager.me.option.Count-1;i++)
		{
			GameObject.Find("text"+i).GetComponent<EasyFontTextMesh>().Text= ""+ GameManager.me.option[i].name[GameManager.me.option[i].active];
		}
	}
	
	void refresh(int index)
	{


		// Stepping past the last name wraps to 0: with three names, active 2 becomes 0.
		if(GameManager.me.option[index].name.Count-1 == GameManager.me.option[index].active)
		{
			GameManager.me.option[index].active=0;
		}
		else
		{
			GameManager.me.option[index].active++;
		}
		
		GameObject.Find("text"+index).GetComponent<EasyFontTextMesh>().Text=""+GameManager.me.option[index].name[GameManager.me.option[index].active];
	}
	void On_TouchStart (Gesture gesture)
	{
		Debug.Log(" pick ");
		
		if (gesture.pickObject != null && ready)
		{
			
			
			
			Debug.Log(" pick "+gesture.pickObject.name);
			if (gesture.pickObject.name == "0")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(gesture.pickObject.name == "1")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(gesture.pickObject.name == "2")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(gesture.pickObject.name == "3")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(gesture.pickObject.name == "4")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(gesture.pickObject.name == "5")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			
			else if(gesture.pickObject.name == "6")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
			else if(gesture.pickObject.name == "7")
			{
				
				refresh (int.Parse(gesture.pickObject.name));
			}
		
		}
	}
	
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(1.0f);
		
		ready=true;
		
	}
}
