/*
 * On release of the left mouse button, and only while none of the listed flags on Player,
 * UIcontrol, Camfollow and Camrotate block it and time is running, a ray is cast from Cam through
 * the cursor. If it hits an object tagged CanmoveLeft or CanmoveRight, that object's position and
 * tag are stored. Moveit then sends AIMOVE a target one unit off that position on z.
 */
#region Using Directives
using UnityEngine;
#endregion
#region Class Movetothis
public class Movetothis : MonoBehaviour 
{
	public GameObject Destobj;
	public Camera Cam;
	Vector3 Pos,Temppos;
	public LayerMask Ignorelayer; 
	float distance;
	Ray ray;
	RaycastHit hit;
	#region Start
	void Start ()
	{
	}
	#endregion
	#region Update
	void Update()
	{
		Movetopos();	
	}
	void Movetopos()
	{   
		if(Input.GetMouseButtonUp(0)&&Player.Mee.Isrunning==false && Player.Mee.Isplayerdead==false && UIcontrol.Mee.Isreloading==false && Camfollow.Mee.Diff!=10 && Camrotate.Diff!=10 && UIcontrol.Mee.Isclicked==false && Player.Mee.Isthrow==false && UIcontrol.Mee.Isdocking==false && UIcontrol.Mee.Iscontrol==false && UIcontrol.Mee.Isswaping==false && Time.timeScale!=0)
		{
			Movemethod();
		}
	}
	#endregion
	#region Movemethod
	void Movemethod()  
	{ 
		int layerMask=0;
		// 1 << 11 sets only the bit for layer 11, and ~ inverts it, so the raycast hits every
		// layer except 11.
		layerMask = (1 << 11);
		layerMask = ~layerMask;
		ray=Cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit,Mathf.Infinity,layerMask))
		{
		if(hit.transform.tag=="CanmoveLeft" || hit.transform.tag=="CanmoveRight")
		{
			Pos=hit.transform.position;

			Player.Mee.Movestring=string.Empty+hit.transform.tag;
			if(Player.Mee.Movestring=="CanmoveLeft")
			{
			}
			if(Player.Mee.Movestring=="CanmoveRight")
			{
			}


			distance=Vector3.Distance(Player.Mee.transform.position,Pos);
				// With Fpssetup inactive the move starts at once. Otherwise Dockmove runs first
				// and Moveit follows 0.9 s later, reading Pos then. Iscontrol = true makes
				// Movetopos ignore further clicks until something clears it.
				if(Player.Mee.Fpssetup.activeSelf==false)
				{
				
					Moveit();
				UIcontrol.Mee.Iscontrol=true;
			}
			else
			{
				UIcontrol.Mee.Iscontrol=true;
				Player.Mee.Dockmove();
				Invoke("Moveit",0.9f);
			}

					Player.Mee.Checkbombs(false);

					Player.Mee.Checkknifes(false);

			}

		}
	}
	#endregion
	#region Moveit
	void Moveit()
	{ 
	
		
		if(Checkwaypoints.Mee)
		{
			// A Playercount of 1 aims one unit past the hit on z, and 0 one unit short; for
			// example, Pos (2,0,5) gives (2,0,6) or (2,0,4). Any other count, or a missing
			// Checkwaypoints, sends nothing.
			if(Checkwaypoints.Mee.Playercount==1)
		    {
			    AIMOVE.Mee.Movetopos(new Vector3(Pos.x,Pos.y,Pos.z+1));
		     }
		}
		if(Checkwaypoints.Mee)
		{
			if(Checkwaypoints.Mee.Playercount==0)
		    {
			    AIMOVE.Mee.Movetopos(new Vector3(Pos.x,Pos.y,Pos.z-1));
		  }
		}
	}
	#endregion
}
#endregion
