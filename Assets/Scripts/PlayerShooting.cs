/*
 * Poses and aims a gun whose owner carries MoveAI or HostageAI2 on its root, and drives its muzzle
 * particle, line and light. Awake caches the light, particle, line and root AI components;
 * OnEnable calls Gunpos, which picks a sitting, standing or default gun model from the owner's
 * state, moves the shooting parent to that model's marker and turns the active model toward the
 * player's target. OnDisable restores a model and cancels pending Invoke calls, while
 * Bulleteffect, DisableEffects and Shoot toggle and size the line.
 */
using UnityEngine;

public class PlayerShooting : MonoBehaviour {
	public float timeBetweenBullets = 0.15f;
	public float Bulletstimer=0.25f;
	private float timer;
	private float timer1;
	public float range = 20f;
	Ray shootRay;
	RaycastHit shootHit;
	int shootableMask;
	ParticleSystem gunParticles;
	LineRenderer gunLine;
	public Light gunLight;	
	float effectsDisplayTime = 0.2f;
	public GameObject[] Bullets;
	public GameObject Gunobject;
	[HideInInspector]public bool Stopbullets;
	[HideInInspector]public bool Alwaysfireeffect;
	public GameObject Gunsit;
	public GameObject Gunstand;
	public GameObject Defaultgun;
	public GameObject Shootingpar;
	public GameObject Sitgunpos;
	public GameObject Standgunpos;
	MoveAI Rootmoveai;
	HostageAI2 Roothostageai;
	Vector3 Dir;
	Vector3 Thisrot;
	int count;
	int Bulletnumber;

	void Awake ()
	{
		shootableMask = LayerMask.GetMask ("Ignore Raycast");

		gunParticles = GetComponent<ParticleSystem> ();
		
		gunLine = GetComponent <LineRenderer> ();

		//The Name of the light should point to the front of your gun 
		//  example             MyGun->MyGunmodel->shootingposition->lightname 
		// Lightname should be point to front of the gun
		if(transform.FindChild("FaceLight").GetComponent<Light>())
		{
			gunLight=transform.FindChild("FaceLight").GetComponent<Light>();
			gunLight.enabled=false;
		}

		// Replaces any inspector value: the shooting parent is always this object's parent, which
		// Gunpos later moves.
		Shootingpar=transform.parent.gameObject;

		if(transform.root.GetComponent<MoveAI>())
		{
			if(transform.root.GetComponent<MoveAI>().Alwaysfire)
			{
				Alwaysfireeffect=true;
			}
		}

		if(GetComponent<ParticleSystem>())
		{
			GetComponent<ParticleSystem>().startSize=1.5f;
			}
		if(transform.root.GetComponent<MoveAI>())
		   {
			   Rootmoveai=transform.root.GetComponent<MoveAI>();
			}
		if(transform.root.GetComponent<HostageAI2>())
		{
			Roothostageai=transform.root.GetComponent<HostageAI2>();
		}

	}


	void OnEnable()
	{
		Gunpos();
	}
	
	public void Gunpos()
	{
		
		// Once the hostage owner is active Stopbullets is set, and nothing here clears it again.
		if(Roothostageai)
		{
			if(Roothostageai.Activenow==true)
				Stopbullets=true;
		}

		// Both posed models start hidden so only the branch below decides which one shows.
		if(Gunsit)Gunsit.SetActive(false);
		if(Gunstand)Gunstand.SetActive(false);

		if(Stopbullets)
		{
			Gunsit.SetActive(false);
			Gunstand.SetActive(false);
			Defaultgun.SetActive(true);
		}else
		if(Leveltarget.Mee)
		{
			if(Rootmoveai)
			{
				if(Rootmoveai.Shootingstatus=="Sit")
				{
					Gunsit.SetActive(true);
					Gunstand.SetActive(false);	

					if(Sitgunpos)
					{
						// The marker is parented to Defaultgun's parent only long enough to read
						// its local position in that space, which is copied onto the shooting
						// parent before the marker returns under Gunsit.
						Sitgunpos.transform.parent=Defaultgun.transform.parent;
						Shootingpar.transform.localPosition=new Vector3(Sitgunpos.transform.localPosition.x,Sitgunpos.transform.localPosition.y,Sitgunpos.transform.localPosition.z);
						Sitgunpos.transform.parent=Gunsit.transform;
					}
				}else
				{
				Gunsit.SetActive(false);
				Gunstand.SetActive(true);

				if(Leveltarget.Mee.Issnipermode)
				{
				// Fixed standing offsets, one for sniper mode and one otherwise.
				Gunstand.transform.localPosition=new Vector3(10.4f,1.4f,3.5f);
				}else
				Gunstand.transform.localPosition=new Vector3(10.7f,3.7f,3);

				if(Standgunpos)
				{
					Standgunpos.transform.parent=Defaultgun.transform.parent;
					Shootingpar.transform.localPosition=new Vector3(Standgunpos.transform.localPosition.x,Standgunpos.transform.localPosition.y,Standgunpos.transform.localPosition.z);
					Standgunpos.transform.parent=Gunstand.transform;
				}
				}

				Defaultgun.SetActive(false);

			}
		}

		Dir=transform.position-Player.Mee.transform.position;
		Thisrot=transform.eulerAngles;
		if(!Stopbullets)
			transform.LookAt(Player.Mee.Tagetshootai.transform);
		
		if(Gunsit)
		if(Gunsit.activeSelf && !Stopbullets) Gunsit.transform.LookAt(Player.Mee.Tagetshootai.transform);
		if(Gunstand)
		if(Gunstand.activeSelf && !Stopbullets) Gunstand.transform.LookAt(Player.Mee.Tagetshootai.transform);
		// With bullets stopped, the default gun and this object take a fixed pose instead of
		// aiming.
		if(Defaultgun && Stopbullets)
		{
			Defaultgun.transform.localPosition=new Vector3(11.3f,1.5f,2.17f);
			Defaultgun.transform.localEulerAngles=new Vector3(345,270,286);
			transform.localPosition=new Vector3(-0.26f,-0.17f,-0.075f);
		}
	}

	void OnDisable()
	{
		// On a helicopter the sit or stand model stays visible after disabling; elsewhere the
		// default gun comes back.
		if(Rootmoveai.Isonhelicopter)
		{	
				if(Rootmoveai.Shootingstatus=="Sit")
				{
					Gunsit.SetActive(true);
					Gunstand.SetActive(false);
				}else
				{
				Gunsit.SetActive(false);
				Gunstand.SetActive(true);
				}
			
		}else
		{
			Gunsit.SetActive(false);
			Gunstand.SetActive(false);
			Defaultgun.SetActive(true);
		}
		
		CancelInvoke();
	}

	void LateUpdate ()
	{		
	}

	public void DisableEffects ()
	{
		gunLine.enabled=false;
	}
	public void Bulleteffect()
	{	
		count=0;
		timer1=0;
		
		// Stop before Play restarts the burst from the start even if it is still playing.
		gunParticles.Stop ();
		gunParticles.Play ();
		gunLine.enabled=true;
	}
	void Shoot()
	{
		timer = 0f;

		if(Leveltarget.Mee.Issnipermode)
		{
			gunLine.SetWidth(0.025f,0.001f); 
		}else
			gunLine.SetWidth(0.015f,0.001f); 
	}
}
